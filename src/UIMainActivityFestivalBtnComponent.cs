/*
 * Drives the main-screen button for the festival exchange activity. Each response stores the
 * latest festival data and shows or hides the button by its time window. It also sets the label
 * and icon, and lights the red dot when at least one exchange node can be done now. Clicking hands
 * the stored data to the festival window before opening it, so the window sees the last response.
 * init must run before any response, because the handler calls Reposition on the stored parent.
 */
using System;
using UnityEngine;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;

public class UIMainActivityFestivalBtnComponent : MonoBehaviour
{
    UIMainComponent parentComponent;
    [SerializeField] // 视觉提示的小红点
    GameObject TipPoint;
    [SerializeField] // 统一借用NoticeLabel作为标签
    UILabel TitleLabel;
    [SerializeField] // 按钮图标
    UITexture IconTexture;

    RechargeFestivalProperty rechargeFestivalProperty; // 记录下最新的 rechargeFestivalProperty
    public void init(UIMainComponent parentComponent)
    {
        this.parentComponent = parentComponent;
        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = OnBtnClick;
    }

    /// <summary>
    /// 根据最新的开服盛典数据，刷新按钮显示状态
    /// </summary>
    /// <param name="rechargeFestivalProperty"></param>
    public void OnResponePlayerRechargeFestivalData(RechargeFestivalProperty rechargeFestivalProperty)
    {
        this.rechargeFestivalProperty = rechargeFestivalProperty;
        bool isActivityAvailable = true;
        //当前时间
        if (!ActivityIsOpen(rechargeFestivalProperty)) isActivityAvailable = false;

        // The parent is laid out again only when visibility changes.
        if (isActivityAvailable != this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(isActivityAvailable);
            parentComponent.Reposition();
        }
        if (isActivityAvailable)
        {
            TitleLabel.text = rechargeFestivalProperty.IconNote;
            IconTexture.textureName = SysInfosVars.GetPNGFileName(rechargeFestivalProperty.Icon);
        }

        TipPoint.SetActive(false);
        if (isActivityAvailable)
        {
            // A node passes when its exchange limit is not reached and the player holds every
            // needed item; the first passing node lights the dot.
            bool pass = false;
            for (int i = 0; i < rechargeFestivalProperty.ExchangeNodeList.Count; ++i)
            {
                RechargeFestivalNode node = rechargeFestivalProperty.ExchangeNodeList[i];
                int needExchangeTimes = node.Times;
                // Nodes with Times of 0 or less skip the limit check entirely.
                if (needExchangeTimes > 0)
                {
                    int exchangeTimes = 0;
                    ReceiveDataRechargeExchangeProperty exchangeProperty = null;
                    // Exchange records are keyed by festival ID times 100 plus node ID, so
                    // festival 3 with node 7 gives key 307. A missing record counts as zero
                    // exchanges.
                    uint id = (uint)(rechargeFestivalProperty.ID * 100 + node.ID);
                    Player.LocalPlayer.Property.RechargeExchangePropertyList.TryGetValue(new ViStreamUInt32(id), out exchangeProperty);
                    if (exchangeProperty != null)
                        exchangeTimes = exchangeProperty.ExchangeTime.Value;

                    //检查次数
                    if (exchangeTimes >= needExchangeTimes)
                        continue;
                }

                //检查材料
                bool sufficient = true;
                // Checks every NeedItems slot, ignoring slots with a zero item ID or count; the
                // first item the player is short of fails the node.
                for (int j = 0; j < NeedItemsList.COUNT; j++)
                {
                    RewardItems reward = node.NeedItems[j];
                    if (reward.ItemID > 0 && reward.ItemCount > 0)
                        if (LocalPlayerControler.Instance.GetItemCount(reward.ItemID, (GameItemType)reward.ItemType) < reward.ItemCount)
                        {
                            sufficient = false;
                            break;
                        }
                }

                if (sufficient)
                {
                    pass = true;
                    break;
                }
            }

            TipPoint.SetActive(pass);
        }
    }

    /// <summary>
    /// 判断当前时段开服盛典是否开启
    /// </summary>
    /// <param name="rechargeFestivalProperty"></param>
    /// <returns></returns>
    bool ActivityIsOpen(RechargeFestivalProperty rechargeFestivalProperty)
    {
        // An ID of 0 always counts as closed; otherwise the activity is open from start to end
        // inclusive.
        if (rechargeFestivalProperty.ID == 0) return false;
        long start = rechargeFestivalProperty.StartTime;
        long end = rechargeFestivalProperty.StartEnd;

        //当前时间
        long currTime = (long)ViTimerInstance.ServerTime;
        if (currTime < start || currTime > end)
            return false;
        return true;
    }

    void OnBtnClick(GameObject go)
    {
        AllWndInstance.Instance.UIActivityFestivalWndInstance.rechargeFestivalProperty = rechargeFestivalProperty;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_FESTIVAL);
    }
}
