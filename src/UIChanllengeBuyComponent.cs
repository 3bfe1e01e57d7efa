/*
 * Confirmation dialog for buying one more daily attempt at an activity. BuyChanllenge stores the
 * callback, the activity's progress and its type, then initView reads the VIP level's purchase
 * limit and this purchase's cost for that type and fills the labels. Cancel or a tap on the
 * background destroys the window. Confirm checks the limit and the player's YuanBao, and only when
 * both pass does it run the callback and destroy the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIChanllengeBuyComponent : BaseWinPanel
{
    /// <summary>
    /// 内容介绍
    /// </summary>
    private UILabel _MainContent;
    private UILabel _BuyContentLeft;
    private UILabel _BuyContentRight;
    private GameObject _Cancell;
    private GameObject _Confirm;
    private GameObject _Bg;
    private OnChanllengeBuyCallBack _callback;
    private ReceiveDataActivityProperty activityProperty;
    private int activityType;
    private int MaxBuyCount;
    private static Dictionary<string, int> acm;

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
        _MainContent = transform.Find("AnchorCenter/LabelContent").GetComponent<UILabel>();
        _BuyContentLeft = transform.Find("AnchorCenter/Labelexplain").GetComponent<UILabel>();
        _BuyContentRight = transform.Find("AnchorCenter/yuanBaoCount").GetComponent<UILabel>();
        _Cancell = transform.Find("AnchorCenter/Buttons/BtnCancel").gameObject;
        _Confirm = transform.Find("AnchorCenter/Buttons/BtnConfirm").gameObject;
        _Bg = transform.Find("Cover/Background").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_Cancell).onClick = HandwidgetClick;
        UIEventListener.Get(_Confirm).onClick = HandwidgetClick;
        UIEventListener.Get(_Bg).onClick = HandwidgetClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// 处理界面处理
    /// </summary>
    /// <param name="go"></param>
    public void HandwidgetClick(GameObject go)
    {
        // Dispatch is by GameObject name, so renaming BtnCancel, BtnConfirm or Background in the
        // prefab stops their clicks from doing anything.
        string goName = go.name;
        switch (goName)
        {
            case "BtnCancel":
            case "Background":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND);
                break;
            case "BtnConfirm":
                // MaxBuyCount is set by initView, so BuyChanllenge must run before a confirm.
                if (activityProperty.TodayBuyCount >= MaxBuyCount)
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1523).Name);
                }
                else if (ConstValue.BuyActivityCountCostList.Value[(int)activityProperty.TodayBuyCount] > Player.LocalPlayer.Property.YuanBao.Value)
                {
                    // The cost checked is the BuyActivityCountCostList entry at today's count, so
                    // the first purchase uses index 0. This list is separate from the
                    // CostItemStruct row whose cost initView shows.
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(287).Name);
                }
                else
                {
                    // With no callback, confirm does nothing and the window stays open.
                    if (_callback != null)
                    {
                        _callback();
                        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 数据赋值
    /// </summary>
    /// <param name="_callback"></param>
    /// <param name="activityProperty"></param>
    /// <param name="activityType"></param>
    public void BuyChanllenge(OnChanllengeBuyCallBack _callback, ReceiveDataActivityProperty activityProperty,int activityType)
    {
        this._callback = _callback;
        this.activityProperty = activityProperty;
        this.activityType = activityType;
        initView();
    }

    public void initView()
    {
        int viplevel = (int)Player.LocalPlayer.Property.VIPLevel;
        // The VIP level indexes the Datas collection directly, unlike the keyed Data lookups used
        // for costs.
        VipRewardStruct vipRewardList = ViSealedDB<VipRewardStruct>.Datas[viplevel];
        // One more than today's purchases: after 2 purchases, the third purchase's cost comes from
        // CostItemStruct key 3.
        int level = (int)activityProperty.TodayBuyCount + 1;
        CostItemStruct ba = ViSealedDB<CostItemStruct>.Data(level);
        int activityIndex = activityType;
        // Each activity type picks its own limit and cost column. Type 0 has a limit of 0, so
        // confirm always shows the limit notice. A type not listed here leaves the previous
        // MaxBuyCount and cost text in place.
        switch (activityIndex)
        {
            case 6:
                MaxBuyCount = vipRewardList.BuyActivityBossMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityBossBuyCost;
                break;
            case 3:
                MaxBuyCount = vipRewardList.BuyActivityThiefMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityThiefBuyCost;
                break;
            case 1:
                MaxBuyCount = vipRewardList.BuyActivityMoneyMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityMoneyBuyCost;
                break;
            case 5:
                MaxBuyCount = vipRewardList.BuyActivityPosionMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityPosionBuyCost;
                break;
            case 4:
                MaxBuyCount = vipRewardList.BuyActivityTongRenMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityTongRenBuyCost;
                break;
            case 0:
                MaxBuyCount = 0;
                _BuyContentRight.text = "[feffd3]0";
                break;
            case 2:
                MaxBuyCount = vipRewardList.BuyActivityWanHuaMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityFlowerBuyCost;
                break;
            case 7:
                MaxBuyCount = vipRewardList.BuyActivityGouYuMax;
                _BuyContentRight.text = "[feffd3]" + ba.ActicityGouYuBuyCost;
                break;
        }
        // Text 640 is a format string after the color prefix: {0} is today's purchase count and
        // {1} is the limit.
        _MainContent.text = string.Format("[feffd3]" + ViSealedDB<UITextStruct>.Data(640).Name, (level - 1).ToString(), MaxBuyCount);
        _BuyContentLeft.text = ViSealedDB<UITextStruct>.Data(101480).Name;
    }
}
