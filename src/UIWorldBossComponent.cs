/*
 * Runs the world boss panel. On Show it caches the child widgets, tweens the main camera toward
 * the boss NPC and hides the player character; NewShowInfo then reveals the content once the tween
 * time has passed. ShowInfo wires the buttons and starts two repeating Invoke timers: SecondCall
 * each second for the cooldown, the daily challenge window and harm polling, and FiveSecCall every
 * five seconds for rank info. Server replies come back through the Notify methods, which refill
 * the rank grid or queue damage popups that GetObjectBossContent plays one per call while lowering
 * the displayed HP. Challenge, sweep and cooldown purchase all test mCanChallenge and the same
 * time-of-day window, and CloseWnd undoes the camera, the timers and the avatar.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// _RootWnd is cast from _GetController in ShowWindow and holds the shared boss state (BossHp,
/// mCDTime, mDamegeList, DamegeIdex) that this panel reads and changes.
/// </summary>
public class UIWorldBossComponent : BaseWinPanel {

    /// <summary>
    /// Goes through CloseWnd so the camera, timers and avatar are torn down before navigating back.
    /// </summary>
    public void _BackBtnOnClick(GameObject go) {
        CloseWnd();
    }


    // 镜头移动的目的点
    [Header("开界面时摄像机目的点")]
    public Vector3 CameraTargetPosDiff;

    // 镜头结束时摄像机的 Rotation
    [Header("镜头结束时摄像机的Rotation")]
    public Quaternion CameraTargetRotation;

    // 摄像机移动花费的秒数
    [Header("摄像机移动花费的秒数")]
    public float CameraMoveSeconds = 1.5f;
    /// <summary>
    /// Does nothing outside JiangHu space. The character is turned toward the boss before the tween
    /// and its root is then deactivated; RestoreCamera reactivates it.
    /// </summary>
    public void MoveCameraToTarget()
    {
        if (GameWorld.Instance.IsJiangHuSpace() == false)
        {
            return;
        }

        Vector3 npcPos = LocalPlayerControler.GetNPCPosByType(NPCTypeStruct.NPCType.NPC_TYPE_WORLD_BOSS);
        Vector3 targetpos = npcPos + CameraTargetPosDiff;

        if (cCharacterManager.Instance.Manual != null)
        {
            cCharacterManager.Instance.Manual.LookAt(npcPos);
        }
        cMainCameraManager.mCameraProxyController.TweenCamera(targetpos, CameraTargetRotation, CameraMoveSeconds);

        if (cCharacterManager.Instance.Manual != null)
        {
            cCharacterManager.Instance.Manual.Root.SetActive(false);
        }
    }

    /// <summary>
    /// Runs unconditionally, unlike MoveCameraToTarget, and reverses the tween over the same
    /// CameraMoveSeconds.
    /// </summary>
    public void RestoreCamera()
    {
        cMainCameraManager.mCameraProxyController.RestoreCameraBeforeTween(CameraMoveSeconds);
        if (cCharacterManager.Instance.Manual != null)
        {
            cCharacterManager.Instance.Manual.Root.SetActive(true);
        }
    }
 
    Transform PanelContent;

    GameObject RewardBtn;
    GameObject RankBtn;
    GameObject RuleBtn;
    GameObject StoreBtn;

    UILabel LabelLeftTime;

    Transform MyInfo;
    GameObject avatarObj;
    MonsterBasic heroStruct;
    GameObject AvatarContainer;
    Animator animator;

    Transform BossPanel;
    GameObject BossContent;
    UISprite SpriteProgess;
    UILabel bossNameLabel;
    UILabel Labelblood;

    GameObject BeginBtn;
    GameObject BeginBtnForGray;

    UIWorldBossWnd _RootWnd;
    bool mCanChallenge;
    GameObject SpriteLeft;
    UILabel refreshTimeLabel;
    GameObject refreshBtn;
    int mBeginWorldBossTs;
    int mEndWorldBossTs;
    GameObject NextBtn;
    GameObject PrevBtn;
    UILabel LabelGx;

    GameObject SpritGxBgItem;
    UIGrid GridRank;

    /// <summary>
    /// HP drawn on the bar; GetObjectBossContent subtracts each popup's damage from it, then snaps
    /// it back to _RootWnd.BossHp once the queue drains.
    /// </summary>
    float CurBossHp;

    /// <summary>
    /// False until SecondCall sends the first harm request inside the window; ShowInfo and
    /// out-of-window ticks reset it, so the first in-window tick always requests.
    /// </summary>
    bool funcOpen;

    /// <summary>
    /// Tick counter for harm polling in SecondCall. The value 0.1 freezes it (it is neither 0 nor
    /// above 0.1), which pauses polling while damage popups play; 0 restarts the count.
    /// </summary>
    float DamegeTime;

    uint mOnceMaxHarmRank;
    uint mExploitRank;
    ulong mOnceMaxHarm;
    ulong mExploit;
    /// <summary>
    /// 0 shows the exploit ranking, 1 the once-max-harm ranking, and it indexes labelRankStr; it
    /// starts at -1 so the first OnRankType call always rebuilds.
    /// </summary>
    int rankType = -1;

    UILabel LabelMyGxNum;
    UILabel LabelRankGx;
    UILabel LabelMyDmNum;
    UILabel LabelRankDm;
    UISlider SpriteProgressBg;
    GameObject SweepBtn;
    GameObject SweepBtnForGray;
    string[] labelRankStr = new string[] { ViSealedDB<UITextStruct>.Data(106980).Name, ViSealedDB<UITextStruct>.Data(106981).Name };
    /// <summary>
    /// Sprite names for the first three rank rows; rows four and five show a number label instead.
    /// </summary>
    string[] StrRankBg = new string[] { "DiYiMing", "DiErMing", "DiSanMing" };

    /// <summary>
    /// Last reason the challenge is blocked, set by SecondCall, ShowInfo and the click handlers,
    /// and shown when a gray button is pressed.
    /// </summary>
    string strChallengeMsg = string.Empty;
    List<WBossOnceMaxHarmRankProperty> OnceMaxHarmList = new List<WBossOnceMaxHarmRankProperty>();
    List<WBossExploitRankProperty> ExploitRankList = new List<WBossExploitRankProperty>();

    /// <summary>
    /// One-shot callback, run after ShowInfo by NewShowInfo or DelayShowInfo and then cleared.
    /// </summary>
    UIDelegate.Dele _onEnterCallBack = null;

    /// <summary>
    /// Order: restore the camera, stop both Invoke timers so they do not fire after leaving,
    /// destroy the avatar, drop queued damage entries so they are not played on the next open, then
    /// navigate back through the parent controller.
    /// </summary>
    private void CloseWnd()
    {
        RestoreCamera();
        CancelInvoke("FiveSecCall");
        CancelInvoke("SecondCall");
        DestoryAvatarObj(avatarObj);
        _RootWnd.mDamegeList.Clear();
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// A rank of 0 selects the unranked text. When the harm tab (rankType 1) is showing, the grid
    /// is rebuilt with ChangeSt true, because the type is unchanged and OnRankType would otherwise
    /// skip the rebuild.
    /// </summary>
    public void NotifyWBossOnceMaxHarmRankMessage(uint uMyRank, ulong uOnceMaxHarm, List<WBossOnceMaxHarmRankProperty> kList)
    {
        mOnceMaxHarmRank = uMyRank;
        mOnceMaxHarm = uOnceMaxHarm;
        OnceMaxHarmList = kList;
        LabelMyDmNum.text = mOnceMaxHarm.ToString();
        if (mOnceMaxHarmRank > 0)
            LabelRankDm.text = string.Format(ViSealedDB<UITextStruct>.Data(106990).Name, mOnceMaxHarmRank);
        else
            LabelRankDm.text = ViSealedDB<UITextStruct>.Data(107000).Name;
        if (rankType == 1)
        {
            OnRankType(rankType, true);
        }
    }


    /// <summary>
    /// Checks the sweep limit first, then the time-of-day window. Only inside the window does it
    /// refresh the buttons and ask the server to sweep with the root window's boss config id.
    /// </summary>
    public void OnSweepBtnClick(GameObject go)
    {
        if (AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_WORLD_BOSS, 0, true) == false)
        {
            return;
        }


        // Server time modulo 8640000, divided by 100, lies in 0..86399 and is compared with the
        // begin and end values that ShowWindow also divides by 100; e.g. ServerTime 17640000 gives
        // 360000, then 3600, which GetDateTimeBySec formats as 01:00:00.
        int TimeNow = (int)(ViTimerInstance.ServerTime % 8640000ul / 100ul);

        // Past the end or before the start, both branches show a notice, turn challenging off and
        // return without sending a request.
        if (TimeNow > mEndWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107080);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            return;
        }
        if (TimeNow < mBeginWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107050);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            return;
        }
        ShowChanllageBtnActive();
        PlayerCellInvoker.ReqWorldBossSweep(Player.LocalPlayer, AllWndInstance.Instance.WorldBossWnd.mWBossConfID);
    }

    /// <summary>
    /// When challenging is allowed, this button is gray only because TodayBossDamageMax is zero or
    /// less, so that notice is shown. Otherwise the gray battle handler explains the block.
    /// </summary>
    public void OnSweepBtnClickForGray(GameObject go)
    {
        if (mCanChallenge)
        {
            if ((int)Player.LocalPlayer.Property.TodayBossDamageMax <= 0)
            {
                string strText = _GetTextName(53019);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strText);
                return;
            }
        }
        else
        {
            OnBattleBtnForGrayClick(null);
            return;
        }
    }

    /// <summary>
    /// Opens the rank window as a child, set to the world boss exploit ranking.
    /// </summary>
    public void OnClickRandk(GameObject go)
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RANK);
        AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_WS_EXPLOIT, 1);
    }

    /// <summary>
    /// Requires the world boss function to be open, then presets the store to the boss shop before
    /// switching so the store opens on that tab.
    /// </summary>
    void OnStoreBtnClick(GameObject go)
    {
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WORLD_BOSS, true) == false)
        {
            return;
        }
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_BOSS;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
    }

    /// <summary>
    /// Counterpart of the harm handler for exploit: it caches the values, forwards the rank to the
    /// root window and updates the labels (a rank of 0 picks the unranked text). The grid is
    /// rebuilt only when the exploit tab (rankType 0) is showing.
    /// </summary>
    public void NotifyWBossExploitRankMessage(uint uMyRank, ulong uMyExploit, List<WBossExploitRankProperty> kList)
    {
        mExploitRank = uMyRank;
        mExploit = uMyExploit;
        AllWndInstance.Instance.WorldBossWnd.SetMExploit(uMyRank);
        ExploitRankList = kList;
        LabelMyGxNum.text = mExploit.ToString();
        if (mExploitRank > 0)
            LabelRankGx.text = string.Format(ViSealedDB<UITextStruct>.Data(107010).Name, mExploitRank);
        else
            LabelRankGx.text = ViSealedDB<UITextStruct>.Data(107020).Name;
        if (rankType == 0)
        {
            OnRankType(rankType, true);
        }
    }

    /// <summary>
    /// Cancels any running playback and restarts it at once, one entry per second. Setting
    /// DamegeTime to 0.1 pauses SecondCall's harm polling until GetObjectBossContent drains the
    /// queue and sets it to 0.
    /// </summary>
    public void NotifyWorldBossHarmMessage()
    {
        Debug.Log("NotifyWorldBossHarmMessage");
        CancelInvoke("GetObjectBossContent");
        DamegeTime = 0.1f;
        InvokeRepeating("GetObjectBossContent", 0, 1);
    }

    public override void Show()
    {
        // ShowWindow has to run before anything else touches the cached widgets or _RootWnd; the
        // camera move follows it.
        base.Show();
        ShowWindow();
        MoveCameraToTarget();
    }
    /// <summary>
    /// Converts both values through ViTimerInstance.Date and returns d1 minus d2, so the span is
    /// negative when d1 is earlier.
    /// </summary>
    private TimeSpan DetleTimeDate(ulong d1, ulong d2)
    {
        DateTime dt1 = ViTimerInstance.Date((long)d1);
        DateTime dt2 = ViTimerInstance.Date((long)d2);
        TimeSpan tt = dt1 - dt2;

        return tt;
    }


    /// <summary>
    /// Parents avatarObj to the rolePos container, pushes it back to z -500, turns it 172 degrees
    /// about Y and scales it to 1.77 times the monster's Scale. The NGUI layer is set on the root
    /// and on every skinned mesh, inactive ones included. AlwaysAnimate keeps the Animator running
    /// even when culled. Nothing happens unless avatarObj and the container exist.
    /// </summary>
    void showAvatar()
    {
        if (avatarObj && AvatarContainer && AvatarContainer.transform)
        {
            avatarObj.SetActive(true);
            avatarObj.transform.parent = AvatarContainer.transform;
            avatarObj.transform.localPosition = new Vector3(0f, 0f, -500f);
            avatarObj.transform.localEulerAngles = new Vector3(0, 172f, 0);
            avatarObj.transform.localScale = Vector3.one * 1.77f * heroStruct.Scale;
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] smrs = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer smr in smrs)
            {
                smr.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }
            animator = avatarObj.GetComponent<Animator>();
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        }
    }

    /// <summary>
    /// Unity's bool conversion treats an already destroyed object as false, so an earlier Destroy
    /// is not repeated; Destroy itself takes effect at the end of the frame.
    /// </summary>
    public void DestoryAvatarObj(GameObject obj)
    {
        if (obj)
        {
            UnityEngine.Object.Destroy(obj);
            obj = null;
        }
    }

    /// <summary>
    /// Must run before any HP ratio is computed, because heroStruct.HP, loaded by the boss config
    /// id, is the denominator in showBossinfo and ShowInfo.
    /// </summary>
    public void ShowModel()
    {
        AvatarContainer = MyInfo.Find("rolePos").gameObject;
        heroStruct = ViSealedDB<MonsterBasic>.Data((int)_RootWnd.mWBossConfID);
    }

    /// <summary>
    /// Each call plays only the first queued entry, because the loop breaks after one. It spawns a
    /// popup at a random local position, with x in -458..-113 and y in -215..139 (the integer Range
    /// excludes the max), lowers CurBossHp and redraws the bar. When the tween ends it calls
    /// NotifySlution on the popup's BossContentComponent.
    /// </summary>
    void GetObjectBossContent()
    {
        // Entries are removed after the loop, because removing from mDamegeList inside its own
        // foreach would throw.
        List<DamageCaculate> mTemplist = new List<DamageCaculate>();
       
        foreach (var ele in _RootWnd.mDamegeList)
        {
            GameObject item = Instantiate(BossContent) as GameObject;
            TweenScale tw = item.GetComponent<TweenScale>();
            item.transform.parent = BossPanel;
            item.transform.Find("Label").GetComponent<UILabel>().text = "-" + ele.mValue;
            item.transform.Find("SpriteBg/LabelName").GetComponent<UILabel>().text = ele.mName;
            CurBossHp -= ele.mValue;
            showBossinfo();
            BossContentComponent bossContent = item.AddComponent<BossContentComponent>();
            int t = UnityEngine.Random.Range(-458, -112);
            int n = UnityEngine.Random.Range(-215, 140);
            item.transform.localPosition = new Vector3(t, n, 0);
            tw.onFinished.Add(new EventDelegate(bossContent, "NotifySlution"));
            tw.ResetToBeginning();

            item.SetActive(true);
            mTemplist.Add(ele);
            break;
        }
        foreach (DamageCaculate ele in mTemplist)
        {
            _RootWnd.mDamegeList.Remove(ele);
        }
        mTemplist.Clear();


        // Once the queue is empty, the bar snaps to the server's BossHp, playback stops, the next
        // harm data is requested with DamegeIdex, and DamegeTime 0 lets SecondCall resume polling.
        // With an empty queue this happens on the very first call.
        if (_RootWnd.mDamegeList.Count == 0)
        {
            CurBossHp = _RootWnd.BossHp;
            showBossinfo();
            CancelInvoke("GetObjectBossContent");
            PlayerCellInvoker.ReqWorldBossPlayerHarm(Player.LocalPlayer, _RootWnd.DamegeIdex);
            DamegeTime = 0;
        }

    }

    /// <summary>
    /// Only a confirm (action 1) on the dialog whose stored text id is 10501, the priced one, buys
    /// the cooldown reset; confirming the other dialog does nothing.
    /// </summary>
    void OnConfirmChallengeCountCallBack(int action, System.Collections.ArrayList callBackData = null)
    {
        if (action == 1)
        {
            int txtID = (int)callBackData[0];
            if (txtID == 10501)
            {
                PlayerCellInvoker.ReqWorldBossBuyCDTime(Player.LocalPlayer);
            }
        }
    }

    /// <summary>
    /// Packs the text id into the callback data so OnConfirmChallengeCountCallBack can tell which
    /// dialog was confirmed; only 10501 gets the fee formatted into its text.
    /// </summary>
    void showNoticeDialog(int Textid, int fee = 0)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        string Content = string.Empty;
        System.Collections.ArrayList aarData = new System.Collections.ArrayList();
        aarData.Add(Textid);
        if (Textid == 10501)
        {
            Content = string.Format(_GetTextName(Textid), fee);
        }
        else
        {
            Content = _GetTextName(Textid);
        }
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), Content, 3,
                    new UIDelegate.Dele <int, System.Collections.ArrayList>(OnConfirmChallengeCountCallBack),
                    aarData);
    }
    public void OnResetCDClick(GameObject go)
    {
        resetCDHandle();
    }

    /// <summary>
    /// The price row is the reset count plus one, clamped to the table's row count: count 0 gives
    /// row 1; with 5 rows and count 7, row 8 clamps to 5. The CDMoney starting value is always
    /// replaced by that row's BossSweepBuyReset. Too little YuanBao shows dialog 10502; otherwise
    /// the priced confirm appears.
    /// </summary>
    void resetCDHandle()
    {
        int buffPrice = (int)ConstValue.CDMoney;
        int CDPriceID = (int)Player.LocalPlayer.Property.BossFightResetCount + 1;
        if (CDPriceID >= ViSealedDB<CostItemStruct>.Datas.Count)
        {
            CDPriceID = ViSealedDB<CostItemStruct>.Datas.Count;
        }

        buffPrice = ViSealedDB<CostItemStruct>.GetData(CDPriceID).BossSweepBuyReset;
        if (Player.LocalPlayer.Property.YuanBao.Value < buffPrice)
        {
            showNoticeDialog(10502, 0);
            return;
        }
        else
        {
            showNoticeDialog(10501, buffPrice);
        }
    }

    /// <summary>
    /// The window checks run first and also refresh the buttons, and a dead boss shows its notice.
    /// After that, a running cooldown strictly inside the window offers the paid reset, and any
    /// other block shows strChallengeMsg.
    /// </summary>
    void OnBattleBtnForGrayClick(GameObject go)
    {
        int TimeNow = (int)(ViTimerInstance.ServerTime % 8640000ul / 100ul);

        if (TimeNow > mEndWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107080);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            ShowChanllageBtnActive();
            return;
        }
        if (TimeNow < mBeginWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107050);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            ShowChanllageBtnActive();
            return;
        }
        if (_RootWnd.BossHp == 0)
        {
            strChallengeMsg = _GetTextName(107100);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            return;
        }
        if (mCanChallenge == false)
        {
            if (_RootWnd.mCDTime > 0 && TimeNow < mEndWorldBossTs && TimeNow > mBeginWorldBossTs)
            {
                resetCDHandle();
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            }
        }
    }

    /// <summary>
    /// Checks run in this order: dead boss; blocked (a cooldown opens the paid reset, otherwise the
    /// stored message); then the window. Only after all pass does it refresh the buttons and either
    /// offer the reset, if a cooldown is running, or open the formation window in world boss mode.
    /// </summary>
    void OnBattleBtnClick(GameObject go)
    {
        if (_RootWnd.BossHp == 0)
        {
            strChallengeMsg = _GetTextName(107100);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            return;
        }
        if (mCanChallenge == false)
        {
            if (_RootWnd.mCDTime > 0)
            {
                resetCDHandle();
                return;
            }
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            return;
        }

        int TimeNow = (int)(ViTimerInstance.ServerTime % 8640000ul / 100ul);

        if (TimeNow > mEndWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107080);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            return;
        }
        if (TimeNow < mBeginWorldBossTs)
        {
            strChallengeMsg = _GetTextName(107050);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strChallengeMsg);
            mCanChallenge = false;
            return;
        }

        ShowChanllageBtnActive();

        if (_RootWnd.mCDTime > 0)
        {
            resetCDHandle();
        }
        else
        {
            UInt32 mSkillId = 10501u;
            AllWndInstance.Instance.FormationWndInstance.SetData(FormationType.FORMATION_WORLD_BOSS, mSkillId);
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_FORMATION);
        }
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS; e.g. 3725 gives 01:02:05. Hours do not wrap, so 90000 gives
    /// 25:00:00.
    /// </summary>
    string GetDateTimeBySec(int secs)
    {
        int hh = secs / 3600;
        int mm = (secs % 3600) / 60;
        int ss = secs % 60;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hh, mm, ss);
    }

    /// <summary>
    /// One-second tick started by ShowInfo. The cooldown step runs first and may set mCanChallenge
    /// true, but the window check below can still force it false.
    /// </summary>
    public void SecondCall()
    {
        if (_RootWnd.mCDTime > 0)
        {
            // mCDTime drops by one per tick, so the label reads it as seconds.
            _RootWnd.mCDTime--;
            refreshTimeLabel.text = GetDateTimeBySec((int)_RootWnd.mCDTime);
            mCanChallenge = false;
            strChallengeMsg = ViSealedDB<UITextStruct>.Data(107030).Name;
        }
        else
        {
            SpriteLeft.SetActive(false);
            mCanChallenge = true;
        }

        int TimeNow = (int)(ViTimerInstance.ServerTime % 8640000ul / 100ul);

        // Before the window, the label counts down to the start and DamegeIdex is reset to 0.
        if (TimeNow < mBeginWorldBossTs)
        {
            _RootWnd.DamegeIdex = 0;
            mCanChallenge = false;
            funcOpen = false;
            LabelLeftTime.text = GetDateTimeBySec(mBeginWorldBossTs - TimeNow) + ViSealedDB<UITextStruct>.Data(107040).Name;
            strChallengeMsg = ViSealedDB<UITextStruct>.Data(107050).Name;
        }
        else if (TimeNow < mEndWorldBossTs)
        {
            // DamegeTime 0.1 is held still while popups play. Otherwise it climbs 0, 1, 2, 3 and a
            // request goes out when it passes 2, i.e. every third tick. The first in-window tick
            // after ShowInfo requests at once because funcOpen is false, then zeroes the counter.
            if (DamegeTime == 0 || DamegeTime > 0.1f)
            {
                DamegeTime = DamegeTime + 1;
            }
            if (!funcOpen || DamegeTime > 2)
            {
                PlayerCellInvoker.ReqWorldBossPlayerHarm(Player.LocalPlayer, _RootWnd.DamegeIdex);
                funcOpen = true;
                DamegeTime = 0;
            }
            LabelLeftTime.text = GetDateTimeBySec(mEndWorldBossTs - TimeNow) + ViSealedDB<UITextStruct>.Data(107060).Name;
        }
        else
        {
            // After the window, challenging and polling are closed off and the tick cancels
            // itself; ShowInfo restarts it.
            funcOpen = false;
            _RootWnd.DamegeIdex = 0;
            mCanChallenge = false;
            LabelLeftTime.text = ViSealedDB<UITextStruct>.Data(107070).Name;
            strChallengeMsg = ViSealedDB<UITextStruct>.Data(107080).Name;
            SpriteLeft.SetActive(false);
            CancelInvoke("SecondCall");
        }

        ShowChanllageBtnActive();
    }

    /// <summary>
    /// Values in (0, 0.1] are drawn as 0.1 with "10%"; e.g. 50/1000 gives 0.05 and shows 10%,
    /// 370/1000 shows 37%, and 0 shows 0%.
    /// </summary>
    void showBossinfo()
    {
        float hpScale = CurBossHp / heroStruct.HP;
        if (hpScale <= 0.1f && hpScale>0)
        { 
            SpriteProgressBg.value = 0.1f;
            Labelblood.text = "10%";
        }
        else
        {
            SpriteProgressBg.value = hpScale;
            Labelblood.text = ((int)(SpriteProgressBg.value * 100)).ToString() + "%";
        }

    }

    /// <summary>
    /// Clears the cooldown locally, hides the timer block and re-enables challenging along with the
    /// buttons.
    /// </summary>
    public void ResetCDInfo()
    { 
        _RootWnd.mCDTime = 0;
        SpriteLeft.SetActive(false);
        mCanChallenge = true;
        ShowChanllageBtnActive();
    }

    /// <summary>
    /// Runs every five seconds from ShowInfo to request rank info; the replies come back through
    /// the Notify rank methods.
    /// </summary>
    public void FiveSecCall()
    {
        PlayerCellInvoker.ReqWorldBossRankInfo(Player.LocalPlayer);
    }

    public void upDateRedState()
    {
        if (_RootWnd.GetBossShopRedSate())
        {
            StoreBtn.transform.Find("Tip").gameObject.SetActive(false);
        }
        else 
        {
            StoreBtn.transform.Find("Tip").gameObject.SetActive(false);
        }

        // Shows the Tip marker on the reward button from the root window's task red state.
        if (_RootWnd.GetBossTaskRedState())
        {
            RewardBtn.transform.Find("Tip").gameObject.SetActive(true);
        }
        else
        {
            RewardBtn.transform.Find("Tip").gameObject.SetActive(false);
        }
    }

    public void NewShowInfo()
    {
        // The content stays hidden until ShowInfo has run. When the object is inactive, the same
        // steps run at once with no wait.
        PanelContent.gameObject.SetActive(false);

        if (this.gameObject.activeInHierarchy == true) //确保游戏物体此时已经激活.否则无法启动协程
        {
            StartCoroutine(DelayShowInfo());
        }
        else
        {
            if (AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep == true)
            {
                AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep = false;
            }
            PanelContent.gameObject.SetActive(true);
            ShowInfo();

            if (_onEnterCallBack != null)
            {
                _onEnterCallBack();
                _onEnterCallBack = null;
            }
        }
    }

    public void SetEnterCallBack(UIDelegate.Dele enterDele)
    {
        _onEnterCallBack = enterDele;
    }

    /// <summary>
    /// After a world boss sweep result it waits one frame and clears the flag; otherwise it waits
    /// CameraMoveSeconds, so the content appears as the camera tween ends.
    /// </summary>
    IEnumerator DelayShowInfo()
    {
        if (AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep == true)
        {
            yield return null;
            AllWndInstance.Instance.BattleResultWndWndInstance.isWorldBossSweep = false;
        }
        else
        {
            yield return new WaitForSeconds(CameraMoveSeconds);
        }

        PanelContent.gameObject.SetActive(true);
        ShowInfo();

        if (_onEnterCallBack != null)
        {
            _onEnterCallBack();
            _onEnterCallBack = null;
        }
    }

    /// <summary>
    /// Wires every button, starts rank polling, loads the boss model data, draws HP, sets
    /// mCanChallenge from the cooldown and the boss's life, selects the exploit ranking and starts
    /// the second tick. Both ranks are zeroed first so values from an earlier open are not shown.
    /// </summary>
    public void ShowInfo()
    {
        mOnceMaxHarmRank = 0;
        mExploitRank = 0;
        InvokeRepeating("FiveSecCall", 0, 5);
        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
        UIEventListener.Get(RewardBtn).onClick = OnReWardBtnClick;

        UIEventListener.Get(RankBtn).onClick = OnClickRandk;
        UIEventListener.Get(StoreBtn).onClick = OnStoreBtnClick;
        UIEventListener.Get(BeginBtn).onClick = OnBattleBtnClick;
        UIEventListener.Get(BeginBtnForGray).onClick = OnBattleBtnForGrayClick;
        UIEventListener.Get(NextBtn).onClick = OnNextBtnClick;
        UIEventListener.Get(PrevBtn).onClick = OnPrevBtnClick;
        UIEventListener.Get(refreshBtn).onClick = OnResetCDClick;

        UIEventListener.Get(SweepBtn).onClick = OnSweepBtnClick;
        UIEventListener.Get(SweepBtnForGray).onClick = OnSweepBtnClickForGray;


        BossContent = PanelContent.Find("AnchorLeft/TweenPos/BossContent").gameObject;

        upDateRedState();
        ShowModel();

        bossNameLabel.text = _RootWnd.mStrWBossName;
        CurBossHp = _RootWnd.BossHp;

        // The slider is hidden and shown again 0.3 seconds later by DelayShowBossHpProgress.
        SpriteProgressBg.gameObject.SetActive(false);
        StartCoroutine(DelayShowBossHpProgress());

        float hpScale = CurBossHp / heroStruct.HP;
        if (hpScale <= 0.1f && hpScale > 0)
        {
            SpriteProgressBg.value = 0.1f;
            Labelblood.text = "10%";
        }
        else
        {
            SpriteProgressBg.value = hpScale;
            Labelblood.text = ((int)(SpriteProgressBg.value * 100)).ToString() + "%";
        }

        if (_RootWnd.mCDTime > 0)
        {
            mCanChallenge = false;
            refreshTimeLabel.text = GetDateTimeBySec((int)_RootWnd.mCDTime);
            SpriteLeft.SetActive(true);
        }
        else
        {
            mCanChallenge = true;
            SpriteLeft.SetActive(false);
        }
        funcOpen = false;
        OnRankType(0);

        // A dead boss overrides the cooldown result and no second tick runs. Otherwise the tick is
        // cancelled before restarting so repeated opens do not stack timers, and DamegeTime 0.1
        // with funcOpen false makes the first in-window tick request harm at once.
        if (_RootWnd.BossHp == 0)
        {
            mCanChallenge = false;
            LabelLeftTime.text = ViSealedDB<UITextStruct>.Data(107090).Name;
            strChallengeMsg = ViSealedDB<UITextStruct>.Data(107100).Name;
            SpriteLeft.SetActive(false);
            CancelInvoke("SecondCall");
        }
        else
        {
            DamegeTime = 0.1f;
            // Invoke timing follows scaled time, so timeScale is set back to 1 before the tick
            // starts.
            Time.timeScale = 1.0f;
            CancelInvoke("SecondCall");
            InvokeRepeating("SecondCall", 0, 1.0f);
        }

        ShowChanllageBtnActive();
    }

    IEnumerator DelayShowBossHpProgress()
    {
        yield return new WaitForSeconds(0.3f);
        SpriteProgressBg.gameObject.SetActive(true);
    }

    void ShowChanllageBtnActive()
    {
        // Exactly one button of each pair is active. Sweep also needs TodayBossDamageMax above 0;
        // e.g. challengeable with a max of 0 shows the gray sweep button.
        BeginBtn.SetActive(mCanChallenge);
        BeginBtnForGray.SetActive(!mCanChallenge);

        bool CanSweep = mCanChallenge && (int)Player.LocalPlayer.Property.TodayBossDamageMax > 0;

        SweepBtn.SetActive(CanSweep);
        SweepBtnForGray.SetActive(!CanSweep);
    }

    /// <summary>
    /// Rebuilds the five-row grid when the type changes or ChangeSt forces it. Destroy is deferred
    /// to the end of the frame, so DetachChildren removes the old rows at once and Reposition lays
    /// out only the new ones.
    /// </summary>
    void OnRankType(int _type, bool ChangeSt = false)
    {
        if (rankType != _type || ChangeSt)
        {
            rankType = _type;
            LabelGx.text = labelRankStr[rankType];
            for (int i = 0; i < GridRank.transform.childCount; i++)
            {
                Destroy(GridRank.transform.GetChild(i).gameObject);
            }
            GridRank.transform.DetachChildren();
            for (int i = 0; i < 5; i++)
            {
                GameObject newSpriteObj = Instantiate(SpritGxBgItem) as GameObject;
                newSpriteObj.transform.parent = GridRank.transform;

                GameObject SpriteRanNumObj = newSpriteObj.transform.Find("SpriteRanNum").gameObject;
                GameObject LabelRanNumObj = newSpriteObj.transform.Find("LabelRanNum").gameObject;
                UILabel LabelName = newSpriteObj.transform.Find("LabelName").GetComponent<UILabel>();
                UILabel LabelNum = newSpriteObj.transform.Find("LabelNum").GetComponent<UILabel>();
                LabelNum.pivot = UIWidget.Pivot.Right;
                
                // Rows 2 and 4 (i = 1, 3) hide their background sprite, giving alternating
                // stripes.
                if ((i + 1) % 2 == 0)
                {
                    newSpriteObj.GetComponent<UISprite>().enabled = false;
                }

                // Rows past the end of the list keep the template's text, and the local player's
                // name is tinted green.
                if (rankType == 0 && ExploitRankList.Count >= i + 1)
                {
                    LabelName.text = ExploitRankList[i].PlayerName;
                    if (ExploitRankList[i].PlayerID == Player.LocalPlayerID)
                    {
                        LabelName.color = new Color(69f / 255f, 241f / 255f, 89f / 255f, 1);
                    }
                    LabelNum.text = ExploitRankList[i].Exploit.ToString();
                }
                else if (rankType == 1 && OnceMaxHarmList.Count >= i + 1)
                {
                    LabelName.text = OnceMaxHarmList[i].PlayerName;
                    if (OnceMaxHarmList[i].PlayerID == Player.LocalPlayerID)
                    {
                        LabelName.color = new Color(69f / 255f, 241f / 255f, 89f / 255f, 1);
                    }
                    LabelNum.text = OnceMaxHarmList[i].OnceMaxHarm.ToString();
                }

                // The top three rows use the medal sprites from StrRankBg; rows four and five show
                // their number instead.
                if (i < 3)
                {
                    SpriteRanNumObj.GetComponent<UISprite>().spriteName = StrRankBg[i];
                    SpriteRanNumObj.SetActive(true);
                    LabelRanNumObj.SetActive(false);
                }
                else
                {
                    LabelRanNumObj.GetComponent<UILabel>().text = (i + 1).ToString();
                    SpriteRanNumObj.SetActive(false);
                    LabelRanNumObj.SetActive(true);
                }
                newSpriteObj.transform.localScale = Vector3.one;
                newSpriteObj.SetActive(true);
            }
            GridRank.Reposition();
        }
    }

    /// <summary>
    /// Caches every widget by fixed child path; the other methods assume these are set, which is
    /// why Show calls this first.
    /// </summary>
    private void ShowWindow()
    {
        _RootWnd = (UIWorldBossWnd)_GetController();

        PanelContent = transform.Find("PanelContent");

        RewardBtn = PanelContent.Find("AnchorLeft/TweenPos/Panel/RewardBtn").gameObject;
        if (RewardBtn != null)
        {
            RewardBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(10517);
        }
        RankBtn = PanelContent.Find("AnchorLeft/TweenPos/Panel/RankBtn").gameObject;
        RuleBtn = PanelContent.Find("AnchorLeft/TweenPos/Panel/RuleBtn").gameObject;
        StoreBtn = PanelContent.Find("AnchorLeft/TweenPos/Panel/StoreBtn").gameObject;
        if (StoreBtn != null)
        {
            StoreBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(3023);
        }
        MyInfo = PanelContent.Find("AnchorLeft/TweenPos/MyInfo");

        LabelLeftTime = PanelContent.Find("AnchorRight/TweenPos/OverTimeSprite/LabelLeftTime").GetComponent<UILabel>();

        BossPanel = PanelContent.Find("AnchorLeft/TweenPos/Panel");
        SpriteProgressBg = PanelContent.Find("AnchorCenter/SpriteProgressBg").GetComponent<UISlider>();

        SpriteProgess = PanelContent.Find("AnchorCenter/SpriteProgressBg/SpriteProgess").GetComponent<UISprite>();
        bossNameLabel = PanelContent.Find("AnchorCenter/SpriteProgressBg/bossNameLabel").GetComponent<UILabel>();
        Labelblood = PanelContent.Find("AnchorCenter/SpriteProgressBg/Labelblood").GetComponent<UILabel>();

        BeginBtn = PanelContent.Find("AnchorRight/TweenPos/BeginBtn").gameObject;
        BeginBtnForGray = PanelContent.Find("AnchorRight/TweenPos/BeginBtn For Gray").gameObject;

        SpriteLeft = PanelContent.Find("AnchorRight/TweenPos/SpriteLeft").gameObject;
        refreshTimeLabel = SpriteLeft.transform.Find("refreshTimeLabel").GetComponent<UILabel>();
        refreshBtn = SpriteLeft.transform.Find("refreshBtn").gameObject;

        // Divided by 100 to match the scale of the TimeNow values computed from server time.
        mBeginWorldBossTs = ConstValue.WorldBossBeginTime.Value / 100;
        mEndWorldBossTs = ConstValue.WorldBossEndTime.Value / 100;

        NextBtn = PanelContent.Find("AnchorRight/TweenPos/NextBtn").gameObject;
        PrevBtn = PanelContent.Find("AnchorRight/TweenPos/PrevBtn").gameObject;
        LabelGx = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/LabelGx").GetComponent<UILabel>();
        SpritGxBgItem = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/SpritGxBgItem").gameObject;
        GridRank = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/GridRank").GetComponent<UIGrid>();

        LabelMyGxNum = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/LabelMyGxNum").GetComponent<UILabel>();
        LabelRankGx = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/LabelRankGx").GetComponent<UILabel>();
        LabelMyDmNum = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/LabelMyDmNum").GetComponent<UILabel>();
        LabelRankDm = PanelContent.Find("AnchorRight/TweenPos/SpriteRankBg/LabelRankDm").GetComponent<UILabel>();

        //扫荡按钮
        SweepBtn = PanelContent.Find("AnchorRight/TweenPos/SweepBtn").gameObject;
        UILabel SweepBtnLabel = SweepBtn.transform.Find("Label").GetComponent<UILabel>();
        SweepBtnLabel.text = _GetTextName(1294);

        SweepBtnForGray = PanelContent.Find("AnchorRight/TweenPos/SweepBtnForGray").gameObject;
        UILabel SweepBtnLabelForGray = SweepBtnForGray.transform.Find("Label").GetComponent<UILabel>();
        SweepBtnLabelForGray.text = _GetTextName(1294);
    }

    /// <summary>
    /// Next shows the harm ranking and Prev the exploit ranking; OnRankType skips the rebuild if
    /// that tab is already showing.
    /// </summary>
    void OnNextBtnClick(GameObject go)
    {
        OnRankType(1);
    }

    void OnPrevBtnClick(GameObject go)
    {
        OnRankType(0);
    }

    void OnRuleBtnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        AllWndInstance.Instance.RuleViewWndInstance.SetData(10503, 10504, 10515, false);
    }

    void OnReWardBtnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_WORLDBOSSREWARD);
    }
}
