/*
 * Handles what happens when the player triggers an NPC, using the NPC's type from the
 * NPCTypeStruct table. For some types it shows a dialogue with action buttons; for others it jumps
 * straight to another window or sends a server request. OpenNPCWnd builds a list of TalkData
 * buttons through SetBtnInfo and passes it to OpenNPCWndInternal. OpenNPCWndInternal activates the
 * resident talk window, shows either the normal or the QiYu child component, and gives that
 * component the list. Each button callback later receives its TalkData, then usually sends a
 * PlayerCellInvoker request, destroys the resident window, or both. Open must have run first,
 * because it caches the two components that OpenNPCWndInternal uses.
 */
using System.Collections.Generic;

public class UINPCTalkWnd : ViewController
{
    /// <summary>
    /// Cached in Open from the "Normal" child. This and qiyuComp are alternatives: SwitchComp keeps
    /// exactly one of them active.
    /// </summary>
    private UINPCTalkComp talkComp;
    private UIQiYuTalkComp qiyuComp;

    public StrongholdStruct strongHoldStruct;

    private int NPCTypeID;
    public UINPCTalkWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }
    /// <summary>
    /// Looks up both children by name under the window root. If either child is missing, Find
    /// returns null and the chained GetComponent call throws.
    /// </summary>
    public override void Open()
    {
        base.Open();
        this.talkComp = this.WndRootGameobject.transform.Find("Normal").GetComponent<UINPCTalkComp>();
        this.qiyuComp = this.WndRootGameobject.transform.Find("QiYu").GetComponent<UIQiYuTalkComp>();
        // Turns off the lobby main window's ShowZiDongXunLuEffect while the talk window is open.
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ShowZiDongXunLuEffect(false);
    }
    /// <summary>
    /// Clears IsNpcTalkWndShow, which the challenge-xiake branch of OpenNPCWnd sets to true after
    /// opening. The manager is tested as a bool, so the flag is only touched when the instance
    /// exists.
    /// </summary>
    public override void Close()
    {
        base.Close();
        if (ChallengeXiaKeManager.Instance)
        {
            ChallengeXiaKeManager.Instance.IsNpcTalkWndShow = false;
        }
    }
    /// <summary>
    /// Entry point for an NPC trigger. It stops the main player, reads the NPC's type row keyed by
    /// the trigger owner's ID, and dispatches on that type. If there is no row, a plain dialogue
    /// with no buttons opens.
    /// </summary>
    public void OpenNPCWnd(CharacterTrggerBase trigger, bool IsClick)
    {
        cCharacterManager.Instance.StopMainPlayerMove();
        List<TalkData> TalkList = new List<TalkData>();
        NPCTypeStruct npcTypeCof = ViSealedDB<NPCTypeStruct>.GetData((int)trigger.Owner.ID);
        // The animator config is searched on the trigger and its parents. The special-animation
        // flag is only set when one is found.
        CharacterAnimatorConfig CharacterAnimator = trigger.GetComponentInParent<CharacterAnimatorConfig>();
        if (CharacterAnimator)
        {
            CharacterAnimator.PlaySpeiclaAnimImmediately = true;
        }
        NPCTypeID = 0;
        if (npcTypeCof != null)
        {
            // Each case either fills TalkList and opens the window, or hands off to another window
            // or request without showing a dialogue. Passing 1 as the third argument of
            // OpenNPCWndInternal selects the QiYu component.
            switch ((NPCTypeStruct.NPCType)npcTypeCof.NPCTypeID.Value)
            {
                case NPCTypeStruct.NPCType.NPC_TYPE_MINE:
                    {
                        // If some stronghold row names this NPC, the dialogue is skipped. The row
                        // is wrapped in a TalkData and sent straight to OnClickGoToJuDian, the
                        // same path a button click would take. Otherwise a plain dialogue opens.
                        StrongholdStruct strongHold = GetStrongHoldStruct(trigger.Owner.ID);
                        if (strongHold != null)
                        {
                            TalkData talkData = new TalkData();
                            talkData.data = strongHold;
                            OnClickGoToJuDian(talkData);
                        }
                        else
                            OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_ADVENTURE:
                    {
                        List<int> TextIDList = new List<int>();
                        List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>();
                        TextIDList.Add(20038);
                        CallBackList.Add(OnClickGoToAdventure);
                        List<object> dataList = new List<object>();
                        // SetBtnInfo treats its lists as parallel: entry i of the text, callback,
                        // data and enabled lists together make button i. That is why a null data
                        // slot is added even when the callback ignores it.
                        dataList.Add(null);
                        SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_Collect:
                    {
                        // The collect row is looked up before the zero check. When CollectID is 0,
                        // the player only sees notice text 100200 and no talk window opens.
                        CollectStruct c = ViSealedDB<CollectStruct>.GetData((int)Player.LocalPlayer.Property.CollectID);
                        if (Player.LocalPlayer.Property.CollectID == 0)
                        {
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100200).Name);
                            return;
                        }
                        // CollectIndex picks which item of the collect row is currently required.
                        CollectStruct.CollectItem item = c.CollectItemList[(int)Player.LocalPlayer.Property.CollectIndex];
                        int nowCount = LocalPlayerControler.Instance.GetItemCount((uint)item.ItemID, GameItemType.GAME_ITEM_TYPE_ITEM);
                        // The finish button is only offered once the held count reaches the
                        // required count. For example, with ItemCount 5, holding 5 adds the
                        // button. Holding 4 still opens the QiYu dialogue, but with no buttons.
                        if (nowCount >= item.ItemCount)
                        {
                            List<int> TextIDList = new List<int>();
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>();
                            TextIDList.Add(20060);
                            CallBackList.Add(OnClickFinishCollect);
                            List<object> dataList = new List<object>();
                            dataList.Add(null);
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        }
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                    }
                    break;
                // This type always gets one enabled button, which claims the reward through
                // FetchQiyuReward with parameter 0.
                case NPCTypeStruct.NPCType.NPC_TYPE_TALK:
                    {
                        List<int> TextIDList = new List<int>();
                        List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>();
                        TextIDList.Add(20060);
                        CallBackList.Add(FetchQiyuReward);
                        List<object> dataList = new List<object>();
                        dataList.Add(null);
                        SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_DUAL:
                    {
                        // The reward button appears only while DualCountOnDualMission is positive.
                        // The dialogue uses the normal component either way.
                        if (MissionManager.DualCountOnDualMission > 0)
                        {
                            List<int> TextIDList = new List<int>();
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>();
                            TextIDList.Add(20060);
                            CallBackList.Add(FetchDualReward);
                            List<object> dataList = new List<object>();
                            dataList.Add(null);
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        }
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                        break;
                    }
                case NPCTypeStruct.NPCType.NPC_TYPE_JUDIAN_CHECK:
                    {
                        // The button is added only when the player owns at least one stronghold.
                        // Its enabled flag queries OwnsAnyJudian a second time.
                        if (JudianManager.Instance.OwnsAnyJudian())
                        {
                            List<int> TextIDList = new List<int>();
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>();
                            TextIDList.Add(20060);
                            CallBackList.Add(FetchQiyuReward);
                            List<object> dataList = new List<object>();
                            dataList.Add(null);
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { JudianManager.Instance.OwnsAnyJudian() });
                        }
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_MANAGER:
                    {
                        // Two buttons in list order: text 20041 calls OnClickFinish and text 20040
                        // calls OnClickRefresh.
                        List<int> TextIDList = new List<int> { 20041, 20040 };
                        List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>() { OnClickFinish, OnClickRefresh };
                        List<object> dataList = new List<object>() { null, null };
                        SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true, true });
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_WENQUXING:
                    {
                        // A reward counts as pending when the player's stored WenQuXingTime
                        // differs from the manager's current one. So whenever the button is added,
                        // its enabled flag is true.
                        bool rewardPending = Player.LocalPlayer.Property.WenQuXingTime != MissionManager.Instance.CurrentWenQuXingTime;
                        if (rewardPending)
                        {
                            List<int> TextIDList = new List<int>() { 1597 };
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>() { OnClickWQX_Reward };
                            List<object> dataList = new List<object>();
                            dataList.Add(null);
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { rewardPending });
                        }
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_JIANHU_SIGN:
                    {
                        //奇遇任务 且就是自己的NPC
                        if (MissionManager.Instance.CurrentMission != null && MissionManager.Instance.CurrentMission.QiyuStruct != null && MissionManager.Instance.CurrentMission.QiyuStruct.NPCID == (int)trigger.Owner.ID)
                        {
                            // The button text depends on the current QiYu venture type: 20038 for
                            // VENTURE, 20071 for any other type. OnClickJiangHuSign repeats the
                            // same test to choose its action.
                            bool isVentureInDoing = MissionManager.Instance.CurrentMission.QiyuStruct.VentureType == (int) UIJiangHuLobbyMainComp.ComrecType.VENTURE;
                            int commonTextID = isVentureInDoing ? 20038 : 20071;
                            List<int> TextIDList = new List<int>() { commonTextID };
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>() { OnClickJiangHuSign };
                            List<object> dataList = new List<object>() { null };
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        }
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                    }
                    break;
                // No dialogue for shops. The store's default tab is set before switching the lobby
                // child, so the store opens on the sword shop type.
                case NPCTypeStruct.NPCType.NPC_TYPE_SHOP:
                    AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_SWORD;
                    AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_ROUNDFIGHT:
                    OnClickRoundFight();
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_WORLD_BOSS:
                    OnClickWorldBoss(trigger.Owner.ID);
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_WUDAOHUIFIGHT:
                    OnClickWuDaoHuiFight();
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_GOLD_BOX_MASTER:
                    {
                        // Without a current mission that has a QiyuStruct, this case does nothing
                        // and no window opens.
                        if (MissionManager.Instance.CurrentMission != null && MissionManager.Instance.CurrentMission.QiyuStruct != null)
                        {
                            List<int> TextIDList = new List<int>() { 50015, 50014 };
                            List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>() { OnClickFreeBox, OnClickNeedBuyBox };
                            // Both buttons carry the NPC ID boxed as an int. OnClickFreeBox and
                            // OnClickNeedBuyBox unbox it with an (int) cast, so the data must stay
                            // a boxed int.
                            List<object> dataList = new List<object>() { (int)trigger.Owner.ID, (int)trigger.Owner.ID };
                            SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true, true });
                            OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                        }
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_FIGHT_BOSS:
                    {
                        List<int> TextIDList = new List<int>() { 50020 };
                        List<TalkData.OnClickCallBack> CallBackList = new List<TalkData.OnClickCallBack>() { OnChallengeNpc };
                        List<object> dataList = new List<object>() { (int)trigger.Owner.ID };
                        SetBtnInfo(TextIDList, CallBackList, dataList, TalkList, new List<bool>() { true });
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);
                    }
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_FACTION:
                    OnClickUnion();
                    break;
                // Sends the call request and also opens a plain dialogue with no buttons.
                case NPCTypeStruct.NPCType.NPC_TYPE_WUMENGMENGDA:
                    AllWndInstance.Instance.TasksWndInstance.RequestCallForWuLingFirstMan();
                    OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    break;
                // Deliberately does nothing: no window opens for this type.
                case NPCTypeStruct.NPCType.NPC_TYPE_WULIN_MASTER_DIALOG:
                    break;
                case NPCTypeStruct.NPCType.NPC_TYPE_CHALLENGE_XIAKE:
                    {
                        // When the challenge is not currently available, the player is told the
                        // next start time using text 688 and NextStartTime. The talk window is
                        // then destroyed and the method returns without adding buttons.
                        if (ChallengeXiaKeManager.Instance.CheckIsUnEnableToChanllenge())
                        {
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                                string.Format(ViSealedDB<UITextStruct>.Data(688).Name, this.NextStartTime()));
                            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
                            return;
                        }
                        List<int> textIDList = new List<int>() { 50020 };
                        List<TalkData.OnClickCallBack> callBackList = new List<TalkData.OnClickCallBack>() { OnChallengeXiaKeNpc };
                        List<object> dataList = new List<object>() { (int)trigger.Owner.ID };
                        SetBtnInfo(textIDList, callBackList, dataList, TalkList, new List<bool>() { true });
                        OpenNPCWndInternal(trigger.Owner.ID, TalkList, 1);

                        // Set only after the window has been opened. Close resets it to false.
                        if (ChallengeXiaKeManager.Instance)
                        {
                            ChallengeXiaKeManager.Instance.IsNpcTalkWndShow = true;
                        }
                    }
                    break;
                default:
                    OpenNPCWndInternal(trigger.Owner.ID, TalkList);
                    break;
            }
        }
        else
            OpenNPCWndInternal(trigger.Owner.ID, TalkList);
    }
    /// <summary>
    /// Compares the exact type name. Any string other than "UINPCTalkComp" activates the QiYu
    /// component. A closed window is left untouched.
    /// </summary>
    private void SwitchComp(string typeName)
    {
        if (!IsOpen())
            return;
        if (typeName == "UINPCTalkComp")
        {
            this.talkComp.gameObject.SetActive(true);
            this.qiyuComp.gameObject.SetActive(false);
        }
        else
        {
            this.talkComp.gameObject.SetActive(false);
            this.qiyuComp.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// compType 0 selects the normal component; any other value selects the QiYu component. The window
    /// is activated before the switch, because SwitchComp does nothing on a closed window.
    /// </summary>
    private void OpenNPCWndInternal(ulong npcID, List<TalkData> list, int compType = 0)
    {
        // Returns silently when IsCanOpenNpcWnd refuses, so the button list is dropped without
        // showing anything.
        if (!IsCanOpenNpcWnd())
            return;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        SwitchComp(compType == 0 ? "UINPCTalkComp" : "UIQiYuTalkComp");
        // The cast gives both branches of the conditional the common base type NPCTalkBaseComp, so
        // Show and SetButtonModule apply to whichever component is active.
        var comp = compType == 0 ? talkComp : (NPCTalkBaseComp)this.qiyuComp;
        comp.Show();
        comp.SetButtonModule(npcID, list);
    }


    /// <summary>
    /// Sends one receive request for every offline stronghold reward whose major ID equals ID. No
    /// match sends nothing; several matches send several requests.
    /// </summary>
    private void CheckJudianReward(int ID)
    {
        foreach (OfflineStrongHoldProperty sh in JudianManager.Instance.listOfflineReward)
        {
            if (PlayerJudianInfo_Extend.GetJudianMajorID(sh) == ID)
            {
                PlayerCellInvoker.PlayerRequestReceiveOfflineStrongReward(Player.LocalPlayer, sh.ID);
            }
        }
    }

    /// <summary>
    /// Linear scan of all stronghold rows. Returns the first whose NpcID equals the ID cast to int,
    /// or null when none match.
    /// </summary>
    private StrongholdStruct GetStrongHoldStruct(ulong triggerObjectID)
    {
        foreach (StrongholdStruct data in ViSealedDB<StrongholdStruct>.Datas)
        {
            if (data.NpcID == (int)triggerObjectID)
                return data;
        }
        return null;
    }



    /// <summary>
    /// Appends to list without clearing it. If the text and callback counts differ, nothing is
    /// added at all. butEnableList is indexed for every entry, so it must be at least as long as
    /// textIDList. dataList may be shorter; buttons past its end keep the default data.
    /// </summary>
    private void SetBtnInfo(List<int> textIDList, List<TalkData.OnClickCallBack> callBackList, List<object> dataList, List<TalkData> list, List<bool> butEnableList)
    {
        if (textIDList.Count != callBackList.Count)
            return;
        for (int i = 0; i < textIDList.Count; i++)
        {
            TalkData talkData = new TalkData();
            talkData.textID = textIDList[i];
            talkData.onClickCallBack = callBackList[i];
            talkData.isButtonEnable = butEnableList[i];
            if(i < dataList.Count)
                talkData.data = dataList[i];
            list.Add(talkData);
        }
    }

    /// <summary>
    /// Ignored while QiYu guide 20084 is running. Otherwise it shows a confirm alert: title text
    /// 503, and body text 20062 formatted with the finish cost. The answer goes to
    /// OnConfirmFinishCallBack.
    /// </summary>
    private void OnClickFinish(TalkData data)
    {
        if (MissionManager.IsQiYuGuiding(20084))
            return;
        PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
        System.Collections.ArrayList callbackData = new System.Collections.ArrayList();
        AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.GetData(503).Name,
            string.Format(ViSealedDB<UITextStruct>.Data(20062).Name, ConstValue.FinishQiyuTaskCost.Value),
            3, OnConfirmFinishCallBack, callbackData);
    }

    /// <summary>
    /// Ignored during the same guide. If free refreshes remain, the talk window closes and the
    /// refresh is requested at once. Otherwise a paid confirmation built from text 20042 and the
    /// refresh cost goes to OnConfirmCallBack.
    /// </summary>
    private void OnClickRefresh(TalkData data)
    {
        if (MissionManager.IsQiYuGuiding(20084))
            return;
        if (Player.LocalPlayer.Property.QiYuRefreshCount > 0)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
            PlayerCellInvoker.PlayerReqRefreshQiYuTask(Player.LocalPlayer);
            return;
        }
        PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
        System.Collections.ArrayList callbackData = new System.Collections.ArrayList();
        AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.GetData(503).Name,
            string.Format(ViSealedDB<UITextStruct>.Data(20042).Name, ConstValue.QiYuRefreshCost.Value),
            3, OnConfirmCallBack, callbackData);
    }

    /// <summary>
    /// Only action 1 does anything. If YuanBao covers the cost, the refresh is requested. If not,
    /// the lobby shows a gold tip for the next VIP level and the shortfall: cost 50 with 30 held
    /// gives 20. The talk window is destroyed in both sub-cases.
    /// </summary>
    private void OnConfirmCallBack(int action, System.Collections.ArrayList callbackData)
    {
        if (action == 1)
        {
            if (Player.LocalPlayer.Property.YuanBao >= ConstValue.QiYuRefreshCost.Value)
                PlayerCellInvoker.PlayerReqRefreshQiYuTask(Player.LocalPlayer);
            else
            {
                if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp != null)
                {
                    int viplv = Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp.SwitchToGoldTip(viplv, ConstValue.QiYuRefreshCost - (int)Player.LocalPlayer.Property.YuanBao);
                }
            }
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        }
    }

    /// <summary>
    /// Unlike OnConfirmCallBack, a successful finish request leaves the talk window open. On a
    /// shortfall, the window is destroyed only when the lobby component exists.
    /// </summary>
    private void OnConfirmFinishCallBack(int action, System.Collections.ArrayList callbackData)
    {
        if (action == 1)
        {
            if (Player.LocalPlayer.Property.YuanBao >= ConstValue.FinishQiyuTaskCost.Value)
                PlayerCellInvoker.PlayerReqFinishQiYuTask(Player.LocalPlayer);
            else
            {
                if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp != null)
                {
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
                    int viplv = Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp.SwitchToGoldTip(viplv, ConstValue.FinishQiyuTaskCost - (int)Player.LocalPlayer.Property.YuanBao);
                }
            }
        }
        
    }

    /// <summary>
    /// Sends the prize request, then destroys the talk window.
    /// </summary>
    private void OnClickWQX_Reward(TalkData data)
    {
        PlayerCellInvoker.PlayerReqGetGetWenQuXingPrize(Player.LocalPlayer);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    private void OnClickWQX_Done(TalkData data)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// When the mission manager is missing, it logs an error and leaves the talk window open.
    /// </summary>
    private void OnClickGoToAdventure(TalkData data)
    {
        if (MissionManager.Instance == null)
        {
            HayDebug.LogError("MissionManager.Instance == null");
            return;
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        MissionManager.Instance.GoToFuncModule();
    }

    /// <summary>
    /// Sends the collect request and leaves the window open.
    /// </summary>
    private void OnClickFinishCollect(TalkData data)
    {
        PlayerCellInvoker.PlayerReqCollect(Player.LocalPlayer);
    }

    /// <summary>
    /// Sends parameter 0 when the last dual fight was won and 1 otherwise.
    /// </summary>
    private void FetchDualReward(TalkData data)
    {
        PlayerCellInvoker.PlayerRequestQiYuTaskComplete(Player.LocalPlayer, (uint)(UIJiangHuLobbyMainComp.LastDualFightWin ? 0 : 1));
    }

    private void FetchQiyuReward(TalkData data)
    {
        PlayerCellInvoker.PlayerRequestQiYuTaskComplete(Player.LocalPlayer, 0);
    }

    /// <summary>
    /// data.data must be a StrongholdStruct; any other value makes the 'as' cast yield null and the
    /// next line throw. Pending offline rewards are claimed before the stronghold info is
    /// requested, and the talk window closes last.
    /// </summary>
    private void OnClickGoToJuDian(TalkData data)
    {
        StrongholdStruct strongStruct = data.data as StrongholdStruct;
        CheckJudianReward(strongStruct.ID);
        AllWndInstance.Instance.JudianMainWnd.RequestJudianInfo(PlayerJudianInfo_Extend.GetJudianType(strongStruct), true);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// Does nothing unless the world-boss function is open. Otherwise it closes the talk window and
    /// sets ReqOpenBoss. It hides the input flags and shows the waiting window before requesting
    /// boss data from the server.
    /// </summary>
    private void OnClickWorldBoss(ulong npcID)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WORLD_BOSS)) return;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        AllWndInstance.Instance.WorldBossWnd.ReqOpenBoss = true;
        UseInputFlagManager.HideDrogFlag();
        UseInputFlagManager.HideMoveTargetFlag();
        UIWaitingResponseWnd.OpenResponseWnd(2, false, string.Empty);
        PlayerCellInvoker.ReqWorldBossData(Player.LocalPlayer);
    }

    /// <summary>
    /// The required level comes from the first LevelLimitStruct row of the round-fight type; with
    /// no such row it stays 0, so there is no level check. For example, with a need of 20 and the
    /// player at 18, notice 20201 shows 20. Next, the servant count must reach RoundHeroMaxCount
    /// before the round-fight child opens. The talk window is destroyed on every path, including
    /// when there is no local player.
    /// </summary>
    private void OnClickRoundFight()
    {
        int levelLimit = 0;
        for (int i = 0; i < ViSealedDB<LevelLimitStruct>.Datas.Count; i++)
        {
            LevelLimitStruct _LimitStruct = ViSealedDB<LevelLimitStruct>.Datas[i];
            if (_LimitStruct.kLimitType.Value == (int)LevelLimitType.LIMIT_TYPE_ROUND_FIGHT)
            {
                levelLimit = _LimitStruct.iNeedLevel;
                break;
            }
        }
        if (Player.LocalPlayer != null)
        {
            if (Player.LocalPlayer.Level < levelLimit)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, 
                    string.Format(ViSealedDB<UITextStruct>.GetData(20201).Name, levelLimit));
            }
            else if (Player.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count < ConstValue.RoundHeroMaxCount.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                    string.Format(ViSealedDB<UITextStruct>.GetData(20202).Name, ConstValue.RoundHeroMaxCount.Value));
            }
            else
            {
                AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_CHELUNZHAN);
            }
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// Does nothing when the function is closed. Otherwise it closes the talk window, then switches
    /// the lobby to the WuDaoHui child.
    /// </summary>
    private void OnClickWuDaoHuiFight()
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WUDAO_FIGHT))
            return;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_WUDAOHUI);
    }

    /// <summary>
    /// Enters the union panel when the function is open. This path does not destroy the talk
    /// window.
    /// </summary>
    private void OnClickUnion()
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FACTION))
            return;
        AllWndInstance.Instance.UIUnionWndInstance.UseMainPanelEnter();
    }

    /// <summary>
    /// Relies on CurrentMission and its QiyuStruct being non-null, which OpenNPCWnd checked before
    /// adding this button. A VENTURE goes to the function module and closes the window. Any other
    /// type requests the guide prize and keeps the window open.
    /// </summary>
    private void OnClickJiangHuSign(TalkData data)
    {      
        bool isVentureInDoing = MissionManager.Instance.CurrentMission.QiyuStruct.VentureType == (int) UIJiangHuLobbyMainComp.ComrecType.VENTURE;
        //给NPC正名
        if (isVentureInDoing)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
            MissionManager.Instance.GoToFuncModule();
        }
        else
        {
            PlayerCellInvoker.PlayerReqQiYuGuidePrize(Player.LocalPlayer);
        }
        
    }

    private void OnClickGoToLeave(TalkData data)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    private void GetGoldBox()
    {
        PlayerCellInvoker.PlayerRequestQiYuTaskComplete(Player.LocalPlayer, 0);
    }

    /// <summary>
    /// Refuses while the servant view, servant or formation window is open.
    /// </summary>
    private bool IsCanOpenNpcWnd()
    {
        if (AllWndInstance.Instance.UIServantViewWndInstance.IsOpen() || AllWndInstance.Instance.UIServantWndInstance.IsOpen() ||
            AllWndInstance.Instance.FormationWndInstance.IsOpen())
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Scans every adventure row without breaking, so the last BOX row for this NPC decides the
    /// price and trigger. needMoney stays -1 when nothing matches. For example, a price of 100 with
    /// 60 YuanBao shows a gold tip for 40 and returns. With enough money, a positive buy trigger ID
    /// is toggled with false.
    /// </summary>
    private void OnClickNeedBuyBox(TalkData dataInfo)
    {
        int npcid = (int)dataInfo.data;
        int needMoney = -1;
        int buyBoxNpcId = 0;
        foreach (AdventureStruct tm in ViSealedDB<AdventureStruct>.Datas)
        {
            if (tm == null)
                continue;
            if (tm.VentureType.Value == (int)UIJiangHuLobbyMainComp.ComrecType.BOX && tm.NPCID == npcid)
            {
                needMoney = ViSealedDB<AdvantureTreasureBoxStruct>.GetData(tm.DataID).BuyNeedMoney;
                buyBoxNpcId = ViSealedDB<AdvantureTreasureBoxStruct>.GetData(tm.DataID).BuyBoxTriggerID;
            }
        }
        if (Player.LocalPlayer.Property.YuanBao < needMoney)
        {
            if (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp != null)
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
                int viplv = Player.LocalPlayer.Property.VIPLevel + 1;
                AllWndInstance.Instance.JiangHuLobbyMainWndInstance.Comp.SwitchToGoldTip(viplv, needMoney - (int)Player.LocalPlayer.Property.YuanBao);
            }
            return;
        }
        else
        {
            if (buyBoxNpcId > 0)
            {
                MissionManager.Instance.ToggleTreasureBoxNPC(buyBoxNpcId, false);
            }
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// Same scan as OnClickNeedBuyBox, but it reads FreeBoxTriggerID and toggles it with true. No
    /// money check. The talk window always closes.
    /// </summary>
    private void OnClickFreeBox(TalkData dataInfo)
    {
        int npcId = (int)dataInfo.data;
        int freeBoxNpcId = 0;
        foreach (AdventureStruct _struct in ViSealedDB<AdventureStruct>.Datas)
        {
            if (_struct == null)
                continue;
            if (_struct.VentureType.Value == (int)UIJiangHuLobbyMainComp.ComrecType.BOX && _struct.NPCID == npcId)
            {
                freeBoxNpcId = ViSealedDB<AdvantureTreasureBoxStruct>.GetData(_struct.DataID).FreeBoxTriggerID;
            }
        }
        if (freeBoxNpcId > 0)
        {
            MissionManager.Instance.ToggleTreasureBoxNPC(freeBoxNpcId, true);
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// The challenged NPC ID must be recorded before the formation window opens with the QiYu
    /// challenge formation type.
    /// </summary>
    private void OnChallengeNpc(TalkData dataInfo)
    {
        int npcId = (int)dataInfo.data;
        MissionManager.Instance.SetCurrentChallengeNPCId(npcId);

        AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_QUYU_CHALLENGENPC);
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    /// <summary>
    /// The hero row comes from the lobby's ChallengeXiaKeId, not from the button data. If that row
    /// is missing, nothing happens and the talk window stays open.
    /// </summary>
    private void OnChallengeXiaKeNpc(TalkData dataInfo)
    {
        SwordFightHeroStruct swordFightHeroStruct =
            ViSealedDB<SwordFightHeroStruct>.GetData(AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ChallengeXiaKeId);
        if (swordFightHeroStruct != null)
        {
            AllWndInstance.Instance.FormationWndInstance.SetData(0, (uint)swordFightHeroStruct.SpaceID,
                           FormationType.FORMATION_JIANGHU_CHALLENGEXIAKE);
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
        }
    }

    private string NextStartTime()
    {
        // After the modulo and the division by 100, the value is treated as seconds (hours come
        // from dividing by 3600). Each DayStartTime is scaled the same way below.
        int nowTm_ss = (int)((ViTimerInstance.ServerTime % 8640000) / 100);
        int nextTm_ss = 0;
        
        // Keeps the smallest start time strictly later than now. 0 marks "none found yet", so when
        // no start is later, the result formats as "00:00".
        foreach (SwordFightHeroStruct item in ViSealedDB<SwordFightHeroStruct>.Datas)
        {
            int tm = item.DayStartTime / 100;
            if (tm <= nowTm_ss)
            {
                continue;
            }

            if (nextTm_ss == 0)
            {
                nextTm_ss = tm;
            }
            else if(tm < nextTm_ss)
            {
                nextTm_ss = tm;
            }
        }

        // Example: nextTm_ss 45000 gives hour 12 and minute 30, formatted as "12:30".
        int hour = nextTm_ss / 3600;
        int minute = (nextTm_ss % 3600) / 60;
        string time = string.Format("{0:D2}:{1:D2}", hour, minute);
        return time;
    }
}
