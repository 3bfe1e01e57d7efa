/*
 * Runs a round-fight screen that shows the local player's tier, score and remaining attempts,
 * spends an attempt to search for an opponent, then plays a timed ten-step draft and loads the
 * battle map. Show builds the player side, binds the buttons and attaches a property callback.
 * When a search ends with a non-empty enemy list, OnEndSearch opens the opponent card and starts
 * DisPacthSet. DisPacthSet reads SetCelie at mSelectNum and starts an iTween countdown or an
 * Invoke delay; the callback at the end of each advances the counters and calls DisPacthSet again,
 * and after ten steps GotoBattle runs. The own and enemy avatar loads share heroStruct, avatarType
 * and AvatarContainer. The last region places tooltip widgets by screen thirds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

public class UICheLunZhanComponent : BaseWinPanel 
{
    public const int OppoCount = 7;
    
    [Header("武道会界面的prefab")]
    public GameObject WuDaoHuiPanelPrefab;

    [Header("玩家信息提示框")]
    public UIWuDaoHuiRivalInfo RivalInfo;

    [Header("出战按钮")] 
    public GameObject FightButton;
    
    [Header("奖励宝箱")] 
    public UIWuDaoHuiRewardBox[] StageRewardBox;
    
    GameObject UpCover;
    GameObject BeginBtn;
    GameObject SelectPanel;
    GameObject AnchorBottomLeft;
    UILabel LeftTimeLabel;
    GameObject SpriteLeft;
    GameObject MyInfo;
    UILabel JifenLabel;
    UILabel RoleName;
    /// <summary>
    /// Handle returned by the latest asynchronous avatar load; reset to 0 when a load completes.
    /// </summary>
    int asynLoadAvatarID = 0;
    public RoundFightTargetMessage mRoundFightTargetMessage;
    public List<ServantInPlayerProperty> mListEnemyServantInPlayerProperty = new List<ServantInPlayerProperty>();
    /// <summary>
    /// Model that finished loading most recently; showAvatar places whichever side it belongs to.
    /// </summary>
    GameObject avatarObj;
    /// <summary>
    /// Hero row of the avatar being loaded, set before each load. showAvatar reads it again for the
    /// scale, so it must still describe that avatar when the load finishes.
    /// </summary>
    HeroStruct heroStruct;
    GameObject AvatarContainer;
    Animator animator;
    GameObject EnemyInfo;
    GameObject EnemyavatarObj;
    GameObject MyavatarObj;
    GameObject enemyTexture;
    /// <summary>
    /// 0 for the local player's model and 1 for the opponent's. It is read when a load completes to
    /// choose the field that keeps the instance and the rotation to apply.
    /// </summary>
    int avatarType = 0;

    /// <summary>
    /// Template IDs of the heroes the player locked in, in pick order; GotoBattle turns them into
    /// the formation.
    /// </summary>
    List<int> selectHeroId = new List<int>();
    /// <summary>
    /// Template ID of the hero highlighted in the pick list, or -1 for none; cleared at the start
    /// of each own pick.
    /// </summary>
    int mHeroId = -1;
    GameObject WinCountReward;
    GameObject JiFenBar;
    /// <summary>
    /// Hero rows of the player's owned servants, sorted by descending fight power. A hero is
    /// removed once picked so it cannot be chosen twice.
    /// </summary>
    List<HeroStruct> HeroStructList = new List<HeroStruct>();
    GameObject SearchBgSprite;
    UILabel SearchBgLabel;
    GameObject SearchSprite;
    /// <summary>
    /// Rest point that the search icon circles around in OnUpdateSearch.
    /// </summary>
    Vector3 mVecSearchSprite;
    GameObject P_headPlus;
    GameObject Gridhead;
    GameObject P_RoundHead;
    GameObject P_headQuestion;
    GameObject mEnemyGridHead;
    GameObject mSelectHeadGrid;
    GameObject mSelectObjectSample;
    GameObject LoadingPanel;
    UIDragPanelOptimise dragPanel;
    /// <summary>
    /// Number of finished draft steps, from 0 to 10. It indexes SetCelie, and reaching 10 starts
    /// the battle countdown.
    /// </summary>
    int mSelectNum = 0;
    /// <summary>
    /// Draft order indexed by mSelectNum: 1 reveals the next opponent slot and 0 lets the local
    /// player pick. There are five of each, so each side fills five slots.
    /// </summary>
    int[] SetCelie = new int[] { 1,0,0,1,1,0,0,1,1,0 };
    UISprite selectUISprite;
    /// <summary>
    /// Value the enemy-reveal tween counts down to. It is set to 1 before each reveal, giving a
    /// tween from 3.9 to 1 over 2.9 seconds.
    /// </summary>
    int randomEmeny = 3;
    /// <summary>
    /// Cell shown at index 0 of the pick list, captured by the refresh callback so initDragPanel
    /// can preselect it.
    /// </summary>
    GameObject SelectCell;
    GameObject SelectBtn;
    Transform ContainerHead;
    UILabel LabelNameHero;
    UILabel RankLabel;
    UILabel LabelCarrer;
    UILabel CombatLabel;
    UILabel myNotice;
    GameObject enemyCardLabel;
    GameObject DaoJiShiLabel;
    GameObject BeginBattleLabel;

    /// <summary>
    /// Callbacks attached to the remaining-attempts and rank properties; CloseWnd ends both.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _playerRoundLeftCountUpdateCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _playerRoundRewardUpdateCallback =
        new ViAsynCallback<ViReceiveDataNode, object>();
    GameObject mSelectTabGrid;
    GameObject miSeledctGrid;
    GameObject SelectInfo;
    GameObject RankBtn;
    GameObject RewardBtn;
    GameObject RuleBtn;
    GameObject StoreBtn;
    /// <summary>
    /// True from the moment a search request is sent until OnEndSearch finds no opponent. It blocks
    /// a second search and makes Back ask for confirmation.
    /// </summary>
    bool mbSearch;
    /// <summary>
    /// Index of the next empty slot in the player's head grid, 0 to 4.
    /// </summary>
    int MySelect;
    /// <summary>
    /// Index of the next opponent slot to reveal, 0 to 4; it also indexes
    /// mListEnemyServantInPlayerProperty.
    /// </summary>
    int EnemySelect;
    TweenPosition SelectTween;
    RoundFightStruct mRoundFightStruct;
    /// <summary>
    /// True once the current own pick is confirmed, and cleared when a new own pick opens, so the
    /// select button and the timeout cannot both commit a hero.
    /// </summary>
    bool mbSelect;
    GameObject Effect_chelunzhan_xuanren;
    GameObject rewardPlane;
    TweenScale DaojishiScale;
    /// <summary>
    /// Tween value at which the revealing slot was last reshuffled; OnUpdate reshuffles once the
    /// value has fallen 0.1 below it.
    /// </summary>
    float timeVerl;
    GameObject PanelContent;
    GameObject Effect_chelunzhan;
    GameObject Efect_VS_fire;
    GameObject Effect_chelnzhan_xuanrenqueding;
    GameObject Effect_chelunzhan_xuanren_1;
    GameObject Effect_wudaohui_jinji;
    /// <summary>
    /// Asset ids shown in the bottom bar before a search. They are restored when a search finds
    /// nobody and dropped on close.
    /// </summary>
    List<VirtualItemID> mAssertList;
    GameObject Sprite1DuanWei;
    GameObject Sprite2DuanWei;
    UILabel LabelShowExt;
    UISlider JifenPross;
    UILabel LabelJiFenPross;
    /// <summary>
    /// Tier number used for the tier icons: the player's rank, with 0 treated as 1.
    /// </summary>
    int RoundRewardId;
    /// <summary>
    /// True when the score already reaches the next tier but the rank has not been raised. The
    /// begin and reward buttons then request a rank-up instead.
    /// </summary>
    bool RoundRewardShenji;
    UILabel BeginBtnLabel;
    Transform SpriteRewardBg;
    /// <summary>
    /// Last rank received through ShowSelfScorce.
    /// </summary>
    public int MyRankValue;

    /// <summary>
    /// Clears the highlighted hero and rebuilds the pick list with type 0, which lists every
    /// remaining hero; the tab object is not read.
    /// </summary>
    public void OntouchTab(GameObject go)
    {
        mHeroId = -1;
        initHeadList(0);
    }

    /// <summary>
    /// Callback of the leave-while-searching alert. Action 1 is the confirming button and closes
    /// the window; any other action keeps the search.
    /// </summary>
    private void OnConfirmChallengeQuikCallBack(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
            CloseWnd();
        }
    }

    /// <summary>
    /// Tears down in order: it forgets the saved asset list, ends both property callbacks so they
    /// stop reaching this panel, steps the parent controller back, and destroys both loaded models.
    /// </summary>
    private void CloseWnd()
    {
        mAssertList = null;
        _playerRoundLeftCountUpdateCallback.End();
        _playerRoundRewardUpdateCallback.End();
        _GetController().GetParent().Back();
        DestoryAvatarObj(EnemyavatarObj);
        DestoryAvatarObj(MyavatarObj);
    }

    /// <summary>
    /// Fires when the remaining-attempts property changes, for example after a purchase confirmed
    /// through showNoticeDialog. It closes the waiting overlay opened there.
    /// </summary>
    void UpdateRoundLeftCount(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UIWaitingResponseWnd.CloseResponseWnd();
        // With no local player, only the overlay is closed.
        if (Player.LocalPlayer == null)
        {
            return;
        }
        // Shows remaining attempts against the daily maximum, such as 3 of 5.
        LeftTimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101620).Name,
            Player.LocalPlayer.Property.RoundLeftCount.Value,
            ConstValue.RoundFightMaxCount.Value);
    }

    /// <summary>
    /// Attached only when OnShowMyWindow sees a rank-up pending, so it runs when the rank changes
    /// after a rank-up request.
    /// </summary>
    void UpdateRoundWeaderUP(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UIWaitingResponseWnd.CloseResponseWnd();
        if (Player.LocalPlayer == null)
        {
            return;
        }
        // Opens the tier reward stage window with SetDate(true), the rank-up form; the reward
        // button opens it with false.
        AllWndInstance.Instance.CheLunZhanWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ROUNDREWORDSTAGE);
        AllWndInstance.Instance.RoundRewardStageWnd.SetDate(true);
    }


    /// <summary>
    /// The order matters. OnShowMyWindow resolves mRoundFightStruct and BeginBtnLabel,
    /// OnBeginBattle creates LeftTimeLabel, and OnBeginJiFenBar reads mRoundFightStruct. The
    /// attempts callback is attached last because it writes LeftTimeLabel.
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Requests the local player's round-fight record before the panel is built.
        PlayerCellInvoker.PlayerRequestRoundFightSelfMessage(Player.LocalPlayer);
        mbSearch = false;
        OnShowMyWindow();
        OnBeginBattle();

        OnBeginJiFenBar();

        Player.LocalPlayer.Property.RoundLeftCount.CallbackList.Attach(_playerRoundLeftCountUpdateCallback,
            UpdateRoundLeftCount);

        // 在前面的武道会结束之后会清空这个列表 这里需要赋值作为一些回调检测的判断
        mAssertList = AllWndInstance.Instance.MainBottomWndInstance.Comp.mAssetIds;
    }

    /// <summary>
    /// Destroys the model if it still exists. Setting obj to null clears only the parameter. The
    /// caller's field keeps its reference, which Unity's object test treats as false once the
    /// destruction has happened.
    /// </summary>
    public void DestoryAvatarObj(GameObject obj)
    {
        if (obj)
        {
            GameObject.Destroy(obj);
            obj = null;
        }
    }

    /// <summary>
    /// Does nothing unless the model, the container and its transform all exist.
    /// </summary>
    void showAvatar()
    {
        if (avatarObj && AvatarContainer && AvatarContainer.transform)
        {

            avatarObj.SetActive(true);
            avatarObj.transform.parent = AvatarContainer.transform;
            // Places the model at z -500 under the container.
            avatarObj.transform.localPosition = new Vector3(0, 0, -500);
            // The player's model turns 160 degrees and the opponent's 210; any other avatarType
            // keeps the prefab rotation.
            if (avatarType == 0)
            {
                avatarObj.transform.localEulerAngles = new Vector3(0, 160, 0);
            }
            else if (avatarType == 1)
            {
                avatarObj.transform.localEulerAngles = new Vector3(0, 210, 0);
            }
            // Scaled to three times the hero row's Scale, so a Scale of 1.2 gives 3.6.
            avatarObj.transform.localScale = Vector3.one * 3 * heroStruct.Scale;
            // The root and every skinned mesh move to the NGUI layer so the UI camera renders the
            // model; setting only the root would leave the meshes on their prefab layer.
            avatarObj.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            SkinnedMeshRenderer[] childs = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer child in childs)
            {
                child.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
            }

            animator = avatarObj.GetComponent<Animator>();
            // AlwaysAnimate keeps the Show clip running even when Unity treats the renderer as not
            // visible.
            animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            animator.Play("Show");
        }
    }

    /// <summary>
    /// Coroutine that waits 0.05 seconds, logs the animator's object name and plays Show.
    /// </summary>
    IEnumerator DelaySetAnimator(Animator animator)
    {
        yield return new WaitForSeconds(0.05f);
        Debug.Log(animator.gameObject.name);
        animator.Play("Show");
    }

    /// <summary>
    /// Runs when a model load finishes. avatarType is read now, not when the load began, so the
    /// model goes to the side that was set last. The side's previous model is destroyed first, so
    /// each side keeps one instance.
    /// </summary>
    void OnAsynLoadCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID)
    {
        asynLoadAvatarID = 0;
        if (avatarType == 0)
        {
            DestoryAvatarObj(MyavatarObj);
            MyavatarObj = _instance;
        }
        else
        {
            DestoryAvatarObj(EnemyavatarObj);
            EnemyavatarObj = _instance;
        }
        avatarObj = _instance;
        showAvatar();
    }
 
    /// <summary>
    /// Refreshes the score as score over the tier maximum plus one. For example, 1500 with
    /// NeedScoreMax 1999 shows 1500/2000.
    /// </summary>
    public void ShowSelfScorce(RoundFightTargetMessage kRoundFightTargetMessage)
    {
        JifenLabel.text = string.Format("{0}/{1}", kRoundFightTargetMessage.RoundFightScore.ToString(),
            mRoundFightStruct.NeedScoreMax + 1);
        MyRankValue = kRoundFightTargetMessage.RoundFightRank;
        // A rank of 0 or below shows text 101630 instead of a number.
        if (kRoundFightTargetMessage.RoundFightRank > 0)
        {
            MyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text =
                kRoundFightTargetMessage.RoundFightRank.ToString();
        }
        else
        {
            MyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(101630).Name;
        }
    }

    /// <summary>
    /// Opens the ranking child window on the round-fight ranking.
    /// </summary>
    public void OnClickRandk(GameObject go)
    {
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_RANK);
        AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_ROUND, 0);
    }

    /// <summary>
    /// With no rank-up pending it opens the tier reward stage window in its plain form. With one
    /// pending it sends the rank-up request; the rank change that follows reaches
    /// UpdateRoundWeaderUP.
    /// </summary>
    public void OnClickRewardBtn(GameObject go)
    {
        if (!RoundRewardShenji)
        {
            AllWndInstance.Instance.CheLunZhanWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_ROUNDREWORDSTAGE);
            AllWndInstance.Instance.RoundRewardStageWnd.SetDate(false);
        }
        else
        {
            PlayerCellInvoker.PlayerRequestRoundFightRankUp(Player.LocalPlayer);
        }
    }

    /// <summary>
    /// 武道会商城
    /// </summary>
    /// <param name="go"></param>
    void OnStoreBtnClick(GameObject go)
    {
        // Stops here if the round-fight shop's unlock check fails.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(
            LevelLimitType.LIMIT_TYPE_ROUND_FIGHT_SHOP, true))
            return;
        // The shop type is set before the switch so the store opens on the round-fight shop.
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = ShopType.MARKET_SHOP_TYPE_ROUND_FIGHT;
        _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ARENASTORE);
    }

    /// <summary>
    /// 规则
    /// </summary>
    /// <param name="go"></param>
    void OnRuleBtnClick(GameObject go)
    {
        // Pops the rule view over this window and then fills it with the rule text ids.
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);

        // 武道会奖励说明
        AllWndInstance.Instance.RuleViewWndInstance.SetData(1809, 1810, 1823, false);
    }

    /// <summary>
    /// While a search is pending, leaving needs confirmation through an alert whose callback closes
    /// the window. Otherwise the window closes at once.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        if (mbSearch == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), ViSealedDB<UITextStruct>.Data(101610).Name, 3, OnConfirmChallengeQuikCallBack);
        }
        else
        {
            CloseWnd();
        }
    }

    /// <summary>
    /// Invoked 0.2 seconds after ShowPanel to switch on the VS fire effect.
    /// </summary>
    public void VsEnd()
    {
        Efect_VS_fire.SetActive(true);
    }


    /// <summary>
    /// Comparison for List.Sort that orders heroes by descending fight power of the owned servant.
    /// With a at 3000 and b at 5000, 5000.CompareTo(3000) returns 1, so b sorts first.
    /// </summary>
    public int SortFight(HeroStruct a, HeroStruct b)
    {
        var aProp = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(a.ID);
        var bProp = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(b.ID);
        return bProp.FightPower.Value.CompareTo(aProp.FightPower.Value);
    }

    /// <summary>
    /// Invoked 0.3 seconds after OnShowMyWindow. The content hidden there appears 0.3 s after Show,
    /// and the VS fire at 0.5 s.
    /// </summary>
    public void ShowPanel()
    {
        PanelContent.SetActive(true);
        Effect_chelunzhan.SetActive(true);
        Invoke("VsEnd", 0.2f);
    }


    /// <summary>
    /// Caches every UI reference the draft needs and fills the player card. It schedules the own
    /// model load and takes the tier from the score and the tier icons from the rank. It then
    /// decides whether the begin button searches or requests a rank-up.
    /// </summary>
    public void OnShowMyWindow()
    {
        // Clearing the enemy list lets OnEndSearch treat an empty list as no opponent found.
        mListEnemyServantInPlayerProperty.Clear();
        PanelContent = transform.Find("PanelContent").gameObject;
        Effect_chelnzhan_xuanrenqueding = transform.Find("Effect_chelnzhan_xuanrenqueding").gameObject;
        Effect_chelunzhan_xuanren_1 = transform.Find("Effect_chelunzhan_xuanren_1").gameObject;
        Effect_chelunzhan = transform.Find("Effect_chelunzhan").gameObject;
        Efect_VS_fire = transform.Find("Efect_VS_fire").gameObject;
        // Content stays hidden until ShowPanel runs.
        PanelContent.SetActive(false);
        MyInfo = transform.Find("PanelContent/AnchorLeft/MyInfo").gameObject;
        MyInfo.SetActive(true);
        JifenLabel = MyInfo.transform.Find("JifenSprite/JifenLabel").GetComponent<UILabel>();
        Effect_chelunzhan_xuanren= transform.Find("Effect_chelunzhan_xuanren").gameObject;
        // Score is shown over 5000 until ShowSelfScorce replaces the denominator with the tier
        // bound.
        JifenLabel.text = string.Format("{0}/{1}",
            Player.LocalPlayer.Property.RoundFightScore.Value,
            5000);
        MyInfo.transform.Find("ChapteSprite/LabelChapteName").GetComponent<UILabel>().text = _GetTextName(51902) + "：";
        MyInfo.transform.Find("ChapteSprite/LabelChapte").GetComponent<UILabel>().text =
            Player.LocalPlayer.Level.ToString();
        RoleName = MyInfo.transform.Find("RoleNameBg/RoleName").GetComponent<UILabel>();
        RoleName.text = (string)Player.LocalPlayer.Property.RoleName;
        MyInfo.transform.Find("LvSprite/LabelLv").GetComponent<UILabel>().text =
            Player.LocalPlayer.Property.Level.Value.ToString();
        MyInfo.transform.Find("WinSprite/LabelWin").GetComponent<UILabel>().text =
            Player.LocalPlayer.Property.RoundTotalWinCount.Value.ToString() + ViSealedDB<UITextStruct>.Data(101640).Name +
            Player.LocalPlayer.Property.RoundTotalFailCount.Value.ToString() + ViSealedDB<UITextStruct>.Data(101650).Name;
        AvatarContainer = MyInfo.transform.Find("rolePos").gameObject;
        // The own model comes from the follow servant's hero row, and avatarType 0 routes the
        // loaded instance to MyavatarObj.
        heroStruct = ViSealedDB<HeroStruct>.Data((int)Player.LocalPlayer.Property.FollowServantId.Value);
        avatarType = 0;
        // The load starts after a 0.3 s delay. showEnemyModel later overwrites heroStruct,
        // avatarType and AvatarContainer, so this load must finish before the opponent load
        // starts.
        StartCoroutine(DelayShowAvatar());
        LoadingPanel = transform.Find("PanelContent/LoadingPanel").gameObject;

        // mRoundFightStruct is the tier whose score range contains the current score;
        // OnBeginJiFenBar, OnClickReward and the checks below depend on it.
        mRoundFightStruct = AllWndInstance.Instance.CheLunZhanWnd.GetRoundFightIDByScorce(
            Player.LocalPlayer.Property.RoundFightScore.Value);

        HeroStructList.Clear();
        foreach (var servant in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            var herostruct = ViSealedDB<HeroStruct>.GetData(servant.Property.TemplateID.Value);
            // Servants whose template has no hero row are left out of the pick pool.
            if (herostruct == null) continue;
            HeroStructList.Add(herostruct);
        }
        var commonContainer = transform.Find("PanelContent/CommonContainer");
        SpriteRewardBg = commonContainer.Find("SpriteRewardBg");
        Sprite1DuanWei = SpriteRewardBg.Find("Sprite1DuanWei").gameObject;
        Sprite2DuanWei = SpriteRewardBg.Find("Sprite2DuanWei").gameObject;

        JifenPross = SpriteRewardBg.Find("JifenPross").GetComponent<UISlider>();
        LabelShowExt = SpriteRewardBg.Find("LabelShowExt").GetComponent<UILabel>();
        LabelJiFenPross = SpriteRewardBg.Find("JifenPross/LabelJiFenPross").GetComponent<UILabel>();
        Effect_wudaohui_jinji = Sprite2DuanWei.transform.Find("Effect_wudaohui_jinji").gameObject;
        BeginBtnLabel = transform.Find("PanelContent/BeginBtn/Label").GetComponent<UILabel>();

        // Rank 0 is shown as tier 1. For example, rank 2 gives RoundRewardId 2, current icon
        // suffix 1, nextId 3 and next icon suffix 2. At rank 6 or more, nextId stays equal to
        // RoundRewardId.
        int rank = Player.LocalPlayer.Property.RoundFightRank.Value;
        RoundRewardId = rank;
        if (rank == 0)
            RoundRewardId = 1;
        int id = RoundRewardId > 0 ? RoundRewardId - 1 : RoundRewardId;
        Sprite1DuanWei.GetComponent<UISprite>().spriteName = "paiweitubiao0" + id;
        MyInfo.transform.Find("JifenSprite").GetComponent<UISprite>().spriteName = "paiweitubiao0" + id;
        int nextId = RoundRewardId < 6 ? RoundRewardId + 1 : RoundRewardId;
        Sprite2DuanWei.GetComponent<UISprite>().spriteName = "paiweitubiao0" + (nextId - 1);
        var nextStruct = AllWndInstance.Instance.CheLunZhanWnd.GetRoundFightById(nextId);

        // Green marks the next tier as not yet reached; the rank-up case turns it white.
        Sprite2DuanWei.GetComponent<UISprite>().color = Color.green;
        RoundRewardShenji = false;

        BeginBtnLabel.text = ViSealedDB<UITextStruct>.Data(101660).Name;
        // There are three cases. Below tier 6, when the next tier's ID is at most the score tier's
        // ID, a rank-up is pending. When the next tier is still ahead, the gap is shown. Otherwise
        // the top tier is reached.
        if (nextId <= mRoundFightStruct.ID && RoundRewardId < 6)
        {
            LabelShowExt.text = ViSealedDB<UITextStruct>.Data(101670).Name;
            LabelJiFenPross.text = string.Format("{0}/{1}",
                Player.LocalPlayer.Property.RoundFightScore.Value,
                nextStruct.NeedScoreMin);
            JifenPross.value = 1;
            Effect_wudaohui_jinji.SetActive(true);
            RoundRewardShenji = true;
            BeginBtnLabel.text = ViSealedDB<UITextStruct>.Data(101680).Name;
            Sprite2DuanWei.GetComponent<UISprite>().color = Color.white;
            // The rank callback is attached only here, so UpdateRoundWeaderUP responds only to a
            // pending rank-up.
            Player.LocalPlayer.Property.RoundFightRank.CallbackList.Attach(_playerRoundRewardUpdateCallback,
                UpdateRoundWeaderUP);
        }
        else if (nextId > mRoundFightStruct.ID)
        {
            Effect_wudaohui_jinji.SetActive(false);
            // Gap and ratio to the next tier's minimum: score 1200 against NeedScoreMin 1500 shows
            // 300 to go and a bar at 0.8.
            LabelShowExt.text = string.Format(ViSealedDB<UITextStruct>.Data(101690).Name,
                nextStruct.NeedScoreMin - Player.LocalPlayer.Property.RoundFightScore.Value, nextStruct.Name);
            LabelJiFenPross.text = string.Format("{0}/{1}",
                Player.LocalPlayer.Property.RoundFightScore.Value,
                nextStruct.NeedScoreMin);
            JifenPross.value = Player.LocalPlayer.Property.RoundFightScore.Value / (float)nextStruct.NeedScoreMin;
        }
        else if (RoundRewardId >= 6)
        {
            // Top tier: full bar, and the score shown over Max.
            Effect_wudaohui_jinji.SetActive(false);
            LabelShowExt.text = ViSealedDB<UITextStruct>.Data(101700).Name;
            LabelJiFenPross.text = string.Format("{0}/Max", Player.LocalPlayer.Property.RoundFightScore.Value);
            JifenPross.value = 1;
        }
        // The current tier icon also works as the reward button.
        UIEventListener.Get(Sprite1DuanWei).onClick = OnClickRewardBtn;

        // Sorting strongest first makes the hero preselected at each own pick the strongest one
        // left.
        HeroStructList.Sort(SortFight);
        enemyCardLabel = commonContainer.Find("enemyCardLabel").gameObject;
        DaoJiShiLabel = commonContainer.Find("DaoJiShiLabel").gameObject;
        BeginBattleLabel = commonContainer.Find("BeginBattleLabel").gameObject;
        DaojishiScale = DaoJiShiLabel.GetComponent<TweenScale>();

        P_headPlus = MyInfo.transform.Find("P_headPlus").gameObject;
        Gridhead = MyInfo.transform.Find("Gridhead").gameObject;
        P_RoundHead = MyInfo.transform.Find("P_RoundHead").gameObject;
        P_headQuestion = MyInfo.transform.Find("P_headQuestion").gameObject;
        SelectPanel = transform.Find("AnchorTopLeft/SelectPanel").gameObject;
        SelectTween = SelectPanel.transform.Find("SelectTween").GetComponent<TweenPosition>();
        SelectInfo = SelectPanel.transform.Find("SelectTween/SpriteBg/SelectInfo").gameObject;
        SelectBtn = SelectInfo.transform.Find("SelectBtn").gameObject;
        ContainerHead = SelectInfo.transform.Find("ContainerHead");
        LabelNameHero = SelectInfo.transform.Find("LabelName").GetComponent<UILabel>();
        RankLabel = SelectInfo.transform.Find("RankLabel").GetComponent<UILabel>();
        LabelCarrer = SelectInfo.transform.Find("LabelCarrer").GetComponent<UILabel>();
        CombatLabel = SelectInfo.transform.Find("CombatLabel").GetComponent<UILabel>();
        myNotice = transform.Find("AnchorTopLeft/SelectPanel/myNotice").GetComponent<UILabel>();
        var TabContainer = SelectPanel.transform.Find("SelectTween/P_TabContainer");
        miSeledctGrid = TabContainer.Find("TabSelectView").gameObject;

        // Tab 0 is the entry passed to OntouchTab at every own pick.
        mSelectTabGrid = TabContainer.Find("TabGrid/0").gameObject;

        var TabGrid = TabContainer.Find("TabGrid");
        rewardPlane = transform.Find("PanelContent/AnchorLeft/Panel").gameObject;
        RankBtn = rewardPlane.transform.Find("RankBtn").gameObject;
        RewardBtn = rewardPlane.transform.Find("RewardBtn").gameObject;
        RuleBtn = rewardPlane.transform.Find("RuleBtn").gameObject;
        StoreBtn = rewardPlane.transform.Find("StoreBtn").gameObject;
        // The store label is set only when the button exists, but the click binding below uses it
        // regardless.
        if (StoreBtn != null)
        {
            StoreBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(3091);
        }

        UIEventListener.Get(RankBtn).onClick = OnClickRandk;
        UIEventListener.Get(RewardBtn).onClick = OnClickRewardBtn;
        UIEventListener.Get(RuleBtn).onClick = OnRuleBtnClick;
        UIEventListener.Get(StoreBtn).onClick = OnStoreBtnClick;

        // When the window reports something to claim, both reward entries get their red dot.
        // Otherwise only the icon's dot is hidden, and the button's dot is left as it was.
        if (AllWndInstance.Instance.CheLunZhanWnd.GetRedState())
        {
            RewardBtn.transform.FindChild("Tip").gameObject.SetActive(true);
            Sprite1DuanWei.transform.Find("Tip").gameObject.SetActive(true);
        }
        else
        {
            Sprite1DuanWei.transform.Find("Tip").gameObject.SetActive(false);
        }
        Invoke("ShowPanel", 0.3f);
    }

    /// <summary>
    /// Waits 0.3 s and then starts the model load named by heroStruct; OnAsynLoadCompleted receives
    /// the instance.
    /// </summary>
    IEnumerator DelayShowAvatar()
    {
        yield return new WaitForSeconds(0.3f);
        asynLoadAvatarID = (int)ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);

    }

    /// <summary>
    /// Returns the first tier row whose inclusive [NeedScoreMin, NeedScoreMax] range contains
    /// score, skipping rows whose NeedScoreMax is 0. It returns null when none matches. With ranges
    /// 0–999 and 1000–1999, a score of 1000 selects the second row.
    /// </summary>
    public RoundFightStruct GetRoundFightIDByScorce(int score)
    {
        foreach (var a in ViSealedDB<RoundFightStruct>.Datas)
        {
            if (a.NeedScoreMax == 0)
                continue;
            if (a.NeedScoreMin <= score && a.NeedScoreMax >= score)
            {
                return a;
            }
        }
        return null;
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="go"></param>
    public void OnBugCount(GameObject go)
    {
        // Buying is refused with a notice while attempts are already at the maximum.
        if (Player.LocalPlayer.Property.RoundLeftCount.Value < ConstValue.RoundFightMaxCount.Value)
        {
            // Cost is looked up by the number of purchases made so far, so it can change with each
            // purchase.
            var coststruct = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.RoundBuyCount.Value);
            int buytimes = Player.LocalPlayer.Property.RoundBuyCount.Value;
            int viplevel = Player.LocalPlayer.Property.VIPLevel.Value;
            // Checks run in order: the VIP level's purchase cap (text 1802), then gold, then the
            // cost confirmation 1801.
            if (buytimes >= ViSealedDB<VipRewardStruct>.Data(viplevel).BuyRoundFightMax)
            {
                showNoticeDialog(1802);
            }
            else
            {
                int needtoenough = coststruct.RoundFightBuyCost;
                if (Player.LocalPlayer.Property.YuanBao.Value < needtoenough)
                {
                    // When gold is short, the VIP tip shows the next VIP level and the shortfall;
                    // a cost of 50 with 30 gold gives 20.
                    int nextviplevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                    AllWndInstance.Instance.CheLunZhanWnd.PopChild(WndModuleDefine.WNDMODULE.WND_VIPTIP);
                    AllWndInstance.Instance.UIVIPTipWndInstance.SetData(UIVIPTipWnd.TipType.TIP_TYPE_GOLD, nextviplevel,
                        needtoenough - (int)Player.LocalPlayer.Property.YuanBao.Value);
                }
                else
                {
                    showNoticeDialog(1801, needtoenough);
                }
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(101710).Name);
        }
    }

    /// <summary>
    /// Shows the opponent placeholder and the attempts label and wires the purchase and begin
    /// buttons.
    /// </summary>
    public void OnBeginBattle()
    {
        enemyTexture = transform.Find("PanelContent/enemyTexture").gameObject;
        enemyTexture.SetActive(true);
        BeginBtn = transform.Find("PanelContent/BeginBtn").gameObject;

        LeftTimeLabel = transform.Find("PanelContent/LeftTimeLabel").GetComponent<UILabel>();
        SpriteLeft = transform.Find("PanelContent/SpriteLeft").gameObject;
        var BugCount = SpriteLeft.transform.Find("BugCount").gameObject;

        UIEventListener.Get(BugCount).onClick = OnBugCount;

        LeftTimeLabel.gameObject.SetActive(true);
        LeftTimeLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101720).Name,
            Player.LocalPlayer.Property.RoundLeftCount.Value, ConstValue.RoundFightMaxCount.Value);

        UIEventListener.Get(BeginBtn).onClick = OnClickGoToSearch;
    }

    /// <summary>
    /// Hides the search controls and evaluates OnEndSearch at once. With an empty enemy list this
    /// brings the begin controls back; otherwise it starts revealing the opponent.
    /// </summary>
    public void HideBeginBattle()
    {
        BeginBtn.SetActive(false);
        LeftTimeLabel.gameObject.SetActive(false);
        SpriteLeft.SetActive(false);
        SearchBgSprite = transform.Find("PanelContent/SearchBgSprite").gameObject;
        OnEndSearch();

    }



    /// <summary>
    /// Per-frame search step with dt as elapsed time. The label counts 2 minus whole seconds, and
    /// the icon circles at radius 5 around its rest point, one turn per unit of dt. At dt 0.25 the
    /// angle is π/2, so the icon sits 5 above centre.
    /// </summary>
    public void OnUpdateSearch(float dt)
    {
        SearchBgLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(101740).Name, 2 - (int)dt);
        float angle = Mathf.PI * 2 * dt;
        SearchSprite.transform.localPosition = new Vector3(mVecSearchSprite.x + 5.0f * Mathf.Cos(angle),
            mVecSearchSprite.y + 5.0f * Mathf.Sin(angle), mVecSearchSprite.z);
    }

    public void OnEndSearch()
    {
        // An empty enemy list means no opponent: searching ends and the begin button, the
        // attempts, the reward panels and the saved bottom asset bar come back.
        if (mListEnemyServantInPlayerProperty.Count == 0)
        {
            mbSearch = false;
            BeginBtn.SetActive(true);

            LeftTimeLabel.gameObject.SetActive(true);
            rewardPlane.SetActive(true);
            SpriteRewardBg.gameObject.SetActive(true);
            LeftTimeLabel.text = string.Format(_GetTextName(101750), Player.LocalPlayer.Property.RoundLeftCount.Value,
                ConstValue.RoundFightMaxCount.Value);
            SearchBgSprite.SetActive(false);
            AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(mAssertList);
        }
        else
        {
            SearchBgSprite.SetActive(false);
            enemyTexture.SetActive(false);
            // Otherwise the opponent card opens 0.8 s later, with the reveal effect playing
            // meanwhile.
            Invoke("ShowEnemyDeial", 0.8f);
            Effect_chelunzhan_xuanren.SetActive(true);
        }
    }

    /// <summary>
    /// Swaps the search effect for the reveal effect, fills the opponent card, loads the opponent
    /// model and starts the draft at step 0.
    /// </summary>
    public void ShowEnemyDeial()
    {
        Effect_chelunzhan_xuanren.SetActive(false);
        Effect_chelunzhan_xuanren_1.SetActive(true);
        OnShowEnemyWindow();
        showEnemyModel();
        ShowSelectHero();
    }

    /// <summary>
    /// Highlights a touched hero cell and rebuilds the detail card. The cell's listener parameter
    /// holds the hero ID that _OnRefreshItemCallback stored.
    /// </summary>
    public void OnTouchHead(GameObject go)
    {
        mHeroId = (int)UIEventListener.Get(go).parameter;

        // Only one highlight is kept: the previously highlighted cell is switched off first.
        if (selectUISprite)
            selectUISprite.enabled = false;
        selectUISprite = go.transform.Find("SelectSprite").GetComponent<UISprite>();
        selectUISprite.enabled = true;
        // The detail container keeps one head, so the old one is destroyed before a new one is
        // created.
        if (ContainerHead.childCount > 0)
            Destroy(ContainerHead.GetChild(0).gameObject);
        var headObj = UICommonItemHeadComponent.CreateItemGameObject(ContainerHead);
        UICommonItemHeadComponent comp = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        var prop = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(mHeroId);
        comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, mHeroId, true,-1,1, (int)prop.HeroStar, (int)prop.HeroLevel);
        HeroStruct hero = ViSealedDB<HeroStruct>.GetData(mHeroId);
        var color = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank((int)prop.HeroStar)));
        LabelNameHero.text = string.Format("[{0}]{1}[-]", color.ColorFormatStr, hero.Name);

        // Rank rows are keyed as hero ID times 1000 plus rank, so hero 1001 at rank 3 reads row
        // 1001003.
        var RankStruct = ViSealedDB<GameUnitRankStruct>.Data(mHeroId * 1000 + prop.HeroRank.Value);
        ColorStruct kStarRankColor = ViSealedDB<ColorStruct>.Data(RankStruct.RankColor.Value);
        RankLabel.text = string.Format(_GetTextName(101760), kStarRankColor.ColorFormatStr, prop.HeroRank.Value);
        // The rank label is moved to the right edge of the name label, whose width varies with the
        // name.
        RankLabel.transform.localPosition = new Vector3(LabelNameHero.transform.localPosition.x + LabelNameHero.width,
            RankLabel.transform.localPosition.y, RankLabel.transform.localPosition.z);
        LabelCarrer.text = AllWndInstance.Instance.UIServantWndInstance.TypeDesc(hero);
        CombatLabel.text = prop.FightPower.Value.ToString();
    }
   
    /// <summary>
    /// Copies the draft results onto the CheLunZhanWnd instance before the map loads. It then adds
    /// opponents to the scene and builds the formation.
    /// </summary>
    public void GotoBattle()
    {
        AllWndInstance.Instance.CheLunZhanWnd.selectHeroId = selectHeroId;
        AllWndInstance.Instance.CheLunZhanWnd.mListEnemyServantInPlayerProperty = mListEnemyServantInPlayerProperty;
        AllWndInstance.Instance.CheLunZhanWnd.mRoundFightTargetMessage = mRoundFightTargetMessage;

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);

        Dictionary<int, int> herolist = new Dictionary<int, int>();
        GameWorld.Instance.LoadMap(10401, cGameChiefDispatcher.MainState.NOTREADY);
        // Reset before counting, so the total equals the number of opponents added below.
        LevelConditionManager.mTotalEnemyCount = 0;
        for (int i = 0; i < mListEnemyServantInPlayerProperty.Count; i++)
        {
            // At most the first five opponents enter the scene, matching the five reveal steps.
            if (i > 4)
            {
                break;
            }
            GameWorld.Instance.Scene.AddEnemy(mListEnemyServantInPlayerProperty[i]);
            LevelConditionManager.mTotalEnemyCount++;
        }

        for (int i = 0; i < selectHeroId.Count; i++)
        {
            if (i > 4)
            {
                break;
            }
            // Keys are pick order 0 to 4 and values are hero template IDs; picks past five are
            // dropped.
            herolist.Add(i, selectHeroId[i]);
        }

        BattleFormationManager.Instance.SetBattleFormationRoleList(herolist);

        TalkingDataGA.OnEvent("1014");
    }

    /// <summary>
    /// onupdate target of the enemy-reveal tween, receiving values that fall from 3.9 to 1. The
    /// label shows the whole part, 3, 2, then 1. Each time the value drops 0.1 below timeVerl a
    /// random hero replaces the slot's head, so the slot flickers. Because timeVerl starts at 10.9,
    /// the first update already reshuffles.
    /// </summary>
    public void OnUpdate(float dt)
    {
        DaoJiShiLabel.GetComponent<UILabel>().text = ((int)dt).ToString() + _GetTextName(101770);
        if (dt < timeVerl - 0.1f)
        {
            timeVerl = dt;
            // Random.Range with int bounds excludes the upper one, so the index runs from 1 to
            // Count − 1 and entry 0 is never shown.
            int emenyid = UnityEngine.Random.Range(1, ViSealedDB<HeroStruct>.Datas.Count);
            var oldHead = mEnemyGridHead.transform.GetChild(EnemySelect).GetChild(0).gameObject;
            NGUITools.Destroy(oldHead);
            var headObj = UICommonItemHeadComponent.CreateItemGameObject(mEnemyGridHead.transform.GetChild(EnemySelect));
            UICommonItemHeadComponent comp = headObj.transform.GetComponent<UICommonItemHeadComponent>();
            comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, ViSealedDB<HeroStruct>.Datas[emenyid].ID, false,1);
        }

    }

    /// <summary>
    /// Runs 0.6 s after the reveal effect. It puts the round frame holding the opponent's real hero
    /// into the slot, hides the countdown and advances both mSelectNum and EnemySelect. Then it
    /// runs the next draft step.
    /// </summary>
    public void EnemyEffectCallBack()
    {
        var parent = mEnemyGridHead.transform;
        var oldHead = mEnemyGridHead.transform.GetChild(EnemySelect).GetChild(0).gameObject;
        NGUITools.Destroy(oldHead);
        var child = NGUITools.AddChild(mEnemyGridHead.transform.GetChild(EnemySelect).gameObject, P_RoundHead);
        var headObj = UICommonItemHeadComponent.CreateItemGameObject(child.transform.Find("headContainer"));
        child.SetActive(true);
        UICommonItemHeadComponent comp = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        var prop = mListEnemyServantInPlayerProperty[EnemySelect];
        comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)prop.TemplateID, true,-1,1,
            prop.HeroStar, prop.HeroLevel);
        enemyCardLabel.SetActive(false);
        DaoJiShiLabel.SetActive(false);
        // repositionNow makes the grid lay out its changed child again.
        mEnemyGridHead.GetComponent<UIGrid>().repositionNow = true;
        mSelectNum++;
        EnemySelect++;
        DisPacthSet();
        Effect_chelnzhan_xuanrenqueding.SetActive(false);
    }

    /// <summary>
    /// Completion of the reveal tween. It shows the real opponent hero at EnemySelect, places the
    /// confirm effect on that slot and schedules EnemyEffectCallBack. The enemy list must hold an
    /// entry at EnemySelect.
    /// </summary>
    public void OnEnemyConnectEnd()
    {
        var selectedProp = mListEnemyServantInPlayerProperty[EnemySelect];
        var oldHead = mEnemyGridHead.transform.GetChild(EnemySelect).GetChild(0).gameObject;
        NGUITools.Destroy(oldHead);
        var headObj = UICommonItemHeadComponent.CreateItemGameObject(mEnemyGridHead.transform.GetChild(EnemySelect));
        UICommonItemHeadComponent comp = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)selectedProp.TemplateID, false, 0);
        Effect_chelnzhan_xuanrenqueding.transform.parent = mEnemyGridHead.transform.GetChild(EnemySelect);
        Effect_chelnzhan_xuanrenqueding.transform.localPosition = new Vector3(-508.2f, -189f, 500);
        Effect_chelnzhan_xuanrenqueding.SetActive(true);
        Invoke("EnemyEffectCallBack", 0.6f);
    }

    /// <summary>
    /// Fills the scroll list and waits one frame, so the refresh callback has run and set
    /// SelectCell before it is preselected. With an empty list the detail card is hidden.
    /// </summary>
    IEnumerator initDragPanel(List<HeroStruct> list)
    {
        dragPanel.Begin(list, _OnRefreshItemCallback, 2, 0.ToString());
        yield return null;
        // 默认让第一个进入战斗
        if (list.Count > 0)
        {
            SelectInfo.SetActive(true);
            OnTouchHead(SelectCell);
        }
        else
        {
            SelectInfo.SetActive(false);
        }
        yield return null;
    }

    /// <summary>
    /// Type 0 uses HeroStructList itself. Types 1 to 3 copy the heroes whose HeroSpecialType equals
    /// the type, and any other value gives an empty list.
    /// </summary>
    void initHeadList(int type = 0)
    {
        List<HeroStruct> tempHeroStructList = new List<HeroStruct>();
        if (type == 0)
        {
            tempHeroStructList = HeroStructList;
        }
        else if (type == 1)
        {
            foreach (var hero in HeroStructList)
            {
                if (hero.HeroSpecialType == 1)
                {
                    tempHeroStructList.Add(hero);
                }
            }
        }
        else if (type == 2)
        {
            foreach (var hero in HeroStructList)
            {
                if (hero.HeroSpecialType == 2)
                {
                    tempHeroStructList.Add(hero);
                }
            }
        }
        else if (type == 3)
        {
            foreach (var hero in HeroStructList)
            {
                if (hero.HeroSpecialType == 3)
                {
                    tempHeroStructList.Add(hero);
                }
            }
        }
        // A running fill is stopped by name before a new one starts; stopping by name matches only
        // coroutines started with the string form used here.
        StopCoroutine("initDragPanel");
        StartCoroutine("initDragPanel", tempHeroStructList);
    }

    /// <summary>
    /// Called by the drag panel for each visible cell with that cell's hero row. A hero ID of 0 is
    /// logged and the cell is still filled.
    /// </summary>
    void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        var hero = (HeroStruct)dataElement;
        if (hero.ID == 0)
        {
            HayDebug.LogError("hero id is zero");
        }
        // Index 0 is remembered so initDragPanel can preselect the first hero.
        if (index == 0)
            SelectCell = go;
        var uisCommonItemHead = go.transform.Find("P_UICommonItemHead").gameObject;
        for (int i = 0; i < uisCommonItemHead.transform.childCount; i++)
        {
            Destroy(uisCommonItemHead.transform.GetChild(i).gameObject);
        }

        // Destroy is deferred to the end of the frame. DetachChildren empties the child list now,
        // so the new head is the only child.
        uisCommonItemHead.transform.DetachChildren();
        uisCommonItemHead.transform.localPosition = new Vector3(-110f, -70, 0);
        var headObj = UICommonItemHeadComponent.CreateItemGameObject(uisCommonItemHead.transform);
        UICommonItemHeadComponent comp = headObj.GetComponent<UICommonItemHeadComponent>();
        var prop = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(hero.ID);
        comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, hero.ID, true,-1,1, (int)prop.HeroStar, (int)prop.HeroLevel);
        comp.m_IconTexture.Invalidate(false);

        // The highlight is set from mHeroId, so a refilled cell shows the current selection.
        if (mHeroId != -1 && mHeroId == hero.ID)
            go.transform.Find("SelectSprite").GetComponent<UISprite>().enabled = true;
        else
            go.transform.Find("SelectSprite").GetComponent<UISprite>().enabled = false;
        // The hero ID is stored as the click parameter that OnTouchHead reads back.
        UIEventListener.Get(go).parameter = hero.ID;
        UIEventListener.Get(go).onClick = OnTouchHead;
    }

    /// <summary>
    /// Caches the pick list references, binds the select button, resets all three counters and runs
    /// draft step 0.
    /// </summary>
    public void ShowSelectHero()
    {
        mSelectHeadGrid = SelectPanel.transform.Find("SelectTween/HeadScrollView/Grid").gameObject;
        mSelectObjectSample = SelectPanel.transform.Find("SelectTween/Container").gameObject;
        dragPanel = SelectPanel.transform.Find("SelectTween/HeadScrollView").GetComponent<UIDragPanelOptimise>();
        UIEventListener.Get(SelectBtn).onClick = OnClickGoToSelect;
        mSelectNum = 0;
        MySelect = 0;
        EnemySelect = 0;
        Gridhead.SetActive(true);
        DisPacthSet();
    }

    /// <summary>
    /// The 10-second pick timer ran out. This confirms the highlighted hero, which is the
    /// preselected first one unless the player touched another.
    /// </summary>
    public void OnMyConnectEnd()
    {
        OnClickGoToSelect(null);
    }

    /// <summary>
    /// Label counts 3, 2, 1 over the 3-second pre-battle tween.
    /// </summary>
    public void OnBattleUpdate(float dt)
    {
        DaoJiShiLabel.GetComponent<UILabel>().text = (3 - (int)dt).ToString() +     _GetTextName(101780);
    }

    /// <summary>
    /// End of the pre-battle countdown: the labels are hidden and the battle map loads.
    /// </summary>
    public void OnBattleConnectEnd()
    {
        BeginBattleLabel.SetActive(false);
        DaoJiShiLabel.SetActive(false);
        GotoBattle();
    }

    /// <summary>
    /// Label counts down from 10. Once 7 whole seconds have passed, in the last three, the scale
    /// tween starts and the text turns red; OnClickGoToSelect restores colours and scale.
    /// </summary>
    public void OnMyUpdate(float dt)
    {
        var label = DaoJiShiLabel.GetComponent<UILabel>();
        label.color = new Color(0.99215686f, 0.7882353f, 0.23529412f);
        label.text = (10 - (int)dt).ToString() +     _GetTextName(101790);
        label.effectColor = new Color(0.5058824f, 0.28235295f, 0.17254902f);
        if ((int)dt >= 7)
        {
            DaojishiScale.enabled = true;
            label.color = new Color(1, 0, 0);
            label.effectColor = new Color(0.5058824f, 0.28235295f, 0.17254902f);
        }

    }

    /// <summary>
    /// Runs one draft step per call. Every step ends in a callback that increments mSelectNum and
    /// calls this again. The SetCelie order plays out as opponent, me, me, opponent, opponent, me,
    /// me, opponent, opponent, me.
    /// </summary>
    void DisPacthSet()
    {
        // After ten steps a 3-second countdown leads to OnBattleConnectEnd, which loads the
        // battle.
        if (mSelectNum >= 10)
        {
            BeginBattleLabel.SetActive(true);
            BeginBattleLabel.GetComponent<UILabel>().text = _GetTextName(101800);
            DaoJiShiLabel.SetActive(true);
            DaoJiShiLabel.GetComponent<UILabel>().text = 3 + _GetTextName(101780);
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 3.0f
            , "time", 3, "easetype", iTween.EaseType.linear
            , "onupdatetarget", gameObject, "onupdate", "OnBattleUpdate"
            , "oncompletetarget", gameObject, "oncomplete", "OnBattleConnectEnd"
            , "ignoretimescale", false));
            return;
        }
        // Own pick: the pick panel slides in from x -500 over 0.3 s, and the prompt uses text 1804
        // plus the pick number. A plus icon marks the slot, the list is reset, and a 10-second
        // timer is started that confirms by itself.
        if (SetCelie[mSelectNum] == 0)
        {
            mbSelect = false;
            BeginBattleLabel.SetActive(true);
            BeginBattleLabel.GetComponent<UILabel>().text = _GetTextName(101820);
            DaoJiShiLabel.SetActive(true);
            DaoJiShiLabel.GetComponent<UILabel>().text = _GetTextName(101830);
            SelectTween.enabled = true;
            SelectPanel.SetActive(true);
            SelectTween.ResetToBeginning();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                _GetTextName(1804 + MySelect));
            SelectTween.from = new Vector3(-500, 0, 0);
            SelectTween.to = new Vector3(0, 0, 0);
            SelectTween.duration = 0.3f;
            SelectTween.PlayForward();
            timeVerl = 0;
            var add = NGUITools.AddChild(Gridhead.transform.GetChild(MySelect).gameObject, P_headPlus);
            add.SetActive(true);
            OntouchTab(mSelectTabGrid);
            Gridhead.GetComponent<UIGrid>().repositionNow = true;
            iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 10.0f
            , "time", 10, "easetype", iTween.EaseType.linear
            , "onupdatetarget", gameObject, "onupdate", "OnMyUpdate"
            , "oncompletetarget", gameObject, "oncomplete", "OnMyConnectEnd"
            , "ignoretimescale", false));

        }
        else if (SetCelie[mSelectNum] == 1)
        {
            // Opponent reveal: a question-mark head goes into the next opponent slot and is
            // shuffled for 2.9 s before OnEnemyConnectEnd shows the real hero.
            timeVerl = 10.9f;
            enemyCardLabel.SetActive(true);
            DaoJiShiLabel.SetActive(true);
            randomEmeny = 1;
            DaoJiShiLabel.GetComponent<UILabel>().text = 3 + _GetTextName(101840);
            var add = NGUITools.AddChild(mEnemyGridHead.transform.GetChild(EnemySelect).gameObject, P_headQuestion);
            mEnemyGridHead.GetComponent<UIGrid>().repositionNow = true;
            add.SetActive(true);
            iTween.ValueTo(gameObject, iTween.Hash("from", 3.9f, "to", (float)randomEmeny
            , "time", 3.9f - randomEmeny, "easetype", iTween.EaseType.linear
            , "onupdatetarget", gameObject, "onupdate", "OnUpdate"
            , "oncompletetarget", gameObject, "oncomplete", "OnEnemyConnectEnd"
            , "ignoretimescale", false));

        }
    }

    /// <summary>
    /// Commits the highlighted hero 0.6 s after confirmation. It removes the hero from the pool so
    /// later picks cannot repeat it, shows it in the next own slot, records it in selectHeroId and
    /// advances mSelectNum and MySelect.
    /// </summary>
    public void MyEffectCallBack()
    {
        foreach (var hero in HeroStructList)
        {
            if (hero.ID == mHeroId)
            {
                HeroStructList.Remove(hero);
                // The loop stops right after Remove because a List cannot be enumerated further
                // once changed.
                break;
            }
        }
        var parent = Gridhead.transform;
        var oldHead = Gridhead.transform.GetChild(MySelect).GetChild(0).gameObject;
        NGUITools.Destroy(oldHead);
        var child = NGUITools.AddChild(Gridhead.transform.GetChild(MySelect).gameObject, P_RoundHead);
        child.SetActive(true);
        var headObj = UICommonItemHeadComponent.CreateItemGameObject(child.transform.Find("headContainer"));
        UICommonItemHeadComponent comp = headObj.transform.GetComponent<UICommonItemHeadComponent>();
        var prop = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(mHeroId);
        comp.SetData(GameItemType.GAME_ITEM_TYPE_HERO, mHeroId, true,-1, 1, (int)prop.HeroStar, (int)prop.HeroLevel);
        Gridhead.GetComponent<UIGrid>().repositionNow = true;
        selectHeroId.Add(mHeroId);
        mSelectNum++;
        MySelect++;
        DisPacthSet();
        Effect_chelnzhan_xuanrenqueding.SetActive(false);
    }

    /// <summary>
    /// Reached from the select button or the pick timeout, and mbSelect lets only the first one
    /// act. It slides the panel out, resets the countdown label's colours and scale and stops the
    /// tween on this object, so the timeout cannot also fire.
    /// </summary>
    void OnClickGoToSelect(GameObject go)
    {
        if (mbSelect == true)
            return;
        myNotice.enabled = false;
        mbSelect = true;
        SelectTween.PlayReverse();
        BeginBattleLabel.SetActive(false);
        DaoJiShiLabel.SetActive(false);
        DaoJiShiLabel.GetComponent<UILabel>().color = new Color(0.99215686f, 0.7882353f, 0.23529412f);
        DaoJiShiLabel.GetComponent<UILabel>().effectColor = new Color(0.5058824f, 0.28235295f, 0.17254902f);
        DaojishiScale.enabled = false;
        DaoJiShiLabel.transform.localScale = Vector3.one;
        iTween.Stop(gameObject);

        // The confirm effect is placed on the current own slot before MyEffectCallBack commits the
        // pick.
        Effect_chelnzhan_xuanrenqueding.transform.parent = Gridhead.transform.GetChild(MySelect);
        Effect_chelnzhan_xuanrenqueding.transform.localPosition = new Vector3(-508.2f, -189f, 500);
        Effect_chelnzhan_xuanrenqueding.SetActive(true);
        Invoke("MyEffectCallBack", 0.6f);
    }

    /// <summary>
    /// Only the confirming button acts, and only for dialog 1801. It opens a 2-second waiting
    /// overlay and requests the purchase; UpdateRoundLeftCount closes the overlay when the count
    /// changes.
    /// </summary>
    void OnConfirmChallengeCountCallBack(int action, ArrayList callBackData = null)
    {
        if (action == 1)//右边
        {
            int para_id = (int)callBackData[0];
            if (para_id == 1801)//切磋次数购买
            {
                UIWaitingResponseWnd.OpenResponseWnd(2f);
                PlayerCellInvoker.PlayerRequestBuyRoundFightCount(Player.LocalPlayer);
            }
        }
    }

    /// <summary>
    /// Opens the shared alert and passes the text id in the callback data, so the callback knows
    /// which dialog answered. Only 1801 formats its text with the fee.
    /// </summary>
    private void showNoticeDialog(int Textid, int fee = 0)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        string str = string.Empty;
        ArrayList data = new ArrayList();
        data.Add(Textid);
        if (Textid == 1801)
        {
            str = string.Format(_GetTextName(Textid), fee);
        }
        else
        {
            str = _GetTextName(Textid);
        }
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), str, 3, OnConfirmChallengeCountCallBack, data);
    }

    /// <summary>
    /// Ignored while a search runs. With a rank-up pending, it sends the rank-up request instead.
    /// </summary>
    void OnClickGoToSearch(GameObject go)
    {
        if (mbSearch)
        {
            return;
        }
        if (!RoundRewardShenji)
        {
            // 如果次数用完，则弹出购买对话框
            if (Player.LocalPlayer.Property.RoundLeftCount.Value <= 0)
            {
                int buytimes = Player.LocalPlayer.Property.RoundBuyCount.Value;
                int viplevel = Player.LocalPlayer.Property.VIPLevel.Value;
                if (buytimes >= ViSealedDB<VipRewardStruct>.Data(viplevel).BuyRoundFightMax)
                {
                    showNoticeDialog(1802);
                }
                else
                {
                    var coststruct = LocalPlayerControler.Instance.BuyCostItemStruct(Player.LocalPlayer.Property.RoundBuyCount.Value);
                    int needtoenough = coststruct.RoundFightBuyCost;
                    if (Player.LocalPlayer.Property.YuanBao.Value < needtoenough)
                    {
                        showNoticeDialog(1803);
                    }
                    else
                    {
                        showNoticeDialog(1801, needtoenough);
                    }
                }
            }
            else
            {
                // Searching is flagged before the request, so a second click is ignored and Back
                // asks for confirmation.
                mbSearch = true;
                PlayerCellInvoker.PlayerRequestEnterRoundFight(Player.LocalPlayer);
                // The bottom asset bar is emptied during the search; OnEndSearch restores
                // mAssertList when nobody is found.
                AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(new List<VirtualItemID>());
                rewardPlane.SetActive(false);
                SpriteRewardBg.gameObject.SetActive(false);
            }
        }
        else
        {
            PlayerCellInvoker.PlayerRequestRoundFightRankUp(Player.LocalPlayer);
        }
    }

    /// <summary>
    /// The listener parameter is the tier ID, 1 to 5.
    /// </summary>
    public void OnClickReward(GameObject go)
    {
        int id = (int)UIEventListener.Get(go).parameter;
        RoundFightStruct roundStruct = ViSealedDB<RoundFightStruct>.Data(id);
        RewardStruct reward = roundStruct.WeekRewardID.PData;
        var key_id = new ViStreamUInt32((uint)id);

        ReceiveDataUInt32Property PhaseRewardId = null ; 
        uint hasGot = 0;
        // A tier without an entry counts as not yet claimed.
        if (Player.LocalPlayer.Property.RoundWeekScoreRewardList.TryGetValue(key_id, out PhaseRewardId))
        {
            hasGot = PhaseRewardId.Value.Value;
        }
        // State is 0 when the current tier is below the clicked one, 1 when it is reached but not
        // claimed, and 2 when it is claimed. For example, tier 3 reached with no entry gives 1.
        int state = 0;// 不能打开
        if (mRoundFightStruct.ID >= id)
        {
            if (hasGot == 0)
                state = 1;// 可以领取
            else
                state = 2;  // 已经领取
        }
        AllWndInstance.Instance.CheLunZhanWnd.PopChild(WndModuleDefine.WNDMODULE.WND_ROUNDREWORD);
        AllWndInstance.Instance.RoundRewardWnd.SetData(id, state, reward);
    }

    /// <summary>
    /// Builds five reward markers cloned from the template, one for each tier 1 to 5. Each shows
    /// that tier's minimum score and opens OnClickReward with its tier ID.
    /// </summary>
    public void OnBeginJiFenBar()
    {
        JiFenBar = transform.Find("AnchorBottomRight").gameObject;
        JiFenBar.SetActive(true);
        WinCountReward = transform.Find("AnchorBottomRight/Panel/WinCountBar/WinCountReward").gameObject;
        var parent = transform.Find("AnchorBottomRight/Panel/WinCountBar/Grid");
        for (int i = 0; i < 5; i++)
        {
            var child = GameObject.Instantiate(WinCountReward) as GameObject;
            RoundFightStruct tierStruct = ViSealedDB<RoundFightStruct>.Data(i + 1);
            child.transform.Find("Sprite").GetComponent<UISprite>().spriteName = "reward" + (i + 1);
            child.SetActive(true);
            child.transform.parent = parent;
            child.transform.localScale = Vector3.one;
            UIEventListener.Get(child).parameter = i + 1;
            UIEventListener.Get(child).onClick = OnClickReward;
            child.transform.Find("Label").GetComponent<UILabel>().text = tierStruct.NeedScoreMin + _GetTextName(101860);
            // Fill is a quarter for each completed tier plus the fraction through the current
            // range. Tier 2 spanning 1000–1999 at score 1500 gives 0.25 + 500/999 × 0.25 ≈ 0.375.
            // The value does not depend on i.
            var progress = (mRoundFightStruct.ID - 1) / (4f) + (Player.LocalPlayer.Property.RoundFightScore.Value -
                                                              mRoundFightStruct.NeedScoreMin)
                           / (float)(mRoundFightStruct.NeedScoreMax - mRoundFightStruct.NeedScoreMin) * 0.25f;
            transform.Find("AnchorBottomRight/Panel/WinCountBar/Progress")
                .GetComponent<UISprite>()
                .fillAmount = progress;
        }
    }

    /// <summary>
    /// Fills the opponent card from mRoundFightTargetMessage, which must be set before the search
    /// ends.
    /// </summary>
    public void OnShowEnemyWindow()
    {
        EnemyInfo = transform.Find("PanelContent/AnchorRight/EnemyInfo").gameObject;
        EnemyInfo.SetActive(true);
        RoleName = EnemyInfo.transform.Find("RoleNameBg/RoleName").GetComponent<UILabel>();
        RoleName.text = mRoundFightTargetMessage.PlayerName;
        EnemyInfo.transform.Find("LvSprite/LabelLv").GetComponent<UILabel>().text = mRoundFightTargetMessage.PlayerLevel.ToString();
        EnemyInfo.transform.Find("WinSprite/LabelWin").GetComponent<UILabel>().text =
            mRoundFightTargetMessage.WeekWinCount.ToString() + _GetTextName(101880) + mRoundFightTargetMessage.WeekFailCount.ToString() + _GetTextName(101890);
        // A rank of 0 or below shows text 101900, and the label resizes freely to fit it.
        if (mRoundFightTargetMessage.RoundFightRank > 0)
        {
            EnemyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = mRoundFightTargetMessage.RoundFightRank.ToString();
        }
        else
        {
            EnemyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().text = _GetTextName(101900);
            EnemyInfo.transform.Find("RankSprite/RankWin").GetComponent<UILabel>().overflowMethod =
                UILabel.Overflow.ResizeFreely;
        }
        mEnemyGridHead = EnemyInfo.transform.Find("Gridhead").gameObject;
        RoundFightStruct enemyRoundFight = AllWndInstance.Instance.CheLunZhanWnd.GetRoundFightIDByScorce(
            mRoundFightTargetMessage.RoundFightScore);
        EnemyInfo.transform.Find("ChapteSprite/LabelChapteName").GetComponent<UILabel>().text = _GetTextName(51902) + "：";
        EnemyInfo.transform.Find("ChapteSprite/LabelChapte").GetComponent<UILabel>().text =
            mRoundFightTargetMessage.PlayerLevel.ToString();
        // The tier icon comes from the opponent's score, shown as tier ID minus one.
        int id = enemyRoundFight.ID > 0 ? enemyRoundFight.ID - 1 : enemyRoundFight.ID;
        EnemyInfo.transform.Find("JifenSprite").GetComponent<UISprite>().spriteName = "paiweitubiao0" + id;
    }

    /// <summary>
    /// Loads the opponent model into the opponent card. avatarType 1 makes the load callback keep
    /// it as EnemyavatarObj and turn it to 210 degrees.
    /// </summary>
    public void showEnemyModel()
    {
        AvatarContainer = EnemyInfo.transform.Find("rolePos").gameObject;
        // A ServantID of 0 is replaced by a fixed template id before the lookup.
        if (mRoundFightTargetMessage.ServantID == 0)
        {
            mRoundFightTargetMessage.ServantID = 1001;
        }
        heroStruct = ViSealedDB<HeroStruct>.Data((int)mRoundFightTargetMessage.ServantID);
        avatarType = 1;
        asynLoadAvatarID = (int)ResourceModule.AsynLoadGameObject(heroStruct.PrefabName, ResType.T_NPC, OnAsynLoadCompleted);
    }

    #region 武道会数据填充逻辑

    /// <summary>
    /// Only players in the rival or beaten state get a tip, placed next to the touched entry.
    /// </summary>
    public void OnPlayerInfoTip(UIWuDaoHuiPlayer player)
    {
        if(player.state != UIWuDaoHuiPlayer.State.Rival && 
            player.state != UIWuDaoHuiPlayer.State.Beaten)
            return;
        ShowTip(RivalInfo.gameObject, player.gameObject);
        RivalInfo.SetData(player.property);
    }

    public void SetPlayerInfoTipDisappear()
    {
        RivalInfo.gameObject.SetActive(false);
    }

    /// <summary>
    /// 出站
    /// </summary>
    public void OnFight()
    {
        // Sends the same enter request as the begin button, but without the attempt checks or the
        // searching flag.
        PlayerCellInvoker.PlayerRequestEnterRoundFight(Player.LocalPlayer);
    }

    /// <summary>
    /// 领取阶段胜场奖励
    /// </summary>
    public void OnPhaseReward(uint PhaseRewardType, uint RewardIDs)
    {
        // Reward types 5, 6 and 7 map to boxes 0, 1 and 2. Any other type leaves 0 and opens the
        // first box.
        int rewardType = 0;
        switch (PhaseRewardType)
        {
            case 5:
                rewardType = 0;
                break;
            case 6:
                rewardType = 1;
                break;
            case 7:
                rewardType = 2;
                break;
        }
        // The box index is checked against the array length before use.
        if (rewardType >= 0 && rewardType < StageRewardBox.Length)
        {
            StageRewardBox[rewardType].SetState(UIWuDaoHuiRewardBox.State.opened);    
        }
        RewardStruct reward = ViSealedDB<RewardStruct>.GetData(RewardIDs);
        // The reward window opens only when the reward row exists.
        if (reward != null)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            AllWndInstance.Instance.RewardShowViewWndInstance.SetData(reward, string.Empty,
                UIRewardShowViewComponent.TipType.GotReward);
        }
        
    }
    #endregion


    #region tip提示框显示逻辑

    /// <summary>
    /// Nine screen regions, formed by splitting the screen into thirds in each direction.
    /// </summary>
    public enum ScreenQuadrant
    {
        LeftUp,
        LeftCenter,
        LeftDown,
        MiddleCenter,
        MiddleUp,
        MiddleDown,
        RightUp,
        RightCenter,
        RightDown,
    }

    /// <summary>
    /// 显示Tip框
    /// </summary>
    /// <param name="tipObj"></param>
    /// <param name="refObj"></param>
    public static void ShowTip(GameObject tipObj, GameObject refObj)
    {
        // Does nothing unless both objects carry a UIWidget. The tip starts on the reference and
        // is pushed toward the screen centre. In LeftUp with a 100×60 reference and a 200×120 tip,
        // it moves (+50, −30) in the reference parent's space and then (+100, −60) in its own
        // parent's, so it hangs right of and below the reference.
        UIWidget refWidget = refObj.GetComponent<UIWidget>();
        UIWidget tipWidget = tipObj.GetComponent<UIWidget>();
        if (!refWidget || !tipWidget)
            return;
        tipObj.transform.position = refObj.transform.position;
        // 水平偏移基于此Tip处于的屏幕象限
        ScreenQuadrant tipQuadrant = GetUIWidgetScreenQuadrant(refObj);
        // By default the tip opens to the right and centred vertically. The right column flips it
        // left, the top row moves it down and the bottom row moves it up.
        int horizontalOffset = 1;
        int verticalOffset = 0;
        if (IsQuadrantRight(tipQuadrant))
            horizontalOffset = -1;
        // 垂直偏移基于此Tip处于的屏幕象限
        if (IsQuadrantUp(tipQuadrant))
            verticalOffset = -1;
        else if (IsQuadrantDown(tipQuadrant))
            verticalOffset = 1;
        // 先在引用UI对象的父对象下挪，然后再在自己的父对象下挪。
        // 因为以UIAnchor的方式会设置此Tip相对自己所在对象的位置（把另一个的偏移加上去），
        // 故需这样做。
        Transform tipParent = tipObj.transform.parent;
        tipObj.transform.parent = refObj.transform.parent;
        tipObj.transform.localPosition += new Vector3(horizontalOffset * refWidget.width * 0.5f, verticalOffset * refWidget.height * 0.5f, 0);
        // The original parent is restored so the tip stays in its own hierarchy.
        tipObj.transform.parent = tipParent; 
        tipObj.transform.localPosition += new Vector3(horizontalOffset * tipWidget.width * 0.5f, verticalOffset * tipWidget.height * 0.5f, 0);
        tipObj.SetActive(true);
    }

    public static bool IsQuadrantLeft(ScreenQuadrant quat)
    {
        return quat == ScreenQuadrant.LeftUp || quat == ScreenQuadrant.LeftCenter || quat == ScreenQuadrant.LeftDown;
    }

    public static bool IsQuadrantRight(ScreenQuadrant quat)
    {
        return quat == ScreenQuadrant.RightUp || quat == ScreenQuadrant.RightCenter || quat == ScreenQuadrant.RightDown;
    }

    public static bool IsQuadrantUp(ScreenQuadrant quat)
    {
        return quat == ScreenQuadrant.LeftUp || quat == ScreenQuadrant.MiddleUp || quat == ScreenQuadrant.RightUp;
    }

    public static bool IsQuadrantDown(ScreenQuadrant quat)
    {
        return quat == ScreenQuadrant.LeftDown || quat == ScreenQuadrant.MiddleDown || quat == ScreenQuadrant.RightDown;
    }

    /// <summary>
    /// Projects the object through the camera that renders its layer and divides by the screen
    /// size. x up to 0.33 is left, below 0.67 is middle, and the rest is right; y of at least 0.67
    /// is up and at most 0.33 is down. For example, (0.8, 0.2) gives RightDown, and x of exactly
    /// 0.67 counts as right.
    /// </summary>
    public static ScreenQuadrant GetUIWidgetScreenQuadrant(GameObject obj)
    {
        Camera cam = NGUITools.FindCameraForLayer(obj.layer);
        Vector3 pos = cam.WorldToScreenPoint(obj.transform.position);
        Vector2 vec = new Vector2(pos.x / Screen.width, pos.y / Screen.height);
        if (vec.x <= 0.33f) // left part
        {
            if (vec.y >= 0.67f) // up part
                return ScreenQuadrant.LeftUp;
            else if (vec.y <= 0.33f) // down part
                return ScreenQuadrant.LeftDown;
            else // center part
                return ScreenQuadrant.LeftCenter;
        }
        else if (vec.x < 0.67f) // middle part
        {
            if (vec.y >= 0.67f) // up part
                return ScreenQuadrant.MiddleUp;
            else if (vec.y <= 0.33f) // down part
                return ScreenQuadrant.MiddleDown;
            else // center part
                return ScreenQuadrant.MiddleCenter;
        }
        else // right part
        {
            if (vec.y >= 0.67f) // up part
                return ScreenQuadrant.RightUp;
            else if (vec.y <= 0.33f) // down part
                return ScreenQuadrant.RightDown;
            else // center part
                return ScreenQuadrant.RightCenter;
        }
    }
    
    #endregion
}
