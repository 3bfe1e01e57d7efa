/*
 * Shows one icon in the suit panel: an equipment head for a configured piece, drawn as active or
 * inactive. init finds the container, and SetData stores the inputs and redraws. The head object
 * is created once and then reused across SetData calls.
 */
using UnityEngine;

public class UIServantEquipSuitItemComponent : MonoBehaviour
{
    /// <summary>
    /// 获得数据
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    private EquipStruct equipStruct;

    /// <summary>
    /// Item头像
    /// </summary>
    private UICommonItemHeadComponent itemHeadComponent;
    private GameObject ItemHeadContainer;

    //
    // 成员变量
    //
    private bool isActive;

    //
    // 方法
    //
    public void init()
    {
        this.ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        this.AddEventListener();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, EquipStruct equipStruct, bool isActive)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.equipStruct = equipStruct;
        this.isActive = isActive;

        this.initView();
    }

    public void initView()
    {
        if (this.itemHeadComponent == null)
        {
            GameObject goItemHead = UICommonItemHeadComponent.CreateItemGameObject(this.ItemHeadContainer.transform);
            goItemHead.SetActive(true);
            goItemHead.transform.localScale = Vector3.one;
            goItemHead.transform.localPosition = Vector3.zero;
            this.itemHeadComponent = goItemHead.GetComponent<UICommonItemHeadComponent>();
        }

        // Active pieces pass true and -1, inactive ones pass false and 1; the count is always 1
        // and the levels are 0.
        itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, isActive, isActive ? -1 : 1, 1, 0, 0, false, false, 0);
    }
}
