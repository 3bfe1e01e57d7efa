/*
 * Shows one exchange entry of a festival event: the items the player must hand in, the items given
 * back, how many times the exchange has been used, and a button that sends the exchange request.
 * SetData stores the event, the entry and the scrolling panel, then initView rebuilds the whole
 * row from them. The festival window also calls initView on its own whenever the player's exchange
 * records change. Item icons are kept in two pools and reused by position, so repeated refreshes
 * hide and re-fill existing icons instead of creating new ones. One local flag runs through
 * initView, and any missing item or a used-up limit swaps the live button for its disabled twin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIActivityFestivalItemComponent : MonoBehaviour
{
    [SerializeField]
    GameObject ExchangeBtn;
    [SerializeField]
    GameObject ExchangeDisableBtn;
    [SerializeField]
    UIGrid NeedItemGrid;
    [SerializeField]
    UIGrid RewardItemGrid;

    [SerializeField]
    UILabel TipLabel;

    [SerializeField]
    UIScrollView needItemScrollView;
    [SerializeField]
    UISprite BGSprite;

    /// <summary>
    /// Entry, panel and event are assigned by SetData and read by initView and the click handler,
    /// so SetData must run before either of them.
    /// </summary>
    RechargeFestivalNode rechargeFestivalNode;
    UIDragPanelOptimise dragPanel;
    RechargeFestivalProperty rechargeFestivalProperty;
    /// <summary>
    /// Pools of icon components indexed by display position; entries are added when needed and are
    /// never removed, only hidden.
    /// </summary>
    List<UICommonItemHeadComponent> NeedItemHeadComponentList = new List<UICommonItemHeadComponent>();
    List<UICommonItemHeadComponent> RewardItemHeadComponentList = new List<UICommonItemHeadComponent>();

    /// <summary>
    /// Background sprite name applied after every SetData.
    /// </summary>
    string BgSpriteName = "JieRiDiBan";
    /// <summary>
    /// Guards init so the click handler is attached once, although SetData runs on every refresh of
    /// this row.
    /// </summary>
    bool isInt = false;
    public void init()
    {
        if(isInt)
        {
            return;
        }
        isInt = true;
        AddEventListener();
    }

    public void SetData(RechargeFestivalProperty rechargeFestivalProperty, RechargeFestivalNode rechargeFestivalNode, UIDragPanelOptimise dragPanel)
    {
        init();
        this.rechargeFestivalProperty = rechargeFestivalProperty;
        this.rechargeFestivalNode = rechargeFestivalNode;
        this.dragPanel = dragPanel;

        // initView reads the three fields assigned just above, so it has to come after them.
        initView();

        if(BGSprite != null)
        {
            BGSprite.spriteName = BgSpriteName;
        }
    }

    public void AddEventListener()
    {
        // Assigning onClick replaces any earlier handler rather than adding a second one.
        UIEventListener.Get(ExchangeBtn).onClick = OnExchangeBtnClick;
    }

    public void initView()
    {
        //needItem 
        bool isExchangeBtnEnable = true;
        List<RewardItems> rewardItemsList = new List<RewardItems>();
        RewardItems rewardItems;
        // Hide every pooled icon first; only those re-filled below are shown again, so an entry
        // with fewer items than the previous one leaves no stale icons.
        for (int i = 0; i < NeedItemHeadComponentList.Count; i++)
        {
            NeedItemHeadComponentList[i].gameObject.SetActive(false);
        }
        // Walk the fixed number of slots in the entry; a slot counts only if both its ID and its
        // count are positive. For example, slots (101,2), (0,0), (205,1) yield two icons.
        for (int i = 0; i < NeedItemsList.COUNT; i++)
        {
            rewardItems = rechargeFestivalNode.NeedItems[i];
            if(rewardItems.ItemID > 0 && rewardItems.ItemCount>0)
            {
                rewardItemsList.Add(rewardItems);
            }
        }
        for (int i = 0; i < rewardItemsList.Count; i++)
        {
            rewardItems = rewardItemsList[i];
            UICommonItemHeadComponent itemHeadComponent = null;
            // Reuse the pooled icon at this position if there is one, otherwise create a new one
            // and add it to the pool.
            if (i < NeedItemHeadComponentList.Count)
            {
                itemHeadComponent = NeedItemHeadComponentList[i];
            }
            if (itemHeadComponent == null)
            {
                GameObject item = UICommonItemHeadComponent.CreateItemGameObject(NeedItemGrid.transform);
                // New icons are shrunk to 70% and parented under the grid, which lays them out
                // after the loop.
                item.transform.localScale = Vector3.one * 0.7f;
                item.transform.localPosition = Vector3.zero;
                item.SetActive(true);
                // Links the icon to the recycling panel and to the need-item scroll view, so
                // dragging on an icon drags the list.
                if (!item.GetComponent<UIDragPanelOptimiseContent>())
                {
                    UIDragPanelOptimiseContent component = item.AddComponent<UIDragPanelOptimiseContent>();
                    component.uiDragPanelOptimise = dragPanel;
                }
                UIDragScrollView scrollView = item.GetComponent<UIDragScrollView>();
                if(scrollView == null)
                {
                    scrollView = item.AddComponent<UIDragScrollView>();
                }
                scrollView.scrollView = needItemScrollView;

                itemHeadComponent = item.GetComponent<UICommonItemHeadComponent>();
                itemHeadComponent.SetEnableTips(true);
                NeedItemHeadComponentList.Add(itemHeadComponent);
            }
            itemHeadComponent.gameObject.SetActive(true);
            // An item is enough when the player holds at least the required count, so holding 3 of
            // a required 5 is not. The result colours the icon, and any shortfall disables the
            // exchange button.
            bool enough = LocalPlayerControler.Instance.GetItemCount(rewardItems.ItemID, (GameItemType)rewardItems.ItemType) >= rewardItems.ItemCount;
            itemHeadComponent.SetData((GameItemType)rewardItems.ItemType, (int)rewardItems.ItemID, enough, -1, (int)rewardItems.ItemCount);
            if (!enough)
            {
                isExchangeBtnEnable = false;
            }
        }
        // Lay out the grid immediately and return the scroll view to its start, since the number
        // of icons may have changed.
        NeedItemGrid.repositionNow = true;
        NeedItemGrid.Reposition();
        needItemScrollView.ResetPosition();

        //getItem
        rewardItemsList.Clear();
        // Same pooling steps for the items given out, over the same slot count. These icons are
        // always shown as enough.
        for (int i = 0; i < RewardItemHeadComponentList.Count; i++)
        {
            RewardItemHeadComponentList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < NeedItemsList.COUNT; i++)
        {
            rewardItems = rechargeFestivalNode.GetItems[i];
            if (rewardItems.ItemID > 0 && rewardItems.ItemCount>0)
            {
                rewardItemsList.Add(rewardItems);
            }
        }
        for (int i = 0; i < rewardItemsList.Count; i++)
        {
            rewardItems = rewardItemsList[i];
            UICommonItemHeadComponent itemHeadComponent = null;
            if (i < RewardItemHeadComponentList.Count)
            {
                itemHeadComponent = RewardItemHeadComponentList[i];
            }
            if (itemHeadComponent == null)
            {
                GameObject item = UICommonItemHeadComponent.CreateItemGameObject(RewardItemGrid.transform);
                item.transform.localScale = Vector3.one * 0.7f;
                item.transform.localPosition = Vector3.zero;
                item.SetActive(true);
                if (!item.GetComponent<UIDragPanelOptimiseContent>())
                {
                    UIDragPanelOptimiseContent component = item.AddComponent<UIDragPanelOptimiseContent>();
                    component.uiDragPanelOptimise = dragPanel;
                }

                itemHeadComponent = item.GetComponent<UICommonItemHeadComponent>();
                itemHeadComponent.SetEnableTips(true);
                RewardItemHeadComponentList.Add(itemHeadComponent);
            }
            itemHeadComponent.gameObject.SetActive(true);
            itemHeadComponent.SetData((GameItemType)rewardItems.ItemType, (int)rewardItems.ItemID, true, -1, (int)rewardItems.ItemCount);
            
        }
        RewardItemGrid.repositionNow = true;
        RewardItemGrid.Reposition();

        //ex times
        int exTime = 0;
        ReceiveDataRechargeExchangeProperty receiveDataRechargeExchangeProperty = null;
        // Exchange records are keyed by event ID times 100 plus entry ID, so event 7 with entry 3
        // gives 703. No record means zero uses.
        uint key = (uint)(rechargeFestivalProperty.ID * 100 + rechargeFestivalNode.ID);
        Player.LocalPlayer.Property.RechargeExchangePropertyList.TryGetValue(new ViStreamUInt32(key), out receiveDataRechargeExchangeProperty);
        if(receiveDataRechargeExchangeProperty != null)
        {
            exTime = receiveDataRechargeExchangeProperty.ExchangeTime.Value;
        }
        // A positive Times is a limit on this entry; zero or less means no limit, and the count
        // text is hidden.
        int lastExTime = rechargeFestivalNode.Times;
        if(lastExTime > 0)
        {
            TipLabel.gameObject.SetActive(true);
            // The button is disabled once the used count reaches the limit, e.g. 2 of 2.
            if(exTime >= lastExTime)
            {
                isExchangeBtnEnable = false;
            }
            // The button sits at y -24 when the count text is shown and at y -12 otherwise. The
            // disabled button copies that position, so swapping the two causes no jump.
            ExchangeBtn.transform.localPosition = new Vector3(ExchangeBtn.transform.localPosition.x, -24, ExchangeBtn.transform.localPosition.z);
            ExchangeDisableBtn.transform.localPosition = ExchangeBtn.transform.localPosition;
            // Text entry 3141 is formatted with the used count and the limit.
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3141).Name, exTime, lastExTime);
        }
        else
        {
            TipLabel.gameObject.SetActive(false);
            ExchangeBtn.transform.localPosition = new Vector3(ExchangeBtn.transform.localPosition.x, -12, ExchangeBtn.transform.localPosition.z);
            ExchangeDisableBtn.transform.localPosition = ExchangeBtn.transform.localPosition;
        }
        //exchange btn 
        if(isExchangeBtnEnable)
        {
            // Only one of the two buttons is visible at a time.
            ExchangeBtn.SetActive(true);
            ExchangeDisableBtn.SetActive(false);
        }
        else
        {
            ExchangeBtn.SetActive(false);
            ExchangeDisableBtn.SetActive(true);
        }
    }

    private void OnExchangeBtnClick(GameObject go)
    {
        // Opens a one-second waiting window, logs the analytics event and sends the request. The
        // outcome shows up as a change in the player's exchange records, and that change makes the
        // window re-run initView on its rows.
        UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);
        // TD：活动兑换道具
        TalkingDataGA.OnEvent("2025");
        PlayerCellInvoker.PlayerRequestRechargeFestivalExchange(Player.LocalPlayer, rechargeFestivalProperty.ID, rechargeFestivalNode.ID);
    }
}
