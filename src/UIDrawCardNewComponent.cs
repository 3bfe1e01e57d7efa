/*
 * Builds and shows the draw-card page, whose first Show turns each of the local player's drop-item
 * properties into a DrawCardItemData read from the lottery table and hands that list to the base
 * list template. When the base class binds the data, _Bind shows the nested view component, which
 * draws the selectable cards. The parent window calls SelectData and OnDrawCardRewardClose, and
 * this component forwards both to that view. The store button and the gold-tip call move to
 * sibling child windows through the shared draw-card window instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCardNewComponent : UIAttributeListTempleteBase<DrawCardItemData>
{
    public UIDrawCardViewComponentNew _viewComp;
    private UIWrapContent _uiWrapContent;
    /// <summary>
    /// Stays true until the first Show, so the list is built and the opening sound plays only once
    /// for this component; later Show calls reuse the data already bound.
    /// </summary>
    private bool _firsOpenTime = true;

    public GameObject StoreBtn;

    public UIDrawCardNewComponent()
    {
        
    }

    public override void Show()
    {
        base.Show();
        if (_firsOpenTime)
        {
            _SetData();
            _firsOpenTime = false;
            SoundManager.Instance.PlayUISoundUniqueMode(CommonResourceName.UISoundNames[(int)UIBaseWnd.CommonSoundName.CSN_CHOUKA], 150, 1, false);
        }
    }

    public override void AddReference()
    {
        // Once the controller reports it is initialised, references and the wrap-content callback
        // have already been wired, so resolving them again is skipped.
        if (_GetController() != null && _GetController().IsInit)
        {
            return;
        }
        base.AddReference();

        _viewComp = transform.Find("BG").GetComponent<UIDrawCardViewComponentNew>();
        _viewComp.AddReference();
        _uiWrapContent = transform.Find("BG/UIPanel/gc").GetComponent<UIWrapContent>();
        _uiWrapContent.onInitializeItem = OnInitializeItem;
        var anchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _SetAnchorBase(anchorBottomLeftObj, UIAnchor.Side.BottomLeft);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(StoreBtn).onClick = OnStoreBtnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private void OnStoreBtnClick(GameObject go)
    {
        // The check's true argument is passed through to the main window; when the hero-shop
        // function is locked the click does nothing more.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_SHOP, true))
        {
            return;
        }
        // The default shop type is set before the switch so the store window can read it as it
        // opens.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_HERO;
        AllWndInstance.Instance.DrawCardWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
    }

    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        
    }

    public void OnDrawCardRewardClose()
    {
        _viewComp.OnDrawCardRewardClose();
    }

    private void _SetData()
    {
        // Each drop-item entry adds one card, in the dictionary's enumeration order; with no
        // entries an empty list is bound.
        List<DrawCardItemData> data = new List<DrawCardItemData>();
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataDropItemProperty>> dropItemProperty in Player.LocalPlayer.Property.DropItemPropertyList.Array)
        {
            data.Add(_GetData((int)dropItemProperty.Value.Property.DropTypeID));
        }
        SetData(data);
    }
    protected override void _Bind()
    {
        base._Bind();
        _ShowView();
    }

    public void SelectData(UIDrawCardWnd.DrawCardType type)
    {
        _viewComp.SelectItem((int)type);
    }

    private void _ShowView()
    {
        _viewComp.Show();
    }

    private DrawCardItemData _GetData(int type)
    {
        DrawCardItemData data = new DrawCardItemData();
        LotteryStruct lotteryData = ViSealedDB<LotteryStruct>.GetData(type);
        data.ID = lotteryData.ID;
        data.DropType = lotteryData.DropType;
        data.Item = lotteryData.BuyItemID;
        data.MultipleCost = lotteryData.MultipleCost;
        // The multiple-draw count is fixed at 10, the same count the rewards component sends for a
        // multi-item purchase.
        data.MultipleNum = 10;
        data.Name = lotteryData.Name;
        data.Note = lotteryData.Note;
        data.Note2 = lotteryData.Note2;
        return data;
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    public void SwitchToGoldTip(int targetVipLevel, int gold)
    {
        // The VIP tip child is popped first, so its window instance exists when SetData fills it
        // with the gold tip, target VIP level and amount.
        AllWndInstance.Instance.DrawCardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, targetVipLevel, gold);
    }
}
