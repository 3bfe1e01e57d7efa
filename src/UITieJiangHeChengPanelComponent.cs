/*
 * Shows the list of equipment that can be made. Each time it is shown, it fetches that list from
 * the main window's GetHeiChengEquipList and binds it to the drag panel, which calls back for each
 * row to fill it. It keeps no selection or state beyond that list, and init must run before it is
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;


public class UITieJiangHeChengPanelComponent : MonoBehaviour
{
    private UIDragPanelOptimise dragPanel;
    private GameObject Grid;

    private List<EquipStruct> ItemPropertyList = new List<EquipStruct>();

    public void init()
    {
        dragPanel = transform.Find("ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("ScrollView/Grid").gameObject;

        AddEventListener();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);

        initView();
    }

    public void initView()
    {
        if(gameObject.activeInHierarchy)
        {
            initEquipListView();
        }
    }

    private void initEquipListView()
    {
        ItemPropertyList.Clear();

        ItemPropertyList = AllWndInstance.Instance.UITieJiangPuWndInstance.GetHeiChengEquipList();
        
        dragPanel.Begin<EquipStruct>(ItemPropertyList, _OnRefreshItemCallbackNew, 3, 0, 0.0f, null, null, null);
    }

    /// <summary>
    /// A row object may already carry its component, so the component is added and initialized only
    /// once, and later calls only change its data.
    /// </summary>
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
    {
        EquipStruct equipStruct = (EquipStruct)dataElement;
        UITieJiangPuHeChengItemComponent component = go.GetComponent<UITieJiangPuHeChengItemComponent>();
        if (component == null)
        {
            component = go.AddComponent<UITieJiangPuHeChengItemComponent>();
            component.init();
        }

        component.SetData(equipStruct);
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
    }

}
