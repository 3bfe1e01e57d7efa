/*
 * Drives the client's top-level flow as a state machine: startup steps fetch a group list, check
 * the version and resources and initialise systems, then the game moves through enter, update and
 * exit steps for login, logout, main city, challenge, settlement, lobby and other modes. State is
 * kept in static fields shared through a lazily created singleton. MainLoop must be called
 * repeatedly and acts on the current state code each time. SwitchMainState sends the current STATE
 * to its EXIT step and records the target's ENTER step, and ENTER_StateFinished and
 * EXIT_StateFinished step forward from there. Longer work is started on the
 * cGameChiefDispatcherHelper component that the singleton attaches to its GameObject.
 */
using System;
using UnityEngine;
using System.Collections;

public class cGameChiefDispatcher
{
    public static string TestInReal_Static = string.Empty;

    private ViTimeNode1 _pingTimerNode = new ViTimeNode1();

    /// <summary>
    /// Captured when the instance is constructed and reset by every SwitchMainState call, so each
    /// logged switch shows the tenths of a second since the previous switch.
    /// </summary>
    private float currentTime = Time.realtimeSinceStartup;
    public static bool GameIsStarted = false;
    /// <summary>
    /// These hold int.MinValue until an Enter method stores real values; later loading and enter
    /// steps read them, for example MainCityLoadingEnter passes mMapTemplateID to the preloader.
    /// </summary>
    public static int mSceneID = int.MinValue;
    public static int mNPCBornID = int.MinValue;
    public static int mMapTemplateID = int.MinValue;

    /// <summary>
    /// Cleared when a challenge starts, when settlement exits, when the lobby is left and when a
    /// settlement is skipped.
    /// </summary>
    public static bool m_HasEndStore = false;

    public UnityEngine.GameObject mGameChiefDispatcherObj;

    /// <summary>
    /// The codes follow a pattern that SwitchMainState, ENTER_StateFinished and EXIT_StateFinished
    /// rely on: a STATE is a multiple of 10, its ENTER step is one less (ending in 9) and its EXIT
    /// step one more (ending in 1), for example 499, 500 and 501 for main city loading. New modes
    /// must keep this spacing or the modulo checks will reject or misroute them. The startup codes
    /// 1 to 11 are advanced directly by MainLoop instead, and only numeric values matter, not
    /// declaration order.
    /// </summary>
    public enum MainState
    {
        NOTREADY = 0, INITBEGIN = 1, GROUPCHECK = 2, VERCHECK = 3, RESCHECK = 4,
        GAMESTART = 10, WAITDATAINIT = 11, SYSINITENTER = 99, SYSINITSTATE = 100, SYSINITEXIT = 101,
        DATAUPDATAENTER = 199, DATAUPDATASTATE = 200, DATAUPDATAEXIT = 201,
        LOGOMOVIEENTER = 299, LOGOMOVIESTATE = 300, LOGOMOVIEEXIT = 301,
        MAINTILTEENTER = 399, MAINTILTESTATE = 400, MAINTILTEEXIT = 401,
        MAINCITYLOADINGENTER = 499, MAINCITYLOADINGSTATE = 500, MAINCITYLOADINGEXIT = 501,
        MAINCITYENTER = 599, MAINCITYSTATE = 600, MAINCITYEXIT = 601,
        CHALLENGEMODELOADINGENTER = 799, CHALLENGEMODELOADINGSTATE = 800, CHALLENGEMODELOADINGEXIT = 801,
        CHALLENGEMODEENTER = 899, CHALLENGEMODESTATE = 900, CHALLENGEMODEEXIT = 901,
        CHALLENGESETTLEENTER = 999, CHALLENGESETTLESTATE = 1000, CHALLENGESETTLEEXIT = 1001,
        EXITTOMAINTITLEENTER = 699, EXITTOMAINTITLESTATE = 700, EXITTOMAINTITLEEXIT = 701,
        EXITGAMEENTER = 1099, EXITGAMESTATE = 1100, EXITGAMEEXIT = 1101,
        SYSTEMDATALOADINGSTATEENTER = 1199, SYSTEMDATALOADINGSTATE = 1200, SYSTEMDATALOADINGSTATEEXIT = 1201,
        LOGINSTATEENTER = 1299, LOGINSTATE = 1300, LOGINSTATEEXIT = 1301,
        LOGOUTSTATEENTER = 1399, LOGOUTSTATE = 1400, LOGOUTSTATEEXIT = 1401,
		TOWERMODESTATEENTER = 1499, TOWERMODESTATE = 1500, TOWERMODESTATEEXIT = 1501,
		TOWERMODELOADINGSTATEENTER = 1599, TOWERMODELOADINGSTATE = 1600, TOWERMODELOADINGSTATEEXIT = 1601,
        EXPLOREMODESTATEENTER = 1999, EXPLOREMODESTATE = 2000, EXPLOREMODESTATEEXIT = 2001,
        EXPLOREMODELOADINGSTATEENTER = 2099, EXPLOREMODELOADINGSTATE = 2100, EXPLOREMODELOADINGSTATEEXIT = 2101,
        JIANGHULOBBYLOADINGSTATE = 2200,
        JIANGHULOBBYLOADINGSTATEENTER = 2199,
        JIANGHULOBBYLOADINGSTATEEXIT = 2201,
        JIANGHULOBBYSTATE = 2300,
        JIANGHULOBBYSTATEENTER = 2299,
        JIANGHULOBBYSTATEEXIT = 2301,
        ANALYSISMODEENTER = 4999, ANALYSISMODE = 5000, ANALYSISMODEEXIT = 5001,
        /// <summary>
        /// Reached only from the EXITGAMEEXIT or ANALYSISMODEEXIT step; MainLoop has no case for
        /// it, so the machine stops advancing there.
        /// </summary>
        GAMEEND = 3000
    }

    /// <summary>
    /// Reflects the mode passed to the last EnterChallenge call; EnterTower does not change it.
    /// </summary>
    public static cGameChiefDispatcher.ChallengeMode Mode
    {
        get { return mChallengeMode; }
    }

    public enum ChallengeMode
    {
        NORMAL = 0,     //正常关卡
        TOWER,          //爬塔
    }//ChallengeMode

    public int Scene
    {
        get { return mSceneID; }
    }

    public static int MapID
    {
        get { return mMapTemplateID; }
    }

    /// <summary>
    /// Reads State through Instance, so the first use creates the singleton and its GameObject.
    /// True only in MAINCITYSTATE (600), not in its loading, enter or exit steps, unlike
    /// IsJiangHuLobbyMode, which also counts the ENTER and EXIT steps around the lobby state.
    /// </summary>
    public static bool IsMainCityMode
    {
        get {
            var _currentState = Instance.State;
            switch (_currentState)
            {
                case MainState.MAINCITYSTATE:
                    return true;
            }
            return false;
        }
    }

    public static bool IsJiangHuLobbyMode
    {
        get
        {
            var _currentState = Instance.State;
            switch (_currentState)
            {
                case MainState.JIANGHULOBBYSTATEENTER:
                case MainState.JIANGHULOBBYSTATE:
                case MainState.JIANGHULOBBYSTATEEXIT:
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// All three loading codes, 2199, 2200 and 2201, count as loading.
    /// </summary>
    public static bool IsJiangHuLobbyLoadingMode
    {
        get
        {
            var _currentState = Instance.State;
            switch (_currentState)
            {
                    
                case MainState.JIANGHULOBBYLOADINGSTATEENTER:
                case MainState.JIANGHULOBBYLOADINGSTATE:
                case MainState.JIANGHULOBBYLOADINGSTATEEXIT:
                    return true;
            }
            return false;
        }
    }

    //===============================================================
    // 主循环
    //===============================================================
    public void MainLoop()
    {
        // Each call does the work for the current state only. Startup steps from INITBEGIN to
        // WAITDATAINIT move themselves forward; ENTER and EXIT steps run their logic once, guarded
        // by the once-flags, then call the matching finish method; STATE codes without a case,
        // such as MAINCITYSTATE, do nothing and wait for SwitchMainState.
        switch (mCurrentUsedState)
        {
            case MainState.INITBEGIN:
                InitStart();
                break;
            case MainState.GROUPCHECK:
                CheckGroup();
                break;
            case MainState.VERCHECK:
                CheckVersion();
                break;
            case MainState.RESCHECK:
                PreCheckAndUpdate();
                break;
            case MainState.GAMESTART:
                GameStart();
                // GameStart runs on a single call because the state is changed in the same case.
                mCurrentUsedState = MainState.WAITDATAINIT;
                break;
            case MainState.WAITDATAINIT:
                // Both once-flags are cleared so the first SYSINITENTER visit runs SysInitEnter.
                StateEnterOnceFlag = false;
                StateExitOnceFlag = false;
                mCurrentUsedState = MainState.SYSINITENTER;
                break;

            //每帧更新的状态
            case MainState.LOGOUTSTATE:
                LogoutStateUpdate();
                break;
            case MainState.CHALLENGEMODESTATE:
                ChallengeModeStateUpdate();
                break;
            case MainState.JIANGHULOBBYSTATE:
                JiangHuLobbyModeStateUpdate();
                break;

            //没有进入逻辑的ENTER_状态
            case MainState.LOGOMOVIEENTER:
            case MainState.SYSTEMDATALOADINGSTATEENTER:
            case MainState.TOWERMODESTATEENTER:
            case MainState.CHALLENGESETTLEENTER:
            case MainState.EXITTOMAINTITLEENTER:
            case MainState.EXITGAMEENTER:
            case MainState.ANALYSISMODEENTER:
                // The step advances straight to its STATE code on the same call, for example 1499
                // to 1500.
                StateEnterOnceFlag = true;
                ENTER_StateFinished();
                break;

            //有进入逻辑的ENTER_状态
            case MainState.SYSINITENTER:
                // Enter logic runs inside the guard, then the step advances at once, for example
                // SYSINITENTER 99 becomes SYSINITSTATE 100, while the helper work started in
                // SysInitEnter carries on.
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; SysInitEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.LOGINSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; LoginEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.LOGOUTSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; LogoutEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.MAINTILTEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; MainTitleEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.MAINCITYLOADINGENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; MainCityLoadingEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.MAINCITYENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; MainCityEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.TOWERMODELOADINGSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; TowerModeLoadingEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.EXPLOREMODELOADINGSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; ExploreModeLoadingEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.EXPLOREMODESTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; ExploreModeEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.CHALLENGEMODELOADINGENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; ChallengeModeLoadingEnter(); }
                ENTER_StateFinished();
                break;
            case MainState.JIANGHULOBBYLOADINGSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; JiangHuLobbyModeLoadingEnter(); }
                ENTER_StateFinished();
                break;

            //由Helper流程结束ENTER_的状态
            case MainState.CHALLENGEMODEENTER:
                // These two ENTER steps do not call ENTER_StateFinished here. After their enter
                // logic has run once, every later MainLoop call does nothing until
                // ENTER_StateFinished is called from elsewhere, which moves 899 to 900 or 2299 to
                // 2300.
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; ChallengeModeEnter(); }
                break;
            case MainState.JIANGHULOBBYSTATEENTER:
                if (!StateEnterOnceFlag) { StateEnterOnceFlag = true; JiangHuLobbyModeEnter(); }
                break;

            //没有退出逻辑的EXIT_状态
            case MainState.LOGOMOVIEEXIT:
            case MainState.SYSTEMDATALOADINGSTATEEXIT:
            case MainState.LOGOUTSTATEEXIT:
            case MainState.MAINCITYLOADINGEXIT:
            case MainState.TOWERMODELOADINGSTATEEXIT:
            case MainState.TOWERMODESTATEEXIT:
            case MainState.EXPLOREMODELOADINGSTATEEXIT:
            case MainState.CHALLENGEMODELOADINGEXIT:
            case MainState.JIANGHULOBBYSTATEEXIT:
                // EXIT steps with no exit logic jump straight to the ENTER step that
                // SwitchMainState stored in mNextState.
                StateExitOnceFlag = true;
                EXIT_StateFinished();
                break;

            //有退出逻辑的EXIT_状态
            case MainState.SYSINITEXIT:
                // Exit logic runs once, then EXIT_StateFinished jumps to the recorded ENTER step;
                // for instance, if SYSINITSTATE was switched to LOGINSTATE, 101 goes to 1299.
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; SysInitExit(); }
                EXIT_StateFinished();
                break;
            case MainState.LOGINSTATEEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; LoginExit(); }
                EXIT_StateFinished();
                break;
            case MainState.MAINTILTEEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; MainTitleExit(); }
                EXIT_StateFinished();
                break;
            case MainState.MAINCITYEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; MainCityExit(); }
                EXIT_StateFinished();
                break;
            case MainState.EXPLOREMODESTATEEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; ExploreModeExit(); }
                EXIT_StateFinished();
                break;
            case MainState.CHALLENGESETTLEEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; ChallengeSettleExit(); }
                EXIT_StateFinished();
                break;
            case MainState.JIANGHULOBBYLOADINGSTATEEXIT:
                if (!StateExitOnceFlag) { StateExitOnceFlag = true; JiangHuLobbyModeLoadingExit(); }
                EXIT_StateFinished();
                break;

            case MainState.CHALLENGEMODEEXIT:
                // When logging out, the exit ends at once and the logout ENTER step follows.
                // Otherwise ChallengeModeExit starts the helper's exit process and the state stays
                // at 901 until EXIT_StateFinished is called from outside MainLoop.
                if (!StateExitOnceFlag)
                {
                    StateExitOnceFlag = true;
                    //登出时直接退出，否则由Helper流程结束
                    if (mNextState == MainState.LOGOUTSTATEENTER)
                        EXIT_StateFinished();
                    else
                        ChallengeModeExit();
                }
                break;
            case MainState.EXITTOMAINTITLEEXIT:
                // Unlike the other EXIT steps, EXIT_StateFinished is tried only on the first
                // visit; later calls do nothing while the flag stays set.
                if (!StateExitOnceFlag)
                {
                    StateExitOnceFlag = true;
                    EXIT_StateFinished();
                }
                break;
            case MainState.EXITGAMEEXIT:
            case MainState.ANALYSISMODEEXIT:
                // These exits do not go to mNextState; they park the machine in GAMEEND, which
                // MainLoop ignores.
                StateExitOnceFlag = true;
                mCurrentUsedState = MainState.GAMEEND;
                break;

            default:
                break;
        }
    }

    void OnTimer(ViTimeNodeInterface node)
    {
        throw new SystemException("Fatal: System exception----Only for my little test");
    }

    //===============================================================
    // Properties
    //===============================================================
    public static cGameChiefDispatcher Instance
    {
        get
        {
            // Creating the singleton also creates a GameObject named after the class, adds the
            // helper component and keeps it in the static mChiefDispatcherHelper, so every method
            // that starts a helper process depends on Instance having been read first.
            if (_mInstance == null)
            {
                _mInstance = new cGameChiefDispatcher();

                _mInstance.mGameChiefDispatcherObj = new UnityEngine.GameObject(typeof(cGameChiefDispatcher).Name);
                mChiefDispatcherHelper = _mInstance.mGameChiefDispatcherObj.AddComponent<cGameChiefDispatcherHelper>();

                //强制约束所有节点的Layer和Tags
                UnityLayerAndTags.ProcessLogicGameObjectSetting(_mInstance.mGameChiefDispatcherObj, "GameChiefDispatcherHelper");
            }//if

            return _mInstance;
        }
    }//Instance

    private MainState DebugState = MainState.NOTREADY;

    public UnityEngine.GameObject MainRoot
    {
        get { return mGameChiefDispatcherObj; }
    }

    public static bool IsChallengeMode
    {
        get
        {
            // Reads the static state directly, so unlike IsMainCityMode it never creates the
            // singleton; true only in CHALLENGEMODESTATE (900).
            var _currentState = mCurrentUsedState;
            if (_currentState == MainState.CHALLENGEMODESTATE)
            {
                return true;
            }
            return false;
        }
    }

    public static string AppVersion
    {
        get { return PublishVersion.VersionMessage; }
    }

    private static void InitBugly()
    {
        // Configures the crash reporter with the channel name and app version before setting the
        // app ID and enabling exception capture; GameStart calls this only when
        // ConstValue.UseBugly is set.
        BuglyAgent.ConfigDefault(SDKManager.GetSDKName(false), AppVersion, null, 0);
        Debug.Log("AppVersion: " + AppVersion);
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();
    }

    //===============================================================
    // Methods
    //===============================================================
    void GameStart()
    {
        // Runs on one MainLoop call in the GAMESTART step, which InitGameSystem sets.
        if (ConstValue.UseBugly.Value)
        {
            InitBugly();
        }
        // Starts the local asset bundle scan and the helper's asynchronous load; the rest of this
        // method continues without waiting for that load.
        OnPreResCheckCompleted();

        //只要启动成功就把此标记置为TRUE
        GameIsStarted = true;

        RenderQualityManager.StartRenderQuality();

        FontManager.CheckFontReplacement();

        UnityLayerAndTags.InitLayerMask();

        // -1 is Unity's SleepTimeout.NeverSleep, keeping the screen on; the frame cap comes from
        // the render quality settings started above.
        Screen.sleepTimeout = -1;
        Application.targetFrameRate = RenderQualityManager.EvaluateRenderFrameLimit();

        // Auto-rotation is limited to the two landscape orientations.
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = ScreenOrientation.AutoRotation;

        Time.timeScale = 1.0f;

        //对象池Manager应当在Resourceload之后Init，否则初始化时ResourceLoad未完成，会导致找不到预制件
        GameObjectPoolManager.Instance.Init();
        AsynGameObjectPoolManager.Instance.Init();
        PoolManager.Instance.Init();
        SimpleObjectPoolManager.Instance.Init();

        EventDispatcher.Instance.Init();

        // Only a stored value of exactly "false" mutes audio; any other stored string, or no key,
        // sets full volume, undoing the mute applied in InitStart.
        if (PlayerPrefs.HasKey(PlayerSetCompont.PlayerSetSoundState))
        {
            var bsound = PlayerPrefs.GetString(PlayerSetCompont.PlayerSetSoundState);
            if (bsound == "false")
            {
                SoundManager.MainVolume = 0;
            }
            else
            {
                SoundManager.MainVolume = 1;
            }
        }
        else
        {
            SoundManager.MainVolume = 1;
        }
    }//GameStart

    public float recordStatTime;

    /// <summary>
    /// First startup step: starts analytics, sets the stat timer the later check callbacks measure
    /// from, initialises the resource and sound modules with sound muted, shows the logo window and
    /// moves to GROUPCHECK, so it runs on a single MainLoop call.
    /// </summary>
    void InitStart()
    {
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", SDKManager.GetSDKName(true));
        recordStatTime = Time.realtimeSinceStartup;
        ResourceModule.Instance.Init();
        SoundManager.Instance.Init();
        SoundManager.MainVolume = 0;
        AudioClipManager.Instance.Init();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGO2);
        AllWndInstance.Instance.LogoWndInstance.StartNewLoading();
        mCurrentUsedState = MainState.GROUPCHECK;
    }

    /// <summary>
    /// Set when the group fetch starts so repeated CheckGroup calls start it only once;
    /// HandleGroupFetchFailed clears it to allow a retry.
    /// </summary>
    private bool mbCheckGroupFlag = false;
    void CheckGroup()
    {
        if (!mbCheckGroupFlag)
        {
            mbCheckGroupFlag = true;
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ViSealedDB<UITextStruct>.Data(107433).Name);
            DynUrlParser.instance.FetchGroup(OnCheckGroupFinished);
        }
    }

    /// <summary>
    /// Group fetch callback. Any non-null error message, even an empty one, counts as failure and
    /// shows an alert whose callback restarts the check; otherwise the elapsed time since
    /// recordStatTime is logged and the state moves to VERCHECK.
    /// </summary>
    void OnCheckGroupFinished(GameObject go)
    {
        string errMsg = DynUrlParser.instance.ErrorMsg;

        if (errMsg != null && errMsg.Length >= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(107431).Name,
                ViSealedDB<UITextStruct>.Data(107432).Name, 1, HandleGroupFetchFailed, null,
                 ViSealedDB<UITextStruct>.Data(107383).Name);
            return;
        }
        float tempTime = Time.realtimeSinceStartup - recordStatTime;
        recordStatTime = Time.realtimeSinceStartup;
        HayDebug.LogError("OnCheckGroupFinished:::::::::::" + tempTime);
        mCurrentUsedState = MainState.VERCHECK;
    }

    /// <summary>
    /// Alert callback: resetting the flag and the state makes the next MainLoop call start a new
    /// group fetch.
    /// </summary>
    void HandleGroupFetchFailed(int action, System.Collections.ArrayList callBackData = null)
    {
        recordStatTime = Time.realtimeSinceStartup;
        mCurrentUsedState = MainState.GROUPCHECK;
        mbCheckGroupFlag = false;
    }

    /// <summary>
    /// Guards CheckVersion the same way mbCheckGroupFlag guards CheckGroup;
    /// HandleVersionFetchFailed clears it for a retry.
    /// </summary>
    private bool mbCheckVersionFlag = false;
    void CheckVersion()
    {
        if (!mbCheckVersionFlag)
        {
            mbCheckVersionFlag = true;
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ViSealedDB<UITextStruct>.Data(107430).Name);
            VersionChecker.instance.FetchVersion(OnCheckVersionResult);
        }
    }

    /// <summary>
    /// Version callback. On error an alert offers a retry through HandleVersionFetchFailed. On
    /// success the duration is recorded in tenths of a second, for example 2.37 s becomes "23";
    /// OnCheckVersionDone then runs after ProcessUpdate finishes if a package update is needed, or
    /// immediately otherwise. Device activation is reported on both paths.
    /// </summary>
    void OnCheckVersionResult(GameObject go)
    {
        string errMsg = VersionChecker.instance.ErrorMsg;

        if (errMsg != null && errMsg.Length >= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(107431).Name,
                ViSealedDB<UITextStruct>.Data(107432).Name, 1, HandleVersionFetchFailed, null,
                 ViSealedDB<UITextStruct>.Data(107383).Name);
            SendDeviceActivationInfo();
            return;
        }
        float tempTime = Time.realtimeSinceStartup - recordStatTime;
        StatManager.RecordMainStatData("OnCheckVersionResult", string.Empty, ((int)(tempTime * 10)).ToString());
        recordStatTime = Time.realtimeSinceStartup;
        if (VersionChecker.instance.needToUpdatePkg)
        {
            VersionChecker.instance.ProcessUpdate(OnCheckVersionDone);
        }
        else
        {
            OnCheckVersionDone(null);
        }

        SendDeviceActivationInfo();
    }

    /// <summary>
    /// Posts device id, channel, bundle id, model and app version as a form to the activation URL
    /// from the version check, returning at once when that URL is null or empty. Errors while
    /// building or starting the request are only logged, so startup continues.
    /// </summary>
    void SendDeviceActivationInfo()
    {
        if (string.IsNullOrEmpty(VersionChecker.instance.deviceActivation))
        {
            return;
        }
        try
        {
            WWWForm form = new WWWForm();
            form.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
            form.AddField("channel", SDKManager.GetSDKName(false));
            form.AddField("bundleid", SDKManager.BundleID);
            form.AddField("devicetype", SystemInfo.deviceModel);
            form.AddField("version", AppVersion);
            WWW www = new WWW(VersionChecker.instance.deviceActivation, form);
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    void HandleVersionFetchFailed(int action, System.Collections.ArrayList callBackData = null)
    {
        recordStatTime = Time.realtimeSinceStartup;
        mCurrentUsedState = MainState.VERCHECK;
        mbCheckVersionFlag = false;
    }

    /// <summary>
    /// Moves startup to RESCHECK and records the time spent since the version result, again in
    /// tenths of a second.
    /// </summary>
    void OnCheckVersionDone(GameObject go)
    {
        mCurrentUsedState = MainState.RESCHECK;
        float tempTime = Time.realtimeSinceStartup - recordStatTime;
        StatManager.RecordMainStatData("OnCheckVersionCmp", string.Empty, ((int)(tempTime * 10)).ToString());
        recordStatTime = Time.realtimeSinceStartup;
        HayDebug.LogError("OnCheckVersionCmp:::::::::::" + tempTime);
    }

    private bool mbResCheckAndUpdateFlag = false;

    /// <summary>
    /// Starts the helper's resource check once; MainLoop does nothing more in RESCHECK, and the
    /// next step, GAMESTART, is set by InitGameSystem.
    /// </summary>
    void PreCheckAndUpdate()
    {
        if (!mbResCheckAndUpdateFlag)
        {
            mbResCheckAndUpdateFlag = true;
            //Only ResLocalCheck needed, other support for logo wnd.
            AllWndInstance.Instance.LogoWndInstance.SetResLoadDesc(ViSealedDB<UITextStruct>.Data(107380).Name);
            mChiefDispatcherHelper.StartAsyncResCheckAndUpdate();
        }
    }

    /// <summary>
    /// Runs once at SYSINITENTER; the helper's system init process continues while the machine
    /// waits in SYSINITSTATE.
    /// </summary>
    void SysInitEnter()
    {
        cMainCameraManager.Instance.Init();
        ConfigDataModuleManager.Instance.Init();

        //进入下面的数据初始化流程
        mChiefDispatcherHelper.StartSystemInitProcess();
    }

    /// <summary>
    /// Leaving system init removes the logo window that InitStart opened.
    /// </summary>
    void SysInitExit()
    {
        cWndManager.Instance.SwitchPrimaryState();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGO2);
    }

    void LoginEnter()
    {
        ActivityHelper.ClearAllData();
        UIWaitingReconnectWnd.CloseReconnectWnd();
    }

    /// <summary>
    /// Removes the login window and, if open, the service notice window that SwitchMainState opens
    /// on the way to LOGINSTATE.
    /// </summary>
    void LoginExit()
    {
        cWndManager.Instance.SwitchPrimaryState();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
        if (AllWndInstance.Instance.ServiceNoticeWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ServiceNotice);
        }
    }

    /// <summary>
    /// Called on each MainLoop pass in LOGOUTSTATE, but the first call already leaves it: 1400
    /// becomes 1401 with 1299 recorded, the empty logout exit jumps to 1299, LoginEnter runs and
    /// the state reaches 1300.
    /// </summary>
    void LogoutStateUpdate()
    {
        //等待网络回报完成登录，收到服务器返回消息后切换到LOGINSTATE状态
        SwitchMainState(MainState.LOGINSTATE);
    }

    /// <summary>
    /// Tears down in-game UI: guide state, resident windows for main city, lobby, battle and
    /// results, HP bars and the loading window; clears lobby data when the player is in a JiangHu
    /// space, then returns to the pre-loading scene.
    /// </summary>
    void LogoutEnter()
    {
        UIGuideDataManager.Instance.HandleSignOut();
        UIGuidePageManager.Instance.HandleSignOut();

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_DIALOG);
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN).CloseChild();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_FORMATION);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ROLEHEAD_WND);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);

        if(GameWorld.Instance.IsJiangHuSpace())
        { 
            JiangHuDataClear();
        }

        AllWndInstance.Instance.HPWndWndInstance.Hide();
        AllWndInstance.Instance.HPWndWndInstance.Destroy();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);

        AllWndInstance.Instance.PvpWndInstance.ArenaRankPropertyList = null;

        cSceneManager.Instance.EnterPreLoadingScene();
    }

    void MainTitleEnter()
    {
        cWndManager.Instance.OutCallOpenSubWnd(WndModuleDefine.WNDMODULE.WND_SCENESELECT);
    }

    void MainTitleExit()
    {
        cWndManager.Instance.SwitchPrimaryState();
    }

    /// <summary>
    /// Starts main city preloading with the map template ID stored by EnterMainCity.
    /// </summary>
    void MainCityLoadingEnter()
    {
        MainCityPreLoadingModule.Instance.StartPreLoad(mMapTemplateID);
    }

    /// <summary>
    /// Runs at MAINCITYENTER after loading: closes the loading window, records loading time in
    /// tenths of a second since recordStatTime, switches the camera, starts variable sync (stopped
    /// in MainCityExit), clears HP bars and skill objects, tells the scene its resources are
    /// loaded, restores player control and plays background music when a controller exists.
    /// </summary>
    void MainCityEnter()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
        StatManager.RecordMainStatData("ChallengeLoadingEnd", GameWorld.Instance.SpaceID.ToString(), ((int)((Time.realtimeSinceStartup - Instance.recordStatTime) * 10)).ToString());
        cMainCameraManager.Instance.Mode = cMainCameraManager.CameraMode.MAINCITYMODE;

        FsmGlobalVariableSync.Instance.StartSyncData();

        AllWndInstance.Instance.HPWndWndInstance.Hide();
        AllWndInstance.Instance.HPWndWndInstance.Destroy();
        DynamicSkillAttackObjectManager.Instance.ClearAllDynamicAttackObjects();

        GameWorld.Instance.Scene.OnMapResLoadComplete((uint)Instance.Scene);
        if (cCharacterManager.Instance.Player != null)
            cCharacterManager.Instance.Player.MainControllerState = true;

        if (SceneBGMusicController.Owner != null)
        {
            SceneBGMusicController bgMusicCtrl = SceneBGMusicController.Owner.GetComponent<SceneBGMusicController>();
            if (bgMusicCtrl != null)
            {
                bgMusicCtrl.PlayMusic();
            }
        }

        if (cCharacterManager.Instance.Player != null)
        {
            cCharacterManager.Instance.Player.SwitchToMainCityMode();
        }
        cMainCameraManager.VictoryMovieIsProcess = false;
        FormationManager.ResetMainCityPos();
    }

    /// <summary>
    /// Counterpart of MainCityEnter: closes the main window, shows background rendering if it was
    /// hidden and stops the variable sync.
    /// </summary>
    void MainCityExit()
    {
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);

        if (BackgroundRenderManager.HidenState)
            BackgroundRenderManager.Show();

        cWndManager.Instance.SwitchPrimaryState();
        FsmGlobalVariableSync.Instance.StopSyncData();
    }

    void ExploreModeLoadingEnter()
    {
    }

    void ExploreModeEnter()
    {

    }

    void ExploreModeExit()
    {
        cWndManager.Instance.SwitchPrimaryState();
    }

	void TowerModeLoadingEnter()
	{
	}
		
    /// <summary>
    /// Runs once at CHALLENGEMODELOADINGENTER: advances the loading bar by 15 percent of its
    /// maximum, opens the effect window, refreshes the player's skills and starts preloading the
    /// map stored by EnterChallenge.
    /// </summary>
    void ChallengeModeLoadingEnter()
    {
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.15f, 0.0f);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_EFFECT);

        if (cCharacterManager.Instance.Player != null)
        {
            cCharacterManager.Instance.Player.ReflushSkills();
        }

        //预加载资源
        ChallengePreLoadingModule.Instance.StartPreLoad(mMapTemplateID);
    }

    /// <summary>
    /// Resets the per-battle flags, starts the helper's enter process, resets ship skills and
    /// stores the player's level and experience for the result window before the battle can change
    /// them. MainLoop does not advance the 899 step after this runs.
    /// </summary>
    void ChallengeModeEnter()
    {
        //此刻预加载阶段全部完成，场景实体也已经加载完，该类作为维护实体执行的地方
        mChallengeSellteIsProcessing = false;
        SceneLogicObjectManager.UIStartProcess = false;
        m_HasEndStore = false;

        Player.LocalPlayer.EndGame = false;

        cMainCameraManager.Instance.StopFloatMovedMode();

        mChiefDispatcherHelper.StartChallengeModeEnterProcess();

        BattleShipSkillMgr.Instance.ReSetOnfightSkill();
        BattleShipSkillMgr.Instance.ReSetOnfightEnemySkill();

        AllWndInstance.Instance.BattleResultWndWndInstance.LastLevel = Player.LocalPlayer.Property.Level.Value;
        AllWndInstance.Instance.BattleResultWndWndInstance.LastExp = Player.LocalPlayer.Property.Exp.Value;

        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN).CloseChild();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN);
    }

    /// <summary>
    /// Per-frame scene update in CHALLENGEMODESTATE; skipped while GameWorld has no scene.
    /// </summary>
    void ChallengeModeStateUpdate()
    {
        if (GameWorld.Instance.Scene == null)
        {
            return;
        }
        GameWorld.Instance.Scene.Update();
    }

    void ChallengeModeExit()
    {
        mChiefDispatcherHelper.StartChallengeModeExitProcess();

        Assets.Script.Game.BattleFormationManager.Instance.HoldDownPercent = 1.0f;
    }

    /// <summary>
    /// Runs once at CHALLENGESETTLEEXIT: removes the blur and victory camera, clears the processing
    /// flag set by EnterChallengeSellte, returns to the parent window, closes result windows and
    /// stops background music.
    /// </summary>
    public void ChallengeSettleExit()
    {
        cMainCameraManager.Instance.DisBlurScene();
        mChallengeSellteIsProcessing = false;
        cWndManager.Instance.OutCallReturnParentWnd();
        cWndManager.Instance.SwitchPrimaryState();
        cMainCameraManager.Instance.StopCameraVictory();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT);
        if (AllWndInstance.Instance.UIUnionCopyFightWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE);
        }
        SoundManager.Instance.StopBG();
        m_HasEndStore = false;
    }

    /// <summary>
    /// Like ChallengeModeLoadingEnter it adds 15 percent to the loading bar and preloads the stored
    /// map; it also closes the main window and calls EnterMainCity on the remote player manager,
    /// paired with ExitMainCity in JiangHuLobbyModeExit.
    /// </summary>
    void JiangHuLobbyModeLoadingEnter()
    {
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.15f, 0.0f);

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ROLEHEAD_WND);

        if (cCharacterManager.Instance.Player != null)
        {
            cCharacterManager.Instance.Player.ReflushSkills();
        }

        //预加载资源
        JiangHuLobbyPreLoadingModule.Instance.StartPreLoad(mMapTemplateID);

        // 关闭主界面 锁住进入采集
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MAIN).CloseChild();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MAIN);

        RemoteSlavePlayerManager.EnterMainCity();
    }

    void JiangHuLobbyModeLoadingExit()
    {

    }

    /// <summary>
    /// Runs once at 2299 and starts the helper's lobby enter process; as with ChallengeModeEnter,
    /// MainLoop does not advance this step itself.
    /// </summary>
    void JiangHuLobbyModeEnter()
    {
        mChallengeSellteIsProcessing = false;
        SceneLogicObjectManager.UIStartProcess = false;
        Player.LocalPlayer.EndGame = false;

        mChiefDispatcherHelper.StartJiangHuLobbyModeEnterProcess();

        DropItemObjectManager.Instance.DestroyAll();
    }

    void JiangHuLobbyModeStateUpdate()
    {
        if (GameWorld.Instance.Scene == null)
        {
            return;
        }
        GameWorld.Instance.Scene.Update();
    }

    /// <summary>
    /// Clears lobby data, loads map 1 with no target state, starts the helper's exit process and
    /// resets the end flags. It is reached through StartJiangHuLobbyExitScene, not from MainLoop,
    /// whose lobby EXIT step has no exit logic.
    /// </summary>
    public void JiangHuLobbyModeExit()
    {
        JiangHuDataClear();
        GameWorld.Instance.LoadMap(1, MainState.NOTREADY);
        mChiefDispatcherHelper.StartJiangHuLobbyModeExitProcess();
        m_HasEndStore = false;
        Player.LocalPlayer.EndGame = false;

        RemoteSlavePlayerManager.ExitMainCity();
    }

    private void JiangHuDataClear()
    {
        LocalPlayerControler.Instance.ResetManualEnterPos();
        PlayerCellInvoker.OnRequestExitMSpace(Player.LocalPlayer);
    }

    /// <summary>
    /// Kills the current process at once, so nothing after the call runs.
    /// </summary>
    public void GameEnd()
    {
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    //===========================================================================
    // 主城挑战测试使用
    //===========================================================================

    public delegate void OnLoadMapResComplete(uint uiSpaceID);

    /// <summary>
    /// Main city when bMainCity is true; otherwise the lobby only when enterSpace is
    /// JIANGHULOBBYLOADINGSTATE, and a normal challenge for every other value, including the
    /// NOTREADY default.
    /// </summary>
    public void EnterSpace(int iSpaceID, bool bMainCity, int _mapTemplateID, OnLoadMapResComplete cb, int bornId, MainState enterSpace = MainState.NOTREADY)
    {
        LevelConditionManager.ResetLevelCondition();
        if (bMainCity)
        {
            EnterMainCity(iSpaceID, bornId, _mapTemplateID);
        }
        else
        {
            switch (enterSpace)
            {
                case MainState.JIANGHULOBBYLOADINGSTATE:
                    {
                        EnterJiangHuLobby(iSpaceID);
                    }
                    break;
                default:
                    {
                        EnterChallenge(iSpaceID, bornId, _mapTemplateID);
                    }
                    break;
            }

        }
    }

    /// <summary>
    /// Stores the IDs, then requests MAINCITYLOADINGSTATE. From MAINCITYSTATE the trace is 600 to
    /// 601 (MainCityExit), then the recorded 499 (MainCityLoadingEnter), then 500, where it waits
    /// for a request for 600, which passes through 501 and 599 (MainCityEnter).
    /// </summary>
    public void EnterMainCity(int _mainCitySceneID, int _bornID, int _mapTemplateID)
    {
        mSceneID = _mainCitySceneID;
        mNPCBornID = _bornID;
        mMapTemplateID = _mapTemplateID;

        SwitchMainState(MainState.MAINCITYLOADINGSTATE);
    }

    public static ChallengeMode mChallengeMode = ChallengeMode.NORMAL;

    /// <summary>
    /// 进入关卡模式
    /// </summary>
    /// <param name="_challengeSceneID">_challenges array index</param>
    /// <param name="_bornID">_spawn array index</param>
    /// <param name="_mode">挑战模式</param>
    public void EnterChallenge(int _challengeSceneID, int _bornID, int _mapTemplateID, ChallengeMode _mode = ChallengeMode.NORMAL)
    {
        // Resetting the counter lets EnterChallengeSellte accept one settlement for this
        // challenge.
        EnterChallengeSellteCount = 0;
        mSceneID = _challengeSceneID;
        mNPCBornID = _bornID;
        mChallengeMode = _mode;
        mMapTemplateID = _mapTemplateID;

        // Before loading, global and hero AI are switched off, enemy AI stays on and manual input
        // is enabled.
        AIDecisionManager.GlobalExecAI = false;
        AIDecisionManager.HeroExecAI = false;
        AIDecisionManager.EnemyExecAI = true;
        AIDecisionManager.EnemyForceIgnoreManualFieldLogic = false;

        cInputSystem.DisableManualInput = false;

        LevelMainLogicModule.mShipSkillIsLock = true;

        if (cCharacterManager.Instance.Player != null)
        {
            cCharacterManager.Instance.Player.HeroPos = HeroPosEnum.POS1;
        }
        LevelConditionManager.DisposeLevelCondition();
        LevelConditionManager.BeginCondition();
        SwitchMainState(MainState.CHALLENGEMODELOADINGSTATE);
    }

	/// <summary>
	/// 进入江湖
	/// </summary>
	/// <param name="sceneID">江湖场景ID</param>
	public void EnterJiangHuLobby(int sceneID,MainState mainSate = MainState.NOTREADY)
	{
		mSceneID = sceneID;
		mMapTemplateID = sceneID;
				SwitchMainState(MainState.JIANGHULOBBYLOADINGSTATE);
	}

	/// <summary>
	/// 进入爬塔
	/// </summary>
	/// <param name="_challengeSceneID">_challengeSceneID array index</param>
	/// <param name="_bornID">_bornID array index</param>
	/// <param name="_mapTemplateID">Map template ID</param>
	public void EnterTower(int _challengeSceneID, int _bornID, int _mapTemplateID)
	{
		mSceneID = _challengeSceneID;
		mNPCBornID = _bornID;
		mMapTemplateID = _mapTemplateID;
		// Requests TOWERMODELOADINGSTATE without changing mChallengeMode.
		SwitchMainState(MainState.TOWERMODELOADINGSTATE);
	}

    public static bool mChallengeSellteSuccessFlag = false;

    /// <summary>
    /// 检测上一次结算是否为成功
    /// </summary>
    public static bool ChallengeSellteIsSuccess
    {
        get { return mChallengeSellteSuccessFlag; }
    }

    /// <summary>
    /// 是否正在进行结算指令
    /// </summary>
    public static bool ChallengeIsSellte
    {
        get { return mChallengeSellteIsProcessing; }
    }

    public static bool mChallengeSellteIsProcessing = false;

    /// <summary>
    /// 获取结算时的结算模式
    /// </summary>
    public static ChallengeSellteMode SelleteMode
    {
        get { return mSellteMode; }
    }

    public enum ChallengeSellteMode
    {
        CHALLENGE_NORMAL_VICTORY = 0,   //普通关卡胜利
        CHALLENGE_NORMAL_FAIL,          //普通关卡失败
        CHALLENGE_TOWER_VICTORY,        //爬塔胜利
        CHALLENGE_TOWER_FAIL,           //爬塔失败
        CHALLENGE_TOWER_LEVEL,          //爬塔中请求返回下一关通知
        CHALLENGE_MENTAL_VICTORY,       //心魔破阵胜利
        CHALLENGE_MENTAL_FAIL,          //心魔破阵失败
        CHALLENGE_AREANA_VICTORY,       //竞技抵挡胜利
        CHALLENGE_AREANA_FAIL,          //竞技抵挡失败
        CHALLENGE_ACTIVITY_VICTORY,     //活动副本胜利
        CHALLENGE_ACTIVITY_FAIL,        //活动副本失败
        CHALLENGE_GUAJI,                //挂机关卡
        CHALLENGE_STORE,                //到达商店关卡
        CHALLENGE_FIGHTBOSS_VICTORY,    //恶战BOSS胜利
        CHALLENGE_FIGHTBOSS_FAIL,       //恶战BOSS失败
        CHALLENGE_SELLTE_SKIP,
        CHALLENGE_JUDIAN_VICTORY,       //据点战斗成功
        CHALLENGE_JUDIAN_FAIL,          //据点战斗失败
        CHALLENGE_JUDIAN_EXIT,          //据点退出
        CHALLENGE_WUDAOHUI_VICTORY,     //小队武道会成功
        CHALLENGE_WUDAOHUI_FAIL,        //小队武道会失败
        CHALLENGE_DUAL_VICTORY,         //双人竞技成功
        CHALLENGE_DUAL_FAIL,            //双人竞技失败
        CHALLENGE_ROUND_VICTORY,        //车轮战成功
        CHALLENGE_ROUND_FAIL,           //车轮战失败
        CHALLENGE_WORLD_BOSS,           //世界BOSS
        CHALLENGE_JIANGHU_NPC_VICTORY,  // 江湖 击败了NPC
        CHALLENGE_JIANGHU_NPC_FAIL,     // 江湖 被NPC击败
        CHALLENGE_JIANGHU_HERO_VICTORY, // 江湖 击败了他人
        CHALLENGE_FACTION_COPY          // 蜀山宗副本
    };

    public static ChallengeSellteMode mSellteMode = ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY;

    /// <summary>
    /// Counts settlement commands since the last EnterChallenge; EnterChallengeSellte acts only on
    /// the first.
    /// </summary>
    public static int EnterChallengeSellteCount = 0;

    /// <summary>
    /// Accepts one settlement per challenge. When accepted it records the result and mode, sets the
    /// stored delay to 0 + 1.5 = 1.5 seconds, marks settlement as processing and starts the
    /// helper's settle process.
    /// </summary>
    public void EnterChallengeSellte(bool isSuccess, ChallengeSellteMode _SellteMode = ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY)
    {
        if (_SellteMode == ChallengeSellteMode.CHALLENGE_SELLTE_SKIP)
        {
            m_HasEndStore = false;
        }

        // Cleared before the guards, so even a rejected duplicate resets this network flag.
        GameApplication.Instance.netMonitor.RequestBattleSpaceResult = false;

        if (EnterChallengeSellteCount > 0)
        {
            HayDebug.LogError("======================= [[ 发现严重错误!!多次收到结算命令!!! ]] =======================");
            return;
        }
        // The counter is raised before the big-space check, so a call rejected there still blocks
        // later ones until EnterChallenge resets it.
        EnterChallengeSellteCount++;

        if (GameWorld.Instance.IsInBigSpace())
        {
            HayDebug.LogError("======================= [[ 严重错误!!主城收到结算指令!!! ]] =======================");
            return;
        }

        mChallengeSellteSuccessFlag = isSuccess;
        mSellteMode = _SellteMode;
        mChallengeSellteDelayTimeLenght = ChallengeSellteDelayTime() + mChallengeSellteDelayDefaultTimeLenght;
        mChallengeSellteIsProcessing = true;
        StartChallengeSellteProcess();
    }

    /// <summary>
    /// Ignores both arguments: sets the mode to CHALLENGE_JUDIAN_EXIT and reloads the previously
    /// recorded space, asking for the lobby loading state.
    /// </summary>
    public void BackToJiangHuLobby(bool isSuccess, ChallengeSellteMode _SellteMode = ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY)
    {
        mSellteMode = ChallengeSellteMode.CHALLENGE_JUDIAN_EXIT;
        GameWorld.Instance.LoadMap(GameWorld.Instance.LastSpaceID, MainState.JIANGHULOBBYLOADINGSTATE);
    }

    /// <summary>
    /// SellteDelayTime adds this default to the stored length, so it returns 2.0 + 1.5 = 3.5
    /// seconds before any settlement and 1.5 + 1.5 = 3.0 after EnterChallengeSellte.
    /// </summary>
    public static float mChallengeSellteDelayDefaultTimeLenght = 1.5f;
    public static float mChallengeSellteDelayTimeLenght = 2.0f;

    /// <summary>
    /// 发送结算信息到Server，并最终做动画（必须在客户端战斗最后一帧暂停之前处理，不然通信序列不对）
    /// </summary>
    public static float SellteDelayTime
    {
        get
        {
            return mChallengeSellteDelayTimeLenght + mChallengeSellteDelayDefaultTimeLenght;
        }
    }

    /// <summary>
    /// 结算相关延时（一切涉及到的心魔，奇招副本，将来修改他）
    /// </summary>
    /// <returns></returns>
    public float ChallengeSellteDelayTime()
    {
        // Returns 0, so the stored settle delay equals the default 1.5 seconds.
        return 0.0f;
    }

    public void StartChallengeSellteProcess()
    {
        mChiefDispatcherHelper.StartChallengeSellteProcess();
    }

    public void StartSendMessageProgress()
    {
        mChiefDispatcherHelper.StartSendResultMessage();
    }

    public void RadialEffect()
    {
        mChiefDispatcherHelper.RadialEffect();
    }

    public void StartChallengeSellte()
    {
        // From 900 this goes to 901, whose exit is handled as described in MainLoop, then to 999
        // and finally 1000.
        SwitchMainState(MainState.CHALLENGESETTLESTATE);
    }

    public void StartJiangHuLobbyExitScene()
    {
        JiangHuLobbyModeExit();
    }

    //===============================================================
    // 主流程纠正使用
    //===============================================================

    public void SwitchMainState(MainState wantMainState)
    {
        // Requests a move to another STATE code. Only targets ending in 0 are accepted, and only
        // from a current state ending in 0, except that logout is accepted from any step. The
        // current state moves to its EXIT step and the target's ENTER step is stored in
        // mNextState; MainLoop then runs the exit, EXIT_StateFinished jumps to the ENTER step and
        // ENTER_StateFinished reaches the target.
        HayDebug.LogError("切换状态" + mCurrentUsedState + "==>" + wantMainState + "::耗时::::" + ((int)((Time.realtimeSinceStartup - currentTime) * 10)));
        currentTime = Time.realtimeSinceStartup;
        // The logout work runs before any check below, so the network is paused, disconnected and
        // cleared even if the switch itself is then refused.
        if (wantMainState == MainState.LOGOUTSTATE)
        {
            GameApplication.Instance.netMonitor.Pause = true;
            GameApplication.Instance.Disconnect();
            GameApplication.Instance.netMonitor.ClearDataList();

            GameApplication.Instance.netMonitor.RequestBattleSpaceResult = false;

            if (PlayerClientExecer.Create().Entity != null)
            {
                PlayerClientExecer.Create().End(GameApplication.Instance.EntityManager);
            }
        }

        // No switch is made while the state is NOTREADY or before PreResCheck has set
        // mNextMainState.
        if (mCurrentUsedState == MainState.NOTREADY || mNextMainState == MainState.NOTREADY)
        {
            return;
        }

        // Targets ending in 9 or 1 are ENTER or EXIT steps and cannot be requested; 499 is
        // refused, 500 is accepted.
        if (((int)wantMainState % 10) != 0)//不是克转换状态
        {
            return;
        }

        // Refuses requests while an ENTER or EXIT step, or a startup step such as RESCHECK (4), is
        // in progress, so a switch cannot break into an unfinished transition.
        if (((int)mCurrentUsedState % 10) != 0 && wantMainState != MainState.LOGOUTSTATE)//不能从不可转换状态切换到可转换状态，不过不检查登出
        {
            return;
        }

        // When mNextMainState is GAMEEND, an accepted request instead moves to the current EXIT
        // step and routes to EXITGAMESTATE (1100) directly, skipping its ENTER step.
        if (mNextMainState == MainState.GAMEEND)//下一状态为游戏结束
        {
            mCurrentUsedState += 1;
            mNextState = MainState.EXITGAMESTATE;
            return;
        }

        // Asking for the current state changes nothing beyond the logout work above.
        if (mCurrentUsedState != wantMainState)
        {
            if (wantMainState == MainState.LOGOUTSTATE)
            {
                // On logout the current state is pushed to its EXIT_ step whatever it was. For
                // example, 599 and 600 both become 601. Exit logic of the old state therefore
                // still runs.
                mCurrentUsedState = (MainState)((((int)mCurrentUsedState + 1) / 10) * 10 + 1);
            }
            else
            {
                // From a STATE code, adding one gives its EXIT step; 900 becomes 901.
                mCurrentUsedState += 1;
            }

            // A target of 800 records 799, so the loading ENTER logic runs after the old exit.
            mNextState = wantMainState - 1;

            // Loading targets open the resource loading window now, before the old state's exit
            // runs; MainCityEnter and LogoutEnter close it again.
            if (wantMainState == MainState.CHALLENGEMODELOADINGSTATE || wantMainState == MainState.MAINCITYLOADINGSTATE || wantMainState == MainState.JIANGHULOBBYLOADINGSTATE)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
            }
            else if (wantMainState == MainState.LOGINSTATE)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ServiceNotice);
                if (!AllWndInstance.Instance.TouchResonseWndInstance.IsOpen())
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TOUCHRESPONSE);
            }
        }
    }

    //===============================================================

    public void PreResCheck() //1
    {
        // Entry into the startup sequence; setting mNextMainState also clears the NOTREADY check
        // in SwitchMainState.
        mCurrentUsedState = MainState.INITBEGIN;
        mNextMainState = MainState.INITBEGIN;
    }

    public void OnPreResCheckCompleted()
    {
        ResourceModuleAux.SearchLocalAssetBundleFile();

        mChiefDispatcherHelper.StartAsyncLoadVibStream();
    }

    public void OnAsyncLoadVibStreamCompleted()
    {
        Main.instance.Activate();
    }

    public void InitGameSystem() //2
    {
        // MainLoop handles GAMESTART on its next call.
        mCurrentUsedState = MainState.GAMESTART;
        mNextMainState = MainState.GAMESTART;
    }

    public void ENTER_StateFinished()
    {
        // Acts only on ENTER steps ending in 9: 499 becomes 500 and mNextMainState records the
        // state reached. Clearing StateExitOnceFlag lets the next EXIT step run its logic. Calls
        // at any other step are ignored, so extra calls do nothing.
        if (((int)mCurrentUsedState % 10) != 9)//不是ENTER_状态切换
        {
            return;
        }
        mCurrentUsedState += 1;
        mNextMainState = mCurrentUsedState;
        StateExitOnceFlag = false;
    }

    public void EXIT_StateFinished()
    {
        // Acts only on EXIT steps ending in 1, jumping to mNextState as stored by SwitchMainState,
        // and clears StateEnterOnceFlag so that step's enter logic runs once.
        if (((int)mCurrentUsedState % 10) != 1)//不是EXIT_状态切换
        {
            return;
        }

        mCurrentUsedState = mNextState;
        StateEnterOnceFlag = false;
    }

    /// <summary>
    /// Each once-flag is set when a step's logic runs and cleared by the opposite finish method, so
    /// logic runs once per visit even though MainLoop revisits the step on every call.
    /// </summary>
    private static bool StateEnterOnceFlag = false;
    private static bool StateExitOnceFlag = false;
    /// <summary>
    /// mCurrentUsedState is the step MainLoop acts on, mNextMainState is the last STATE reached or
    /// the startup step and gates SwitchMainState, and mNextState is where the current EXIT step
    /// goes.
    /// </summary>
    private static MainState mCurrentUsedState = MainState.NOTREADY;
    private static MainState mNextMainState = MainState.NOTREADY;
    private static MainState mNextState = MainState.NOTREADY;
    /// <summary>
    /// Set only inside Instance, together with the singleton's GameObject.
    /// </summary>
    private static cGameChiefDispatcherHelper mChiefDispatcherHelper = null;

    private static cGameChiefDispatcher _mInstance = null;

    public MainState State
    {
        get { return mCurrentUsedState; }
    }
}
