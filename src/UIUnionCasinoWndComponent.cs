/*
 * Builds one card per entry of the local player's faction casino item list and keeps the cost
 * label, the reset-count label and the card states in step with that list and the reset count
 * through two attached callbacks. Begin shows a waiting window and shuffles, while Reset either
 * asks for confirmation in the alert window or requests a reset at once. A reset-count change
 * refreshes both labels and shuffles. An item update fills the card at CurCasinoSlotIndex and
 * rotates it open, with a separate path for the best reward. ShakePanel shakes this panel with a
 * decaying circular offset.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 阵营博彩界面组件：翻开赌牌、洗牌并重置赌博次数。
/// </summary>
public class UIUnionCasinoWndComponent : BaseWinPanel
{
    /// <summary>
    /// 当前已经被翻开的槽位坐标，用来开启翻卡动效的流程
    /// </summary>
    [HeaderAttribute("当前已经被翻开的卡牌槽位信息")]
    public int CurCasinoSlotIndex;

    public UILabel thisTimesCostTitleLb;
    /// <summary>
    /// Shows the cost of the next flip, or a text-table entry instead of a number when the cost is
    /// zero; only refreshThisTimesCostNum writes it.
    /// </summary>
    public UILabel thisTimesCostNumLb;
    public UILabel resetTimesTitleLb;
    /// <summary>
    /// Shows "remaining/maximum" resets, for example "2/5"; only refreshResetTimesNum writes it.
    /// </summary>
    public UILabel resetTimesNumLb;

    /// <summary>
    /// Begin and Reset are shown one at a time: Begin while no card has been opened, Reset once any
    /// card has.
    /// </summary>
    public GameObject BeginBtnObj;
    public UILabel BeginBtnTextLb;
    public GameObject ResetBtnObj;
    public UILabel ResetBtnTextLb;
    public UIGrid CardParentGrid;
    /// <summary>
    /// Its MyGameObj is cloned once per casino item and then deactivated, so the prefab itself is
    /// never one of the playable cards.
    /// </summary>
    public UIUnionCasinoItemCard ItemCardPrefab;
    /// <summary>
    /// The list index equals both the card's CasinoSlotIndex and its position in the player's
    /// casino item list; Init only appends to it.
    /// </summary>
    public List<UIUnionCasinoItemCard> ItemCardList = new List<UIUnionCasinoItemCard>();
    public List<Vector3> SlotPositionList = new List<Vector3>();
    /// <summary>
    /// Handle passed to Attach for the item-list listener; End is called on it before every
    /// re-attach and on removal.
    /// </summary>
    private ViAsynCallback<ReceiveDataCasinoItemProperty> PlayerFactionCasinoItemListUpdateCallBack = new ViAsynCallback<ReceiveDataCasinoItemProperty>();//监听阵营博彩道具列表是否刷新的回调
    private ViAsynCallback<ViReceiveDataNode, object> _CasinoResetValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();//监听阵营博彩重置次数的回调
    /// <summary>
    /// Its world position is handed to every card as the shared centre point.
    /// </summary>
    public Transform theCenterPosition;
    /// <summary>
    /// Confirmation panel for a reset; it is hidden on AddReference, on its close button and after
    /// every reset-count update.
    /// </summary>
    public GameObject MakeSureResetPanelObj;
    public GameObject MakeSureResetBtnObj;
    public GameObject CloseMakeSureResetPanelBtnObj;

    /// <summary>
    /// Starting amplitude of the shake in local units; it shrinks linearly to zero over the shake.
    /// </summary>
    public float ShakeStrength = 10f;// 震动系数，系数越大震动动幅度越大
    /// <summary>
    /// Multiplies the 0..1 progress to get the angle of the offset, so 14 sweeps 14 radians, a
    /// little over two turns, per shake.
    /// </summary>
    public float Rate = 14f;// 震动频率，频率越大震动越频繁
    /// <summary>
    /// Duration of one shake in seconds.
    /// </summary>
    public float ShakeTime = 0.4f;
    /// <summary>
    /// ShakeCamera keeps moving the panel only while this is false; ShakePanel clears it before
    /// starting.
    /// </summary>
    private bool cancleShake = true;
    /// <summary>
    /// Set when the opened card is the best reward and cleared by Shuffle; while set, Reset skips
    /// the confirmation alert.
    /// </summary>
    public bool hasGetBestCard;

    /// <summary>
    /// Hides a leftover confirmation panel and fills both button captions from the UI text table.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        if (MakeSureResetPanelObj != null)
        {
            if (MakeSureResetPanelObj.activeInHierarchy)
            {
                MakeSureResetPanelObj.SetActive(false);
            }
        }
        if (BeginBtnTextLb != null)
        {
            BeginBtnTextLb.text = ViSealedDB<UITextStruct>.Data(106740).Name;
        }
        if (ResetBtnTextLb != null)
        {
            ResetBtnTextLb.text = ViSealedDB<UITextStruct>.Data(106750).Name;
        }
    }
    /// <summary>
    /// Must run after ItemCardPrefab, CardParentGrid and theCenterPosition are assigned, because
    /// card building reads all three.
    /// </summary>
    public void Init()
    {
        InitCasinoCardList();
    }
    /// <summary>
    /// 初始化博弈卡牌字典
    /// </summary>
    private void InitCasinoCardDic()
    {
    }
    /// <summary>
    /// 初始化博弈卡牌列表
    /// </summary>
    private void InitCasinoCardList()
    {
        // Taken before any card is built; it decides both which button is shown and whether cards
        // start in opened/closed or preview display.
        bool isAnyOneOpenedCard = IsAnyOneCardAlreadyBuy();
        ViReceiveDataArray<ReceiveDataCasinoItemProperty, CasinoItemProperty> propertyList = Player.LocalPlayer.Property.FactionCasinoItemList;
        for (int i = 0; i < propertyList.Count; ++i)
        {
            ReceiveDataCasinoItemProperty property = propertyList[i].Property;
            GameObject instantiateObj = Instantiate(ItemCardPrefab.MyGameObj) as GameObject;
            // Each clone is named after its item's template ID.
            instantiateObj.name = property.TemplateID.Value.ToString();
            instantiateObj.transform.parent = CardParentGrid.transform;
            instantiateObj.transform.localPosition = ItemCardPrefab.transform.localPosition;
            instantiateObj.transform.localScale = Vector3.one;
            UIUnionCasinoItemCard card = instantiateObj.GetComponent<UIUnionCasinoItemCard>();
            // Falls back to adding the component when the prefab carries none.
            if (card == null)
            {
                card = instantiateObj.gameObject.AddComponent<UIUnionCasinoItemCard>();
            }
            card.SetReceiveDataMarketShopItemProperty(property);
            card.SetCenterPos(theCenterPosition.position);
            card.CasinoSlotIndex = i;
            // Later slots draw above earlier ones: slot 0 gets depth 6 and slot 2 gets depth 8.
            card.SelfPanel.depth = 6 + card.CasinoSlotIndex;
            ItemCardList.Add(card);
        }
        ItemCardPrefab.MyGameObj.SetActive(false);
        // The grid lays the cards out before the loops below call SaveStartPos on each card.
        CardParentGrid.Reposition();
        ResetBtnObj.SetActive(isAnyOneOpenedCard);
        BeginBtnObj.SetActive(!isAnyOneOpenedCard);
        //跳转界面后对程序进行复位处理
        refreshResetTimesNum();
        refreshThisTimesCostNum();
        //跳转界面后，对所有卡牌复位
        if (isAnyOneOpenedCard)
        {
            foreach (UIUnionCasinoItemCard unioncard in ItemCardList)
            {
                unioncard.SaveStartPos(); 
                // Inside a round already started, bought cards show face up and the rest face
                // down; otherwise every card shows its preview.
                if (unioncard.isAlreadyBuy)
                {
                    unioncard.IsOpenDisplay();
                }
                else
                {
                    unioncard.IsClosedDisplay();
                }
            }
        }
        else
        {
            foreach (UIUnionCasinoItemCard unioncard in ItemCardList)
            {
                unioncard.SaveStartPos();
                unioncard.IsPreviewDisplay();
            }
        }
    }
    /// <summary>
    /// 是否有任意一张博弈卡牌已经被购买过
    /// </summary>
    private bool IsAnyOneCardAlreadyBuy()
    {
        // A null array counts as no card opened.
        if (Player.LocalPlayer.Property.FactionCasinoItemList.Array != null)
        {
            return Player.LocalPlayer.Property.FactionCasinoItemList.Array.Any(item => (int)item.Property.AlreadyOpened > 0);
        }
        return false;
    }
    /// <summary>
    /// 刷新当前赌牌开启需求花费
    /// </summary>
    private void refreshThisTimesCostNum()
    {
        // A cost of zero shows text entry 106730 instead of the number.
        int cost = AllWndInstance.Instance.UIUnionCasinoWndInstance.CurCasinoCardCost();
        if (cost == 0)
        {
            thisTimesCostNumLb.text = ViSealedDB<UITextStruct>.Data(106730).Name;
        }
        else
        {
            thisTimesCostNumLb.text = cost.ToString();
        }
    }
    /// <summary>
    /// 刷新全局重新洗牌花费
    /// </summary>
    private void refreshResetTimesNum()
    {
        int nowCost = 0;
        int theCount = 0;
        nowCost = Player.LocalPlayer.Property.CasinoResetCount.Value;
        // The reset cap comes from the faction tech entry at index 1: its level selects a
        // FactionTechnologyStruct row, and if no row is found the cap stays 0.
        FactionTechPropertyList property = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.TechPropertyList;
        FactionTechProperty fightTechLevel = property[1];
        FactionTechnologyStruct fightTechLevelStruct = ViSealedDB<FactionTechnologyStruct>.GetData(fightTechLevel.TechLevel);
        if (fightTechLevelStruct != null)
        {
            theCount = fightTechLevelStruct.CasinoResetMax;
        }
        // The remaining count comes from the casino window instance, not from CasinoResetCount.
        int canReset = AllWndInstance.Instance.UIUnionCasinoWndInstance.GetRemainResetCount();
        resetTimesNumLb.text = string.Format("{0}/{1}", canReset, theCount);
    }
    /// <summary>
    /// Assigning onClick replaces any handler already on each button, so repeated calls do not
    /// stack click handlers.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        //监听角色阵营信息中的博彩列表
        Player.LocalPlayer.Property.FactionCasinoItemList.UpdateArrayCallbackList.Attach(PlayerFactionCasinoItemListUpdateCallBack, _OnPlayerFactionCasinoItemListUpdateCallBack);
        //监听当前玩家的赌牌重置次数
        Player.LocalPlayer.Property.CasinoResetCount.CallbackList.Attach(_CasinoResetValueUpdateCallBack, _OnCasinoResetValueUpdateCallBack);
        //监听开始游玩按钮
        UIEventListener.Get(BeginBtnObj).onClick = BeginBtnOnClick;
        //监听重新游玩按钮
        UIEventListener.Get(ResetBtnObj).onClick = ResetBtnOnClick;
        UIEventListener.Get(MakeSureResetBtnObj).onClick = MakeSureResetBtnOnClick;
        UIEventListener.Get(CloseMakeSureResetPanelBtnObj).onClick = CloseMakeSureResetPanelBtnOnClick;
    }


    /// <summary>
    /// Ends both data callbacks and attaches them again, without touching the button handlers.
    /// </summary>
    public void RemoveAndAddEventListener()
    {
        PlayerFactionCasinoItemListUpdateCallBack.End();
        _CasinoResetValueUpdateCallBack.End();
        //监听角色阵营信息中的博彩列表
        Player.LocalPlayer.Property.FactionCasinoItemList.UpdateArrayCallbackList.Attach(PlayerFactionCasinoItemListUpdateCallBack, _OnPlayerFactionCasinoItemListUpdateCallBack);
        //监听当前玩家的赌牌重置次数
        Player.LocalPlayer.Property.CasinoResetCount.CallbackList.Attach(_CasinoResetValueUpdateCallBack, _OnCasinoResetValueUpdateCallBack);
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        PlayerFactionCasinoItemListUpdateCallBack.End();
        _CasinoResetValueUpdateCallBack.End();
    }
    public ViAsynCallback<ReceiveDataCasinoItemProperty> GetPlayerFactionCasinoItemListUpdateCallBack()
    {
        return PlayerFactionCasinoItemListUpdateCallBack;
    }
    /// <summary>
    /// 角色阵营博弈物品属性改变后的回调函数
    /// </summary>
    public void _OnPlayerFactionCasinoItemListUpdateCallBack(uint eventID, ReceiveDataCasinoItemProperty node)
    {
		// While the casino window instance holds LockForResetCountShuffle, item updates are
		// ignored entirely.
		if(AllWndInstance.Instance.UIUnionCasinoWndInstance.LockForResetCountShuffle)
		{
			return;
		}
            // A zero cost after an update is treated as a fresh round, so the cards are shuffled
            // instead of one being opened.
            if (AllWndInstance.Instance.UIUnionCasinoWndInstance.CurCasinoCardCost() == 0)
            {
                refreshThisTimesCostNum();
                Shuffle();
                return;
            }
            if (node != null)
            {
                // Relies on CurCasinoSlotIndex already naming the slot the player flipped; it must
                // lie within ItemCardList.
                UIUnionCasinoItemCard curcard = ItemCardList[CurCasinoSlotIndex];
                //将当前所选的卡牌的昵称播放到卡牌上
                curcard.SetReceiveDataMarketShopItemProperty(node);
                int theslot = CurCasinoSlotIndex + 1;
                FactionCasinoStruct theFactionCasinoStruct = ViSealedDB<FactionCasinoStruct>.GetData(theslot);
                // Closes the waiting window that BeginBtnOnClick opens before the reply arrives.
                UIWaitingResponseWnd.CloseResponseWnd();
                // The best reward takes a separate pre-rotation on the card and sets
                // hasGetBestCard, which later lets Reset skip confirmation.
                if (IsTheBestCard(node))
                {
                    hasGetBestCard = true;
                    curcard.BeforeRotateForBestCard();
                }
                else
                {
                    curcard.DoStartRotate();
                }
                refreshThisTimesCostNum();
            }
    }
    public ViAsynCallback<ViReceiveDataNode, object> GetCasinoResetValueUpdateCallBack()
    {
        return _CasinoResetValueUpdateCallBack;
    }
    /// <summary>
    /// 玩家博彩重置计数的回调响应
    /// </summary>
    private void _OnCasinoResetValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Labels are refreshed before the shuffle so cost and remaining resets match the new
        // count.
        refreshResetTimesNum();
        refreshThisTimesCostNum();
        Shuffle();
        if (MakeSureResetPanelObj != null)
        {
            if (MakeSureResetPanelObj.activeInHierarchy)
            {
                MakeSureResetPanelObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 当前推动的博彩奖励是否为最好的那一个奖励
    /// </summary>
    private bool IsTheBestCard(ReceiveDataCasinoItemProperty property)
    {
        // Reset count 0 maps to table row 1; past the last row the last row is used.
        int count = ((int)Player.LocalPlayer.Property.CasinoResetCount + 1);
        FactionCasinoStruct theFactionCasinoItemDataStruct = null;
        // For example, with 3 rows and a reset count of 5, count is 6, so row 3 is used.
        if (count > ViSealedDB<FactionCasinoStruct>.Datas.Count)
        {
            theFactionCasinoItemDataStruct = ViSealedDB<FactionCasinoStruct>.GetData(ViSealedDB<FactionCasinoStruct>.Datas.Count);
        }
        else
        {
            theFactionCasinoItemDataStruct = ViSealedDB<FactionCasinoStruct>.GetData(count);
        }
        // The first node whose MarketShopID equals the template ID decides the answer through
        // IsShopBest == 1; no match gives false.
        for (int i = 0; i < theFactionCasinoItemDataStruct.CasinoItemNodeList.Length; i++)
        {
            if ((int)theFactionCasinoItemDataStruct.CasinoItemNodeList[i].MarketShopID == (int)property.TemplateID)
            {
                return theFactionCasinoItemDataStruct.CasinoItemNodeList[i].IsShopBest == 1 ? true : false;
            }
        }
        return false;
    }
    /// <summary>
    /// 根据市场道具数据类，获取奖励类和数量。用于弹板提示
    /// </summary>
    /// <param name="property">博弈道具属性类，</param>
    /// <returns>返回奖励类型和奖励数量</returns>
    private RewardStruct.RewardNode Convert_GetRewardInfoFormShopItemInfo(ReceiveDataMarketShopItemProperty property)
    {
        ViReceiveDataUInt32 templateID = property.TemplateID;
        ViReceiveDataInt32 randomIndex = property.RandomIndex;
        MarketShopStruct itemSquareShopStruct = ViSealedDB<MarketShopStruct>.Data((int)templateID);
        // RandomIndex selects which ShopItemNode of the shop row was rolled, and its buy item ID,
        // count and type become the reward.
        MarketShopStruct.ShopItemNode buyInItemInfo = itemSquareShopStruct.ShopItemNodeList[(int)randomIndex];
        RewardStruct.RewardNode node = new RewardStruct.RewardNode();
        node.ItemID = buyInItemInfo.BuyItemID;
        node.ItemCount = buyInItemInfo.BuyItemCount;
        node.ItemType = buyInItemInfo.BuyItemType;
        return node;
    }
    /// <summary>
    /// 开始游玩按钮监听
    /// </summary>
    private void BeginBtnOnClick(GameObject go)
    {
        // The waiting window stays open until the item-list callback closes it.
        UIWaitingResponseWnd.OpenResponseWnd(0, false);
        Shuffle();
        ResetBtnObj.SetActive(true);
        BeginBtnObj.SetActive(false);
    }
    /// <summary>
    /// 重玩按钮监听
    /// </summary>
    private void ResetBtnOnClick(GameObject go)
    {
        // Confirmation is asked only while some card is still unbought and the best card has not
        // been won; otherwise the reset is requested directly.
        if (AllWndInstance.Instance.UIUnionCasinoWndInstance.IsAnyOnceCardNotAlreadyBuy() && !hasGetBestCard)
        {
            _ShowConfirmMsg();
        }
        else
        {
            AllWndInstance.Instance.UIUnionCasinoWndInstance.RequestResetFactionCasino();
        }
    }

    private void _ShowConfirmMsg()
    {
        // The alert window is activated first so its instance can then take the title, body, style
        // 3 and the callback.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT); //挂在提示框
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), _GetTextName(52021), 3, OnConfirmCallBack);
    }

    private void OnConfirmCallBack(int action, System.Collections.ArrayList callBackData = null)
    {
        // Only action 1 sends the reset request; any other action leaves the round as it is.
        if (action == 1)
        {
            AllWndInstance.Instance.UIUnionCasinoWndInstance.RequestResetFactionCasino();
        }
    }
    /// <summary>
    /// 确定重玩按钮
    /// </summary>
    private void MakeSureResetBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionCasinoWndInstance.RequestResetFactionCasino();
    }
    /// <summary>
    /// 关闭确认重置按钮
    /// </summary>
    private void CloseMakeSureResetPanelBtnOnClick(GameObject go)
    {
        if (MakeSureResetPanelObj != null)
        {
            MakeSureResetPanelObj.SetActive(false);
        }
    }
    /// <summary>
    /// 洗牌
    /// </summary>
    public void Shuffle()
    {
        // Clears the best-card flag first so a new round starts with confirmation enabled again.
        hasGetBestCard = false;
        StartCoroutine(ResetHandle());
    }
    private IEnumerator ResetHandle()
    {
        // Defers the card work to the next frame.
        yield return null;
        int i = 0;
        while (i < ItemCardList.Count)
        {
            UIUnionCasinoItemCard cardItem = ItemCardList[i];
            // Opened and preview cards rotate; every other state moves to the centre after the
            // card's delay.
            if (cardItem.CurCardItemState == UIUnionCasinoItemCard.CasinoCardItemStateEnum.IsOpened || cardItem.CurCardItemState == UIUnionCasinoItemCard.CasinoCardItemStateEnum.IsPreview)
            {
                cardItem.StartRotate();
            }
            else
            {
                cardItem.DelayMoveToCenterForNotOpenCard();
            }
            i++;
        }
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        // Going back is delegated to the parent controller; with no controller or no parent
        // nothing happens.
        if (_GetController() != null)
        {
            ViewController prevController = _GetController().GetParent();
            if (prevController != null)
            {
                prevController.Back();
            }
        }
    }
    /// <summary>
    /// 屏幕震动入口调用方法
    /// </summary>
    public void ShakePanel()
    {
        cancleShake = false;
        StartCoroutine(ShakeCamera(ShakeStrength, Rate, ShakeTime));
    }
    /// <summary>
    /// 父面板震动
    /// </summary>
    /// <param name="shakeStrength">震动幅度</param>
    /// <param name="rate">震动频率</param>
    /// <param name="shakeTime">震动持续时间</param>
    IEnumerator ShakeCamera(float shakeStrength = 0.2f, float rate = 14f, float shakeTime = 0.4f)
    {
        float t = 0f;
        // Progress t reaches 1 after shakeTime seconds: for 0.4 s the speed is 2.5 per second.
        float speed = 1f / shakeTime; //花ShakeTime来完成一次震动过程
        // Saved so the panel returns exactly to its start once the loop ends.
        Vector3 orgPosition = this.transform.localPosition;
        while (t < 1.0f && !cancleShake)
        {
            t += Time.deltaTime * speed;
            //震动时间越长，系数越大,震动越小
            this.transform.localPosition = orgPosition + new Vector3(Mathf.Sin(rate * t), Mathf.Cos(rate * t), 0) * Mathf.Lerp(shakeStrength, 0f, t);
            yield return null; //等一帧
        }
        cancleShake = false;
        this.transform.localPosition = orgPosition;
    }


}
