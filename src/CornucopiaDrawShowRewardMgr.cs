/*
 * Shows the results of a cornucopia draw and offers either another draw or a close.
 * ShowRewardPanel fills a pool of item heads from the cornucopia window's RewardItemList, then
 * DelayShowRewards reveals them one at a time and pauses on hero rewards until _OnCardInfoBack is
 * called. The panel also shows the cost of the next draw and a double-card toggle. The draw count
 * (timesCount) and the IsUseDoubleCard flag live on the shared cornucopia window instance, so this
 * panel reads and writes that state instead of keeping its own copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CornucopiaDrawShowRewardMgr : BaseWinCompBehavior
{
    [UnityEngine.HeaderAttribute("顶部提示文字")]
    public UILabel tipsLb;
    public GameObject DrawAgainBtnObj;
    public UILabel DrawAgainBtnLb;
    public UISprite CostIcon;
    public UILabel CostNumLb;
    public GameObject MakeSureBtnObj;
    public UILabel MakeSureBtnLb;
    /// <summary>
    /// Both tip strings are loaded once in Awake and used by showReward to build the top tip label.
    /// </summary>
    private string GetPoolMoneyTips;
    private string UseDoubleCardTips;

    [UnityEngine.HeaderAttribute("聚宝双倍卡")]
    public GameObject DoubleRewardToggleObj;
    public GameObject DoubleRewardSelectedObj;
    public UILabel DRCardTitleLb;
    public Transform DoubleRewardCardRootTrans;
    public UILabel DRCardRemainCountLb;
    public GameObject DrakPanelObjForBack;

    public UIGrid DoubleRowRewardsGride;
    public UIGrid SingleRowRewardGride;

    public UICommonItemHeadComponent CornucopiaDoubleCardItem;
    public TweenScale tweenScale1;
    public TweenScale tweenScale2;
    public UISprite DoubleCardIcon;
    public UILabel DoubleCardIconNameLb;

    public GameObject SkipBtn;
    /// <summary>
    /// Set by the skip button and read on every loop pass of DelayShowRewards, so pressing it
    /// partway through removes the waits for the remaining items; Hide clears it.
    /// </summary>
    private bool isSkip = false;
    public GameObject BottomObj;

    /// <summary>
    /// Pool of item heads reused across shows. Entry i displays RewardItemList[i]. The pool grows
    /// when a draw has more rewards than before, and extra entries are only hidden.
    /// </summary>
    List<GameObject> RewardObjList = new List<GameObject>();

    /// <summary>
    /// Fixed counts shown by CostHandDisplay when the draw is paid with cornucopia coins instead of
    /// the default cost.
    /// </summary>
    string Draw1CostCoinNumLb = "1";
    string Draw10CostCoinNumLb = "10";

    /// <summary>
    /// True while a hero popup is open; DelayShowRewards waits frame by frame until _OnCardInfoBack
    /// clears it.
    /// </summary>
    private bool isShowServant;
    // Use this for initialization
    void Awake()
    {
        SkipBtn.SetActive(false);
        MakeSureBtnLb.text = _GetTextName(1004);
        GetPoolMoneyTips = _GetTextName(60012);
        UseDoubleCardTips= _GetTextName(60011);
        tipsLb.gameObject.SetActive(false);
        UIEventListener.Get(SkipBtn).onClick = delegate (GameObject go)
        {
            isSkip = true;
        };
        // Closes this panel before asking the cornucopia window for another draw, so the result
        // panel is shown again for the new result.
        UIEventListener.Get(DrawAgainBtnObj).onClick = delegate (GameObject go)
        {
            Hide();
            AllWndInstance.Instance.UICornucopiaWndInstance.RequestDrawReward();
        };
        UIEventListener.Get(MakeSureBtnObj).onClick = delegate (GameObject go)
        {
            Hide();
        };

        UIEventListener.Get(DrakPanelObjForBack).onClick = delegate (GameObject go)
        {
        };

        // Turning the toggle on requires enough double cards for the current draw: 1 when
        // timesCount is 0, otherwise 10. Turning it off is always allowed. For example, a ten-draw
        // with 7 cards shows notice 60021 and leaves the toggle off.
        UIEventListener.Get(DoubleRewardToggleObj).onClick = delegate (GameObject go)
        {
            var listItem = Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item => (int)item.Property.TemplateID == AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaDoubleRewardCardID);
            if (!AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard)
            {
                var Count = AllWndInstance.Instance.UICornucopiaWndInstance.timesCount == 0 ? 1 : 10;
                //聚宝符个数不足
                if (listItem == null || (int)listItem.Property.StackCount < Count)
                {
                    var tips=_GetTextName(60021);
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
                    return;
                }
            }

            AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard = !AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard;
            DoubleRewardSelectedObj.SetActive(AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard);
        };
    }
    /// <summary>
    /// The draw-again label depends on timesCount: text 60004 for 0, otherwise 60006. Both tweens
    /// are reset before playing so the entry animation runs again on every show.
    /// </summary>
    public override void Show()
    {
        base.Show();
        var tempID = AllWndInstance.Instance.UICornucopiaWndInstance.timesCount == 0 ? 60004 : 60006;
        DrawAgainBtnLb.text = _GetTextName(tempID);

        tweenScale1.ResetToBeginning();
        tweenScale2.ResetToBeginning();

        tweenScale1.PlayForward();
        tweenScale2.PlayForward();
    }
    /// <summary>
    /// Homes the window's positions before the base hide, then clears the tip label and the skip
    /// flag so the next show starts fresh.
    /// </summary>
    public override void Hide()
    {
        AllWndInstance.Instance.UICornucopiaWndInstance.Comp.AllPosHoming();
        base.Hide();
        tipsLb.text = string.Empty;
        tipsLb.gameObject.SetActive(false);
        isSkip = false;
    }

    /// <summary>
    /// showReward must run before the coroutine it starts reads RewardObjList. The bottom buttons
    /// stay hidden until the reveal finishes.
    /// </summary>
    public void ShowRewardPanel()
    {
        Show();

        BottomObj.SetActive(false);
        SoundManager.Instance.PlayUISoundUniqueMode(CommonResourceName.UISoundNames[6], 150, 1, true);
        showReward();
        CostHandDisplay();
        DoubleCardDisplayHandle();
    }

    /// <summary>
    /// Adds the tip component to the card icon only the first time it is needed. Forces
    /// IsUseDoubleCard off when the stock is below the needed count (1 or 10), so a selection left
    /// over from an earlier draw is dropped. For example, 9 cards on a ten-draw turns it off.
    /// </summary>
    public void DoubleCardDisplayHandle()
    {
        var addItemTip = DoubleCardIcon.GetComponent<UIItemTipPanelComponent>();
        if (addItemTip == null)
        {
            addItemTip = DoubleCardIcon.gameObject.AddComponent<UIItemTipPanelComponent>();
            addItemTip.init();
        }
        addItemTip.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, AllWndInstance.Instance.UICornucopiaWndInstance.DrawDoubleStruct.ID, 1, 0);
        DoubleCardIconNameLb.text = AllWndInstance.Instance.UICornucopiaWndInstance.DrawDoubleStruct.Name;
        var listItem = Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item => (int)item.Property.TemplateID == AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaDoubleRewardCardID);
        int cout = 0;
        if (listItem!=null)
        {
            cout = (int)listItem.Property.StackCount;
        }
        DRCardRemainCountLb.text = string.Format(_GetTextName(60008), cout);

        var count = AllWndInstance.Instance.UICornucopiaWndInstance.timesCount == 0 ? 1 : 10;
        if (cout< count)
        {
            AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard = false;
        }
        DoubleRewardSelectedObj.SetActive(AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard);
    }

    /// <summary>
    /// Places every reward head in the grid but leaves each one inactive; DelayShowRewards
    /// activates them later. A reward with ItemID 2 sets the pool-money tip, and the double-card
    /// tip is appended on a new line.
    /// </summary>
    void showReward()
    {
        tipsLb.text = string.Empty;
        var RewardItemList = AllWndInstance.Instance.UICornucopiaWndInstance.RewardItemList;
        // More than 4 rewards use the two-row grid. For example, a ten-draw goes to
        // DoubleRowRewardsGride, and a draw with 1 reward goes to SingleRowRewardGride.
        UIGrid grideRoot = RewardItemList.Count > 4 ? DoubleRowRewardsGride : SingleRowRewardGride;
        if (grideRoot != null)
        {
            var rewardCount = 0;
            for (var i = 0; i < RewardItemList.Count; i++)
            {
                var item = RewardItemList[i];
                if (item.ItemID == 2)
                {
                    tipsLb.gameObject.SetActive(true);
                    tipsLb.text = GetPoolMoneyTips;                
                }
                rewardCount++;
                // rewardCount runs one ahead of the pool index, so a new head is created only when
                // the pool has no entry for this reward.
                if (rewardCount > RewardObjList.Count)
                {
                    var itemHeadObj = UICommonItemHeadComponent.CreateItemGameObject(grideRoot.transform);
                    var script = itemHeadObj.GetComponent<UICommonItemHeadComponent>();
                    script.SetEnableTips(true);
                    script.SetData(item.itemType, item.ItemID, true, -1, item.ItemCount, 0, 0, false,false);
                    RewardObjList.Add(script.gameObject);
                    script.gameObject.SetActive(false);
                }
                else
                {
                    var script = RewardObjList[rewardCount - 1].GetComponent<UICommonItemHeadComponent>();
                    script.gameObject.SetActive(true);
                    // Reparented because an earlier show may have used the other grid.
                    script.transform.parent = grideRoot.transform;
                    script.SetEnableTips(true);
                    script.SetData(item.itemType, item.ItemID, true, -1, item.ItemCount, 0, 0, false, false);
                    script.gameObject.SetActive(false);
                }
            }
            // Hides pool entries left over from a larger earlier draw.
            if (RewardItemList.Count<RewardObjList.Count)
            {
                for (var i = RewardItemList.Count; i < RewardObjList.Count; i++)
                {
                    RewardObjList[i].SetActive(false);
                }
            }
            if (AllWndInstance.Instance.UICornucopiaWndInstance.IsUseDoubleCard)
            {
                tipsLb.gameObject.SetActive(true);
                if (string.IsNullOrEmpty(tipsLb.text))
                {
                    tipsLb.text = UseDoubleCardTips;
                }
                else
                {
                    tipsLb.text += "\n" + UseDoubleCardTips;
                }
            }
            grideRoot.Reposition();
        }
        // Unity cannot start a coroutine on an inactive object, so the reveal starts only while
        // MyGameObj is active in the hierarchy.
        if (MyGameObj.activeInHierarchy)
        {
            StartCoroutine(DelayShowRewards());
        }
    }

    /// <summary>
    /// The skip button appears only for more than 2 rewards. Each head grows from zero width over
    /// 0.1s, followed by a 0.5s pause unless skipped. The bottom buttons return after the last
    /// item.
    /// </summary>
    IEnumerator DelayShowRewards()
    {
        var RewardItemList = AllWndInstance.Instance.UICornucopiaWndInstance.RewardItemList;
        if (RewardItemList.Count > 2)
        {
            SkipBtn.SetActive(true);
        }
        else
        {
            SkipBtn.SetActive(false);
        }
        yield return null;//This Yield is very important!! Don't remove it!
        isShowServant = false;

        float IconInterval = 0.5f;
        for (var i = 0; i < RewardItemList.Count; i++)
        {
            GameObject itemObj = RewardObjList[i];
            itemObj.SetActive(true);
            // An x-scale of 0 makes the tween widen the head horizontally into view.
            itemObj.transform.localScale = new Vector3(0, 1, 1);

            Hashtable tweenParams = iTween.Hash("scale", Vector3.one, "time", 0.1f
                , "easetype", iTween.EaseType.easeInCirc, "islocal", true);
            iTween.ScaleTo(itemObj, tweenParams);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.SOUND_INDEX.AWARD_EXRESS1], 150, 0.8f);

            if (!isSkip)
            {
                yield return new WaitForSeconds(IconInterval);
            }

            //特殊处理 如果是女仆的话改为显示女仆客客气气动画
            UICornucopiaWnd.CornucopiaRewardRankItem theRewardItem = RewardItemList[i];
            // An unowned hero triggers the notice and the friendship view even when skipped. The
            // popup and the wait happen only when not skipping.
            if (theRewardItem.itemType == GameItemType.GAME_ITEM_TYPE_HERO)
            {
                bool bHeroExist = false;
                if (Player.LocalPlayer._IsHasServant(theRewardItem.ItemID))
                {
                    bHeroExist = true;
                }
                if(!bHeroExist)
                {
                    _CreateMessage(theRewardItem.ItemID);
                    var ItemHeadComponent = itemObj.GetComponent<UICommonItemHeadComponent>();
                    ItemHeadComponent.ShowFriendShipView(theRewardItem.ItemID);
                }


                if (!isSkip)
                {
                    yield return new WaitForSeconds(0.2f);

                    AllWndInstance.Instance.DrawCardRewardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE);
                    AllWndInstance.Instance.FaeryActiveWndInstance.SetData(theRewardItem.ItemID, bHeroExist);

                    SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.SOUND_INDEX.SUCCESS], 150, 1);
                    //忠诚度
                    isShowServant = true;
                }
            }
            // Holds the reveal until the hero popup reports back through _OnCardInfoBack.
            while (isShowServant)
            {
                yield return null;
            }
        }
        SkipBtn.SetActive(false);
        BottomObj.SetActive(true);
    }

    /// <summary>
    /// Called when the hero popup closes, releasing the wait in DelayShowRewards.
    /// </summary>
    public void _OnCardInfoBack()
    {
        isShowServant = false;
    }

    /// <summary>
    /// By default shows item 2's icon with the configured cost for one draw or ten. If the player
    /// holds enough cornucopia coins (1 for timesCount 0, 10 for timesCount 1), it shows the coin
    /// icon and coin count instead. For example, 5 coins on a ten-draw keeps the default cost.
    /// </summary>
    void CostHandDisplay()
    {
        var theItemInfo = Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item => (int)item.Property.TemplateID == AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaCoinID);
        var iconItemDB = ViSealedDB<ItemStruct>.GetData(2);
        string imageIcon = iconItemDB.m_ItemIcon;
        CostIcon.spriteName = imageIcon;
        var cost = AllWndInstance.Instance.UICornucopiaWndInstance.timesCount == 0 ? ConstValue.CornuCopia1Cost.Value : ConstValue.CornuCopia10Cost.Value;
        CostNumLb.text = cost.ToString();
        if (theItemInfo == null)
        {
            return;
        }
        int gCount = (int)theItemInfo.Property.TemplateID;

        if (gCount == AllWndInstance.Instance.UICornucopiaWndInstance.CornucopiaCoinID)
        {
            var count = (int)theItemInfo.Property.StackCount;

            if (count >= 10 && AllWndInstance.Instance.UICornucopiaWndInstance.timesCount ==1)
            {
                CostIcon.spriteName = AllWndInstance.Instance.UICornucopiaWndInstance.DrawCoinStruct.m_ItemIcon;
                CostNumLb.text = Draw10CostCoinNumLb;
            }

            if (count >= 1 && AllWndInstance.Instance.UICornucopiaWndInstance.timesCount == 0)
            {
                CostIcon.spriteName = AllWndInstance.Instance.UICornucopiaWndInstance.DrawCoinStruct.m_ItemIcon;
                CostNumLb.text = Draw1CostCoinNumLb;
            }
        }
    }
    /// <summary>
    /// Destroys every pooled head and the double-card item, then empties the pool.
    /// </summary>
    void OnDestory()
    {
        for (int i = 0; i < RewardObjList.Count; i++)
        {
            DestroyImmediate(RewardObjList[i]);
        }
        RewardObjList.Clear();
        DestroyImmediate(CornucopiaDoubleCardItem.gameObject);
    }

    /// <summary>
    /// Posts a gang chat line and shows a public notice only when the hero's StarValue reaches
    /// Paramter1 of the recommend notice. For example, with a threshold of 4, a 3-star hero posts
    /// nothing.
    /// </summary>
    void _CreateMessage(int servantTemplate)
    {
        HeroStruct theHeroStruct = ViSealedDB<HeroStruct>.Data(servantTemplate);
        int noticeID = (int)FACTION_NOTICE.FACTION_RECOMMEND;
        int itemId = ViSealedDB<NoticeStruct>.Data(noticeID).Paramter1;
        int heroQuality = theHeroStruct.StarValue;

        if (heroQuality < itemId)
        {
            return;
        }

        NoticeMessage newMessage = new NoticeMessage();
        newMessage.NoticeID = (uint)noticeID;
        newMessage.Parameter1 = Player.LocalPlayer.Property.RoleName;
        newMessage.Parameter2 = theHeroStruct.Name;
        newMessage.Parameter3 = string.Empty;
        string theMessage = AllWndInstance.Instance.UIPublicNoticeWndInstance._GetNoticeText(newMessage);
        //绘制聊天画面
        UIChatDataManager.Instance.AddChatData(1, _GetTextName(102050), theMessage, (int)ChatChannelTypeEnum.CHAT_CHANNEL_GANG, Player.LocalPlayer.Level, Player.LocalPlayer.Property.VIPLevel.Value, 9999, (ulong)ViTimerInstance.Time1970, 0, string.Empty);
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PublicNotice);
        AllWndInstance.Instance.UIPublicNoticeWndInstance.ShowMessage(newMessage);
    }
}
