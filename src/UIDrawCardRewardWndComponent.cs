/*
 * Plays the reveal of a lottery draw and then offers to buy the same draw again. SetData stores
 * the drop list, reads the lottery record for the draw-card window's current LotteryId, notes
 * which drawn heroes the player already owns, and starts the ShowRewards coroutine. The coroutine
 * runs two effect phases, then shows the item heads one at a time. For each hero it opens a child
 * window and waits until _OnCardInfoBack clears isShowServant. At the end it fills in the
 * repeat-purchase cost. The skip button sets isSkip, which cuts the timed waits short. The buy
 * button reads the costValue left by the coroutine.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 抽卡奖励展示（战将、角色、神兵）
/// </summary>
public class UIDrawCardRewardWndComponent : BaseWinPanel
{
    /// <summary>
    /// Drops from the last draw, set by SetData; its Count also decides between the single and the
    /// ten-draw cost layout and sets the amount requested on buy.
    /// </summary>
    private List<DropPool> rewardList;
    private LotteryStruct lotteryStruct;
    private ReceiveDataDropItemProperty itemProperty;
    /// <summary>
    /// Price of buying again, set at the end of ShowRewards; it is 0 when the player holds enough
    /// draw tickets.
    /// </summary>
    private int costValue;
    private GameObject EffectContainer;
    private GameObject pengbei;
    private GameObject pengbei1;
    private GameObject RewardContainer;
    private GameObject CloseBtn;
    private GameObject BuyBtn;
    private UILabel BuyLabel;
    private UILabel CostLabel;
    private UISprite CostIcon;
    private GameObject CostContainer;
    private GameObject ItemCostContainer;
    private UILabel ItemCostLabel;
    private GameObject ItemCostHeadContainer;
    private UILabel TipLabel;
    private GameObject SkipBtn;
    /// <summary>
    /// Set by the skip button and read by every wait in ShowRewards; SetData resets it for each new
    /// reveal.
    /// </summary>
    private bool isSkip;
    private UIGrid Grid;
    /// <summary>
    /// True while a hero's child window is open; the reveal loop spins on it until _OnCardInfoBack
    /// clears it.
    /// </summary>
    private bool isShowServant;
    /// <summary>
    /// Used as a set of hero ids the player already owned when SetData ran; the key and the value
    /// are the same.
    /// </summary>
    private Dictionary<int, int> cardServants = new Dictionary<int, int>();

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
        // Once the controller has initialised, the cached references are kept and the lookups are
        // not run again.
        if (_GetController() != null && _GetController().IsInit)
            return;
        EffectContainer = transform.Find("AnchorCenter/EffectContainer").gameObject;
        // The effect, skip and reward containers start hidden, and ShowRewards turns them on in
        // order.
        EffectContainer.SetActive(false);
        pengbei = transform.Find("AnchorCenter/EffectContainer/pengbei").gameObject;
        pengbei.SetActive(false);
        pengbei1 = transform.Find("AnchorCenter/EffectContainer/pengbei1").gameObject;
        pengbei1.SetActive(false);
        CloseBtn = transform.Find("AnchorCenter/RewardContainer/Buttons/CloseBtn").gameObject;
        BuyBtn = transform.Find("AnchorCenter/RewardContainer/Buttons/BuyBtn").gameObject;
        BuyLabel = transform.Find("AnchorCenter/RewardContainer/Buttons/BuyBtn/Label").GetComponent<UILabel>();
        CostIcon = transform.Find("AnchorCenter/RewardContainer/CostContainer/Icon").GetComponent<UISprite>();
        CostLabel = transform.Find("AnchorCenter/RewardContainer/CostContainer/Label").GetComponent<UILabel>();
        CostContainer = transform.Find("AnchorCenter/RewardContainer/CostContainer").gameObject;
        ItemCostContainer = transform.Find("AnchorCenter/RewardContainer/ItemCostContainer").gameObject;
        ItemCostLabel = transform.Find("AnchorCenter/RewardContainer/ItemCostContainer/CostLabel").GetComponent<UILabel>();
        ItemCostHeadContainer = transform.Find("AnchorCenter/RewardContainer/ItemCostContainer/ItemHeadContainer").gameObject;
        SkipBtn = transform.Find("AnchorTopRight/SkipBtn").gameObject;
        SkipBtn.SetActive(false);
        RewardContainer = transform.Find("AnchorCenter/RewardContainer").gameObject;
        RewardContainer.SetActive(false);
        Grid = transform.Find("AnchorCenter/RewardContainer/Rewards/Grid").GetComponent<UIGrid>();
        TipLabel = transform.Find("AnchorCenter/RewardContainer/TipLabel").GetComponent<UILabel>();
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // Only these three buttons get handlers; RemoveEventListener and DeleteEventListener add
        // nothing beyond the base class.
        UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(BuyBtn).onClick = _BuyBtnOnClick;
        UIEventListener.Get(SkipBtn).onClick = _SkipBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    void initView()
    {
    }

    public void SetData(List<DropPool> rewardList)
    {
        this.rewardList = rewardList;
        // Reads the lottery id from the draw-card window's view, so that window must already hold
        // the lottery that produced these drops.
        lotteryStruct = ViSealedDB<LotteryStruct>.Data(AllWndInstance.Instance.DrawCardWndInstance.HudComp._viewComp.LotteryId);
        // Looks up the player's drop-item data keyed by the lottery's DropType; itemProperty stays
        // null when there is no entry.
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32((uint)lotteryStruct.DropType), out itemProperty);
        // Cleared so that heroes from an earlier draw are not marked as already owned.
        cardServants.Clear();
        for (int i = 0; i < this.rewardList.Count; i++)
        {
            DropPool dropPool = this.rewardList[i];
            GameItemType gameItemType = (GameItemType)dropPool.ItemType.Value;
            int itemId = dropPool.ItemID;
            if (dropPool.ItemType.Value == (byte)GameItemType.GAME_ITEM_TYPE_HERO)
            {
                // Ownership is checked before the reveal, so a hero found here is treated later as
                // a duplicate and gets no broadcast or friendship view.
                if (Player.LocalPlayer._IsHasServant(itemId))
                    cardServants[itemId] = itemId;
            }
        }
        isSkip = false;
        StartCoroutine(ShowRewards());
    }

    System.Collections.IEnumerator ShowRewards()
    {
        //强制关闭等待指示
        UIWaitingResponseWnd.CloseResponseWnd();

        // The skip button only appears at player level 5 or above; below that, the full animation
        // always plays.
        if (Player.LocalPlayer.Property.Level.Value >= 5)
            SkipBtn.SetActive(true);
        TipLabel.gameObject.SetActive(false);
        RewardContainer.SetActive(false);
        CloseBtn.SetActive(false);
        BuyBtn.SetActive(false);
        CostContainer.SetActive(false);
        ItemCostContainer.SetActive(false);
        EffectContainer.SetActive(true);
        // Turning the effect off and then on again restarts it from its first frame.
        pengbei.SetActive(false);
        pengbei.SetActive(true);
        float timer = 0;
        // Adds frame deltaTime until about 1.8 seconds have passed, or leaves at once when skip is
        // pressed.
        while (timer <= 1.8f && isSkip == false)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        pengbei1.SetActive(false);
        pengbei1.SetActive(true);
        // The sound for the second effect is skipped when the reveal is skipped, but the effect
        // objects are still toggled.
        if (isSkip == false)
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[39], 150, 0.8f);
        timer = 0;
        while (timer <= 1.85f && isSkip == false)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        pengbei.SetActive(false);
        pengbei1.SetActive(false);
        EffectContainer.SetActive(false);
        RewardContainer.SetActive(true);
        timer = 0;
        while (timer <= 0.6f && isSkip == false)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        GameObject itemObj = null;
        int cellCount = Grid.transform.childCount;
        // Removes the heads from a previous reveal, walking backwards over the child indices.
        for (int i = Grid.transform.childCount - 1; i > -1; i--)
        {
            itemObj = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(itemObj);
        }
        List<GameObject> items = new List<GameObject>();
        for (int i = 0; i < rewardList.Count; i++)
        {
            DropPool dropPool = rewardList[i];
            GameItemType itemType = (GameItemType)dropPool.ItemType.Value;
            int itemId = dropPool.ItemID;
            int itemCount = dropPool.ItemCount;
            itemObj = UICommonItemHeadComponent.CreateItemGameObject(Grid.transform, itemType, itemId, itemCount);
            // Heads are created inactive so the loop below can show them one by one.
            itemObj.SetActive(false);
            UICommonItemHeadComponent itemHeadComponent = itemObj.GetComponent<UICommonItemHeadComponent>();
            itemHeadComponent.ShowBetterMentalTipView();
            items.Add(itemObj);
        }
        // Lays out all the heads at once, so later activation does not move the grid.
        Grid.repositionNow = true;
        Grid.Reposition();
        TipLabel.gameObject.SetActive(true);
        // DropType 1 formats the tip with the drop count; other types use the count times ten, so
        // 10 drops give 100.
        if (lotteryStruct.DropType == 1)
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2050 + lotteryStruct.DropType).Name, rewardList.Count);
        else
            TipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2050 + lotteryStruct.DropType).Name, rewardList.Count * 10);
        isShowServant = false;
        float IconInterval = 0.5f;
        for (int i = 0; i < items.Count; i++)
        {
            DropPool dropPool = rewardList[i];
            itemObj = items[i];
            itemObj.SetActive(true);
            // The head starts with zero X scale and tweens to full size in 0.1 s, so it flips in
            // horizontally.
            itemObj.transform.localScale = new Vector3(0, 1, 1);
            iTween.ScaleTo(itemObj, iTween.Hash("scale", Vector3.one, "time", 0.1f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[26], 150, 0.8f);
            // When skipping, there is no pause between heads, but the tween and the sound still
            // run for each one.
            if (!isSkip)
                yield return new WaitForSeconds(IconInterval);
            if (dropPool.ItemType.Value == (byte)GameItemType.GAME_ITEM_TYPE_HERO)
            {
                bool bHeroExist = false;
                if (cardServants.ContainsKey(dropPool.ItemID))
                    bHeroExist = true;
                // A hero the player did not own before gets a broadcast message and a friendship
                // view on its head.
                if (bHeroExist == false)
                {
                    _CreateMessage(dropPool.ItemID);
                    UICommonItemHeadComponent ItemHeadComponent = itemObj.GetComponent<UICommonItemHeadComponent>();
                    ItemHeadComponent.ShowFriendShipView(dropPool.ItemID);
                }
                // The hero child window only opens when not skipping; when skipping, isShowServant
                // stays false and the loop below does not block.
                if (!isSkip)
                {
                    yield return new WaitForSeconds(0.2f);
                    // Opens the hero window as a child of this window and passes the hero id and
                    // whether it was a duplicate.
                    AllWndInstance.Instance.DrawCardRewardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE);
                    AllWndInstance.Instance.FaeryActiveWndInstance.SetData(dropPool.ItemID, bHeroExist);
                    SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[16], 150, 1f);
                    isShowServant = true;
                }
            }
            // Waits frame by frame until the hero window calls _OnCardInfoBack, so heroes are
            // shown one at a time.
            while (isShowServant)
                yield return null;
        }        
        
        SkipBtn.SetActive(false);
        CloseBtn.SetActive(true);
        BuyBtn.SetActive(true);
        int costItemId = 0;
        // DropTypes 2, 3 and 4 map to their ticket items; any other type leaves costItemId at 0,
        // the ticket count stays 0, and the currency cost is shown.
        if (lotteryStruct.DropType == 2)
            costItemId = ConstValue.GAME_ITEM_ID_HERO_DROP_CARD.Value;
        else if (lotteryStruct.DropType == 3)
            costItemId = ConstValue.GAME_ITEM_ID_EQUIP_DROP_CARD.Value;
        else if (lotteryStruct.DropType == 4)
            costItemId = ConstValue.GAME_ITEM_ID_MENTAL_DROP_CARD.Value;

        int costItemCount = 0;
        if (costItemId > 0)
            costItemCount = LocalPlayerControler.Instance.GetItemCount((uint)costItemId, GameItemType.GAME_ITEM_TYPE_ITEM);
        // More than one drop is treated as a ten-draw, which needs 10 tickets; a single drop needs
        // 1.
        if (rewardList.Count > 1)
        {
            if (costItemCount >= 10)
            {
                ItemCostContainer.SetActive(true);
                ItemCostLabel.text = string.Format("{0}/{1}", costItemCount, 10);
                // Clears any ticket head from an earlier reveal before creating a new one.
                while (ItemCostHeadContainer.transform.childCount > 0)
                    NGUITools.Destroy(ItemCostHeadContainer.transform.GetChild(0));
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemCostHeadContainer.transform);
                itemHead.SetActive(true);
                itemHead.transform.localScale = Vector3.one;
                itemHead.transform.localPosition = Vector3.zero;
                UICommonItemHeadComponent headComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
                headComponent.SetEnableTips(true);
                headComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costItemId, true, -1, 1, 0, 0, false, false, 0);
                // A zero cost makes the balance check in _BuyBtnOnClick pass, leaving the ticket
                // spend to the server request.
                costValue = 0;
            }
            else
            {
                CostContainer.SetActive(true);
                // Not enough tickets, so the lottery's MultipleCost in currency is shown instead.
                costValue = lotteryStruct.MultipleCost;
                CostLabel.text = costValue.ToString();
                // The currency icon's item id depends only on whether DropType is 1.
                costItemId = lotteryStruct.DropType == 1 ? 12 : 2;
                ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(costItemId);
                CostIcon.spriteName = itemStruct.m_ItemIcon;
            }
            BuyLabel.text = string.Format(_GetTextName(239), 10);
        }
        else
        {
            if (costItemCount >= 1)
            {
                ItemCostContainer.SetActive(true);
                ItemCostLabel.text = string.Format("{0}/{1}", costItemCount, 1);
                while (ItemCostHeadContainer.transform.childCount > 0)
                    NGUITools.Destroy(ItemCostHeadContainer.transform.GetChild(0));
                GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemCostHeadContainer.transform);
                itemHead.SetActive(true);
                itemHead.transform.localScale = Vector3.one;
                itemHead.transform.localPosition = Vector3.zero;
                UICommonItemHeadComponent headComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
                headComponent.SetEnableTips(true);
                headComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costItemId, true, -1, 1, 0, 0, false, false, 0);
                costValue = 0;
            }
            else
            {
                CostContainer.SetActive(true);
                // Single-draw branch: same as above, but with 1 ticket and SingleCost.
                costValue = lotteryStruct.SingleCost;
                CostLabel.text = costValue.ToString();
                costItemId = lotteryStruct.DropType == 1 ? 12 : 2;
                ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(costItemId);
                CostIcon.spriteName = itemStruct.m_ItemIcon;
            }
            BuyLabel.text = _GetTextName(238);
        }
        yield return null;
    }

    /// <summary>
    /// Called from outside when the hero window is dismissed, which releases the wait in the reveal
    /// loop.
    /// </summary>
    public void _OnCardInfoBack()
    {
        isShowServant = false;
    }

    /// <summary>
    /// Broadcasts a drawn hero to chat and the public notice bar. It only does this when the hero's
    /// StarValue reaches Paramter1 of notice 1; for example, a threshold of 4 and a star value of 3
    /// returns without doing anything. Otherwise it fills the notice with the player's role name
    /// and the hero name and adds it to the system channel. It also activates the public notice
    /// window before showing the message.
    /// </summary>
    void _CreateMessage(int servantTemplate)
    {
        HeroStruct srvData = ViSealedDB<HeroStruct>.Data(servantTemplate);
        int dbId = 1;
        int nameColorRank = ViSealedDB<NoticeStruct>.Data(dbId).Paramter1;
        int colorRank = srvData.StarValue;
        if (colorRank < nameColorRank)
            return;
        NoticeMessage noticeMessage = new NoticeMessage();
        noticeMessage.NoticeID = (uint)dbId;
        noticeMessage.Parameter1 = (string)Player.LocalPlayer.Property.RoleName;
        noticeMessage.Parameter2 = srvData.Name;
        noticeMessage.Parameter3 = string.Empty;
        string strContent = AllWndInstance.Instance.UIPublicNoticeWndInstance._GetNoticeText(noticeMessage);
        UIChatDataManager.Instance.AddChatData(1, _GetTextName(102050), strContent, (int)CHAT_CHANNEL.CHAT_CHANNEL_SYSTEM,
            Player.LocalPlayer.Level, Player.LocalPlayer.Property.VIPLevel.Value, 9999, (ulong)ViTimerInstance.Time1970, 0);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PublicNotice);
        AllWndInstance.Instance.UIPublicNoticeWndInstance.ShowMessage(noticeMessage);
    }

    void _CloseBtnOnClick(GameObject go)
    {
        // Goes back on the parent controller, which closes this reward window.
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }

    void _BuyBtnOnClick(GameObject go)
    {
        // DropType 1 is paid with FriendPoint and the other types with YuanBao; both are checked
        // against costValue.
        if (lotteryStruct.DropType == 1)
        {
            if (Player.LocalPlayer.Property.FriendPoint.Value < costValue)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(538).Name);
                return;
            }
        }
        else
        {
            if (Player.LocalPlayer.Property.YuanBao.Value < costValue)
            {
                // The parent is taken before closing this window, so the VIP tip can still be
                // opened on it.
                ViewController rootView = _GetController().GetParent();
                _CloseBtnOnClick(null);
                int openVIPLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                rootView.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                // Asks for the next VIP level and passes the shortfall; for example, a cost of 280
                // with 100 YuanBao passes 180.
                AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, openVIPLevel, costValue - (int)Player.LocalPlayer.Property.YuanBao.Value);
                return;
            }
        }
        //打开等待指示
        UIWaitingResponseWnd.OpenResponseWnd();
        // Requests the same number of draws as were just shown, so a ten-draw repeats as a
        // ten-draw.
        PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)lotteryStruct.ID, (uint)rewardList.Count);
        if (lotteryStruct.DropType == 2)
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
    }

    void _SkipBtnOnClick(GameObject go)
    {
        isSkip = true;
    }
}
