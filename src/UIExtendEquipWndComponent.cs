/*
 * Shows two equipment pieces side by side for one servant and sends either an exchange or an
 * inherit request for them. SetData stores the servant and both pieces and rebuilds the two head
 * icons. initView uses the containers that AddReference finds, so AddReference must run first. The
 * button handlers read the stored data, so SetData must come before any click.
 */
using UnityEngine;

public class UIExtendEquipWndComponent : BaseWinPanel
{

    ServantInPlayerProperty servantInPlayerProperty;
    EquipProperty equipProperty;
    EquipProperty extendEquipProperty;


    /// <summary>
    /// 继承按键
    /// </summary>
    GameObject ExtendBtn;

    /// <summary>
    /// 更换按键
    /// </summary>
    GameObject ChangeBtn;

    /// <summary>
    /// 左边角色容器
    /// </summary>
    GameObject LeftHeadContainer;

    /// <summary>
    /// 右边角色容器
    /// </summary>
    GameObject RightHeadContainer;


    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        ChangeBtn = transform.Find("AnchorCenter/ChangeBtn").gameObject;
        ExtendBtn = transform.Find("AnchorCenter/ExtendBtn").gameObject;
        LeftHeadContainer = transform.Find("AnchorCenter/LeftContainer/HeadContainer").gameObject;
        RightHeadContainer = transform.Find("AnchorCenter/RightContainer/HeadContainer").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(ExtendBtn).onClick = _ExtendBtnOnClick;
        UIEventListener.Get(ChangeBtn).onClick = _ChangeBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    /// <summary>
    /// Clears the containers and adds new head icons for the current pair.
    /// </summary>
    private void initView()
    {
        // Old icons are removed first, so repeated SetData calls keep one icon per container.
        clearContainer(LeftHeadContainer);
        clearContainer(RightHeadContainer);
        GameObject headObj = UICommonItemHeadComponent.CreateItemGameObject(LeftHeadContainer.transform);
        headObj.SetActive(true);
        headObj.transform.localScale = Vector3.one;
        headObj.transform.localPosition = Vector3.zero;
        UICommonItemHeadComponent headComponent = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        // The left icon shows equipProperty and the right icon shows extendEquipProperty, each
        // with its own star and strength level.
        headComponent.SetData(
                GameItemType.GAME_ITEM_TYPE_EQUIP,(int)equipProperty.TemplateID , true, -1, 0, equipProperty.StarLevel, equipProperty.StrengthLevel);

        headObj = UICommonItemHeadComponent.CreateItemGameObject(RightHeadContainer.transform);
        headObj.SetActive(true);
        headObj.transform.localScale = Vector3.one;
        headObj.transform.localPosition = Vector3.zero;
        headComponent = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        headComponent.SetData(
                GameItemType.GAME_ITEM_TYPE_EQUIP,(int)extendEquipProperty.TemplateID , true, -1, 0, extendEquipProperty.StarLevel, extendEquipProperty.StrengthLevel);
    }

    private void clearContainer(GameObject container)
    {
        // Object.Destroy waits until the end of the frame, so the old children still exist while
        // initView adds the new icon. Nothing reads childCount after that.
        for (int i = container.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.Destroy(container.transform.GetChild(i).gameObject);
        }
    }


    public void SetData(ServantInPlayerProperty servantInPlayerProperty, EquipProperty equipProperty, EquipProperty extendEquipProperty)
    {
        // These fields keep the pair for the button handlers, which run later.
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.equipProperty = equipProperty;
        this.extendEquipProperty = extendEquipProperty;
        initView();
    }

  
    private void _ChangeBtnOnClick(GameObject go)
    {
        // Both requests send the servant template ID, then the left equipment ID, then the right
        // one. The two buttons differ only in which request they call.
        PlayerCellInvoker.PlayerRequestExchangeEquip(Player.LocalPlayer, servantInPlayerProperty.TemplateID,equipProperty.EquipID,extendEquipProperty.EquipID);
    }

    private void _ExtendBtnOnClick(GameObject go)
    {
        PlayerCellInvoker.PlayerRequestInheritExchangeEquip(Player.LocalPlayer, servantInPlayerProperty.TemplateID, equipProperty.EquipID, extendEquipProperty.EquipID);
    }
}
