/*
 * Runs the client's per-frame loop and the long setup and scene-change sequences that span many
 * frames: resource check and update, system initialisation, challenge and lobby entry and exit,
 * and fight-result reporting. Update forwards every frame to cGameChiefDispatcher.MainLoop and
 * handles the Escape key. Each public Start* method starts a private coroutine on this component,
 * so the work is spread over frames with yields between steps. Progress goes to the logo window or
 * ResourceLoadWnd, and timings are measured from the shared recordStatTime. Static fields such as
 * cGameChiefDispatcher.mSellteMode and m_HasEndStore carry state between the result, settle and
 * exit flows.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Script.Game;

/// <summary>
/// Every coroutine here runs on this component, so disabling or destroying its GameObject stops any
/// flow partway through. The Start* wrappers return at once and give the caller no completion
/// signal.
/// </summary>
public class cGameChiefDispatcherHelper : MonoBehaviour {
    private void Update() {
        // MainLoop runs before the Escape check, so the dispatcher has already advanced this frame
        // when the quit flow starts.
        cGameChiefDispatcher.Instance.MainLoop();//游戏主循环    
        // 退出应用逻辑
        if (Input.GetKeyDown(KeyCode.Escape)) {

            // The analytics event is sent before any quit UI appears, so it is recorded even if
            // the player then cancels.
            TalkingDataGA.OnEvent("5");

            // When the SDK channel supplies its own exit dialog, that dialog replaces the in-game
            // alert completely and HandleQuitRequest is not involved.
            bool result = SDKManager.Instance.IsChannelHasExitDialog();
            if (result) {
                SDKManager.Instance.SDKExit();
            } else {
                // The resident alert window is activated before SetData is called on its instance,
                // so the data lands on a live window.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
                // Title, body and button text are looked up by id in the UITextStruct table.
                // HandleQuitRequest is the callback, no callback data is passed, and the alert is
                // given the top-most priority value.
                AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(107381).Name, ViSealedDB<UITextStruct>.Data(107382).Name, 3, HandleQuitRequest, null, ViSealedDB<UITextStruct>.Data(101390).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost);
            }
        }
    }

    /// <summary>
    /// Callback for the quit alert. Only the OK result ends the game through GameEnd. Any other
    /// action value returns without doing anything, so the game keeps running. callBackData is not
    /// read.
    /// </summary>
    private void HandleQuitRequest(int action, System.Collections.ArrayList callBackData = null) {
        if (action == (int)E_DIALONGRESULT.DIALONGRESULT_OK) {
            cGameChiefDispatcher.Instance.GameEnd();
        }
    }

    // 游戏初始化开始后的系统初始化与资源加载

    #region 资源加载与系统初始化整体流程控制	

    /// <summary>
    /// SystemInit total step.
    /// </summary>
    public static readonly int SystemInitTotalStep = 20;

    /// <summary>
    /// Config data load total step.
    /// </summary>
    public static readonly int ConfigDataLoadTotalStep = 5;

    /// <summary>
    /// The config data load step time delta.
    /// </summary>
    public static readonly float ConfigDataLoadStepTimeDelta = 0.2f;

    /// <summary>
    /// 开启异步资源检查更新流程	
    /// </summary>
    public void StartAsyncResCheckAndUpdate() {
        // Runs the check, update and misc phases as one coroutine. Calling this twice would start
        // two sequences that both drive the same logo bar.
        this.StartCoroutine(AsyncResCheckAndUpdate());
    }

    /// <summary>
    /// 开启异步vib2文件流加载
    /// </summary>
    public void StartAsyncLoadVibStream() {
        // Runs synchronously rather than as a coroutine. The logo bar is reset and the dispatcher
        // is told the load has completed before this call returns.
        this.AsyncLoadVibStream();        
    }

    /// <summary>
    /// 开启系统初始化流程
    /// </summary>
    public void StartSystemInitProcess() {
        // The started coroutine first waits for the dispatcher to leave SYSINITENTER, so it can be
        // started while that state is still active.
        this.StartCoroutine(SystemInitProcess());
    }

    /// <summary>
    /// 开始挑战场景的离场流程
    /// </summary>
    public void StartChallengeSellteProcess() {
        // The settle flow is a single frame: every step runs on the first frame, and one yield
        // ends the coroutine.
        this.StartCoroutine(ChallengeSellteProcess());
    }

    /// <summary>
    /// 开启挑战场景的进场流程
    /// </summary>
    public void StartChallengeModeEnterProcess() {
        // Starts staged challenge loading. Each stage adds to ResourceLoadWnd, and the last stage
        // destroys WND_ResourceLoad.
        this.StartCoroutine(ChallengeModeEnterProcess());
    }

    /// <summary>
    /// 开启挑战场景的退出流程
    /// </summary>
    public void StartChallengeModeExitProcess() {
        // The exit flow takes at least 2.5 seconds, because every settle mode plays a result
        // effect followed by a 2.5-second wait. It can take longer while polling for the store
        // flag and the chapter movie.
        this.StartCoroutine(ChallengeModeExitProcess());
    }

    /// <summary>
    /// 开启江湖场景的进场流程
    /// </summary>
    public void StartJiangHuLobbyModeEnterProcess() {
        // Unlike challenge entry, no stage of the lobby entry is wrapped in try/catch. An
        // exception ends the coroutine, and the later stages, including closing the loading
        // window, do not run.
        this.StartCoroutine(JiangHuLobbyModeEnterProcess());
    }

    /// <summary>
    /// 开启江湖场景的退出流程
    /// </summary>
    public void StartJiangHuLobbyModeExitProcess() {
        // Runs over two frames: teardown on the first, then result windows and lobby window
        // cleanup on the second.
        this.StartCoroutine(JiangHuLobbyModeExitProcess());
    }

    /// <summary>
    /// 异步资源检查更新流程	
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator AsyncResCheckAndUpdate() {
        // 开始检查
        ResListChecker.instance.StartChecking();

        // 检查是否结束
        while (!ResListChecker.instance.isDone) {
            // 设置进度条
            AllWndInstance.Instance.LogoWndInstance.SetPercent(ResListChecker.instance.progress * 1000.0f);

            // 设置进度条描述
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ResListChecker.instance.description);
            
            // The loop polls once per frame, and progress is multiplied by 1000 to match the scale
            // SetPercent gets throughout this class. Each phase is waited out completely before
            // the next is started, so updating never begins while checking is still running.
            yield return null;
        }

        // 开始更新资源
        ResUpdater.instance.StartUpdating();

        // 更新是否结束
        while (!ResUpdater.instance.IsDone) {
            // 设置进度条
            AllWndInstance.Instance.LogoWndInstance.SetPercent(ResUpdater.instance.TotalDownloadProgress * 1000.0f);

            // 设置进度条描述
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ResUpdater.instance.updateDescription);
            // While downloading, the bar shows the updater's own TotalDownloadProgress, not a
            // running total across phases.
            yield return null;
        }

        // 开始杂项资源的更新处理（如果需要，由MiscUpdater自动处理，但一般情况为已经处理过）
        MiscUpdater.instance.HandleMiscProcess();

        // 等待杂项资源处理完成
        while (!MiscUpdater.instance.isDone) {
            // 设置进度条
            AllWndInstance.Instance.LogoWndInstance.SetPercent(MiscUpdater.instance.updateProgress * 1000.0f);

            // 设置进度条描述
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(MiscUpdater.instance.updateDescription);

            // Same polling pattern for the misc phase. HandleMiscProcess is called
            // unconditionally, and if MiscUpdater is already done the loop exits without yielding.
            yield return null;           
        }

        // 记录杂项处理时间
        float costTime = Time.realtimeSinceStartup - cGameChiefDispatcher.Instance.recordStatTime;
        // Elapsed time is stored in tenths of a second, truncated. For example, 3.47 s since
        // recordStatTime is sent as "34".
        StatManager.RecordMainStatData("AsyncResCheckAndUpdate", string.Empty, ((int)(costTime * 10.0f)).ToString());
        // recordStatTime is moved to now, so the next measured phase (system initialisation)
        // counts from this point rather than from the earlier mark.
        cGameChiefDispatcher.Instance.recordStatTime = Time.realtimeSinceStartup;

        // 触发初始化开始事件进入系统初始化流程            	
        cGameChiefDispatcher.Instance.InitGameSystem();

        // Auto-login is tried only after InitGameSystem has been triggered, and only when an SDK
        // is present, the auto-login flag is set and the player is not logged in yet.
        if (SDKManager.Instance.HasSdk() && SDKManager.Instance.mIsNeedAutoLogin && !SDKManager.Instance.IsLogin())
        {
            SDKManager.Instance.AutoLogin();
        }
    }

    /// <summary>
    /// 异步加载VIB2文件流
    /// </summary>
    private void AsyncLoadVibStream() {
        // A fresh loading pass is started on the logo window and the loading text is shown before
        // completion is reported to the dispatcher.
        AllWndInstance.Instance.LogoWndInstance.StartNewLoading();
        AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ViSealedDB<UITextStruct>.Data(107384).Name);       
        cGameChiefDispatcher.Instance.OnAsyncLoadVibStreamCompleted();
    }

    /// <summary>
    /// 系统初始化流程
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator SystemInitProcess() {
        // Waits frame by frame while the dispatcher is still in SYSINITENTER. In Unity, yield
        // return 0 waits one frame, the same as null.
        while (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.SYSINITENTER) {
            yield return 0;
        }

        // _initStep drives the bar: the shown value is _initStep * 1000 / (20 + 5), which is 40
        // per step.
        int _initStep = 0;

        // While the skill config data is still loading, the counter goes up every 0.2 s but is
        // clamped to 5. After about 1 s the bar holds at 5 * 40 = 200 until the flag turns true.
        // If the flag is already set, the loop body never runs.
        while (!DataInitFlag.SkillConfigDataIsInitalization) {
            _initStep++;
            _initStep = Mathf.Clamp(_initStep, 0, cGameChiefDispatcherHelper.ConfigDataLoadTotalStep); // 锁进度条，配置表较大先安抚玩家，在本地执行的进度条只有3秒
            AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
            yield return new WaitForSeconds(cGameChiefDispatcherHelper.ConfigDataLoadStepTimeDelta);
        }

        // The counter is forced to 5, so the steps after loading start from the same value whether
        // the wait loop ran zero times or many.
        _initStep = cGameChiefDispatcherHelper.ConfigDataLoadTotalStep;
        // Uses the value, then increments it: the bar shows 5 * 40 = 200 and the counter becomes 6
        // for the next step.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;



        // From here, each group of Init calls is followed by a yield, so at least one frame is
        // drawn between managers. The order below is the order the managers are brought up, and
        // the login state is entered only after all of them.
        VectrosityModuleManager.Instance.Init();
        BuffControllerContextManager.Instance.Init();
        yield return null;

        // Every step reads the counter, then increments it. This line shows 6 * 40 = 240, the next
        // shows 280, and so on. The clamp keeps every value within 0–1000 once the computed value
        // passes 1000.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        SkillControllerContextManager.Instance.Init();


        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;


        cCharacterManager.Instance.Init();
        SkillSelectHandlerManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));

        yield return null;


        AIContextManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        // This step only advances the bar. No manager is initialised between these two yields.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        cInputSystem.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        cInputCommandDist.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        FsmGlobalVariableSync.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DynamicObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        SceneLogicObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DynamicEffectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DynamicSkillAttackObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DynamicSkillLogicObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        LineEffectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        AnimatorEffectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        HitedColorEffectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        TimeEffectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DummyObjectModuleManager.Instance.Init();
        CommonHelperObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        CharacterWeaponManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        UseInputFlagManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        DropItemObjectCreater.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));

        yield return null;

        DropItemObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        // 资源模块预加载模块初始化
        ChallengePreLoadingModule.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        JiangHuLobbyPreLoadingModule.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        MainCityPreLoadingModule.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        TowerPreLoadingModule.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        RemotePlayerManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        SceneFlagObjectManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        AIDecisionManager.Instance.Init();
        SpaceSectionUnitManager.Instance.Init();
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp(_initStep++ * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        FormationManager.Instance.Init();
        AttributeDicManager.Instance().Init();
        ManualAutoPlayModuleManager.Instance.Init();
        LevelMainLogicModule.Instance.Init();
        // The last step computes the bar from the total itself, (20 + 5) * 1000 / 25 = 1000, so
        // the counter plays no part.
        AllWndInstance.Instance.LogoWndInstance.SetPercent(Mathf.Clamp((cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep) * 1000.0f / (cGameChiefDispatcherHelper.SystemInitTotalStep + cGameChiefDispatcherHelper.ConfigDataLoadTotalStep), 0.0f, 1000.0f));
        yield return null;

        // Two yields in a row leave an extra frame between the final Init calls and opening the HP
        // window.
        yield return null;

        // 打开UI主界面
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HP);

        // 触发系统初始化完成事件进入游戏主界面
        cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGINSTATE);

        //记录初始化完成所用的时间
        float costTime = Time.realtimeSinceStartup - cGameChiefDispatcher.Instance.recordStatTime;
        // Recorded after the switch to LOGINSTATE, so the value covers everything since
        // recordStatTime was last set, including the state switch, in tenths of a second.
        StatManager.RecordMainStatData("SystemInitProcessTime", string.Empty, ((int)(costTime * 10.0f)).ToString());
        cGameChiefDispatcher.Instance.recordStatTime = Time.realtimeSinceStartup;
    }

    #endregion 资源加载与系统初始化整体流程控制	

    #region 挑战场景切换整体流程控制	

    /// <summary>
    /// 挑战场景的离场流程
    /// 离场流程主要限制在C#主控逻辑的优化上面，对原有FSM状态机主要动作优化为等待模式，且不结束FSM动作
    /// 为防止卡顿，需要特别注意IO相关和其它概率性卡顿问题
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator ChallengeSellteProcess() {
        //只对场景尚未释放的切场景方式中处理
        if (SceneBGMusicController.Owner != null && SceneBGMusicController.Owner.activeSelf) {
            // Only an active music owner is turned off. A null or already inactive owner is left
            // as it is.
            SceneBGMusicController.Owner.SetActive(false);
        }

        bool _preHasDeadAction = SceneLogicObjectManager.PlayingDeadAction;

        // A manual character that is still moving is stopped through its AI-command path before
        // the settle starts.
        if (cCharacterManager.Instance.Manual != null && cCharacterManager.Instance.Manual.IsMove) {
            cCharacterManager.Instance.Manual.TerminateMove_AICommand();
        }

        // Time scale is forced back to 1 before settling, because CorotineRadialEffect and
        // WaitforSendMessage set it to 0.1 and may still be mid-effect.
        Time.timeScale = 1.0f;
        cGameChiefDispatcher.Instance.StartChallengeSellte();

        cCharacterManager.Instance.SetEndPauseAllAniAndEffect();

        yield return null;
    }


    /// <summary>
    /// 开启挑战场景的进场流程
    /// 进场流程和离场流程一样，会存在一定的切换性能卡顿，设计者和程序应该进行一定的优化
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator ChallengeModeEnterProcess() {            
        // Logs a zero-duration marker at the start of loading. currentTime is the base for the
        // stage timings that follow.
        StatManager.RecordLoadingDetailTime("load_ChallengeModeEnterProcess", 0);
        float currentTime = Time.realtimeSinceStartup;
        float loadingMaxStep = 0;

        // Each stage sits in its own try/catch, which sends the exception message to
        // StatManager.RecordLoadingError with a stage tag and lets loading move on instead of
        // ending the coroutine.
        try {
            // The HUD is reset only when its component exists: HP display is switched on, then the
            // HP window's Destroy and ClearHideBloodBar run in that order.
            if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null) {
                AllWndInstance.Instance.HPWndWndInstance.HudComp.SetHPActive(true);
                AllWndInstance.Instance.HPWndWndInstance.Destroy();
                AllWndInstance.Instance.HPWndWndInstance.ClearHideBloodBar();
            }

            //设置ui环境
            if (GameWorld.Instance.IsRoundFightBattle()) {
                // Round-fight battles get the score window and faction copy spaces get the
                // completion window. Other space types get neither.
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND);
            } else if (GameWorld.Instance.IsFactionCopySpace()) {
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
            }

            //为兼容旧的资源加载方式（多个Controller），此处表现除了在LevelMainLogic里面初始化的UI以外，用于控制场景UI的C#类就放这个地方（之前PDA都放这儿的）
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);
            // The dialog window is activated and then hidden at once, so it exists but is not
            // visible when the level starts.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
            AllWndInstance.Instance.DialogWndInstance.Hide();

            // loadingMaxStep is the second argument to AddPercent and rises each stage: 92%, 93%,
            // 94%, 96%, 98%, 99% and 100% of MaxProcessPercent. The increments added across the
            // seven stages sum to 10%.
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.92f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep); //修改优化为局部坐标的方式
        } catch (Exception e) {
            StatManager.RecordLoadingError("load_BattleWND:" + e.Message);
        }

        // One frame passes after the UI stage whether or not it threw.
        yield return null;

        //加载Controller,此处为兼容旧的资源加载方式
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.93f;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        {
            // The controller name is built from the space id, so space 305 loads
            // "LevelController_305". This call is not inside a try block, so an exception here
            // ends the coroutine.
            LevelMainLogicModule.LoadLevelController("LevelController_" + GameWorld.Instance.SpaceID);

            yield return null;
            // currentTime still holds the method's start time here, so load_LevelController also
            // includes the UI stage.
            StatManager.RecordLoadingDetailTime("load_LevelController", Time.realtimeSinceStartup - currentTime);
        }

        //设置任务追踪
        currentTime = Time.realtimeSinceStartup;
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.94f;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        {
            try {
                // Syncing started here is stopped by StopSyncData in both exit flows, so entry and
                // exit stay paired. A camera mode is also chosen before the map is marked loaded.
                FsmGlobalVariableSync.Instance.StartSyncData();
                SceneLogicObjectManager.Instance.HashLogicObject(string.Empty);
                cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.CHALLENGEMODE;
            } catch (Exception e) {
                StatManager.RecordLoadingError("load_StartSyncData:" + e.Message);
            }
            yield return null;
            StatManager.RecordLoadingDetailTime("load_StartSyncData", Time.realtimeSinceStartup - currentTime);
        }

        //加载对应挑战场景的资源，这里包含大多数IO相关卡顿问题
        currentTime = Time.realtimeSinceStartup;
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.96f;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        {
            try {
                // The follow angle comes from the space table row for MapID, with CaneraAngle
                // divided by 100, so a stored 4500 gives 45. A missing row leaves the angle
                // unchanged.
                SpaceStruct kSpaceConfigInfo = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);
                if (kSpaceConfigInfo != null) {
                    cMainCameraManager.Instance.SetChallengeCameraFollowAngle(kSpaceConfigInfo.SpaceView.CaneraAngle / 100f);
                }

                // Map resources are reported complete for the dispatcher's scene, cast to uint,
                // before the player is given main-controller state.
                GameWorld.Instance.Scene.OnMapResLoadComplete((uint)(cGameChiefDispatcher.Instance.Scene));
                if (cCharacterManager.Instance.Player != null) {
                    cCharacterManager.Instance.Player.MainControllerState = true;
                }

                cMainCameraManager.MainCamera.clearFlags = CameraClearFlags.Color;

            } catch (Exception e) {
                StatManager.RecordLoadingError("load_MapResLoadComplete:" + e.Message);
            }

            yield return null;

            StatManager.RecordLoadingDetailTime("load_MapResLoadComplete", Time.realtimeSinceStartup - currentTime);
        }

        //场景构造准备工作，主要注意MMO和LOGIN场景的特殊性，MMO场景不处理，LOGIN场景需要增加属性等逻辑		
        currentTime = Time.realtimeSinceStartup;
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.98f;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        {
            try {
                // ENTER_StateFinished runs before the player switches to challenge mode. Both
                // calls share one try block, so if the first throws, the switch is skipped as
                // well.
                cGameChiefDispatcher.Instance.ENTER_StateFinished();

                if (cCharacterManager.Instance.Player != null) {
                    cCharacterManager.Instance.Player.SwitchToChallengeMode();
                }
            } catch (Exception e) {
                StatManager.RecordLoadingError("load_SwitchToChallengeMode:" + e.Message);
            }
            yield return null;
            StatManager.RecordLoadingDetailTime("load_SwitchToChallengeMode", Time.realtimeSinceStartup - currentTime);
        }

        //播放场景背景音乐处理
        currentTime = Time.realtimeSinceStartup;
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.99f;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        {
            try {
                // Music plays only if the owner object exists and carries a
                // SceneBGMusicController. ChallengeSellteProcess deactivates this same owner on
                // the way out.
                if (SceneBGMusicController.Owner != null) {
                    SceneBGMusicController _controller = SceneBGMusicController.Owner.GetComponent<SceneBGMusicController>();
                    if (_controller != null) {
                        _controller.PlayMusic();
                    }
                }
            } catch (Exception e) {
                StatManager.RecordLoadingError("load_PlayMusic:" + e.Message);
            }
            yield return null;
        }

        {
            // currentTime is not reset for this block, so the load_GlobalExecAI time also covers
            // the music stage.
            try {
                //设置第一人称摄像机方向
                cMainCameraManager.VictoryMovieIsProcess = false;
                if (cCharacterManager.Instance.Player != null) {
                    // The camera direction value is the hero position HeroPosDAL returns for the
                    // player's ID.
                    cCharacterManager.Instance.Player.HeroPos = HeroPosDAL.Instance.GetPosByHeroID(cCharacterManager.Instance.Player.ID);
                }

                //给与战斗的人物AI权限，此处理应该给与战斗事件的触发
                AIDecisionManager.GlobalExecAI = true;
                cCharacterManager.Instance.ClearDeadMsg();

                //标记关卡开始，开始计算时间
                LevelDataCensus.Instance.Reset();
                // Level statistics are reset and then re-initialised. The time limit comes from
                // the space's fight limit, and the level start event fires last, in that order.
                LevelDataCensus.Instance.Init();
                LevelTimeModule.SetLevelTime(GameWorld.Instance.GetSpaceFightTimeLimit());
                LevelMainLogicModule.LevelStartExecEvent();

                //设置镜头直线动画滤镜
                cMainCameraManager.Instance.DisBlurScene();
            } catch (Exception e) {
                StatManager.RecordLoadingError("load_GlobalExecAI:" + e.Message);
            }
            yield return null;
            StatManager.RecordLoadingDetailTime("load_GlobalExecAI", Time.realtimeSinceStartup - currentTime);
        }

        //关闭加载界面
        currentTime = Time.realtimeSinceStartup;
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 1.0f;
        // The last stage raises the second AddPercent argument to the full MaxProcessPercent and
        // then destroys the loading window.
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        {
            try {
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
            } catch (Exception e) {
                StatManager.RecordLoadingError("load_CloseResourceWnd:" + e.Message);
            }
            yield return null;
        }

        // Loading time is logged against the space id in tenths of a second, measured from
        // recordStatTime, which this method never updates.
        StatManager.RecordMainStatData("ChallengeLoadingEnd", GameWorld.Instance.SpaceID.ToString(), ((int)((Time.realtimeSinceStartup - cGameChiefDispatcher.Instance.recordStatTime) * 10.0f)).ToString());
    }

    /// <summary>
    /// 挑战场景的退出流程
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator ChallengeModeExitProcess() {
        // All teardown runs in the first frame: syncing stops, the window manager switches its
        // primary state, logic objects, death messages and attack objects are released, input
        // flags are hidden, and enemy entities and the NPC list are cleared. Characters are then
        // set idle.
        cMainCameraManager.MainCamera.clearFlags = CameraClearFlags.Color;
        FsmGlobalVariableSync.Instance.StopSyncData();
        cWndManager.Instance.SwitchPrimaryState();
        SceneLogicObjectManager.Instance.ReleaseAllLogicObject();
        cCharacterManager.Instance.ClearDeadMsg();
        DynamicSkillAttackObjectManager.Instance.ClearAllDynamicAttackObjects();
        // 燎原之火场景退出时没有释放火焰、移动标记，直接点挑战按钮会导致显示异常
        UseInputFlagManager.HideDrogMove();
        UseInputFlagManager.HideMoveTargetFlag();
        UseInputFlagManager.HideAttackFlag();
        UseInputFlagManager.HideAllFlag();
        UseInputFlagManager.HideDrogFlag();
        UseInputFlagManager.HideFirePos();
        UseInputFlagManager.HideJiHuo();
        GameEntityManager.ClearEnemyEntity();
        LocalPlayerControler.Instance.ClearNPCList();

        cCharacterManager.Instance.StopToIdle();

        yield return null;

        //关闭剩余时间
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BOSSINFO);
        yield return null;

        //清理自定义材质球的飘字
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);
        yield return null;

		// The HP window is hidden and destroyed one frame after the damage text window is
		// deactivated.
		AllWndInstance.Instance.HPWndWndInstance.Hide();
		AllWndInstance.Instance.HPWndWndInstance.Destroy();

        yield return null;

        // Time scale returns to 1 before the result effects because WaitForSeconds counts scaled
        // time. At 0.1, the 2.5-second waits below would take 25 real seconds.
        Time.timeScale = 1.0f;

        // The battle window is told the battle finished, and its data layer is reset one frame
        // later.
        AllWndInstance.Instance.BattleWndInstance.FinishBattle();

        yield return null;
        UIBattleWndDAL.Instance.Reset();


        // The union copy completion window is destroyed here if it is open. The faction copy
        // branch below checks again after its effect.
        if (AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen()) {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
        }
        
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND);

        // Thirteen modes, including CHALLENGE_STORE, count as a win for the end effect.
        // CHALLENGE_WORLD_BOSS and CHALLENGE_FACTION_COPY have their own branches, and every other
        // mode gets the failure effect.
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY 
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY
			|| cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_MENTAL_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_STORE
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_NPC_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ROUND_VICTORY
            || cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY) {
            //胜利
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
            // Every branch shows one effect for 2 s, plays a UI sound and waits 2.5 s before the
            // shared effect window is destroyed below.
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleEnd", 0f, 2f);
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[41], 150, 1f);
            yield return new WaitForSeconds(2.5f);
        } else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WORLD_BOSS) {
            //世界boss胜利
            if (LevelMainLogicModule.mIsTimeOut) {
                //时间到了失败
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                // In world boss fights the time-out flag picks the effect. A time-out uses the
                // same effect and sound as an ordinary time-out failure, and otherwise the boss
                // end effect plays with the victory sound index.
                AllWndInstance.Instance.EffectInstance.PlayEffect("Effect_zhandouchaoshi", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[42], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            } else {
                //boss失败
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                AllWndInstance.Instance.EffectInstance.PlayEffect("UI_Boss_BattleEnd", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[41], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            }
        } else if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY) {
			//帮派副本
			if (LevelMainLogicModule.mIsTimeOut) {
                //时间到了失败
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                // For faction copies both outcomes use the same effect. Only the sound index
                // changes: 42 on time-out and 41 otherwise.
                AllWndInstance.Instance.EffectInstance.PlayEffect("UI_Boss_BattleEnd", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[42], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            } else {
                //boss失败
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                AllWndInstance.Instance.EffectInstance.PlayEffect("UI_Boss_BattleEnd", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[41], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            }

			// Closed here only if it is still open after the wait.
			if(AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen())
			{
				cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
			}
		} else {
            //失败
            if (LevelMainLogicModule.mIsTimeOut) {
                //时间到了失败
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                AllWndInstance.Instance.EffectInstance.PlayEffect("Effect_zhandouchaoshi", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[42], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            } else {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);
                AllWndInstance.Instance.EffectInstance.PlayEffect("Effect_zhandoushibai", 0f, 2f);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[42], 150, 1f);
                yield return new WaitForSeconds(2.5f);
            }
        }

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);

        // Polls every 0.1 s while m_HasEndStore is set. WaitforSendMessage clears this flag when
        // the result is a loss.
        while (cGameChiefDispatcher.m_HasEndStore) {
            yield return new WaitForSeconds(0.1f);
        }

        //过完章节再出结算界面
        if (LevelMainLogicModule.IsEndChapter && LevelConditionManager.LevelIsVictory) {
            // InChapterMovie is set before the splash opens, so the wait below holds until it
            // turns false. The chapter number uses integer division, (MapID + 100) / 100: MapID
            // 305 gives 4, and Chapter_4 is saved as 1 in PlayerPrefs.
            AllWndInstance.Instance.SplashWndInstance.InChapterMovie = true;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPLASH_WND);
            AllWndInstance.Instance.SplashWndInstance.SetData((cGameChiefDispatcher.MapID + 100) / 100);
            PlayerPrefs.SetInt("Chapter_" + ((cGameChiefDispatcher.MapID + 100) / 100).ToString(), 1);
        }

        // Polls every 0.1 s until InChapterMovie is false. If the flag is already false, there is
        // no wait.
        while (AllWndInstance.Instance.SplashWndInstance.InChapterMovie) {
            yield return new WaitForSeconds(0.1f);
        }

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);

        // The Unity object check is false for a null or destroyed controller, so only a live
        // controller is hidden.
        if (LevelMainLogicModule.MainController) {
            LevelMainLogicModule.MainController.gameObject.SetActive(false);
        }

        // After a world space, only the world boss window is destroyed and no result window opens.
        // For other spaces, a mode with no case below also opens no window.
        if (GameWorld.Instance.LastSpaceIsWorld()) {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WORLDBOSS);
        } else {
            //结算界面
            switch (cGameChiefDispatcher.mSellteMode) {
                // Both win and fail results against lobby NPCs use the generic battle result
                // window.
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_NPC_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_NPC_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY:
				// A tower victory opens the result window only when the stored tower result says
				// the fight was won.
				if (AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.FightResult == (int)E_BATTLERESULT.BATTLERESULT_WIN)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
				}
                    break;
				case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL:
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
					AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
					break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENABESTRANK);
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_MENTAL_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_MENTAL_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_STORE:
                    // Store results are shown only outside the big space, and the result type is
                    // set before the window opens.
                    if (!GameWorld.Instance.IsInBigSpace()) {
                        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_STORE);
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    }
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_FAIL:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JIANGHU_HERO_VICTORY:

                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();

                    break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;
                //武道会挑战奖励
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_VICTORY:
                    // Reward data is passed only when the WuDaoHui window has a reward list, but
                    // the result window opens either way.
                    List<RewardItems> reward = AllWndInstance.Instance.WuDaoHuiWndInstance.ScreenReward;
                    if (reward != null) {
                        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_WUDAOHUI, reward);
                    }
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;
				case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ROUND_VICTORY:
				case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ROUND_FAIL:
					// Round fights swap the score window for their own result window.
					cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND);
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CLZRESLUT);
					break;
				case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WORLD_BOSS:
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
				break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_VICTORY:
                    AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_DUAL);
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_FAIL:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    // WuDaoHui and dual losses get a fresh BattleRewardData with IsWin false
                    // before the settle data is shown.
                    BattleRewardData data = new BattleRewardData();
                    data.IsWin = false;
                    AllWndInstance.Instance.SportSettleAccountInstance.SetResulteData(data);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;

				case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FACTION_COPY:
					// The calculation-title flag is set before the settle account window is
					// activated and filled.
					AllWndInstance.Instance.SportSettleAccountInstance.NeedShowResultCaculateTitle = true;
					if (AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen())
					{
                        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
					}
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
					AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
					break;
			}
        }

        yield return null;

        //从游戏场景传送回登陆场景
        cGameChiefDispatcher.Instance.EXIT_StateFinished();
        // One frame passes between finishing the exit state and the space transfer or camera
        // shutdown below.
        yield return null;
        // A skipped settle sends the local player to space 1. If PvpWndInstance.battleSelf is set,
        // the arena rank list is cleared first.
        if (cGameChiefDispatcher.mSellteMode == cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_SELLTE_SKIP) {
			if (AllWndInstance.Instance.PvpWndInstance.battleSelf)
			{
				AllWndInstance.Instance.PvpWndInstance.ArenaRankPropertyList = null;
			}
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, 1u);

        } else if (cGameChiefDispatcher.mSellteMode != cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_JUDIAN_EXIT) {
            // For any other mode except CHALLENGE_JUDIAN_EXIT, every camera whose culling mask is
            // not exactly the NGUI layer mask is disabled, so only cameras with that mask keep
            // rendering.
            Camera[] Cams = GameObject.FindObjectsOfType<Camera>();
            foreach (var cam in Cams) {
                if (cam.cullingMask != UnityLayerAndTags.mUnityLayer_NGUI_LayerMask) {
                    cam.enabled = false;
                }
            }
        }
        // These run for every mode at the very end: enemy fire labels are cleared, the scene is
        // blurred, the level clock is stopped and the waypoint window is destroyed.
        UseInputFlagManager.ClearEnemyFireLabel();
        cMainCameraManager.Instance.BlurScene();
        LevelTimeModule.StopLevelTime();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND);
    }

    /// <summary>
    /// 开启江湖场景的进场流程
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator JiangHuLobbyModeEnterProcess() {
        // The lobby uses the same LevelController_<space id> naming as challenge entry.
        LevelMainLogicModule.LoadLevelController("LevelController_" + GameWorld.Instance.SpaceID);
        yield return null;
        // Four AddPercent calls of 7% each, with 0 as the second argument, move the bar by 28%
        // over the lobby entry.
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.07f, 0f);
        FsmGlobalVariableSync.Instance.StartSyncData();
        cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.CHALLENGEMODE;
        if (AllWndInstance.Instance.HPWndWndInstance.HudComp != null) {
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetHPActive(true);
        }
        SpaceStruct kSpaceConfigInfo = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);
        if (kSpaceConfigInfo != null) {
            cMainCameraManager.Instance.SetChallengeCameraFollowAngle(kSpaceConfigInfo.SpaceView.CaneraAngle / 100f);
        }
        GameWorld.Instance.Scene.OnMapResLoadComplete((uint)cGameChiefDispatcher.Instance.Scene);
        cMainCameraManager.MainCamera.clearFlags = CameraClearFlags.Color;
        if (cCharacterManager.Instance.Player != null) {
            cCharacterManager.Instance.Player.MainControllerState = true;
        }
        yield return null;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.07f, 0f);

        // At most one branch runs, checked in this order: stronghold, round, world. The round and
        // world branches both make the camera follow the character.
        if (GameWorld.Instance.LastSpaceIsJudian()) {
            AllWndInstance.Instance.JudianMainWnd.RequestPreviousJudianInfo(true);
        } else if (GameWorld.Instance.LastSpaceIsRound()) {
            cMainCameraManager.SetFlowCharacter(true);
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_CHELUNZHAN);
        } else if (GameWorld.Instance.LastSpaceIsWorld()) {
            cMainCameraManager.SetFlowCharacter(true);
            AllWndInstance.Instance.WorldBossWnd.ReqOpenBoss = true;
            PlayerCellInvoker.ReqWorldBossData(Player.LocalPlayer);
        }

        // The pending direction is acted on once and then reset to TASK_TYPE_NULL below, so the
        // next entry does nothing unless it is set again. For strongholds the player walks to the
        // lowest-level stronghold's NPC, and if there is none nothing moves.
        switch (AllWndInstance.Instance.JiangHuLobbyMainWndInstance.JiangHuDirect) {
            case TaskDirectType.TASK_TYPE_WORLD_BOSS:
                MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_WORLD_BOSS);
                break;
            case TaskDirectType.TASK_DIRECT_JUDIAN:
                JudianStruct judian = JudianManager.Instance.GetLowestLevelJudian();
                if (judian != null) {
                    cCharacterManager.Instance.MainPlayerMoveToNPC((uint)judian.High.NpcID);
                }
                break;
            case TaskDirectType.TASK_DIRECT_STRHONGHOLD_CHAT:
                MissionManager.MovePlayerToNPCType(NPCTypeStruct.NPCType.NPC_TYPE_WUMENGMENGDA);
                break;
        }

        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.JiangHuDirect = TaskDirectType.TASK_TYPE_NULL;
        MissionManager.Instance.QueryWenQuXingTime();
        ChallengeXiaKeManager.Instance.GetStartXiaKeInfo();

        //打开福利
        if (AllWndInstance.Instance.MainWndInstance != null) {
            // Runs only when the main window instance exists.
            AllWndInstance.Instance.MainWndInstance.CheckRequestQiYuInfo();
        }
        yield return null;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.07f, 0f);

        // Same order as challenge entry: state finished first, then the player switches to
        // challenge mode, then music starts.
        cGameChiefDispatcher.Instance.ENTER_StateFinished();

        if (cCharacterManager.Instance.Player != null) {
            cCharacterManager.Instance.Player.SwitchToChallengeMode();
        }

        //播放场景背景音乐处理
        if (SceneBGMusicController.Owner != null) {
            SceneBGMusicController _controller = SceneBGMusicController.Owner.GetComponent<SceneBGMusicController>();
            if (_controller != null) {
                _controller.PlayMusic();
            }
        }
        yield return null;
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.07f, 0f);

        //设置第一人称摄像机方向
        cMainCameraManager.VictoryMovieIsProcess = false;
        if (cCharacterManager.Instance.Player != null) {
            cCharacterManager.Instance.Player.HeroPos = HeroPosDAL.Instance.GetPosByHeroID(cCharacterManager.Instance.Player.ID);
        }

        //给与战斗的人物AI权限，此处理应该给与战斗事件的触发
        AIDecisionManager.GlobalExecAI = true;

        //标记关卡开始，开始计算时间
        LevelMainLogicModule.LevelStartExecEvent();

        // The far clip plane is set to 65 units for the lobby. The challenge entry does not set
        // it.
        cMainCameraManager.MainCamera.farClipPlane = 65.0f;
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
        // Logged under the same "ChallengeLoadingEnd" key as challenge entry, measured from
        // recordStatTime in tenths of a second.
        StatManager.RecordMainStatData("ChallengeLoadingEnd", GameWorld.Instance.SpaceID.ToString(), ((int)((Time.realtimeSinceStartup - cGameChiefDispatcher.Instance.recordStatTime) * 10.0f)).ToString());
    }


    /// <summary>
    /// 开启江湖场景的退出流程
    /// </summary>
    /// <returns>
    /// </returns>
    private IEnumerator JiangHuLobbyModeExitProcess() {
        // Lobby teardown is lighter than the challenge exit: only sync stop, the primary state
        // switch, logic object release and hiding the HP window.
        FsmGlobalVariableSync.Instance.StopSyncData();
        cWndManager.Instance.SwitchPrimaryState();
        SceneLogicObjectManager.Instance.ReleaseAllLogicObject();
        AllWndInstance.Instance.HPWndWndInstance.Hide();
        yield return null;
        Time.timeScale = 1.0f;
        // Result windows open only when neither IsInBigSpace nor IsGuaJi is true. Modes with no
        // case open nothing.
        if (!GameWorld.Instance.IsInBigSpace() && !GameWorld.Instance.IsGuaJi()) {
            switch (cGameChiefDispatcher.mSellteMode) {
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL:
                // WuDaoHui and dual losses show the settle account window with whatever data it
                // already holds. The challenge exit builds a fresh IsWin false entry instead.
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_FAIL:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_ACTIVITY_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_TOWER_VICTORY:
				if (AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.FightResult == (int)E_BATTLERESULT.BATTLERESULT_WIN)
				{
					cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
				}
                    break;
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_AREANA_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_STORE:
                    if (!GameWorld.Instance.IsInBigSpace()) {
                        AllWndInstance.Instance.BattleResultWndWndInstance.SetData(UIBattleResultWnd.BattleResultType.BATTLE_STORE);
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    }
                    break;

                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_VICTORY:
                case cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_FIGHTBOSS_FAIL:
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
                    AllWndInstance.Instance.SportSettleAccountInstance.ShowSettleAccountData();
                    break;
            }
        }
        // This cleanup runs whatever the mode. The lobby main window's child is closed before the
        // window itself is destroyed, followed by the role head and settle account windows.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
        UIBattleWndDAL.Instance.Reset();
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN).CloseChild();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROLEHEAD_WND);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
        yield return null;
    }

    #endregion

    public void StartSendResultMessage() {
        // Result reporting runs as a coroutine because it plays a slow-motion camera push before
        // it sends anything.
        StartCoroutine(WaitforSendMessage());
    }


    public void RadialEffect() {
        // Started and stopped by method name so that the string-based StopCoroutine can find it. A
        // second call cancels a running effect and starts a new one.
        StopCoroutine("CorotineRadialEffect");   //打开关闭死亡镜头效果
        StartCoroutine("CorotineRadialEffect");
    }


    private IEnumerator CorotineRadialEffect() //死亡镜头慢动作
    {
        // At time scale 0.1, the 0.25 s wait below lasts about 2.5 real seconds.
        Time.timeScale = 0.1f;
        Vector3 OldDirection = cMainCameraManager.MainCamera.transform.eulerAngles;
        cMainCameraManager.SetEnableFieldViewAutoFit(false);
        cMainCameraManager.Instance.SetCameraMoveSpeed(30.0f);
        Vector3 OldPos = cMainCameraManager.MainCamera.transform.parent.localPosition;
        // The camera's parent is pushed 4 units along its forward direction with auto
        // field-of-view fitting turned off. The saved local position and the fitting are restored
        // after the wait.
        Vector3 newPos = cMainCameraManager.MainCamera.transform.parent.localPosition + cMainCameraManager.MainCamera.transform.parent.forward * 4.0f;
        cMainCameraManager.Instance.SetCameraRelativelyPosition(newPos);
        RadialBlurAgent radialAgent = cMainCameraManager.MainCamera.transform.GetComponent<RadialBlurAgent>();
        if (radialAgent != null) {
            radialAgent.enabled = true;
        }
        yield return new WaitForSeconds(0.25f);
        cMainCameraManager.Instance.SetCameraRelativelyPosition(OldPos);
        cMainCameraManager.SetEnableFieldViewAutoFit(true);

        Time.timeScale = 1.0f;
    }

    private IEnumerator WaitforSendMessage() {
        // Space type 1200 skips everything: no slow motion and no result report.
        if (GameWorld.Instance.GetSpaceType() != 1200) {
            cMainCameraManager.Instance.StopShakeCamera();
            BattleSpaceResult result = new BattleSpaceResult();
            // Only a loss clears m_HasEndStore, which ends the polling loop in
            // ChallengeModeExitProcess. A win leaves the flag as it was.
            bool _isVictory = (LevelConditionManager.levelResultIsVictory);
            result.IsFightWin = (_isVictory ? (byte)1 : (byte)0);
            if (!_isVictory) {
                cGameChiefDispatcher.m_HasEndStore = false;
            }
            // The same slow-motion push as CorotineRadialEffect, so the result is sent about 2.5
            // real seconds after this point.
            Time.timeScale = 0.1f;
            Vector3 OldDirection = cMainCameraManager.MainCamera.transform.eulerAngles;
            cMainCameraManager.SetEnableFieldViewAutoFit(false);
            cMainCameraManager.Instance.SetCameraMoveSpeed(30.0f);
            Vector3 OldPos = cMainCameraManager.MainCamera.transform.parent.localPosition;
            Vector3 newPos = cMainCameraManager.MainCamera.transform.parent.localPosition + cMainCameraManager.MainCamera.transform.parent.forward * 4.0f;
            cMainCameraManager.Instance.SetCameraRelativelyPosition(newPos);
            RadialBlurAgent radialAgent = cMainCameraManager.MainCamera.transform.GetComponent<RadialBlurAgent>();
            if (radialAgent != null) {
                radialAgent.enabled = true;
            }
            yield return new WaitForSeconds(0.25f);
            cMainCameraManager.Instance.SetCameraRelativelyPosition(OldPos);
            cMainCameraManager.SetEnableFieldViewAutoFit(true);

            Time.timeScale = 1.0f;

            // MapID is narrowed to uint and the star count to a byte.
            result.SpaceID = (uint)(cGameChiefDispatcher.MapID);
            result.StarValue = (byte)LevelDataCensus.Instance.GetStars();

            // The condition list starts with LevelConditionManager._FinishedEvent, followed by
            // every finished type in order. Event 3 with finished types [2, 5] gives [3, 2, 5].
            List<int> finishedType = LevelDataCensus.Instance.GetFinishedType();
            result.CompleteConditonList = new List<UInt32Property>();
            UInt32Property intTypeF = new UInt32Property();
            intTypeF.Value = (uint)(LevelConditionManager._FinishedEvent);
            result.CompleteConditonList.Add(intTypeF);
            for (int i = 0; i < finishedType.Count; i++) {
                UInt32Property intType = new UInt32Property();
                intType.Value = (uint)(finishedType[i]);
                result.CompleteConditonList.Add(intType);
            }
            //平缩聊打赏的时候 需要一个参数
            if (AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero() != null && GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == 6) {
                // For activity type 6 with a chosen hero, parameter1 is the hero ID plus 100000,
                // so hero 37 is sent as "100037".
                result.parameter1 = (AllWndInstance.Instance.ActivityWndWndInstance.GetUseHero().ID + 100000).ToString();

            } else if (GameWorld.Instance.activitySpace != null && GameWorld.Instance.activitySpace.ActivityType.Value == 7) { //温泉增加击杀数量并且成功
                // For activity type 7, IsFightWin is forced to 1 whatever the outcome, and
                // parameter1 is the enemy death total as text.
                result.IsFightWin = 1;
                result.parameter1 = LevelConditionManager.mEnemyDeadTotalCount.ToString();
            } else {
                result.parameter1 = string.Empty;
            }
            // parameter2 always carries the formation check value. Parameters 3–5 are empty
            // strings.
            result.parameter2 = BattleFormationManager.Instance.battleCheckValue.ToString();
            result.parameter3 = string.Empty;
            result.parameter4 = string.Empty;
            result.parameter5 = string.Empty;
            // At most one reporting path runs, tried in this order: WuDaoHui or dual, stronghold,
            // fight NPC, fight hero, world, faction copy, then the general challenge result. Only
            // the fight NPC, fight hero and general paths use result.
            if (GameWorld.Instance.IsWuDaoHuiSpace() || GameWorld.Instance.IsDualSpace()) {
                OnLocalFightResult();
            } else if (GameWorld.Instance.IsJudianSpace()) {
                HandleJudianFightResult(_isVictory);
            } else if (GameWorld.Instance.IsFightNpcSpace()) {
                PlayerCellInvoker.PlayerRequestQiYuTaskComplete(Player.LocalPlayer, result.IsFightWin);
                HayDebug.LogError("NPCPlayerRequestQiYuTaskComplete");
            } else if (GameWorld.Instance.IsFightHeroSpace()) {
                PlayerCellInvoker.PlayerRequestSwordFightResult(Player.LocalPlayer, result.IsFightWin);
            }else if (GameWorld.Instance.IsWorldSpace())
			{
				// Damage is cast to float and then int, so a fractional value is truncated: 1234.7
				// is sent as 1234.
				PlayerCellInvoker.ReqPkWorldBossResult(Player.LocalPlayer,AllWndInstance.Instance.WorldBossWnd. mWBossConfID,(int)(float)AllWndInstance.Instance.WorldBossWnd.DamageHp);
			}else if (GameWorld.Instance.IsFactionCopySpace())
			{
				AllWndInstance.Instance.UIUnionCopyWndInstance.RequestResultFactionSpace();                
			}
            else if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE
                && cGameChiefDispatcher.mChallengeSellteIsProcessing == false) {
                // The general path runs only in CHALLENGEMODESTATE with no settle in progress.
                // When battleSelf is set, the arena result is built and applied locally and both
                // arena fields are reset. Otherwise the network monitor is flagged and the server
                // is notified.
                if (AllWndInstance.Instance.PvpWndInstance.battleSelf) {
                    ArenaBattleResultProperty kRet = AllWndInstance.Instance.PvpWndInstance.CreateArenaBattleResultProperty(_isVictory);
                    Player.LocalPlayer.OnArenaBattleResult(kRet);
					AllWndInstance.Instance.PvpWndInstance.battleSelf = false;
					AllWndInstance.Instance.PvpWndInstance.ArenaRankPropertyList = null;
                } else {
                    GameApplication.Instance.netMonitor.RequestBattleSpaceResult = true;
                    PlayerCellInvoker.OnNotifyBattleSpaceResult(Player.LocalPlayer, result);
                }
            }
        }
    }

    /// <summary>
    /// 处理驻点挑战模块战斗请求
    /// </summary>
    /// <param name="_isVictory"></param>
    void HandleJudianFightResult(bool _isVictory) {
        // The type byte is 1 for the attack formation and 0 for any other. A robot-held stronghold
        // is reported with owner ID 0 instead of its occupying player.
        StrongholdProperty judian = AllWndInstance.Instance.JudianMainWnd.FightingJudian;
        byte _type = 0;
        if (AllWndInstance.Instance.JudianMainWnd.FighingFormationType == FormationType.FORMATION_JUDIAN_ATTACK) {
            _type = 1;
        }
        ulong ownerID = PlayerJudianInfo_Extend.IsRobotJudian(judian) ? 0 : judian.OccupyPlayerID;
        PlayerCellInvoker.PlayerReqHandleFightResult(Player.LocalPlayer, judian.ID, ownerID, (byte)(_isVictory ? 1 : 0), _type);
        
    }

    /// <summary>
    /// 处理武道会战斗请求
    /// </summary>	
    void OnLocalFightResult() {
        // The battle scene is ended before reporting: the level controller is hidden, the battle
        // window destroyed and AI paused. The outcome is then stored for the WuDaoHui component.
        if (LevelMainLogicModule.MainController) {
            LevelMainLogicModule.MainController.gameObject.SetActive(false);
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
        GameWorld.Instance.PauseAI();
        UIWuDaoHuiComponent.WonLastWDHBattle = LevelConditionManager.LevelIsVictory;
        if (GameWorld.Instance.IsWuDaoHuiSpace()) { // 自创人物与NPC玩家战斗

            // On a loss, hero state is saved, the result is requested and settle is entered at
            // once. On a win, only the result request is sent, and settle is not entered from
            // here.
            cGameChiefDispatcher.mSellteMode = LevelConditionManager.LevelIsVictory ? cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_VICTORY :
                cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_WUDAOHUI_FAIL;

            List<uint> templets = new List<uint>();

            BattleFormationManager.Instance.TryGetTempleteLit(ref templets);
            //准备请求武道会结果
            if (!LevelConditionManager.LevelIsVictory) {
                SaveHeroInfoForWudaoFightResult1();
                PlayerCellInvoker.OnRequestWDSChallengeResult(Player.LocalPlayer, (uint)UIWuDaoHuiComponent.GetCurrentOppIdx(), (uint)(LevelConditionManager.LevelIsVictory ? 1 : 0));
                cGameChiefDispatcher.Instance.EnterChallengeSellte(LevelConditionManager.LevelIsVictory, cGameChiefDispatcher.mSellteMode);
            } else {
				PlayerCellInvoker.OnRequestWDSChallengeResult(Player.LocalPlayer, (uint)UIWuDaoHuiComponent.GetCurrentOppIdx(), (uint)(LevelConditionManager.LevelIsVictory ? 1 : 0));
            }
          
        } else if (GameWorld.Instance.IsDualSpace()) {
            // 多人切磋
            cGameChiefDispatcher.mSellteMode = LevelConditionManager.LevelIsVictory ? cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_VICTORY :
              cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_DUAL_FAIL;
            
            // Dual fights always enter settle at once. Before that, the last-win flag is set, the
            // mission dual counter is incremented and the friend's player ID is sent with the
            // result.
            byte _fightWin = (LevelConditionManager.LevelIsVictory ? (byte)1 : (byte)0);
            UIJiangHuLobbyMainComp.LastDualFightWin = _fightWin > 0;
            ulong friendID = AllWndInstance.Instance.FormationWndInstance.dualFriendProperty.Value.PlayerID;
            MissionManager.DualCountOnDualMission++;
            PlayerCellInvoker.OnClientNotifyFightExchangeResult(Player.LocalPlayer, friendID, _fightWin);
			cGameChiefDispatcher.Instance.EnterChallengeSellte(LevelConditionManager.LevelIsVictory, cGameChiefDispatcher.mSellteMode);
        }
       
      
    }

    void SaveHeroInfoForWudaoFightResult1() {
        List<WudaoHeroProperty> myHeros = new List<WudaoHeroProperty>();
        List<WudaoHeroProperty> oppHeros = new List<WudaoHeroProperty>();

        // Gathers enemy heroes' remaining HP and skill cooldowns, plus the player's own hero
        // templates, for the WuDaoHui fight data request. Its only caller here is the loss branch
        // of OnLocalFightResult.
        foreach (var item in GameEntityManager.Entities) {
            GameBattleEntity entityHero = item.Value;
            if (entityHero.Info._eType == GameEntityEype.HERO) {
                iCharacterControllerBaseInterface enemy = cCharacterManager.Instance.GetEnemyCharacter(entityHero.ID);
                if (entityHero.Info._eFaction == Faction.ENEMY) { //Hero info of opposite player
                    WudaoHeroProperty oppHero = new WudaoHeroProperty();
                    oppHero.HeroID = entityHero.TemplateID;
                    oppHero.LeftHP = entityHero.HP;
                    // An enemy hero with no character controller is skipped entirely: it is not
                    // added to oppHeros even though its HP was already read.
                    if (enemy == null) {
                        continue;
                    }
                    GameSkillHandle handle = enemy.SkillHandle;
                    if (handle != null) {
                        // Cooldowns are stored by list position. Positions 0, 1 and 2 fill
                        // Element0–2 when the skill's Type is not 1, so a Type 1 skill at position
                        // 0 leaves Element0 at its default. A later skill type overwrites an
                        // earlier one at the same position.
                        foreach (var cd in handle.TypeSkills)
                            for (int i = 0; i < handle.TypeSkills[cd.Key].Count; ++i) {
                                GameSkillData cdData = handle.TypeSkills[cd.Key][i];
                                if (cdData.Type != 1) {
                                    if (i == 0) {
                                        // Cooldown seconds are scaled by 10000 and truncated, so
                                        // 1.5 s becomes 15000.
                                        oppHero.WudaoHeroSkillCDList.Element0 = (int)(cdData.CDTime * 10000);
                                    } else if (i == 1) {
                                        oppHero.WudaoHeroSkillCDList.Element1 = (int)(cdData.CDTime * 10000);
                                    } else if (i == 2) {
                                        oppHero.WudaoHeroSkillCDList.Element2 = (int)(cdData.CDTime * 10000);
                                    }
                                }
                            }
                    }
                    oppHeros.Add(oppHero);
                }
            }
        }

        List<uint> templates = new List<uint>();

        BattleFormationManager.Instance.TryGetTempleteLit(ref templates);
        // Every own hero is listed by template ID with LeftHP set to 0.
        for (int i = 0; i < templates.Count; ++i) {
            WudaoHeroProperty myHero = new WudaoHeroProperty();
            myHero.HeroID = templates[i];
            myHero.LeftHP = 0;
            myHeros.Add(myHero);
        }

        float fCurSpMax = 0.0f;
        float fCurSp = 0.0f;
        // Current ship anger is read through ref parameters and truncated to an int, so 37.8
        // becomes 37.
        cCharacterManager.m_s_pManualSkillShip.GetCurAnger(ref fCurSp, ref fCurSpMax);
        int _shipleftanger1 = (int)fCurSp;

        List<UInt32Property> shipSkillUseList = new List<UInt32Property>();
        // Recorded ship skill uses are copied in order into UInt32Property wrappers for the
        // request.
        for (int i = 0; i < WuDaoHuiSpace.ShipSkillUseList.Count; i++) {
            UInt32Property temp = new UInt32Property();
            temp.Value = (uint)WuDaoHuiSpace.ShipSkillUseList[i];
            shipSkillUseList.Add(temp);
        }

        AllWndInstance.Instance.WuDaoHuiWndInstance.RequestPlayerSetWuDaoFightData(
            _shipleftanger1, myHeros, oppHeros, shipSkillUseList);
    }
}
