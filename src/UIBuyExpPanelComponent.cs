/*
 * Quantity picker for buying an experience item. SetData picks the slot's unit price from one of
 * two price lists by use type, starts the count at 1 (or 0 if nothing is affordable) and shows the
 * item head. The plus, minus and max buttons move the count between 1 and the affordable maximum,
 * capped at 99, and keep the count and total labels in step. At the limit the panel either shows a
 * notice or closes and opens the VIP tip with the missing amount. Any change to the player's item
 * list closes the panel.
 */
using System;
using UnityEngine;

public class UIBuyExpPanelComponent:BaseWinPanel
{
    private ExpItemBase.UseType useType;
    private int _buyNum=0;
    private uint _itemTemplateId;
    private int _solt;
    private int _price;
    private GameObject _backBtn;
    private GameObject _buyBtn;
    private GameObject _plusBtn;
    private GameObject _cutBtn;
    private GameObject _maxBtn;
    private UILabel _nameLabel;
    private UILabel _priceLabel;
    private UILabel _numLabel;
    private GameObject HeadContainer;
    /// <summary>
    /// This callback is attached to the item list's update callbacks in AddEventListener and ended
    /// in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ReceiveDataItemProperty> _ItemListUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();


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

        _buyBtn = transform.Find("BuyButton").gameObject;
        _backBtn=transform.Find("CloseBtn").gameObject;
        _cutBtn=transform.Find("SubButton").gameObject;
        _plusBtn=transform.Find("AddButton").gameObject;
        _maxBtn=transform.Find("MaxButton").gameObject;

        HeadContainer = transform.Find("HeadContainer").gameObject;

        _nameLabel=transform.Find("HeadContainer/Name").GetComponent<UILabel>();
        _numLabel=transform.Find("InputNum/Label").GetComponent<UILabel>();
        _priceLabel=transform.Find("Input/Label").GetComponent<UILabel>();

        transform.localPosition = new Vector3(0, 0, -1000);
    }
    
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_buyBtn).onClick = _BuyBtnOnClick;
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_cutBtn).onClick=_CutBtnOnClick;
        UIEventListener.Get(_plusBtn).onClick=_PlusBtnOnClick;
        UIEventListener.Get(_maxBtn).onClick = _MaxBtnOnClick;
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_ItemListUpdateCallBack, _OnItemListUpdateCallBack);
    }
    
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ItemListUpdateCallBack.End();
    }

    /// <summary>
    /// Fires on any item list update, including one caused by a purchase here. The panel goes back
    /// and text 101470 is shown as a notice.
    /// </summary>
    void _OnItemListUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        _BackBtnOnClick(null);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(101470).Name);
    }

    public void SetData(uint templateId,int solt,ExpItemBase.UseType value)
    {
        _itemTemplateId = templateId;
        _solt = solt;
        useType = value;

        if(this.useType==ExpItemBase.UseType.XIAKE)
        {
            // _solt indexes the price list directly, so it must be within that list's range.
            _price = ConstValue.ExpShopItemPrice.Value[_solt];
        }
        else
        {
            _price = ConstValue.MaidenExpCostList.Value[_solt];
        }

        // The count is 0 when the player cannot afford one item, which also keeps the buy button
        // from sending.
        _buyNum = _GetButMaxNum()==0?0:1;

        ItemStruct itemData=ViSealedDB<ItemStruct>.Data(templateId);
        // The name is wrapped in the color code of the item's rank, as [color]name[-].
        _nameLabel.text = string.Format("[{0}]{1}[-]",ViSealedDB<ColorStruct>.Data(itemData.m_ItemRank).ColorFormatStr, itemData.Name);

        GameObject obj = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform, GameItemType.GAME_ITEM_TYPE_ITEM, itemData.ID,1, true, true);
        obj.SetActive(true);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;


        _SetNumLabel();
        _setPriceLabel();
    }

    void _SetNumLabel()
    {
        _numLabel.text = _buyNum.ToString();
    }

    void _setPriceLabel()
    {
        _priceLabel.text = (_buyNum * _price).ToString();
    }

    void _BuyBtnOnClick(GameObject go)
    {
        // Only the XIAKE use type sends a purchase; for other types the button does nothing.
        if(_buyNum>0 && useType==ExpItemBase.UseType.XIAKE)
        {
            PlayerCellInvoker.BuyExpShopItem(Player.LocalPlayer, (Byte)_solt, _buyNum);
        }


    }

    void _PlusBtnOnClick(GameObject go)
    {
        // Example with 1000 YuanBao at price 30: the maximum is 33, so plus stops at 33.
        if (_buyNum < _GetButMaxNum())
        {
            _buyNum += 1;
            _SetNumLabel();
            _setPriceLabel();
        }
        else
        {
            // 99 means the hard cap was reached, so more money would not help. Otherwise the
            // player is short of YuanBao.
            if(_buyNum==99)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(334));
            }
            else
            {
                // The parent is taken before going back, and the VIP tip is then popped from it.
                ViewController parentController=_GetController().GetParent();

                int addNum = _GetButMaxNum()+ 1;

                this._BackBtnOnClick(null);

                int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;

                parentController.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                // The amount is the cost of one more than the maximum, minus the current YuanBao.
                // With the numbers above: 30 * 34 - 1000 = 20.
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD,vipLevel, _price * addNum - (int)Player.LocalPlayer.Property.YuanBao.Value);
            }
        }
    }

    void _CutBtnOnClick(GameObject go)
    {
        // The count never drops below 1 here.
        if (_buyNum > 1)
        {
            _buyNum -= 1;
            _SetNumLabel();
            _setPriceLabel();
        }
    }

    /// <summary>
    /// YuanBao divided by the unit price, truncated and capped at 99. For example, 1000 at price 30
    /// gives 33, and 5000 at price 30 gives 99.
    /// </summary>
    int _GetButMaxNum()
    {
        int ownAmount = (int)Player.LocalPlayer.Property.YuanBao.Value;
        int buyMaxNum = ownAmount / _price;
        return buyMaxNum > 99 ? 99 : buyMaxNum;
    }

    void _MaxBtnOnClick(GameObject go)
    {
        // Jumps straight to the maximum. When already there, it shows the same notice or VIP tip
        // as the plus button, with the same shortfall.
        if (_buyNum < _GetButMaxNum())
        {
            _buyNum = _GetButMaxNum();
            _SetNumLabel();
            _setPriceLabel();
        }
        else
        {

            if (_buyNum == 99)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, this._GetTextName(334));
            }
            else
            {

                ViewController parentController = _GetController().GetParent();

                int addNum = _GetButMaxNum()+1;

                this._BackBtnOnClick(null);

                int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;

                parentController.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vipLevel, _price * addNum - (int)Player.LocalPlayer.Property.YuanBao.Value);

            }
        }
    }

    void _BackBtnOnClick(GameObject go)
    {
        
        // Going back goes through the parent controller, not through this window alone.
        _GetController().GetParent().Back();
    }
}
