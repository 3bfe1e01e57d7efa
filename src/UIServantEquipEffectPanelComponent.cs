/*
 * Lists every equip effect in the table except index 0, one row each, marking each row as open or
 * locked against the servant's suit rank. Clicking a row highlights it and passes its NeedSuitRank
 * to the servant show component. init runs lazily on the first initView; SetData stores the
 * servant and SetShow(true) rebuilds the list.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIServantEquipEffectPanelComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    private int TemplateID;
    private UIGrid Grid;
    private GameObject ItemPrefab;
    private bool isInit = false;
    private List<UIServantEquipEffectItemComponent> effectComponents=new List<UIServantEquipEffectItemComponent>();
    void init()
    {
        isInit = true;
        ItemPrefab = transform.Find("Panel/ItemPrefab").gameObject;
        Grid = transform.Find("Panel/Grid").GetComponent<UIGrid>();
        AddEventListener();
    }

    #region EventHandler

    public void AddEventListener()
    {
    }
    public void RemoveEventListener()
    {
    }
    #endregion
    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
    }

    void initView()
    {
        if (!isInit)
        {
            init();
        }

        // Empties the row list first, then destroys the grid's children from last to first.
        effectComponents.Clear();
        int childcount = Grid.transform.childCount;
        for (int i = Grid.transform.childCount - 1; i > -1; i--)
        {
            GameObject child = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }
        // The suit rank is read once per rebuild and the same value is given to every row.
        int suitRank = servantInPlayerProperty.GetSuiteRank();
        // Starts at 1, so Datas[0] never gets a row.
        for (int i = 1; i < ViSealedDB<EquipEffectStruct>.Datas.Count; i++)
        {
            EquipEffectStruct temStruct = ViSealedDB<EquipEffectStruct>.Datas[i];
            GameObject itemGo = NGUITools.AddChild(Grid.gameObject, ItemPrefab);
            itemGo.SetActive(true);
            // Rows cloned from the prefab may already carry the component; init runs on every row
            // either way, since only init finds the row's labels and binds its click.
            UIServantEquipEffectItemComponent component = itemGo.GetComponent<UIServantEquipEffectItemComponent>();
            if (component == null)
            {
                component = itemGo.AddComponent<UIServantEquipEffectItemComponent>();
            }
            component.init();
            component.SetData(temStruct, suitRank, OnItemClick);
            effectComponents.Add(component);
        }
        Grid.repositionNow = true;
        Grid.Reposition();
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            initView();
        }
    }

    /// <summary>
    /// Each row compares its own ID with the clicked one, so exactly the rows with that ID are
    /// drawn as selected; the show component then receives the clicked effect's NeedSuitRank.
    /// </summary>
    public void OnItemClick(EquipEffectStruct equipEffectStruct)
    {
        for (int i = 0; i < effectComponents.Count; i++)
        {
            effectComponents[i].UpdateSelectedView(equipEffectStruct.ID);
        }
        AllWndInstance.Instance.UIServantWndInstance.Comp.servantShowComponent.ShowEquipEffect(equipEffectStruct.NeedSuitRank);
    }
}
