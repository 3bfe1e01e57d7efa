/*
 * Runs the three-card reward flip shown after a battle settles. AddReference binds the cards under
 * Root and resets state, and StartScaleList starts a timer loop that pulses the cards while none
 * is drawn. A click checks cost and VIP gates and sends a reward request. The reply comes back
 * either through SetData(RewardItems) or, in the special-fight activity, through Update seeing the
 * hero item count change. Both paths reach _OnServerResponse, which flips the chosen card, prices
 * the next flip, updates the other cards' labels and notifies the settle window and the _OnChanged
 * callback.
 */
using UnityEngine;

public class UISettleDrawCardList : BaseSubPanelComp
{
    /// <summary>
    /// Callback run at the end of every _OnServerResponse, once the labels for the next flip are
    /// set.
    /// </summary>
    private UIDelegate.Dele _OnChanged;
    /// <summary>
    /// Pulse phase, toggled on each timer tick: when true the cards start at full size and shrink
    /// to 0.95, otherwise the reverse.
    /// </summary>
    bool RefleshCount = false;
    /// <summary>
    /// Set by the first flip. In ordinary modes it blocks any further click, and it stops the pulse
    /// animation in every mode.
    /// </summary>
    private bool _isDrawed = false;
    private bool _isStarted = false;
    /// <summary>
    /// True only between SetData(BattleRewardData) in the special-fight activity and the first
    /// SetData(RewardItems); while true, Update polls the hero item count.
    /// </summary>
    private bool _Begin = false;
    private System.Collections.Generic.List<GameObject> _Rewardslist = new System.Collections.Generic.List<GameObject>();

    private int _seriealID = 0;
    /// <summary>
    /// Index of the card the last accepted click chose; _OnServerResponse fills and flips this
    /// card.
    /// </summary>
    private int _targetID = 0;
    /// <summary>
    /// Holds the three cards in Card0..Card2 order, so list index, the card's own index and the
    /// reward index all match.
    /// </summary>
    private System.Collections.Generic.List<UICardItem> _cardList = new System.Collections.Generic.List<UICardItem>();
    /// <summary>
    /// Single timer node that drives the pulse loop; each tick schedules the next one, and
    /// detaching it in RemoveEventListener ends the loop.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    /// <summary>
    /// Last seen count of the hero item, used by Update to detect a reward arriving as a change in
    /// that count.
    /// </summary>
    private int heroClipCount = 0;
    /// <summary>
    /// VIP level needed for the next paid flip, set by _OnServerResponse. While it is still -1, the
    /// faction-copy check in _ItemOnClick only blocks a negative level.
    /// </summary>
    private int LimitViplevel = -1;
    private GameObject _rewardRoot = null;
    private BattleRewardData _data = null;
    /// <summary>
    /// Set by _ResetStatus; VipToUpDateTip does nothing until AddReference has run.
    /// </summary>
    private bool IsInit = false;

    public override void AddReference()
    {
        // Card lookup and state reset need the panel's children, so they run here after the base
        // binding. _InitCards must come first because it fills _cardList.
        base.AddReference();
        _rewardRoot = transform.Find("Root").gameObject;
        _InitCards();
        _ResetStatus();

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Detaching stops the pending pulse tick, so the timer does not call back into this panel
        // after its listeners are removed.
        _tipTimerNode.Detach();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    //主将是否已经翻牌
    public void SetDrawed()
    {
        _isDrawed = true;
    }

    public bool IsDrawed()
    {
        return _isDrawed;
    }
    /// <summary>
    /// Each reward entry i fills card i, so the list must not hold more entries than the three
    /// cards. In the special-fight activity this also records the starting hero item count and
    /// turns on Update's polling. The item ID is the hero ID plus 100000, so hero 25 is counted as
    /// item 100025.
    /// </summary>
    public void SetData(BattleRewardData dataList)
    {
        _data = dataList;
        if (GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == (byte)ACTIVITYTYPE.ACTIVITY_TYPE_SPECIAL_FIGHT)
        {
            heroClipCount = LocalPlayerControler.Instance.GetItemCount((uint)(AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000), GameItemType.GAME_ITEM_TYPE_ITEM);
            _Begin = true;
        }
        else
        {
            heroClipCount = 0;
        }
        for (int i = 0; i < dataList.RewaredsList.Count; i++)
        {
            _cardList[i].SetData(dataList.RewaredsList[i], dataList.RewaredsList[i].GetNum());
        }
    }

    public void SetData(RewardItems kRewardItems)
    {
        // Clearing _Begin stops Update from raising a second response for the same reward once
        // this explicit reply has arrived.
        _Begin = false;
        ItemDataBase kItemData = new ItemDataBase();

        kItemData.ItemType = (BaseCommonItemEnum)GetCommonItemType(kRewardItems.ItemType);
        kItemData.ItemTemplate = (int)kRewardItems.ItemID;

        // Fills the card that the last click chose, then runs the shared response path, which
        // flips it and prepares the next flip.
        _cardList[_targetID].SetData(kItemData, (int)kRewardItems.ItemCount);
        _OnServerResponse((int)kRewardItems.ItemCount);
    }

    /// <summary>
    /// Maps the server item type to the common item enum: money, item and hero each map to their
    /// own value, and any other type becomes 0.
    /// </summary>
    int GetCommonItemType(int type)
    {
        int commonItemType = 0;
        switch ((GameItemType)type)
        {
            case GameItemType.GAME_ITEM_TYPE_MENTAL:
                commonItemType = (int)BaseCommonItemEnum.CommonType_Money;
                break;
            case GameItemType.GAME_ITEM_TYPE_ITEM:
                commonItemType = (int)BaseCommonItemEnum.CommonType_Item;
                break;
            case GameItemType.GAME_ITEM_TYPE_HERO:
                commonItemType = (int)BaseCommonItemEnum.CommonType_Hero;
                break;
            default:
                commonItemType = 0;
                break;
        }
        return commonItemType;
    }

    /// <summary>
    /// Marks the list as started and runs the first pulse step at once. That step schedules every
    /// later one 1.5 seconds apart.
    /// </summary>
    public void StartScaleList()
    {
        _isStarted = true;
        _RefleshCDTimes();
    }

    /// <summary>
    /// Flips one card and marks the list drawn. The rotate-end callback gives _StartDrawOther the
    /// chance to flip the remaining cards after this one finishes turning.
    /// </summary>
    public void StartDraw(int index)
    {
        _isDrawed = true;
        GameObject item = _cardList[index].gameObject;
        item.GetComponent<UICardItem>().SetRotateEndDele(_StartDrawOther);
        item.GetComponent<UICardItem>().SetGot();
        item.GetComponent<UICardItem>().StartRotate();
    }

    int _GetOtherIndex(int originIndex)
    {
        if (originIndex == 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Runs when a flipped card finishes rotating. In the fight-boss win of the special-fight
    /// activity, the hero-challenge win and the faction copy, it returns and leaves the other cards
    /// face down for paid flips. In any other mode it turns every card that is not yet rotating,
    /// which reveals the rewards not taken.
    /// </summary>
    private void _StartDrawOther()
    {
        if (!_isDrawed || (GameWorld.Instance.activitySpace != null
            && GameWorld.Instance.activitySpace.ActivityType.Value == (byte)ACTIVITYTYPE.ACTIVITY_TYPE_SPECIAL_FIGHT
            && cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY))
        {
            return;
        }

        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {
            return;
        }

        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
            return;
        }

        for (int i = 0; i < _cardList.Count; ++i)
        {
            if (!_cardList[i].IsRotate)
            {
                _cardList[i].StartRotate();
            }
        }
    }

    //最少0度  最大180度
    private void _OnScaleIng(GameObject go, float value)
    {
        go.transform.localEulerAngles = new Vector3(0.0f, 180 * value, 0.0f);
    }

    public void SetDele(UIDelegate.Dele dele)
    {
        this._OnChanged = dele;
    }

    private void _OnScaleEnd()
    {
    }

    /// <summary>
    /// Finds Root/Card0..Root/Card2, faces each card forward, gives it its index and routes its
    /// click to _ItemOnClick. A missing card object stops the setup with an exception.
    /// </summary>
    private void _InitCards()
    {
        _cardList.Clear();
        for (int i = 0; i < 3; ++i)
        {
            string objName = "Root/Card" + i.ToString();
            HayDebug.LogWarning("objName:" + objName);
            GameObject item = transform.Find(objName).gameObject;
            item.transform.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
            UICardItem cardItem = item.transform.GetComponent<UICardItem>();
            cardItem.init();
            cardItem.SetIndex(i);
            _cardList.Add(cardItem);

            UIEventListener.Get(item).onClick = _ItemOnClick;
        }
    }

    void _ItemOnClick(GameObject go)
    {
        // In ordinary modes one flip ends the draw. The fight-boss win, hero-challenge win and
        // faction-copy modes allow further paid flips, so clicks keep passing here.
        if (_isDrawed && cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY 
            && cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY
            && cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
            return;
        }

        int cardIndex = go.transform.GetComponent<UICardItem>().GetIndex();
        if (_cardList[cardIndex].IsRotate)
        {
            return;
        }
        // Stored after the rotate check, so a click on a card that is already flipped leaves the
        // reward target of a pending flip alone.
        _targetID = cardIndex;

        // Number of cards already flipped before this click. It selects the cost and the VIP gate
        // for this flip.
        int selectNum = 0;
        for (int i = 0; i < 3; i++)
        {
            if (_cardList[i].IsRotate)
            {
                selectNum++;
            }
        }

        // Default price, used when no mode below supplies one or when its table lookup returns
        // nothing.
        int needMoney = 50;
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {
            SwordFightHeroStruct sFightStruct = ViSealedDB<SwordFightHeroStruct>.GetData(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId);
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData((int)AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChanllengeHeroId);

            if (sFightStruct != null && heroStruct != null)
            {
                // The chip table is indexed by hero quality minus 2, so a quality-2 hero reads
                // entry 0.
                needMoney = sFightStruct.RankChipNodeList[heroStruct.HeroQulity - 2].NeedMoney;
            }
        }
        else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
            // The faction table is keyed from 1, so the first paid flip (one card already open)
            // reads row 2.
            int n = selectNum + 1;
            FactionOpenCardStruct factionCardStruecu = ViSealedDB<FactionOpenCardStruct>.GetData(n);
            if (factionCardStruecu != null)
            {
                needMoney = factionCardStruecu.CostMoney;
            }
        }

        // The first flip is always free of the gold check. Example: one card open, 30 gold, price
        // 50 brings up the gold tip with VIP level plus one and a shortfall of 20, and sends no
        // request.
        if (selectNum > 0 && Player.LocalPlayer.Property.YuanBao.Value < needMoney)
        {
            int vip = (int)(Player.LocalPlayer.Property.VIPLevel) + 1;
            AllWndInstance.Instance.SportSettleAccountInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
            AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, vip, needMoney - (int)LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao.Value);
            return;
        }

        // In the special-fight activity's fight-boss win, the second and third flips need the
        // configured VIP levels. The request carries the count of flipped cards, and no waiting
        // window opens. In fight-boss mode outside that activity, none of the branches below
        // matches and the click sends nothing.
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY
            && GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == (byte)ACTIVITYTYPE.ACTIVITY_TYPE_SPECIAL_FIGHT)
        {
            if (selectNum == 1)
            {
                if ((int)Player.LocalPlayer.Property.VIPLevel < ConstValue.ActivityCardSecondVipLimit.Value)
                {
                    AllWndInstance.Instance.SportSettleAccountInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, ConstValue.ActivityCardSecondVipLimit.Value, 0);
                    return;
                }
            }
            else if (selectNum == 2)
            {
                if (((int)Player.LocalPlayer.Property.VIPLevel < ConstValue.ActivityCardThirdVipLimit.Value))
                {
                    AllWndInstance.Instance.SportSettleAccountInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, ConstValue.ActivityCardThirdVipLimit.Value, 0);
                    return;
                }
            }
            PlayerCellInvoker.ReceiveActivityReward(Player.LocalPlayer, (uint)GameWorld.Instance.activitySpace.ID, (byte)selectNum);
            return;
        }
        else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {
            // Sends the count of cards already flipped and opens a short waiting window. The card
            // flips only when the reply reaches SetData(RewardItems).
            PlayerCellInvoker.PlayerRequestSwordFightReward(Player.LocalPlayer, selectNum);

            UIWaitingResponseWnd.OpenResponseWnd(0.5f);
        }
        else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
            if (selectNum == 1)
            {
                if ((int)Player.LocalPlayer.Property.VIPLevel < ConstValue.ActivityCardSecondVipLimit.Value)
                {
                    AllWndInstance.Instance.SportSettleAccountInstance.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, ConstValue.ActivityCardSecondVipLimit.Value, 0);
                    return;
                }
            }
            else if (selectNum == 2)
            {
                if (((int)Player.LocalPlayer.Property.VIPLevel < ConstValue.ActivityCardThirdVipLimit.Value))
                {
                    AllWndInstance.Instance.SportSettleAccountInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_VIP, ConstValue.ActivityCardThirdVipLimit.Value, 0);
                    return;
                }
            }

            // LimitViplevel was set by the previous _OnServerResponse, so this gates the flip the
            // labels currently advertise.
            if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
            {
                return;
            }

            AllWndInstance.Instance.UIUnionCopyWndInstance.RequestResultOpenFactionWinCard();

            UIWaitingResponseWnd.OpenResponseWnd(0.5f);

        }

    }

    /// <summary>
    /// Timer callback that picks the pulse variant. The "A" variant runs in the special-fight
    /// activity, in fight-boss win mode and in hero-challenge win mode; the plain variant runs
    /// otherwise.
    /// </summary>
    void OnStartTime(ViTimeNodeInterface node)
    {
        if (GameWorld.Instance.activitySpace == null || (GameWorld.Instance.activitySpace.ActivityType.Value != (byte)ACTIVITYTYPE.ACTIVITY_TYPE_SPECIAL_FIGHT
            && cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY))
        {
            if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
            {
                _RefleshCDTimesA();
            }
            else
            {
                _RefleshCDTimes();
            }
        }
        else
        {
            _RefleshCDTimesA();
        }
    }

    /// <summary>
    /// One pulse step. Each card snaps to one size and tweens to the other over 1.4 s, and the next
    /// tick comes after 1.5 s, so the tween has finished by then.
    /// </summary>
    private void _RefleshCDTimesA()
    {
        if (_isStarted && !_isDrawed)
        {
            _seriealID++;
            _seriealID = _seriealID % 3;
            RefleshCount = !RefleshCount;
            for (int i = 0; i < _cardList.Count; ++i)
            {
                UICardItem card = _cardList[i];
                // Meeting a rotating card returns at once, so this step also skips the
                // rescheduling below and the pulse loop ends for good. Cards earlier in the list
                // have already been rescaled by then.
                if (card.IsRotate)
                {
                    return;
                }
                Vector3 scaleBig = Vector3.one;

                if (RefleshCount)
                {
                    card.transform.localScale = Vector3.one;
                    scaleBig = Vector3.one * 0.95f;
                }
                else
                {
                    card.transform.localScale = Vector3.one * 0.95f;
                    scaleBig = Vector3.one;
                }

                iTween.ScaleTo(card.gameObject, iTween.Hash("scale", scaleBig,
                                                            "time", 1.4f,
                                                            "islocal", true));
            }
        }
        ViTimerInstance.SetTime(_tipTimerNode, 1.5f, OnStartTime);
    }

    /// <summary>
    /// Same pulse step with an ease-in curve and no rotating-card exit. It keeps rescheduling after
    /// a draw and only stops scaling, until the timer node is detached.
    /// </summary>
    private void _RefleshCDTimes()
    {
        if (_isStarted && !_isDrawed)
        {
            _seriealID++;
            _seriealID = _seriealID % 3;
            RefleshCount = !RefleshCount;
            for (int i = 0; i < _cardList.Count; ++i)
            {
                UICardItem card = _cardList[i];
                Vector3 scaleBig = Vector3.one;

                if (RefleshCount)
                {
                    card.transform.localScale = Vector3.one;
                    scaleBig = Vector3.one * 0.95f;
                }
                else
                {
                    card.transform.localScale = Vector3.one * 0.95f;
                    scaleBig = Vector3.one;
                }

                iTween.ScaleTo(card.gameObject, iTween.Hash("scale", scaleBig,
                                                            "time", 1.4f,
                                                            "easetype", iTween.EaseType.easeInQuad,
                                                            "islocal", true));
            }
        }
        ViTimerInstance.SetTime(_tipTimerNode, 1.5f, OnStartTime);
    }

    /// <summary>
    /// Runs only while _Begin is set and outside hero-challenge mode. It treats a change in the
    /// hero item count as the server's reply. Example: a count going from 10 to 15 calls
    /// _OnServerResponse(5), and that 5 becomes the amount shown on the card.
    /// </summary>
    public void Update()
    {
        if (_Begin == false)
        {
            return;
        }
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {
            return;
        }


        int currentClips = heroClipCount;
        heroClipCount = LocalPlayerControler.Instance.GetItemCount((uint)(AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000), GameItemType.GAME_ITEM_TYPE_ITEM);
        if (currentClips != heroClipCount)
        {
            _OnServerResponse(heroClipCount - currentClips);
        }
    }

    /// <summary>
    /// Shared reply handler: fills and flips the target card, counts the flipped cards, works out
    /// the price text and VIP limit for the next flip, then refreshes the other cards' labels.
    /// Outside hero-challenge and faction-copy modes it needs _data from SetData(BattleRewardData).
    /// </summary>
    private void _OnServerResponse(int ClipCount)
    {
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
        {
        }
        else
        {
            // The hero-challenge and faction-copy modes were filled already by
            // SetData(RewardItems). Other modes take the reward from the battle list and use the
            // reported amount as the count.
            _cardList[_targetID].SetData(_data.RewaredsList[_targetID], ClipCount);
        }

        StartDraw(_targetID);

        // Counts the cards reporting IsRotate after the target's flip has started. Only counts of
        // 0 and 1 produce a price; 2 or more leave needText null.
        int selectNum = 0;
        for (int i = 0; i < 3; ++i)
        {
            if (_cardList[i].IsRotate)
            {
                selectNum++;
            }
        }
        string needText = null;
        if (selectNum == 0)
        {
            if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
            {
                SwordFightHeroStruct sFightStruct = ViSealedDB<SwordFightHeroStruct>.GetData(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId);
                HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData((int)AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChanllengeHeroId);

                if (sFightStruct != null && heroStruct != null)
                {
                    needText = sFightStruct.RankChipNodeList[heroStruct.HeroQulity - 2].NeedMoney.ToString();
                }

            }
            else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
            {
                // Here the faction table row is the count plus 2, while _ItemOnClick uses the
                // count plus 1.
                int n = selectNum + 2;
                FactionOpenCardStruct factionCardStruecu = ViSealedDB<FactionOpenCardStruct>.GetData(n);
                if (factionCardStruecu != null)
                {
                    LimitViplevel = ConstValue.ActivityCardSecondVipLimit.Value;
                    needText = factionCardStruecu.CostMoney.ToString();
                }
            }
            else
            {
                LimitViplevel = ConstValue.ActivityCardSecondVipLimit.Value;
                // Reads the activity's price for this hero's quality (quality minus 2 as the
                // index). This branch needs a current activity space.
                needText = GameWorld.Instance.activitySpace.ConditionNodeList[AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().HeroQulity - 2].ActivityValue1.ToString();
            }
        }
        else if (selectNum == 1)
        {
            if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
            {
                SwordFightHeroStruct sFightStruct = ViSealedDB<SwordFightHeroStruct>.GetData(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId);
                HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData((int)AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChanllengeHeroId);

                if (sFightStruct != null && heroStruct != null)
                {
                    needText = sFightStruct.RankChipNodeList[heroStruct.HeroQulity - 2].NeedMoney.ToString();
                }
            }
            else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY)
            {
                int n = selectNum + 2;
                FactionOpenCardStruct factionCardStruecu = ViSealedDB<FactionOpenCardStruct>.GetData(n);
                if (factionCardStruecu != null)
                {
                    LimitViplevel = ConstValue.ActivityCardThirdVipLimit.Value;
                    needText = factionCardStruecu.CostMoney.ToString();
                }
            }
            else
            {
                LimitViplevel = ConstValue.ActivityCardThirdVipLimit.Value;
                needText = GameWorld.Instance.activitySpace.ConditionNodeList[AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().HeroQulity - 2].ActivityValue2.ToString();
            }
        }
        // Hides the price on the card just flipped and writes needText onto each of the other two
        // that has not flipped.
        if (_targetID == 0)
        {
            _cardList[0].transform.Find("CostMoney").gameObject.SetActive(false);
            if (!_cardList[1].IsRotate)
            {
                _cardList[1].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[1].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
            if (!_cardList[2].IsRotate)
            {
                _cardList[2].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[2].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
        }
        else if (_targetID == 1)
        {
            _cardList[1].transform.Find("CostMoney").gameObject.SetActive(false);
            if (!_cardList[0].IsRotate)
            {
                _cardList[0].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[0].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
            if (!_cardList[2].IsRotate)
            {
                _cardList[2].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[2].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
        }
        else if (_targetID == 2)
        {
            _cardList[2].transform.Find("CostMoney").gameObject.SetActive(false);
            if (!_cardList[1].IsRotate)
            {
                _cardList[1].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[1].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
            if (!_cardList[0].IsRotate)
            {
                _cardList[0].transform.Find("CostMoney").gameObject.SetActive(true);
                _cardList[0].transform.Find("CostMoney" + "/Label").GetComponent<UILabel>().text = needText;
            }
        }

        // VIP labels start hidden on all cards; outside hero-challenge mode they are shown again
        // below for unflipped cards other than the target.
        _cardList[0].transform.Find("VipLimit").gameObject.SetActive(false);
        _cardList[1].transform.Find("VipLimit").gameObject.SetActive(false);
        _cardList[2].transform.Find("VipLimit").gameObject.SetActive(false);

        // Outside hero-challenge mode, the price labels set above are all hidden again and VIP
        // labels are shown instead, so prices stay visible only in hero-challenge mode.
        if (cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {

            _cardList[0].transform.Find("CostMoney").gameObject.SetActive(false);
            _cardList[1].transform.Find("CostMoney").gameObject.SetActive(false);
            _cardList[2].transform.Find("CostMoney").gameObject.SetActive(false);

            if (_targetID == 0)
            {
                _cardList[0].transform.Find("VipLimit").gameObject.SetActive(false);
                if (!_cardList[1].IsRotate)
                {
                    _cardList[1].transform.Find("VipLimit").gameObject.SetActive(true);
                    // Picks between two text-table strings depending on whether the player's VIP
                    // level is below LimitViplevel; both are formatted with that level.
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
                if (!_cardList[2].IsRotate)
                {
                    _cardList[2].transform.Find("VipLimit").gameObject.SetActive(true);
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
            }
            else if (_targetID == 1)
            {
                _cardList[1].transform.Find("VipLimit").gameObject.SetActive(false);
                if (!_cardList[0].IsRotate)
                {
                    _cardList[0].transform.Find("VipLimit").gameObject.SetActive(true);
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
                if (!_cardList[2].IsRotate)
                {
                    _cardList[2].transform.Find("VipLimit").gameObject.SetActive(true);
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
            }
            else if (_targetID == 2)
            {
                _cardList[2].transform.Find("VipLimit").gameObject.SetActive(false);
                if (!_cardList[1].IsRotate)
                {
                    _cardList[1].transform.Find("VipLimit").gameObject.SetActive(true);
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
                if (!_cardList[0].IsRotate)
                {
                    _cardList[0].transform.Find("VipLimit").gameObject.SetActive(true);
                    if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
                    {
                        _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
                    }
                    else
                    {
                        _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
                    }
                }
            }

            // The settle window gets the flipped count and the next price whenever it is present,
            // and _OnChanged is then notified in every mode.
            if (AllWndInstance.Instance.SportSettleAccountInstance.Comp != null)
            {
                AllWndInstance.Instance.SportSettleAccountInstance.Comp.UpdateCardInfo(selectNum, needText);
            }
        }
        if (_OnChanged != null)
        {
            _OnChanged();
        }
    }



    /// <summary>
    /// Shows the VIP label on every unflipped card, choosing the text by comparing the player's VIP
    /// level with the current LimitViplevel. Flipped cards keep their label as it is.
    /// </summary>
    private void RefreshVipTip()
    {
        if (!_cardList[0].IsRotate)
        {
            _cardList[0].transform.Find("VipLimit").gameObject.SetActive(true);
            if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
            {
                _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
            }
            else
            {
                _cardList[0].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
            }
        }
        if (!_cardList[1].IsRotate)
        {
            _cardList[1].transform.Find("VipLimit").gameObject.SetActive(true);
            if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
            {
                _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
            }
            else
            {
                _cardList[1].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
            }
        }
        if (!_cardList[2].IsRotate)
        {
            _cardList[2].transform.Find("VipLimit").gameObject.SetActive(true);
            if ((int)Player.LocalPlayer.Property.VIPLevel < LimitViplevel)
            {
                _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53006).Name, LimitViplevel);
            }
            else
            {
                _cardList[2].transform.Find("VipLimit").GetComponent<UILabel>().text = string.Format(ViSealedDB<UITextStruct>.Data(53004).Name, LimitViplevel);
            }
        }
    }

    /// <summary>
    /// Meant to be called when the VIP level changes. It skips until the panel is set up and the
    /// three cards are bound, and does nothing in hero-challenge mode, where no VIP labels are
    /// used.
    /// </summary>
    public void VipToUpDateTip()
    {
        if (IsInit == false)
        {
            return;
        }
        if (_cardList.Count < 3)
        {
            return;
        }
        if (cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY)
        {
            RefreshVipTip();
        }

    }

    /// <summary>
    /// Returns the draw to its idle state: no card drawn, no pulse running and card 0 as the
    /// default target. It also marks the panel as set up for VipToUpDateTip.
    /// </summary>
    private void _ResetStatus()
    {
        _isDrawed = false;
        _isStarted = false;
        _seriealID = 0;
        _targetID = 0;
        IsInit = true;
    }
}
