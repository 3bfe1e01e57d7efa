/*
 * Holds a servant's equipment slots. During init it anchors the left and right slot columns to the
 * top corners of the screen and collects every slot component under EquipContainer. SetData passes
 * the same servant to each slot, and each slot picks its own entry through its equipSlot.
 */
using UnityEngine;

public class UIServantEquipPanelViewComponent : MonoBehaviour
{
    
    private ServantInPlayerProperty servantInPlayerProperty;

    private UIServantEquipItemViewComponent[] itemList;
    
    private uint oldFightPower;
    private GameObject RightEquipContainer;
    private GameObject LeftEquipContainer;

    public void init()
    {

        RightEquipContainer = transform.Find("EquipContainer/RightEquipContainer").gameObject;
        LeftEquipContainer = transform.Find("EquipContainer/LeftEquipContainer").gameObject;

        AllWndInstance.Instance.UIServantViewWndInstance.Comp._SetAnchorBase(RightEquipContainer, UIAnchor.Side.TopRight);
        AllWndInstance.Instance.UIServantViewWndInstance.Comp._SetAnchorBase(LeftEquipContainer, UIAnchor.Side.TopLeft);  
        // GetComponentsInChildren without an argument skips components on inactive objects, so
        // slots that are inactive at init are never initialised or updated.
        itemList = transform.Find("EquipContainer").GetComponentsInChildren<UIServantEquipItemViewComponent>();

        for (var i = 0; i < itemList.Length; i++)
        {
            itemList[i].init();
        }
        AddEventListener();
    }


    public void AddEventListener()
    {
    }

    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        // Needs init to have filled itemList first, otherwise the array is null.
        for (var i = 0; i < itemList.Length; i++)
        {
            itemList[i].SetData(servantInPlayerProperty);
        }
    }

    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);

    }

}
