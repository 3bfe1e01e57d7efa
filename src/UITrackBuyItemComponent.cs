/*
 * One purchasable-asset row in the tracking window, for asset IDs 1, 4, 9 and 11, each paired with
 * its own buy counter on the local player. SetData stores the ID, subscribes to all four counters
 * and calls initView. initView reads the remaining purchases from the VIP reward table and the
 * next price and yield from the ConstValue tables. A change in any counter re-runs initView, so
 * the row follows purchases. OnBuyBtnClick either sends BuyAsset or, when purchases are used up or
 * the stored amount is at a limit, shows a notice or asks the track window to switch to the VIP
 * tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITrackBuyItemComponent : MonoBehaviour
{
    [SerializeField]
    private GameObject BuyBtn;
    [SerializeField]
    private UILabel NameLabel;
    [SerializeField]
    private UILabel TipLabel;
    [SerializeField]
    private GameObject GotAssetContainer;
    [SerializeField]
    private UILabel CostLabel;
    [SerializeField]
    private UISprite CostAssetIcon;
    [SerializeField]
    private UISprite GotAssetIcon;
    [SerializeField]
    private UILabel GotLabel;
    /// <summary>
    /// These values are cached by initView and read by OnBuyBtnClick. For IDs outside the four
    /// handled ones they keep their previous values, which are zero on first use.
    /// </summary>
    private int remainCount;
    private int buyCost;
    private int buyValue;
    private int itemId;
    private ViewController controler;
    /// <summary>
    /// There is one handle per counter so each subscription can be ended separately. All four route
    /// to the same _OnCountUpdateCallBack.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _tiliBuyCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _jingliBuyCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _goldBuyCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _zhenqiBuyCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public void AddEventListener()
    {
        UIEventListener.Get(this.BuyBtn).onClick = new UIEventListener.VoidDelegate(this.OnBuyBtnClick);
        // Ends any earlier attachments before attaching again, so calling SetData again on the
        // same row does not stack duplicate callbacks.
        this.RemoveEventListener();
        Player.LocalPlayer.Property.TiliBuyCount.CallbackList.Attach(this._tiliBuyCountUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnCountUpdateCallBack));
        Player.LocalPlayer.Property.JingliBuyCount.CallbackList.Attach(this._jingliBuyCountUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnCountUpdateCallBack));
        Player.LocalPlayer.Property.GoldBuyCount.CallbackList.Attach(this._goldBuyCountUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnCountUpdateCallBack));
        Player.LocalPlayer.Property.ZhenqiBuyCount.CallbackList.Attach(this._zhenqiBuyCountUpdateCallBack, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnCountUpdateCallBack));
    }

    /// <summary>
    /// Returns the purchase cap that the given VIP level's row allows for this row's asset. Any ID
    /// other than 1, 4, 9 or 11 yields 0.
    /// </summary>
    private int GetMaxBuyCount(int vipLevel)
    {
        VipRewardStruct struct2 = ViSealedDB<VipRewardStruct>.Data(vipLevel);
        int buyTiliMax = 0;
        switch (this.itemId)
        {
            case 1:
                buyTiliMax = struct2.BuyGoldMax;
                return buyTiliMax;

            case 4:
                buyTiliMax = struct2.BuyTiliMax;
                return buyTiliMax;

            case 9:
                buyTiliMax = struct2.BuyZhenqiMax;
                return buyTiliMax;

            case 11:
                buyTiliMax = struct2.BuyJingliMax;
                return buyTiliMax;
        }
        return buyTiliMax;
    }

    private void initView()
    {
        VipRewardStruct struct2 = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        ItemStruct structAtIndex = ViSealedDB<ItemStruct>.Data(this.itemId);
        // The count tip stays hidden unless one of the four branches below matches.
        this.TipLabel.gameObject.SetActive(false);
        int index = 0;
        if (this.itemId == 4)
        {
            this.remainCount = 0;
            index = Player.LocalPlayer.Property.TiliBuyCount.Value;
            // Remaining purchases equal the VIP cap minus the number already bought today. For
            // example, a cap of 6 with 2 bought shows "(4/6)". The value goes negative if more
            // were bought than the current cap allows, and OnBuyBtnClick treats any value below 1
            // as used up.
            this.remainCount = struct2.BuyTiliMax - index;
            this.TipLabel.gameObject.SetActive(true);
            this.TipLabel.text = string.Format("({0}/{1})", this.remainCount, struct2.BuyTiliMax);
            this.buyValue = 0;
            this.buyCost = 0;
            // The price and yield tables are indexed by the number already bought. Once that
            // number reaches the table length, the fixed *Max constants apply. For example, with a
            // three-entry table, the fourth purchase (index 3) uses TiliBuyAddMax and
            // TiliBuyCostMax.
            if (index >= ConstValue.TiliBuyGetValue.Value.Count)
            {
                this.buyValue = ConstValue.TiliBuyAddMax.Value;
                this.buyCost = ConstValue.TiliBuyCostMax.Value;
            }
            else
            {
                this.buyValue = ConstValue.TiliBuyGetValue.Value[index];
                this.buyCost = ConstValue.TiliBuyCostValue.Value[index];
            }
        }
        else if (this.itemId == 11)
        {
            this.remainCount = 0;
            index = Player.LocalPlayer.Property.JingliBuyCount.Value;
            this.remainCount = struct2.BuyJingliMax - index;
            this.TipLabel.gameObject.SetActive(true);
            this.TipLabel.text = string.Format("({0}/{1})", this.remainCount, struct2.BuyJingliMax);
            this.buyValue = 0;
            this.buyCost = 0;
            if (index >= ConstValue.JingliBuyGetValue.Value.Count)
            {
                this.buyValue = ConstValue.JingliBuyAddMax.Value;
                this.buyCost = ConstValue.JingliBuyCostMax.Value;
            }
            else
            {
                this.buyValue = ConstValue.JingliBuyGetValue.Value[index];
                this.buyCost = ConstValue.JingliBuyCostValue.Value[index];
            }
        }
        else if (this.itemId == 1)
        {
            this.remainCount = 0;
            index = Player.LocalPlayer.Property.GoldBuyCount.Value;
            this.remainCount = struct2.BuyGoldMax - index;
            this.TipLabel.gameObject.SetActive(true);
            this.TipLabel.text = string.Format("({0}/{1})", this.remainCount, struct2.BuyGoldMax);
            this.buyValue = 0;
            this.buyCost = 0;
            if (index >= ConstValue.GoldBuyGetValue.Value.Count)
            {
                this.buyValue = ConstValue.GoldBuyAddMax.Value;
                this.buyCost = ConstValue.GoldBuyCostMax.Value;
            }
            else
            {
                this.buyValue = ConstValue.GoldBuyGetValue.Value[index];
                this.buyCost = ConstValue.GoldBuyCostValue.Value[index];
            }
        }
        else if (this.itemId == 9)
        {
            this.remainCount = 0;
            index = Player.LocalPlayer.Property.ZhenqiBuyCount.Value;
            this.remainCount = struct2.BuyZhenqiMax - index;
            this.TipLabel.gameObject.SetActive(true);
            this.TipLabel.text = string.Format("({0}/{1})", this.remainCount, struct2.BuyZhenqiMax);
            this.buyValue = 0;
            this.buyCost = 0;
            if (index >= ConstValue.ZhenqiBuyGetValue.Value.Count)
            {
                this.buyValue = ConstValue.ZhenqiBuyAddMax.Value;
                this.buyCost = ConstValue.ZhenqiBuyCostMax.Value;
            }
            else
            {
                this.buyValue = ConstValue.ZhenqiBuyGetValue.Value[index];
                this.buyCost = ConstValue.ZhenqiBuyCostValue.Value[index];
            }
        }
        this.CostLabel.text = this.buyCost.ToString();
        this.GotAssetIcon.spriteName = structAtIndex.m_ItemIcon;
        this.GotLabel.text = this.buyValue.ToString();
        // Places the gained-asset group 10 units right of the cost label's end. For example, a
        // label at x = -40 with width 30 puts the group at x = 0.
        this.GotAssetContainer.transform.localPosition = new Vector3(this.CostLabel.transform.localPosition.x + this.CostLabel.width + 10f, this.GotAssetContainer.transform.localPosition.y, this.GotAssetContainer.transform.localPosition.z);
    }

    private void OnBuyBtnClick(GameObject go)
    {
        // When no purchases remain, the handler looks for a VIP level that would raise the cap
        // instead of buying.
        if (this.remainCount < 1)
        {
            int vipLevel = -1;
            int maxBuyCount = this.GetMaxBuyCount((int) Player.LocalPlayer.Property.VIPLevel);
            // Scans VIP rows in table order and takes the first one above the player's level whose
            // cap exceeds the current cap. For example, at level 2 with cap 5, rows 3 (cap 5) and
            // 4 (cap 8) yield level 4.
            using (List<VipRewardStruct>.Enumerator enumerator = ViSealedDB<VipRewardStruct>.Datas.GetEnumerator())
            {
                VipRewardStruct current;
                while (enumerator.MoveNext())
                {
                    current = enumerator.Current;
                    int num2 = this.GetMaxBuyCount(current.ID);
                    if ((current.ID > ((int) Player.LocalPlayer.Property.VIPLevel)) && (num2 > maxBuyCount))
                    {
                        vipLevel = current.ID;
                        break;
                    }
                }
            }
            // No higher level raises the cap, so only a notice is shown.
            if (vipLevel == -1)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0x5f3).Name);
            }
            else if (AllWndInstance.Instance.UIItemTrackWndInstance.Comp != null)
            {
                AllWndInstance.Instance.UIItemTrackWndInstance.Comp.SwitchToVipTip(vipLevel);
            }
            return;
        }
        // Only IDs 4 and 11 have extra checks on the amount already held. The total cap is tested
        // before the buy cap, so at most one notice appears.
        if (this.itemId == 4)
        {
            if (Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliTotalMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0xbc9).Name);
                return;
            }
            if (Player.LocalPlayer.Property.Tili.Value >= ConstValue.TiliBuyMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0xbc8).Name);
                return;
            }
        }
        else if (this.itemId == 11)
        {
            if (Player.LocalPlayer.Property.JingLi.Value >= ConstValue.JingliTotalMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0xbcb).Name);
                return;
            }
            if (Player.LocalPlayer.Property.JingLi.Value >= ConstValue.JingliBuyMax.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(0xbca).Name);
                return;
            }
        }
        // The row is not refreshed here; it redraws only when one of the attached counter
        // callbacks fires.
        LocalPlayerControler.Instance.BuyAsset((VirtualItemID) this.itemId, this.buyCost);
    }

    /// <summary>
    /// Shared by all four counters. It rebuilds the whole row whichever counter changed, including
    /// counters for other assets.
    /// </summary>
    private void _OnCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        this.initView();
    }

    /// <summary>
    /// Ends all four subscriptions. The owning window calls this before rebuilding its grid.
    /// </summary>
    public void RemoveEventListener()
    {
        this._tiliBuyCountUpdateCallBack.End();
        this._jingliBuyCountUpdateCallBack.End();
        this._goldBuyCountUpdateCallBack.End();
        this._zhenqiBuyCountUpdateCallBack.End();
    }

    public void SetData(int itemId, ViewController controler)
    {
        this.itemId = itemId;
        this.controler = controler;
        this.AddEventListener();
        this.initView();
    }
}
