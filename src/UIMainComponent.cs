/*
 * Drives the main-city screen: it wires the HUD buttons and 3D building clicks to window openers,
 * keeps red-dot tips and grey or coloured building textures in step with what the player has
 * unlocked, and scrubs the main camera animation when the city is dragged. AddReference finds or
 * adds the child components. AddEventListener then hooks button handlers and attaches
 * player-property callbacks, which DeleteEventListener ends. Show refreshes the sub-panels and
 * requests festival recharge data, whose reply comes back through
 * OnResponePlayerRechargeFestivalData. updateTipView is the single refresh pass for every building
 * and HUD tip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using System;


/// <summary>
/// Main-city window panel. Most button fields are assigned in the Inspector; the sub-components for
/// the player info, top-right grid, bottom-right grid and chat are looked up or created in
/// AddReference.
/// </summary>
public class UIMainComponent : BaseWinPanel
{
    /// <summary>
    /// Shared across instances: the camera Animator scrubbed by OnSceneDrag and SetAnimatorTime. It
    /// is never assigned here, so it must be set elsewhere before either method runs.
    /// </summary>
    public static Animator animator;
    /// <summary>
    /// Normalized playback position of the "MainCamera" state, kept in the range 0 to 1. Drag and
    /// SetAnimatorTime both update it before calling animator.Play.
    /// </summary>
    public static float animatorTime;

    [Header("节日活动")]
    [SerializeField]
    public UIMainActivityFestivalBtnComponent[] ActivityFestivalBtnComponentList;

    [Header("每日充值")]
    [SerializeField]
    public UIMainAccumulateChargeBtnComponent AccumulateChargeBtnComponent;

    [Header("首冲奖励")]
    [SerializeField]
    public GameObject FirstChargeBtn;

    [Header("在线奖励")]
    [SerializeField]
    public UIMainOnLineRewardBtnComponent OnLineRewardBtnComponent;

    [Header("活动")]
    [SerializeField]
    public GameObject ActivityBtn;

    [Header("活动红点")]
    [SerializeField]
    public GameObject tipActivity;

    [Header("折扣商店")]
    [SerializeField]
    public UIMainApplanetBtnComponent ApplanetBtnComponent;

    [Header("签到")]
    [SerializeField]
    public GameObject QianDaoBtn;

    [Header("幸运转盘")]
    [SerializeField]
    public GameObject TurntableBtn;

    [Header("转盘小红点")]
    [SerializeField]
    public GameObject tipTurntable;

    [Header("武林盟主")]
    [SerializeField]
    public GameObject WuLinRankBtn;

    [Header("开服排行")]
    [SerializeField]
    public GameObject KaiFuRankBtn;

    [Header("双倍活动")]
    [SerializeField]
    public GameObject DoubleActivityBtn;

    [Header("限时充值")]
    [SerializeField]
    public GameObject TimeLimitRechargeBtn;

    [Header("补偿or激励奖励")]
    public GameObject CompensateRewardBtn;

    [Header("限时折扣")]
    public GameObject ActivityDiscountStoreBtn;

    [Header("充值返利")]
    [SerializeField]
    public GameObject RechargeAdvantageBtn;
    
    [Header("七日狂欢")]
    [SerializeField]
    public GameObject SevenDaysBtn;

    [Header("七日狂欢红点")]
    [SerializeField]
    public GameObject SevenDaysBtnState;

    [Header("开服礼包")]
    [SerializeField]
    public GameObject HuoDongBtn;

    [Header("新功能开启")]
    [SerializeField]
    public GameObject NewSystemGuideBtn;

    [Header("新功能开启小红点")]
    [SerializeField]
    public GameObject NewSystemGuideTip;

    [Header("江湖")]
    [SerializeField]
    public GameObject JiangHuLobbyBtn;

	[Header("主线关卡")]
	[SerializeField]
	public GameObject JiangHuBtn;

    [Header("世界boss")]
    [SerializeField]
    public GameObject WorldBossBtn;

    [Header("主城拖动触发区域")]
    [SerializeField]
    private GameObject SceneDrag;

    [Header("右上角第一排Grid")]
    [SerializeField]
    public UIGrid TopRightFirstGrid;

    [Header("右上角第二排Grid")]
    [SerializeField]
    public UIGrid TopRightSecondGrid;

    [Header("左上角Grid")]
    [SerializeField]
    public UIGrid TopLeftBtnGrid;

    [Header("登录补偿")]
    [SerializeField]
    public GameObject LoginCompensateBtn;

    [Header("称号")]
    [SerializeField]
    public UIMainTitleBtnComponent TitleBtnComponent;

    [Header("聚宝盆按钮")]
    [SerializeField]
    public GameObject CornucopiaBtnObj;

    /// <summary>
    /// Read-only access to the Inspector-assigned world boss button.
    /// </summary>
    public GameObject WorldBossBtnObj { get { return WorldBossBtn; } }
    /// <summary>
    /// Extra scene objects that get the same drag handlers as SceneDrag in AddEventListener, so
    /// dragging on them also scrubs the camera.
    /// </summary>
    private List<GameObject> sceneBtns = new List<GameObject>();

    /// <summary>
    /// 7日狂欢回调
    /// </summary>
    ViAsynCallback<ViStreamUInt32, ReceiveDataSevenTargetProperty> _sevenTargetCallback = new ViAsynCallback<ViStreamUInt32, ReceiveDataSevenTargetProperty>();
    /// <summary>
    /// Each ViAsynCallback below is a handle attached to one local-player property in
    /// addPropertyListener and ended in removePropertyListener. Keeping them as fields lets the
    /// same handle be ended later.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _FollowServantIdCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _RoleNameUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _VIPLevelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _teamLevelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _firstRechargeRewardUpdateStateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private UIMainPlayerInfoComponent PlayerInfoComponent;
    private UIMainTopRightBtnComponent TopRightBtnComponent;

    public UIMainTopRightBtnComponent MainTopRightBtnComp { get { return TopRightBtnComponent; } }

    private UIMainBottomRightBtnComponent BottomRightBtnComponent;
    private UIMainChatComponent ChatComponent;
    [HideInInspector]
    public NewSystemUIMainBtnComp theNewSytemUIMainComp;

    /// <summary>
    /// Never read or written in the code here.
    /// </summary>
    private bool _isPoped;

    #region 挂载点回调
    /// <summary>
    /// Turns a tap on the city backdrop into a building action. It casts a ray from the mouse
    /// through the main camera against the player-pick layer only, then dispatches on the name of
    /// the collider's GameObject.
    /// </summary>
    private void OnSceneClick(GameObject go)
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        int layerMask = UnityLayerAndTags.mUnityLayer_Player_pick_LayerMask;
        RaycastHit[] raycastHit = Physics.RaycastAll(ray, Mathf.Infinity, layerMask);
        if (raycastHit.Length > 0)
        {
            // By default the first hit is used. With several hits, the first one not named
            // "DamageAgent" wins; if every hit is "DamageAgent", hit stays as element 0. The array
            // order comes from Physics.RaycastAll, which does not sort by distance.
            RaycastHit hit = raycastHit[0];
            if (raycastHit.Length > 1)
            {
                for (int i = 0; i < raycastHit.Length; i++)
                {
                    if (raycastHit[i].collider.gameObject.name == "DamageAgent")//DamageAgent
                    {
                        continue;
                    }
                    else
                    {
                        hit = raycastHit[i];
                        break;
                    }
                }
            }

            GameObject obj = hit.collider.gameObject;
            // Exact, case-sensitive name matching, so each building object in the scene must keep
            // these names. "HaoYou" is caught on purpose and does nothing. Any unmatched
            // pick-layer object falls through to _FightBtnOnClick, which opens the level chapter
            // window.
            if (obj.name == "ShiLian")
            {
                _ShiLianBtnOnClick(obj);
            }
            else if (obj.name == "JingJiChang")
            {
                _JingJiChangBtnOnClick(obj);
            }
			else if (obj.name == "JiangHuFengYun")
			{
				_JiangHuBtnOnClick (obj);
			}
            else if (obj.name == "JiShi")
            {
                _JiShiBtnOnClick(obj);
            }
            else if (obj.name == "BangHui")
            {
                _BangPaiBtnOnClick(obj);
            }
            else if (obj.name == "JiuGuan")
            {
                _JiuGuanBtnOnClick(obj);
            }
            else if (obj.name == "Paihangbang")
            {
                _PaiHangBangBtnOnClick(obj);
            }
            else if (obj.name == "GuaJi")
            {
                _GuaJiBtnOnClick(obj);
            }
            else if (obj.name == "TieJiangPu")
            {
                _TieJiangPuBtnOnClick(obj);
            }
            else if (obj.name == "JiangHu")
            {
                OnClickJiangHuLobby(obj);
            }
            else if (obj.name == "HaoYou")
            {
            }
            else
            {
                _FightBtnOnClick(obj);
            }
        }
    }

    /// <summary>
    /// Scrubs the camera animation by horizontal drag. Dragging left (delta.x &lt; 0) aims 0.25
    /// ahead, dragging right aims 0.25 back, and the target is clamped to 0..1. animatorTime then
    /// eases toward the target by Lerp with factor deltaTime*15. Example: at 0.5 with a left drag
    /// and deltaTime 0.016, the target is 0.75 and the factor is 0.24, so the new time is 0.5 +
    /// 0.25*0.24 = 0.56. A drag with delta.x == 0 leaves the target equal to the current time, so
    /// nothing plays.
    /// </summary>
    private void OnSceneDrag(GameObject go, Vector2 delta)
    {
        float speed = 15f;
        float step = 0.25f;

        #region MMO代码
        {
            float time = animatorTime;

            if (delta.x < 0)
            {
                time = animatorTime + step;
            }
            else if (delta.x > 0)
            {
                time = animatorTime - step;
            }

            if (time < 0)
                time = 0f;
            if (time > 1)
                time = 1f;


            // The 0.01 dead zone skips replaying the animator once the time is already at a clamp
            // edge, for example when dragging further left at 1.0.
            if (Math.Abs(time - animatorTime) > 0.01f)
            {
                animatorTime = Mathf.Lerp(animatorTime, time, Time.deltaTime * speed);
                if (animatorTime < 0)
                    animatorTime = 0f;
                if (animatorTime > 1)
                    animatorTime = 1f;

                // Plays the state on layer 0 at the given normalized time, which poses the camera
                // at that point instead of running the clip forward.
                animator.Play("MainCamera", 0, animatorTime);
            }
        }
        #endregion
    }

    /// <summary>
    /// Drag end needs no action: the camera simply stays at the last scrubbed time.
    /// </summary>
    private void OnSceneDragEnd(GameObject go)
    {
    }
    #endregion

    /// <summary>
    /// Jumps the camera to a normalized time from outside the drag path. Changes of 0.05 or less
    /// are ignored; for example, 0.30 to 0.33 does nothing, while 0.30 to 0.40 plays. It also does
    /// nothing while animator is null.
    /// </summary>
    public void SetAnimatorTime(float time)
    {
        if (animator != null && Math.Abs(animatorTime - time) > 0.05f)
        {
            animatorTime = time;
            animator.Play("MainCamera", 0, animatorTime);
        }
    }

    /// <summary>
    /// Tip on the JiangHu lobby button: forced off while the HERO_WORLD function is locked. Once it
    /// is unlocked, the tip shows if any of the Judian, QiYu or WuDaoHui red points, or the
    /// CheLunZhan point, is set. Find("Tip") must return a child, or .gameObject throws before the
    /// null test is reached.
    /// </summary>
    void OnJudianTipUpdated()
    {
        GameObject tip = JiangHuLobbyBtn.transform.Find("Tip").gameObject;

        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_WORLD, false))
        {
            if (tip)
            {
                tip.gameObject.SetActive(false);
            }
            return;
        }

        if (tip)
        {
            tip.gameObject.SetActive(RedPoint.instance.GetTip(TipPos.Judian) || RedPoint.instance.GetTip(TipPos.QiYu) || RedPoint.instance.GetTip(TipPos.WuDaoHui) || 
                AllWndInstance.Instance.CheLunZhanWnd.EnabledPoint());
        }
    }

    /// <summary>
    /// The subscription lives only while this component is enabled, so JudianManager does not call
    /// into a disabled panel. OnDisable removes the same delegate.
    /// </summary>
    void OnEnable()
    {
        JudianManager.Instance.OnJudianTipUpdated += OnJudianTipUpdated;
    }

    void OnDisable()
    {
        JudianManager.Instance.OnJudianTipUpdated -= OnJudianTipUpdated;
    }

    /// <summary>
    /// initView runs right after base.Show so the team level-up check happens before the HUD is
    /// rebuilt.
    /// </summary>
    public override void Show()
    {
        base.Show();
        initView();

        var tarnsformCount = cWndManager.Instance.Root.transform.childCount;
        // Removes stray item-head popups left active under the window root. The loop walks from
        // the last child to the first, so destroying one does not shift the indices still to be
        // visited.
        for (int i = cWndManager.Instance.Root.transform.childCount - 1; i > -1; i--)
        {
            GameObject childGo = cWndManager.Instance.Root.transform.GetChild(i).gameObject;
            if (childGo.activeSelf == true)
            {
                if (childGo.GetComponent<UICommonItemHeadComponent>() != null || childGo.GetComponent<UICommonItemHeadComponent>() != null)
                {
                    NGUITools.Destroy(childGo);
                }
            }
        }

        StartCoroutine(CheckQuestReward());

        PlayerInfoComponent.UpdateCombatView();
        PlayerInfoComponent.UpdateTitleTip();

        OnLineRewardBtnComponent.Show();
        ApplanetBtnComponent.Show();
        TitleBtnComponent.Show();

        AccumulateChargeBtnComponent.Show();
        // All festival buttons start hidden. OnResponePlayerRechargeFestivalData shows or fills
        // them once the server answers the request sent on the next line.
        for (int i = 0; i < ActivityFestivalBtnComponentList.Length; i++)
        {
            ActivityFestivalBtnComponentList[i].gameObject.SetActive(false);
        }
        PlayerCellInvoker.PlayerRequestRechargeFestivalData(Player.LocalPlayer);
       
    }

    /// <summary>
    /// Coroutine that waits frame by frame while the splash window is open, then scans the
    /// rewardable main tasks. As soon as one whose table row has MainType 1 is found, it sends a
    /// single claim request for the first entry of the rewardable list and stops.
    /// </summary>
    public static IEnumerator CheckQuestReward()
    {
        while (AllWndInstance.Instance.SplashWndInstance.IsOpen() ) yield return null;
        var rewardableTasks = GetRewardableTasks();
        foreach(var task in rewardableTasks)
        {
            TaskStruct taskStruct = ViSealedDB<TaskStruct>.Data((int)task.TaskID);
            // 如果有主线任务可领，则不处理其他玩法任务
            if (taskStruct.MainType.Value == 1)
            {
                PlayerCellInvoker.PlayerReceiveTaskReward(Player.LocalPlayer, (uint)rewardableTasks[0].TaskID);
                break;
            }
        }
    }

    /// <summary>
    /// 获取所有可领取的任务
    /// </summary>
    /// <returns></returns>
    private static List<ReceiveDataTaskProperty> GetRewardableTasks()
    {
        var ret = new List<ReceiveDataTaskProperty>();
        for (int i = 0; i < ViSealedDB<TaskStruct>.Datas.Count; ++i)
        {
            var taskStruct = ViSealedDB<TaskStruct>.Datas[i];
            if (taskStruct.IsMainTask == UIQuestComponent._MAIN_TASK_TAG && taskStruct.DetailType.Value == (int)UIQuestComponent.DailyQuestType.DQT_MAIN_TASK)
            {
                ReceiveDataTaskProperty temp;

                Player.LocalPlayer.Property.AchieveTaskPropertyList.TryGetValue(new ViStreamUInt32((uint)taskStruct.ID), out temp);
                if (temp != null && temp.IsTaskCompleted.Value > 0 && temp.IsTaskReceived.Value == 0)
                {
                    ret.Add(temp);
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Resolves the child components by fixed hierarchy paths under this panel. Each path must
    /// exist, or Find returns null and the access throws. Where a component is missing it is added
    /// and init is called; one already on the prefab is used as it is. AddEventListener
    /// dereferences these fields, so this has to run first.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        // The cheat button is always hidden here. Its click handler is still bound in
        // AddEventListener.
        btnCheat = transform.Find("AnchorTopLeft/TweenRoot/ButtonCheat").gameObject;
        btnCheat.SetActive(false);
        TopRightBtnComponent = transform.Find("AnchorTopRight/TweenRoot/Grid1").GetComponent<UIMainTopRightBtnComponent>();
        if (TopRightBtnComponent == null)
        {
            TopRightBtnComponent = transform.Find("AnchorTopRight/TweenRoot/Grid1").gameObject.AddComponent<UIMainTopRightBtnComponent>();
            TopRightBtnComponent.init();
        }
        // These Inspector-assigned components receive this panel as their owner so they can call
        // back into it.
        OnLineRewardBtnComponent.init(this);
        ApplanetBtnComponent.init(this);
        TitleBtnComponent.init();
        AccumulateChargeBtnComponent.init(this);
        for (int i = 0; i < ActivityFestivalBtnComponentList.Length; i++)
        {
            ActivityFestivalBtnComponentList[i].init(this);
        }

        BottomRightBtnComponent = transform.Find("AnchorBottomRight/TweenRoot/MainBtnGrid").GetComponent<UIMainBottomRightBtnComponent>();
        if (BottomRightBtnComponent == null)
        {
            BottomRightBtnComponent = transform.Find("AnchorBottomRight/TweenRoot/MainBtnGrid").gameObject.AddComponent<UIMainBottomRightBtnComponent>();
            BottomRightBtnComponent.init();
        }

        PlayerInfoComponent = transform.Find("AnchorTopLeft/TweenRoot").GetComponent<UIMainPlayerInfoComponent>();
        if (PlayerInfoComponent == null)
        {
            PlayerInfoComponent = transform.Find("AnchorTopLeft/TweenRoot").gameObject.AddComponent<UIMainPlayerInfoComponent>();
            PlayerInfoComponent.init();
        }

        ChatComponent = transform.Find("AnchorBottomLeft/TweenRoot/ChatContainer").GetComponent<UIMainChatComponent>();
        if (ChatComponent == null)
        {
            ChatComponent = transform.Find("AnchorBottomLeft/TweenRoot/ChatContainer").gameObject.AddComponent<UIMainChatComponent>();
            ChatComponent.init();
        }

        // The world boss button gets its component added with init(false) only when it has none.
        var minaWorldScript = WorldBossBtn.GetComponent<UIMainWorldBossBtnComponent>();
        if(minaWorldScript == null)
        {
            minaWorldScript = WorldBossBtn.AddComponent<UIMainWorldBossBtnComponent>();
            minaWorldScript.init(false);
        }
    }

    /// <summary>
    /// Binds clicks for the HUD buttons and the drag and click handlers for the city backdrop. It
    /// then attaches the property listeners and the sub-component listeners. NewSystemGuideBtn is
    /// the only button checked for null before binding.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(JiangHuLobbyBtn).onClick = OnClickJiangHuLobby;
		UIEventListener.Get(JiangHuBtn).onClick = _FightBtnOnClick;
        UIEventListener.Get(SevenDaysBtn).onClick = _SevenDaysBtnOnClick;
        UIEventListener.Get(HuoDongBtn).onClick = _HuoDongBtnOnClick;

        if (NewSystemGuideBtn != null)
        {
            UIEventListener.Get(NewSystemGuideBtn).onClick = _NewSystemGuideBtnOnClick;
        }

        UIEventListener.Get(btnCheat).onClick = _CheatButtonClick;
        for (int i = 0; i < sceneBtns.Count; i++)
        {
            GameObject go = sceneBtns[i];
            UIEventListener.Get(go).onDrag = OnSceneDrag;
            UIEventListener.Get(go).onDragEnd = OnSceneDragEnd;
        }
        UIEventListener.Get(SceneDrag).onDrag = OnSceneDrag;
        UIEventListener.Get(SceneDrag).onDragEnd = OnSceneDragEnd;
        UIEventListener.Get(SceneDrag).onClick = OnSceneClick;

        // Sets the seven-day button and its red dot right away, before any property update
        // arrives.
        RefreshSevenDaysRewardState();
        TopRightBtnComponent.AddEventListener();
        ChatComponent.AddEventListener();
        addPropertyListener();

		// The same delegate is removed in RemoveEventListener. Both calls must stay paired so VIP
		// reward updates do not reach a removed panel.
		AllWndInstance.Instance.VIPWndInstance.RewardBuyStateCallback += PlayerInfoComponent.UpdateVIPTip;

        // The opening-gift button stays visible until the seven-day sign-in is complete.
        HuoDongBtn.SetActive(!AllWndInstance.Instance.UI7DaySignInWndInstance.IsCmpSevenDaySign());

        ApplanetBtnComponent.AddEventListener();
        OnLineRewardBtnComponent.AddEventListener();

        TitleBtnComponent.AddEventListener();
    }

    /// <summary>
    /// Undoes the sub-component and VIP delegate hookups. The player-property callbacks are not
    /// ended here; only DeleteEventListener ends them.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        TopRightBtnComponent.RemoveEventListener();
        ChatComponent.RemoveEventListener();
		AllWndInstance.Instance.VIPWndInstance.RewardBuyStateCallback -= PlayerInfoComponent.UpdateVIPTip;
        ApplanetBtnComponent.RemoveEventListener();
        OnLineRewardBtnComponent.RemoveEventListener();

        TitleBtnComponent.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        removePropertyListener();
    }

    /// <summary>
    /// Ends every handle before attaching again, so a second call to AddEventListener does not
    /// leave an older attachment on the same handle. VIP level, level, role name and follow-servant
    /// changes go to PlayerInfoComponent. Seven-target list changes refresh the seven-day button,
    /// and first-recharge changes refresh the first-charge button.
    /// </summary>
    private void addPropertyListener()
    {
        removePropertyListener();

        Player.LocalPlayer.Property.VIPLevel.CallbackList.Attach(_VIPLevelUpdateCallBack,
                                new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnVIPLevelUpdateCallBack));
        Player.LocalPlayer.Property.Level.CallbackList.Attach(_teamLevelUpdateCallBack,
                                new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnTeamLevelUpdateCallBack));

        Player.LocalPlayer.Property.RoleName.CallbackList.Attach(_RoleNameUpdateCallBack,
                                new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnRoleNameUpdateCallBack));
        Player.LocalPlayer.Property.FollowServantId.CallbackList.Attach(_FollowServantIdCallBack,
                                new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnFollowServantIdCallBack));
        Player.LocalPlayer.Property.SevenTargetPropertyList.UpdateArrayCallbackList.Attach(_sevenTargetCallback,
                                new ViAsynCallback<ViStreamUInt32, ReceiveDataSevenTargetProperty>.Callback(OnSevenTargetCallback));


        Player.LocalPlayer.Property.FirstRechargeReceived.CallbackList.Attach(_firstRechargeRewardUpdateStateCallback,
                                new ViAsynCallback<ViReceiveDataNode, object>.Callback(_OnFirstRechargeRewardStateUpdateCallBack));
    }

    private void removePropertyListener()
    {
        _sevenTargetCallback.End();
        _RoleNameUpdateCallBack.End();
        _VIPLevelUpdateCallBack.End();
        _teamLevelUpdateCallBack.End();
        _FollowServantIdCallBack.End();
        _firstRechargeRewardUpdateStateCallback.End();
    }

    /// <summary>
    /// Forces an immediate relayout of the three HUD button grids, for use after buttons are shown
    /// or hidden.
    /// </summary>
    public void Reposition()
    {
        TopRightFirstGrid.repositionNow = true;
        TopRightFirstGrid.Reposition();

        TopRightSecondGrid.repositionNow = true;
        TopRightSecondGrid.Reposition();

        TopLeftBtnGrid.repositionNow = true;
        TopLeftBtnGrid.Reposition();
    }

    /// <summary>
    /// The Unity null check catches a destroyed panel whose callback still fires. Each list
    /// operation listed here, including a clear, triggers the same full refresh; any other operator
    /// is ignored.
    /// </summary>
    void OnSevenTargetCallback(uint eventID, ViStreamUInt32 key, ReceiveDataSevenTargetProperty node)
	{
		if (this == null || node == null)
		{
			return;
		}
        switch ((ViDataArrayOperator)eventID)
        {
            case ViDataArrayOperator.Update:
            case ViDataArrayOperator.Delete:
            case ViDataArrayOperator.LoadFinished:
            case ViDataArrayOperator.UpdateItems:
            case ViDataArrayOperator.UpdateSeveralNode:
            case ViDataArrayOperator.Clear:
                {
                    RefreshSevenDaysRewardState();
                    break;
                }
        }
    }

    /// <summary>
    /// Runs only while the seven-day button is active in the hierarchy. It sets the button's
    /// visibility from the open state and the red dot from the reward check, then relayouts the
    /// top-left grid. Once the button is hidden, later calls skip it, because the check requires it
    /// to be active.
    /// </summary>
    private void RefreshSevenDaysRewardState()
    {
        if (SevenDaysBtn != null && SevenDaysBtn.activeInHierarchy)
        {
            SevenDaysBtn.SetActive(ActivityManager.Instance.IsOpenStateForSevenDays());
            SevenDaysBtnState.SetActive(ActivityManager.Instance.CheckSevenDaysXiaohongdian());
            TopLeftBtnGrid.repositionNow = true;
            TopLeftBtnGrid.Reposition();
        }
    }

    /// <summary>
    /// Sets mIsRunningForOnline once; calls made after it is already true change nothing.
    /// </summary>
    public void StartOnlineTimer()
    {
        if (!mIsRunningForOnline)
        {
            mIsRunningForOnline = true;
        }
    }

    void Update()
    {
    }

    #region 界面逻辑

    private bool mIsRunningForOnline = false;

    /// <summary>
    /// Asks the main window to run its team level-up check.
    /// </summary>
    private void initView()
    {
        AllWndInstance.Instance.MainWndInstance.CheckTeamLevelUp();
    }

    /// <summary>
    /// Full refresh pass for the city buildings and HUD tips. For each building that exists, an
    /// unlocked function sets its Tip from its own check and shows the coloured texture. A locked
    /// function gets the grey texture and leaves the Tip as it was. Checks pass false, so they do
    /// not show a lock message.
    /// </summary>
    public void updateTipView()
    {
        // The QiYu and WuDao red-point conditions are set before OnJudianTipUpdated runs further
        // down, because that method reads the QiYu and WuDaoHui tips.
        RedPoint.instance.SetTipCondition(TipCondition.QiYu, (int)Player.LocalPlayer.Property.QiYuPoint > 0);
        RedPoint.instance.SetTipCondition(TipCondition.WuDaoReward, AllWndInstance.Instance.WuDaoHuiWndInstance.HasRewardToCollect());
        if (MainCityData.JingJiChangBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ARENA, false))
            {
                MainCityData.JingJiChangBtn.transform.Find("Tip").gameObject.SetActive(LocalPlayerControler.Instance.IsEnableOperatePVP() || LocalPlayerControler.Instance.HasPvpRewardToCollect());
                updateMaterialTexture(MainCityData.JingJiChangBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.JingJiChangBtn, false);
            }
        }
        if (MainCityData.JiuGuanBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WINE_SHOP, false))
            {
                MainCityData.JiuGuanBtn.transform.Find("Tip").gameObject.SetActive(LocalPlayerControler.Instance.IsEnableOperateJiuGuan());
                updateMaterialTexture(MainCityData.JiuGuanBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.JiuGuanBtn, false);
            }
        }
        if (MainCityData.JiangHuFengYuBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_FIGHT_BOSS, false))
            {
                MainCityData.JiangHuFengYuBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.ActivityWndWndInstance.HasOperate());
                updateMaterialTexture(MainCityData.JiangHuFengYuBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.JiangHuFengYuBtn, false);
            }
        }
        if (MainCityData.ShiLianBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_CRAFT_BATTLE, false))
            {
                MainCityData.ShiLianBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.TowerEntranceWndInstance.TowerOperateEnable());
                updateMaterialTexture(MainCityData.ShiLianBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.ShiLianBtn, false);
            }
        }
        if (MainCityData.GuaJiBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HOLD_OFF, false))
            {
                // The GuaJi tip is always on while the function is unlocked.
                MainCityData.GuaJiBtn.transform.Find("Tip").gameObject.SetActive(true);
                updateMaterialTexture(MainCityData.GuaJiBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.GuaJiBtn, false);
            }
        }
        // The market building uses the limit type of the normal shop, the same shop type that
        // _JiShiBtnOnClick opens.
        ShopType shoptype = ShopType.MARKET_SHOP_TYPE_NORMAL;

        if (MainCityData.JiShiBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(AllWndInstance.Instance.ArenaStoreWndInstance.GetLimitType(shoptype), false))
            {
                MainCityData.JiShiBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.ArenaStoreWndInstance.ShopEnable());
                updateMaterialTexture(MainCityData.JiShiBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.JiShiBtn, false);
            }
        }
        if (MainCityData.BangPaiBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FACTION, false))
            {
                // The faction tip is touched only when the player belongs to a faction (FactionID
                // != 0). The faction building is re-activated in both branches, so it stays
                // visible whether or not the function is unlocked.
                if (AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID != 0)
                {
                    bool enable = AllWndInstance.Instance.UIUnionWndInstance.UnionAllSystemRedDotTipsCheck();

                    MainCityData.BangPaiBtn.transform.Find("Tip").gameObject.SetActive(enable);
                }
                updateMaterialTexture(MainCityData.BangPaiBtn, true);

                if (!MainCityData.BangPaiBtn.activeInHierarchy)
                {
                    MainCityData.BangPaiBtn.SetActive(true);
                }
            }
            else
            {
                updateMaterialTexture(MainCityData.BangPaiBtn, false);
                if (!MainCityData.BangPaiBtn.activeInHierarchy)
                {
                    MainCityData.BangPaiBtn.SetActive(true);
                }
            }
        }
        // There is no null check here; updateMaterialTexture returns early on a null object.
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_RANK, false))
        {
            updateMaterialTexture(MainCityData.PaiHangBangBtn, true);
        }
        else
        {
            updateMaterialTexture(MainCityData.PaiHangBangBtn, false);
        }
        if (MainCityData.TieJiangPuBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, false))
            {
                updateMaterialTexture(MainCityData.TieJiangPuBtn, true);
                MainCityData.TieJiangPuBtn.transform.Find("Tip").gameObject.SetActive(AllWndInstance.Instance.PackageInstance.EquipComposeEnable());
            }
            else
            {
                updateMaterialTexture(MainCityData.TieJiangPuBtn, false);
            }
        }
        if (MainCityData.JiangHuBtn != null)
        {
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_WORLD, false))
            {
                // The JiangHu building tip is always turned off while it is unlocked; the lobby
                // tip is handled by OnJudianTipUpdated instead.
                MainCityData.JiangHuBtn.transform.Find("Tip").gameObject.SetActive(false);
                updateMaterialTexture(MainCityData.JiangHuBtn, true);
            }
            else
            {
                updateMaterialTexture(MainCityData.JiangHuBtn, false);
            }
        }

        var effectObj = JiangHuBtn.transform.Find("EffectObj").gameObject;
        // The effect is shown only above level 6 and while the space ID checked here is not yet
        // open.
        effectObj.SetActive(Player.LocalPlayer.Level > 6 && !LocalPlayerControler.Instance.IsSpaceOpen(301, false));

        OnJudianTipUpdated();

        if (AllWndInstance.Instance.UI7DaySignInWndInstance.IsEnableSevenDaySign())
        {
            HuoDongBtn.transform.Find("Tip").gameObject.SetActive(true);
        }
        else
        {
            HuoDongBtn.transform.Find("Tip").gameObject.SetActive(false);
        }


        TopRightBtnComponent.updateTipView();
        BottomRightBtnComponent.updateTipView();
        ChatComponent.updateMailTipView();
        ChatComponent.UpdateChatTipView();
        ChatComponent.updateHaoYouTipView();
        PlayerInfoComponent.UpdateVIPTip();

        // The guide button shows when the player has reached the configured level and either
        // NotCompletedRewardMinIndex is above 0 or some completed step still has an unclaimed
        // reward.
        bool canGetNewSystemGuideReward = Player.LocalPlayer.Level >= ConstValue.NewSystemOpenLimitLevelOpen.Value
            && (AllWndInstance.Instance.UINewSystemGuidanceWndInstance.NotCompletedRewardMinIndex() > 0 || AllWndInstance.Instance.UINewSystemGuidanceWndInstance.IsAnyCompletedNotGetReward());
        if (NewSystemGuideBtn != null)
        {
            NewSystemGuideBtn.SetActive(canGetNewSystemGuideReward);
        }
        // GetComponent is called without the null guard used just above, so NewSystemGuideBtn must
        // be assigned.
        theNewSytemUIMainComp = NewSystemGuideBtn.GetComponent<NewSystemUIMainBtnComp>();
        if (theNewSytemUIMainComp != null)
        {
            AllWndInstance.Instance.UINewSystemGuidanceWndInstance.needChangeNewSystemBtnStyleInMainUI(theNewSytemUIMainComp);
        }
        RefreshSevenDaysRewardState();
    }

    /// <summary>
    /// Swaps a building's texture between coloured and grey. The base name is the material name cut
    /// at the first underscore and then at the first space. For example, "JiShi_gray (Instance)"
    /// and "JiShi (Instance)" both give "JiShi". Open loads "JiShi", locked loads "JiShi_gray". It
    /// also toggles child index 1 to match, and expects a MeshRenderer on the object and at least
    /// two children.
    /// </summary>
    void updateMaterialTexture(GameObject go, bool isOpen)
    {
        if (go == null || go.transform == null)
            return;

        string backgourndImgName = string.Empty;
        MeshRenderer meshRender = go.transform.GetComponent<MeshRenderer>();
        String texName = meshRender.material.name;
        String filename = texName.Split(new Char[] { '_' }, 2)[0];
        filename = filename.Split(new Char[] { ' ' }, 2)[0];

        if (isOpen)
        {
            backgourndImgName += filename;
        }
        else
        {
            backgourndImgName = backgourndImgName + filename + "_gray";
        }

        string texturename = SysInfosVars.GetPNGFileName(backgourndImgName);
        Texture2D tex = ResourceModule.LoadAsset<Texture2D>(texturename, ResType.T_UIDynamicTexture);
        meshRender.material.mainTexture = tex;
        go.transform.GetChild(1).gameObject.SetActive(isOpen);
    }

    /// <summary>
    /// Always uses the coloured texture; only the tip follows isOpen. MainCityData.BangPaiBtn must
    /// not be null.
    /// </summary>
    public void SetBangPaiTip(bool isOpen)
    {
        updateMaterialTexture(MainCityData.BangPaiBtn, true);
        MainCityData.BangPaiBtn.transform.Find("Tip").gameObject.SetActive(isOpen);
    }

    #endregion

    #region 按钮回调
    /// <summary>
    /// Bound in AddEventListener to open the GM window, but hidden in AddReference.
    /// </summary>
    GameObject btnCheat;

    /// <summary>
    /// Opens the level chapter window. It is used by the main-line button and as the fallback for
    /// unnamed scene hits.
    /// </summary>
    public void _FightBtnOnClick(GameObject go)
	{
		AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter,1);
    }

    private void _HuoDongBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_7DaySIGNIN, 1);
    }

    /// <summary>
    /// Returns after the unlock check fails; passing true lets the check show its own message.
    /// Before asking the server to enter the JiangHu space, it requests QiYu data when that data is
    /// still missing.
    /// </summary>
    private void OnClickJiangHuLobby(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_WORLD, true)) return;
        CheckRequestQiYuInfo();

        PlayerCellInvoker.OnRequestEnterMSpace(Player.LocalPlayer, (uint)ConstValue.JiangHuSpaceID.Value);

    }

    /// <summary>
    /// Requests QiYu task data only when the player has QiYu points but no QiYu ID yet.
    /// </summary>
    public void CheckRequestQiYuInfo()
    {
        //奇遇数据为0 待传
        if (Player.LocalPlayer.Property.QiYuID == 0 && Player.LocalPlayer.Property.QiYuPoint != 0)
        {
            HayDebug.LogError("PlayerReqQiYuTask");
            PlayerCellInvoker.PlayerReqQiYuTask(Player.LocalPlayer);
        }
    }


    /// <summary>
    /// The rank window is opened first and then set to the level ranking at index 0, so the window
    /// is already open when SetData is called.
    /// </summary>
    void _PaiHangBangBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_RANK, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_RANK, 1);
        AllWndInstance.Instance.RankWndInstance.SetData(UIRankWnd.GameRankTypeEnum.GAME_RANK_TYPE_LEVEL, 0);

    }

    void _CheatButtonClick(GameObject go)
    {
        AllWndInstance.Instance.GMWndInstance.SwicthState();
    }

    void _JiuGuanBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_WINE_SHOP, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_DrawCard, 1);

        // Opens the draw-card window with no preselected draw type.
        AllWndInstance.Instance.DrawCardWndInstance.SetData(UIDrawCardWnd.DrawCardType.DrawCardType_NONE);
    }

    void _JingJiChangBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ARENA, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_PVP, 1);
    }

    void _ShiLianBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_CRAFT_BATTLE, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE, 1);
    }


    /// <summary>
    /// Collects hang rewards if a previous collection time exists and that time plus
    /// MinHangReveiveInterval*60*100 is earlier than now. With an interval of 10, for example, the
    /// threshold is last time + 60000. When the last time is 0 or the interval has not passed, the
    /// player is sent to the display space of the current hang config instead.
    /// </summary>
    void _GuaJiBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HOLD_OFF, true)) return;
        long now = ViTimerInstance.Time1970;
        if (Player.LocalPlayer.Property.HangLastReceiveTime != 0 && (ConstValue.MinHangReveiveInterval.Value * 60 * 100 + Player.LocalPlayer.Property.HangLastReceiveTime) < now)
        {
            PlayerCellInvoker.PlayerRequestReceiveHangItems(Player.LocalPlayer);
        }
        else
        {
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)ViSealedDB<HangStruct>.Data((int)Player.LocalPlayer.Property.CurrentHangID).ShowSpace);
        }
    }

    /// <summary>
    /// Above level 15, an analytics event is sent before the activity window opens with no
    /// preselected activity type.
    /// </summary>
    void _JiangHuBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_ACTIVITY_FIGHT_BOSS, true)) return;

        if (Player.LocalPlayer.Level > 15)
        {
            TalkingDataGA.OnEvent("2018");
        }


        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY, 1);
        AllWndInstance.Instance.ActivityWndWndInstance.SetData(ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_NONE);
    }

    void _TieJiangPuBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true)) return;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_TIE_JIANG_PU, 1);
    }

    /// <summary>
    /// defaultShopType is set before the window opens so the store starts on the normal shop.
    /// </summary>
    void _JiShiBtnOnClick(GameObject go)
    {
        ShopType shoptype = ShopType.MARKET_SHOP_TYPE_NORMAL;
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(AllWndInstance.Instance.ArenaStoreWndInstance.GetLimitType(shoptype), true)) return;
        AllWndInstance.Instance.ArenaStoreWndInstance.defaultShopType = shoptype;
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ARENASTORE, 1);
    }

    /// <summary>
    /// Faction entry goes through the union window's own main-panel entry, not through TryOpenWnd.
    /// </summary>
    void _BangPaiBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FACTION, true)) return;
        AllWndInstance.Instance.UIUnionWndInstance.UseMainPanelEnter();
        return;
    }

    /// <summary>
    /// Opens the seven-day activity window and plays its UI sound on the UI3 volume channel at full
    /// volume.
    /// </summary>
    void _SevenDaysBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_SEVENDAYS_ACTIVITY, 1);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)SoundNameType.QI_RI_KUANG_HUAN], (int)SoundVolumType.UI3, 1.0f);
    }

    void _NewSystemGuideBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_NEWSYSTEMGUIDANCE, 1);
    }


    /// <summary>
    /// Truncates to count characters and appends "..."; for example, ("abcdef", 3) gives "abc...".
    /// Strings no longer than count come back unchanged.
    /// </summary>
    private string _GetSubStr(string original, int count)
    {
        if (original.Length > count)
        {
            return original.Substring(0, count) + "...";
        }
        return original;
    }

    /// <summary>
    /// These property callbacks forward to PlayerInfoComponent, which must already be set by
    /// AddReference.
    /// </summary>
    void _OnFollowServantIdCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        PlayerInfoComponent.OnFollowServantIdCallBack(eventID, node, oldObject);
    }

    void _OnRoleNameUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        PlayerInfoComponent.OnRoleNameUpdateCallBack(eventID, node, oldObject);
    }

    void _OnVIPLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        PlayerInfoComponent.OnVIPLevelUpdateCallBack(eventID, node, oldObject);
    }

    void _OnTeamLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
    	PlayerInfoComponent.OnTeamLevelUpdateCallBack(eventID, node, oldObject);
    }

    /// <summary>
    /// A change to the first-recharge received flag only refreshes whether the top-right
    /// first-charge button is shown.
    /// </summary>
    void _OnFirstRechargeRewardStateUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        TopRightBtnComponent.UpdateFirstChargeButtonShowState();
    }

    /// <summary>
    /// Clears the month sign-in window's close delegate before destroying that resident window.
    /// </summary>
    void _CloseMonthSignWnd()
    {
        AllWndInstance.Instance.MonthSignInWndInstance.Comp.SetCloseDele(null);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN);
    }

    /// <summary>
    /// Pairs festival buttons with server entries by index. With 3 buttons and 2 entries, buttons 0
    /// and 1 get data and button 2 is hidden. Entries beyond the number of buttons are ignored.
    /// </summary>
    public void OnResponePlayerRechargeFestivalData(List<RechargeFestivalProperty> RechargeFestivalPropertyList)
    {
        for (int i = 0; i < ActivityFestivalBtnComponentList.Length; i++)
        {
            if (i < RechargeFestivalPropertyList.Count)
            {
                ActivityFestivalBtnComponentList[i].OnResponePlayerRechargeFestivalData(RechargeFestivalPropertyList[i]);
            }
            else
            {
                ActivityFestivalBtnComponentList[i].gameObject.SetActive(false);
            }
        }
    }

    #endregion
}
