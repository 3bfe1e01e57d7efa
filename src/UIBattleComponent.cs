/*
 * Drives the in-battle HUD panel. It looks up its child widgets by fixed hierarchy paths, shapes
 * them by the current space type, and keeps them in step with static battle state. AddReference
 * has to run before AddEventListener and the other methods, because they use the widgets it
 * caches. Show starts a self-rescheduling 0.1 second timer, provided a local player exists; the
 * timer feeds elapsed time to the CD, chat CD and serial-damage managers until Hide detaches it.
 * Update polls battle state every frame for the joystick, the Hetiji ship-skill buttons, the
 * energy bar, the enemy counters and the level clock. Pet entries and skill buttons are rebuilt
 * from the battle formation and the controlled servant's template, while boss, tip, combo, pause
 * and skip handling react to outside calls and button clicks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Script.Game;
using ProtoBuf;

public class UIBattleComponent : BaseWinPanel
{

    public UIBattleComponent.GetRecourceLoad GetResourceNessary;
    [Header("摇杆位置")]
    public Transform JoystickTransform;
    private HayJoystick Joystick;
    private GameObject FangShouBtn;
    private GameObject AutoFightBtn;
    private GameObject Effect_zidong;
    private GameObject ServantContainer;
    private GameObject _serialHitObj;
    private GameObject HeroChangePrefab;
    private UISerialNum _serialObj;
    /// <summary>
    /// One tween instance is reused: each combo update points it at the caption again through
    /// InitTweener instead of creating a new tween.
    /// </summary>
    private UITweenScale _serialTween = new UITweenScale();
    private GameObject _cdRoot;
    private GameObject _skillTemplete;
    private GameObject _skillRoot;
    private UIGrid skillGrid;
    private GameObject Effect_hetiji_dianliang;
    private GameObject _leaveBtn;
    private UIGrid _petsRoot;
    private GameObject PetTemplate;
    public float BattlePrepareTime = 1f;
    /// <summary>
    /// Holds only the normal skill buttons cloned under _skillRoot (type 0). The Hetiji buttons are
    /// never added here, so _DestroySkillObjs, _AddEvents and _DetachEvent leave them alone.
    /// </summary>
    private List<UIBattleSkillComponent> _skillList = new List<UIBattleSkillComponent>();
    /// <summary>
    /// One entry per pet object under _petsRoot. ShowTargetCom(bool) treats an empty list as "not
    /// built yet". In arena spaces the list stays empty, because InitPetItemsList returns before
    /// adding anything.
    /// </summary>
    private List<UIBattlePetComponent> _petList = new List<UIBattlePetComponent>();
    /// <summary>
    /// Mirrors the last value passed to ShowTargetCom(bool). Update reads it to decide whether the
    /// energy bar may be shown at all.
    /// </summary>
    private bool IsShow;
    /// <summary>
    /// Id of the servant whose skills are bound. Zero means none, and _BindSkills then does
    /// nothing.
    /// </summary>
    private ulong _currControlID;
    private GameObject _bossTipObj;
    private UIBattleBossComponent bossComponent;
    /// <summary>
    /// Timer node behind the 0.1 second tick loop. _RefleshCDTimes arms it and Hide detaches it,
    /// which is the only place in this class that stops the loop.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    /// <summary>
    /// Local time of the last tick. OnStartTime subtracts it from the current local time to get the
    /// delta it hands to the CD managers.
    /// </summary>
    private double _LastestUpdateTime = ViTimerInstance.Time;
    private UILabel ServantCountLabel;
    public GameObject Hetiji;
    public GameObject _nengliangcaoXian;
    public GameObject _NengLiangcao;
    public GameObject hetiji;
    public GameObject hetiji1;
    public GameObject hetiji2;
    private UILabel TimeCount;//战斗计时器 
    private UILabel KillEnemyCount;//存活敌人数 
    private UILabel EnemyGroupCount;//存活敌人波次
    public UITowerBattleContainerComponent towerBattleContainerComponent;
    //爬塔/血色试炼/帮派副本挑战任务星级
    public UIBattleContainerComponent BattleContainerComponent;
    private GameObject TaskRewardContainer;


    private UILabel TowerProgressLabel;
    private UILabel CountDownLabel;

    //设置跳过战斗按钮
    private GameObject SkipBtn;

    /// <summary>
    /// While true, the PauseGame coroutine keeps reapplying the pause. OnConfirmCallBack clears it
    /// when the exit alert is answered.
    /// </summary>
    private bool isPause = false;

    private HayBattleCompMgr pBattleSecenEffect = null;

    private GameObject _bossTip;
    private GameObject _DistanceTip;
    private GameObject _SkillCdWarning;
    private GameObject _bossTipTemplete;
    private GameObject _tipItem;
    //技能使用提示
    private GameObject m_ObjSkillTip;                //UI_Task 的root
    private GameObject m_ObjSkillTipRoot;            //tip 的root
    private GameObject m_ObjSkillTipTemplete;        //item的模型
    /// <summary>
    /// Character whose skill tip is showing. HideSkillTip only hides the tip when asked for this
    /// same id.
    /// </summary>
    private ulong m_ulCharacterIdBySkillTip;        //玩家ID

    /// <summary>
    /// Static, so it is shared by every instance of the panel. It is the panel's own copy of the
    /// auto-play choice, and Hide writes it back into ManualAutoPlayModuleManager.AutoPlay.
    /// </summary>
    public static bool IsAutoPlay_Real = false;
    private UIBattleOpBtnComponent _opBtnComponent;


    private static string _ArenaAutoDefaultStatus = "ArenaAutoDefaultStatus";

    /// <summary>
    /// The base class shows the panel first; _Show then starts the tick loop.
    /// </summary>
    public override void Show()
    {
        base.Show();
        _Show();
    }



    /// <summary>
    /// Detaching the timer node stops the OnStartTime loop, so the CD managers receive no further
    /// deltas from this panel until it is shown again.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        _tipTimerNode.Detach();

        // Restores the module flag from the panel's copy, so whatever _SetAutoBattle last chose
        // (including the forced auto-battle in arena) stays in effect after the panel hides.
        ManualAutoPlayModuleManager.AutoPlay = IsAutoPlay_Real;
    }

    public override void AddReference()
    {
        base.AddReference();

        // The joystick is created only when the config value is positive, a mount transform is
        // assigned, and no joystick exists yet. Because of the last condition, a repeated
        // AddReference does not create a second joystick.
        if (ConstValue.BattleJoystick.Value > 0 && JoystickTransform && !Joystick)
        {
            Joystick = HayJoystick.CreateInstance(JoystickTransform, true);
        }
        // The template is kept inactive; _AddSkillItem clones it under _skillRoot and activates
        // each clone.
        _skillTemplete = transform.Find("AnchorBottomRight/BottomRightContainer/BottomsUP/Bottom0").gameObject;
        _skillTemplete.SetActive(false);

        _skillRoot = transform.Find("AnchorBottomRight/BottomRightContainer/BottomsUP").gameObject;
        skillGrid = _skillRoot.GetComponent<UIGrid>();

        // Initialised once here; later SetBossId and SetBossHP calls only feed it data.
        bossComponent = transform.Find("AnchorTop/BossInfo").GetComponent<UIBattleBossComponent>();
        bossComponent.init();

        pBattleSecenEffect = transform.Find("AnchorCenter/BattleEffect").GetComponent<HayBattleCompMgr>();


        // The timer and both counters start hidden. Update turns each one on when its condition
        // holds.
        TimeCount = transform.Find("AnchorTop/TimeLast").GetComponent<UILabel>();
        TimeCount.gameObject.SetActive(false);
        KillEnemyCount = transform.Find("AnchorTop/KillEnemyCount").GetComponent<UILabel>();
        KillEnemyCount.gameObject.SetActive(false);

        EnemyGroupCount = transform.Find("AnchorTop/EnemyGroupCount").GetComponent<UILabel>();
        EnemyGroupCount.gameObject.SetActive(false);
        // Pure white is the baseline that the blink check in Update compares against. The label
        // only turns red while it is still exactly white.
        TimeCount.color = new Color(1.0f, 1.0f, 1.0f);
        ServantCountLabel = transform.Find("AnchorBottomRight/ServantCountLabel").GetComponent<UILabel>();
        ServantCountLabel.text = string.Empty;
        Hetiji = transform.Find("AnchorBottomLeft/EmptyRoot/Hetiji").gameObject;
        hetiji = transform.Find("AnchorBottomLeft/EmptyRoot/hetiji").gameObject;
        hetiji1 = transform.Find("AnchorBottomLeft/EmptyRoot/hetiji1").gameObject;
        hetiji2 = transform.Find("AnchorBottomLeft/EmptyRoot/hetiji2").gameObject;
        _leaveBtn = transform.Find("AnchorTopLeft/TopLeftContainer/ExitBtn").gameObject;
        Effect_hetiji_dianliang = transform.Find("AnchorBottomLeft/EmptyRoot/Hetiji/Effect_hetiji_dianliang").gameObject;

        // Looked up only if no container is assigned yet. The pet root and pet template are always
        // taken from whichever container ends up here.
        if (ServantContainer == null)
        {
            ServantContainer = transform.Find("AnchorBottomRight/ServantContainer").gameObject;
        }
        _petsRoot = ServantContainer.transform.Find("PetsRoot").GetComponent<UIGrid>();
        PetTemplate = ServantContainer.transform.Find("PetTemplate").gameObject;
        _bossTipObj = transform.Find("AnchorCenter/BossTip").gameObject;
        _bossTipObj.gameObject.SetActive(false);
        _bossTip = transform.Find("AnchorTop/Tips").gameObject;
        _bossTip.SetActive(false);
        _bossTipTemplete = _bossTip.transform.Find("BossTip").gameObject;
        _DistanceTip = transform.Find("AnchorTop/DistanceLess").gameObject;
        _SkillCdWarning = transform.Find("AnchorTop/SkillCdWarning").gameObject;
        //技能提示
        m_ObjSkillTipRoot = transform.Find("AnchorTop/SkillTips").gameObject;
        m_ObjSkillTipRoot.SetActive(false);
        m_ObjSkillTipTemplete = m_ObjSkillTipRoot.transform.Find("SkillWarringTip").gameObject;

        _serialHitObj = anchorTopLeftObj.transform.Find("TopLeftContainer/SerialHit").gameObject;
        _serialHitObj.SetActive(false);
        _cdRoot = transform.Find("AnchorTopLeft/TopLeftContainer/BattleTime").gameObject;

        AutoFightBtn = transform.Find("AnchorTopLeft/TopLeftContainer/AutoFightBtn").gameObject;
        Effect_zidong = AutoFightBtn.transform.Find("Effect_zidong").gameObject;
        // The auto effect and the static copy both follow the module's current auto-play flag, so
        // a panel that is rebuilt picks up the mode already in force.
        Effect_zidong.SetActive(ManualAutoPlayModuleManager.AutoPlay);
        IsAutoPlay_Real = ManualAutoPlayModuleManager.AutoPlay;

        CountDownLabel = _cdRoot.transform.Find("Label").GetComponent<UILabel>();

        HeroChangePrefab = transform.Find("AnchorCenter/HeroChange").gameObject;
        HeroChangePrefab.SetActive(false);

        _nengliangcaoXian = transform.Find("AnchorBottomLeft/EmptyRoot/Effect_nengliangcao_xian").gameObject;
        _NengLiangcao = transform.Find("AnchorBottomLeft/EmptyRoot/Effect_nengliangcao").gameObject;


        // The combo counter gets its references here; AddEventListener later starts it on the
        // digit item, and RemoveEventListener ends it.
        _serialObj = _serialHitObj.GetComponent<UISerialNum>();
        _serialObj.AddReference();

        TaskRewardContainer = transform.Find("AnchorCenter/TaskRewardContainer").gameObject;
        TowerProgressLabel = transform.Find("AnchorTopLeft/TopLeftContainer/TowerProgressLabel").GetComponent<UILabel>();

        GameObject BattleLevelContainer = transform.Find("AnchorTopRight/LevelBattleContainer").gameObject;
        GameObject BattleSaveContainer = transform.Find("AnchorTopRight/ActivitySaveContainer").gameObject;
        GameObject BattleHurtContainer = transform.Find("AnchorTopRight/ActivityHurtContainer").gameObject;
        GameObject BattleStarContainer = transform.Find("AnchorTopRight/StarBattleContainer").gameObject;
        // All top-right containers start hidden, and each space-type branch below enables only
        // what it needs.
        BattleLevelContainer.SetActive(false);
        BattleSaveContainer.SetActive(false);
        BattleHurtContainer.SetActive(false);
        TowerProgressLabel.gameObject.SetActive(false);
        BattleStarContainer.SetActive(false);
        // Only one branch runs. Tower, money activity, flour activity, arena or dual, and
        // everything else each get a different top-right layout.
        if (GameWorld.Instance.IsTowerSpace())
        {

            BattleLevelContainer.SetActive(true);
            towerBattleContainerComponent = BattleLevelContainer.GetComponent<UITowerBattleContainerComponent>();

            // A component added here at runtime needs init, while one already on the prefab is
            // used as it is. The same pattern repeats in every branch below.
            if (null == towerBattleContainerComponent)
            {
                towerBattleContainerComponent = BattleLevelContainer.gameObject.AddComponent<UITowerBattleContainerComponent>();
                towerBattleContainerComponent.init();
            }

            towerBattleContainerComponent.initView();
            TowerProgressLabel.gameObject.SetActive(true);
            // The progress label can only be filled once the tower container and label are active.
            UpdateProgressLabel();
        }
        else if (GameWorld.Instance.IsActivityMoneySpace())
        {

            // The hurt component gets its data, but its container is never re-enabled in this
            // branch, so it stays hidden; only the star container is shown.
            UIActivityBattleHurtComponent BattleHurtContainerComponent = BattleHurtContainer.GetComponent<UIActivityBattleHurtComponent>();
            if (null == BattleHurtContainerComponent)
            {
                BattleHurtContainerComponent = BattleHurtContainer.gameObject.AddComponent<UIActivityBattleHurtComponent>();
                BattleHurtContainerComponent.init();
            }

            BattleHurtContainerComponent.setData();//这个无需每次设计 根据rank 进行修正即可

            BattleStarContainer.SetActive(true);
            UIBattleContainerComponent StarBattleContainerComponent = BattleStarContainer.GetComponent<UIBattleContainerComponent>();

            //加入背景容器内 
            if (null == StarBattleContainerComponent)
            {
                StarBattleContainerComponent = BattleStarContainer.gameObject.AddComponent<UIBattleContainerComponent>();
                StarBattleContainerComponent.init();
            }
        }
        else if (GameWorld.Instance.IsActivityFlourSpace())
        {

            // The save component still receives its data, even though its container is kept
            // hidden.
            BattleSaveContainer.SetActive(false);//现在改为倒计时动画
            UIActivityBattleSaveComponent BattleSaveContainerComponent = BattleSaveContainer.GetComponent<UIActivityBattleSaveComponent>();
            if (null == BattleSaveContainerComponent)
            {
                BattleSaveContainerComponent = BattleSaveContainer.gameObject.AddComponent<UIActivityBattleSaveComponent>();

                BattleSaveContainerComponent.init();
            }
            BattleSaveContainerComponent.setData();

            BattleStarContainer.SetActive(true);
            UIBattleContainerComponent StarBattleContainerComponent = BattleStarContainer.GetComponent<UIBattleContainerComponent>();

            //加入背景容器内 
            if (null == StarBattleContainerComponent)
            {
                StarBattleContainerComponent = BattleStarContainer.gameObject.AddComponent<UIBattleContainerComponent>();

                StarBattleContainerComponent.init();
            }
        }
        else if (GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.GetSpaceType() == (uint)SpaceType.DUAL_SPACE)
        {//斗剑模式 无星级挑战 
            BattleStarContainer.SetActive(false);
        }
        else
        {

            BattleStarContainer.SetActive(true);
            UIBattleContainerComponent StarBattleContainerComponent = BattleStarContainer.GetComponent<UIBattleContainerComponent>();

            //加入背景容器内 
            if (null == StarBattleContainerComponent)
            {
                StarBattleContainerComponent = BattleStarContainer.gameObject.AddComponent<UIBattleContainerComponent>();

                StarBattleContainerComponent.init();
            }
        }

        // Dual spaces hide the bottom-left anchor from the start. ShowTargetCom keeps it hidden
        // there as well.
        if (GameWorld.Instance.GetSpaceType() == (uint)SpaceType.DUAL_SPACE)
        {
            anchorBottomLeftObj.SetActive(false);
        }
        SkipBtn = transform.Find("AnchorTopRight/SkipBtn").gameObject;
        // The skip button shows for round-fight battles only when the config allows it, and always
        // for PVP, WuDaoHui and Judian spaces.
        if ((GameWorld.Instance.IsRoundFightBattle() && ConstValue.RoundFightBattleSkip.Value)
            || GameWorld.Instance.IsPvpSpace()
            || GameWorld.Instance.IsWuDaoHuiSpace()
            || GameWorld.Instance.IsJudianSpace())
        {
            SkipBtn.SetActive(true);
            if (GameWorld.Instance.IsPvpSpace()
                || GameWorld.Instance.IsWuDaoHuiSpace()
                || GameWorld.Instance.IsJudianSpace())
            {
                float ServantFightPower = BattleFormationManager.Instance.attackFightPower * ConstValue.ServantSkipHoldDownValue.Value;
                float EnemyFightPower = BattleFormationManager.Instance.defendFightPower * ConstValue.EnemySkipHoldDownValue.Value;
                // The ratio compares scaled enemy power with scaled own power. For example, with
                // both multipliers at 1, attack 1000 and defence 800, the ratio is 0.8 and the
                // background stays white. Green marks a ratio of 1 or more, where OnSkipBtnClick
                // refuses to settle.
                float ratio = EnemyFightPower / ServantFightPower;
                if (ratio < 1.0f)
                {
                    SkipBtn.transform.Find("Background").GetComponent<UISprite>().color = Color.white;
                }
                else
                {
                    SkipBtn.transform.Find("Background").GetComponent<UISprite>().color = Color.green;
                }
            }
        }
        else
        {
            SkipBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Handles a skip in two stages: first the sweep limit for the space type is checked, and a
    /// failed check returns with nothing changed. Then round fights have their remaining results
    /// decided locally, while other spaces settle directly by power ratio. The button hides only
    /// when a settle actually started.
    /// </summary>
    private void OnSkipBtnClick(GameObject go)
    {
        if (GameWorld.Instance.IsRoundFightBattle())
        {
            if (!AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_ROUND_FIGHT_SPACE))
            {
                return;
            }
        }
        else if (GameWorld.Instance.IsArenaSpace())
        {
            if (!AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_ARENA_SPACE))
            {
                return;
            }
        }
        else if (GameWorld.Instance.IsWuDaoHuiSpace())
        {
            if (!AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_WU_DAO_HUI_SPACE))
            {
                return;
            }
        }
        else if (GameWorld.Instance.IsJudianSpace())
        {
            if (!AllWndInstance.Instance.LevelInfoWndInstance.checkIsCanSweep(SweepLimitType.SWEEP_STRONG_HOLD_SPACE))
            {
                return;
            }
        }
        if (GameWorld.Instance.IsRoundFightBattle())//轮回斗法 先写这里
        {

            RoundSpace battle = GameWorld.Instance.Scene.GetBattleProgress() as RoundSpace;

            //把剩下几场战斗的胜负结果都发送给服务器
            if (null != battle)
            {
                // Results already recorded are kept, and only the remaining fights up to five get
                // decided here. With two fights already recorded, indices 2, 3 and 4 are decided
                // and appended in order.
                int currProgress = battle.m_nFightWinerRequest.Count;
                for (int i = currProgress; i < 5; i++)
                {
                    ServantInPlayerProperty EnemyProperty = AllWndInstance.Instance.CheLunZhanWnd.mListEnemyServantInPlayerProperty[i];
                    ServantInPlayerProperty HeroProperty = (ServantInPlayerProperty)LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(AllWndInstance.Instance.CheLunZhanWnd.selectHeroId[i]);
                    bool isWinner = false;
                    float ServantFightPower = HeroProperty.FightPower * ConstValue.ServantSkipHoldDownValue.Value;
                    float EnemyFightPower = EnemyProperty.FightPower * ConstValue.EnemySkipHoldDownValue.Value;
                    float ratio = EnemyFightPower / ServantFightPower;

                    // The ratio decides each remaining fight. At or above the fail threshold the
                    // fight is lost; at or below the win threshold it is won. In between, the win
                    // comes with a one-in-three chance from UnityEngine.Random.
                    if (ratio >= ConstValue.SkipFailValue.Value)
                        isWinner = false;
                    else if (ratio <= ConstValue.SkipWinValue.Value)
                        isWinner = true;
                    else if (UnityEngine.Random.value < 0.33f)
                        isWinner = true;
                    else
                        isWinner = false;
                    battle.m_nFightWinerRequest.Add(isWinner);
                }
                // Called only after all five results exist, so the round-fight settlement sees a
                // complete list.
                battle.HandleRoundFightOver();
            }

        }
        else
        {
            float ServantFightPower = BattleFormationManager.Instance.attackFightPower * ConstValue.ServantSkipHoldDownValue.Value;
            float EnemyFightPower = BattleFormationManager.Instance.defendFightPower * ConstValue.EnemySkipHoldDownValue.Value;
            float ratio = EnemyFightPower / ServantFightPower;
            // Below 1 the battle settles as a win at once, after AI and UI processing are
            // released. At 1 or more a notice is shown instead and the method returns before the
            // button is hidden, so the player can try again.
            if (ratio < 1)
            {
                AIDecisionManager.GlobalExecAI = true;
                SceneLogicObjectManager.UIStartProcess = false;
                LevelConditionManager.SettleLevel(true);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(5005).Name);
                return;
            }
        }
        SkipBtn.SetActive(false);
    }
    /// <summary>
    /// Unconditionally rebuilds the pet entries and then binds pets and skills. The order matters:
    /// InitPetItemsList sets _currControlID, which _BindSkills relies on.
    /// </summary>
    public void ShowTargetCom()
    {
        InitPetItemsList();
        _BindPets();
        _BindSkills();
    }
    public void ShowTargetCom(bool bActive)
    {

        // Lazy build: the pets and skills are created only on the first activation that finds no
        // pets. In arena spaces the pet list stays empty, so this rebuild runs on every activation
        // there.
        if (bActive && _petList.Count == 0)
        {
            InitPetItemsList();
            _BindPets();
            _BindSkills();
        }
        IsShow = bActive;
        var isStory = GameWorld.Instance.IsStorySpace();
        // Tower spaces only toggle the energy bar; their anchors are handled by
        // switchBattleTowerView. Dual spaces keep the bottom-left and bottom anchors hidden.
        if (GameWorld.Instance.IsTowerSpace())
        {
            _nengliangcaoXian.SetActive(bActive);

        }
        else if (GameWorld.Instance.GetSpaceType() == (uint)SpaceType.DUAL_SPACE)
        {
            anchorBottomLeftObj.SetActive(false);
            anchorBottomRightObj.SetActive(bActive);
            anchorBottomObj.SetActive(false);
            anchorTopLeftObj.SetActive(bActive);
            anchorTopRightObj.SetActive(bActive);
            anchorTopObj.SetActive(bActive);
        }
        else
        {
            anchorBottomObj.SetActive(bActive);
            anchorBottomRightObj.SetActive(bActive);
            anchorTopLeftObj.SetActive(bActive);
            anchorTopRightObj.SetActive(bActive);
            anchorBottomLeftObj.SetActive(bActive);
            anchorTopObj.SetActive(bActive);
            _nengliangcaoXian.SetActive(bActive);
        }

        // The arena countdown root follows the panel visibility.
        if (GameWorld.Instance.IsArenaSpace())
        {
            _cdRoot.SetActive(bActive);
        }

        if (bActive)
        {
            // Arena forces auto-battle on and hides the button, so the player cannot switch it
            // off. Other spaces only resync the effect with the module flag.
            if (GameWorld.Instance.IsArenaSpace())
            {
                _SetAutoBattle(true);
                AutoFightBtn.SetActive(false);
            }
            else
            {
                Effect_zidong.SetActive(ManualAutoPlayModuleManager.AutoPlay);
            }

        }


        // Boss data is pushed only if the boss bar is not already visible, so an active bar is not
        // reset on every activation.
        if (bActive && AllWndInstance.Instance.BattleWndInstance.bossID > 0)
        {
            if (!bossComponent.gameObject.activeInHierarchy)
                bossComponent.SetData(AllWndInstance.Instance.BattleWndInstance.bossID);
        }
    }

    /// <summary>
    /// 控制右下的功能按钮
    /// </summary>
    /// <param name="bActive"></param>
    public void ShowFunctionCom(bool bActive)
    {
        // The top-left anchor always follows bActive. The other four anchors can only be shown in
        // story or grab spaces.
        bool isStory = GameWorld.Instance.IsStorySpace() || GameWorld.Instance.IsGrabSpace();
        anchorBottomRightObj.SetActive(bActive && isStory);
        anchorTopLeftObj.SetActive(bActive);
        anchorTopRightObj.SetActive(bActive && isStory);
        anchorBottomLeftObj.SetActive(bActive && isStory);
        anchorTopObj.SetActive(bActive && isStory);
    }


    // Update is called once per frame
    void Update()
    {
        // The joystick is hidden while a ship skill executes and restored afterwards. The
        // activeSelf checks avoid calling SetActive every frame.
        if (GameSkillSelect.m_s_bIsExceShipSkill)
        {
            if (JoystickTransform.gameObject.activeSelf)
            {
                JoystickTransform.gameObject.SetActive(false);
            }

        }
        else
        {
            if (!JoystickTransform.gameObject.activeSelf)
            {
                JoystickTransform.gameObject.SetActive(true);
            }
        }
        // While the manual-skill ship is still charging, the three hetiji copies are parked on
        // Hetiji's position and hidden. Hetiji itself shows only when friend ships are fighting
        // and the space is not arena, and its scale and highlight effect are reset.
        if (cCharacterManager.m_s_pManualSkillShip != null && !cCharacterManager.m_s_pManualSkillShip.IsFullAnger())
        {
            hetiji.transform.localPosition = Hetiji.transform.localPosition;
            hetiji1.transform.localPosition = Hetiji.transform.localPosition;
            hetiji2.transform.localPosition = Hetiji.transform.localPosition;
            if (hetiji.activeSelf)
                hetiji.SetActive(false);
            if (hetiji1.activeSelf)
                hetiji1.SetActive(false);
            if (hetiji2.activeSelf)
                hetiji2.SetActive(false);
            if (BattleShipSkillMgr.Instance.OnFightFriendShip.Count == 0)
            {
                if (Hetiji.activeSelf)
                    Hetiji.SetActive(false);
            }
            else
            {
                if (!Hetiji.activeSelf && !GameWorld.Instance.IsArenaSpace())
                    Hetiji.SetActive(true);
            }


            if (Hetiji.transform.localScale != Vector3.one)
                Hetiji.transform.localScale = Vector3.one;
            if (Effect_hetiji_dianliang != null && Effect_hetiji_dianliang.activeSelf)
                Effect_hetiji_dianliang.SetActive(false);

        }
        // The energy bar shows only while the panel is shown and the ship is charging with friend
        // ships present. Whenever it hides, its x and y scale drop to zero while z is kept, so it
        // grows again from nothing the next time.
        if (IsShow)
        {
            if (cCharacterManager.m_s_pManualSkillShip != null && !cCharacterManager.m_s_pManualSkillShip.IsFullAnger() && BattleShipSkillMgr.Instance.OnFightFriendShip.Count > 0)
            {
                if (_nengliangcaoXian != null && !_nengliangcaoXian.activeSelf)
                    _nengliangcaoXian.SetActive(true);
            }
            else
            {
                if (_nengliangcaoXian != null && _nengliangcaoXian.activeSelf)
                {
                    _nengliangcaoXian.SetActive(false);
                    _nengliangcaoXian.transform.localScale = new Vector3(0, 0, _nengliangcaoXian.transform.localScale.z);
                }
            }
        }
        else
        {
            if (_nengliangcaoXian != null && _nengliangcaoXian.activeSelf)
            {
                _nengliangcaoXian.SetActive(false);
                _nengliangcaoXian.transform.localScale = new Vector3(0, 0, _nengliangcaoXian.transform.localScale.z);
            }
        }
        // With no ship skills on the field, the copies and the energy bar are hidden every frame
        // whatever the branches above chose.
        if (BattleShipSkillMgr.Instance.OnFightSkillList.Count == 0)
        {
            if (Hetiji.activeSelf)
                Hetiji.SetActive(true);
            if (hetiji.activeSelf)
                hetiji.SetActive(false);
            if (hetiji1.activeSelf)
                hetiji1.SetActive(false);
            if (hetiji2.activeSelf)
                hetiji2.SetActive(false);
            if (_nengliangcaoXian.activeSelf)
            {
                _nengliangcaoXian.SetActive(false);
                _nengliangcaoXian.transform.localScale = new Vector3(0, 0, _nengliangcaoXian.transform.localScale.z);
            }
        }
        //场上存活敌人数量也能显示
        if (GameWorld.Instance.IsActivityGouyuSpace() || LevelMainLogicModule.showEmenyCount)
        {

            // The count is shown in Gouyu activity spaces or whenever the level logic asks for it,
            // and its text is refreshed every frame.
            if (!KillEnemyCount.gameObject.activeSelf)
            {
                KillEnemyCount.gameObject.SetActive(true);
            }
            KillEnemyCount.text = ViSealedDB<UITextStruct>.Data(101400).Name + LevelConditionManager.mEnemyDeadTotalCount
            ;
        }
        else
        {
            if (KillEnemyCount.gameObject.activeSelf)
            {
                KillEnemyCount.gameObject.SetActive(false);
            }
        }
        //场上存活敌人波次数量也能显示
        if (LevelMainLogicModule.showBatchCount)
        {
            // Shows the remaining batch count, prefixed with a text entry from the UI text table.
            if (!EnemyGroupCount.gameObject.activeSelf)
            {
                EnemyGroupCount.gameObject.SetActive(true);
            }
            EnemyGroupCount.text = ViSealedDB<UITextStruct>.Data(101410).Name + LevelMainLogicModule.leaveBatch;
        }
        else
        {
            if (EnemyGroupCount.gameObject.activeSelf)
            {
                EnemyGroupCount.gameObject.SetActive(false);
            }
        }

        // The ship-skill manager is driven from here every frame, before the early return, so it
        // keeps running even in levels without a time limit.
        BattleShipSkillMgr.Instance.Update();
        if (!LevelConditionManager.mShowBattleTime)//如果非限时通关 
            return;

        // Splits the remaining seconds into minutes, seconds and hundredths, each padded to two
        // digits. For example, 75.46 s gives 1 min, 15 s and about 46 hundredths, which shows as
        // "01:15:46"; float rounding can lower the hundredths by one.
        var time = LevelTimeModule.GetCurrentLastTime();
        int tMinutes = (int)(LevelTimeModule.GetCurrentLastTime() / 60);
        int tSeconds = (int)LevelTimeModule.GetCurrentLastTime() - tMinutes * 60;
        int tHundreds = (int)((LevelTimeModule.GetCurrentLastTime() - tMinutes * 60 - tSeconds) * 100);
        string ts = tSeconds >= 10 ? tSeconds.ToString() : "0" + tSeconds.ToString();
        string th = tHundreds >= 10 ? tHundreds.ToString() : "0" + tHundreds.ToString();
        string tm = tMinutes >= 10 ? tMinutes.ToString() : "0" + tMinutes.ToString();

        if (!TimeCount.gameObject.activeSelf)
        {
            TimeCount.gameObject.SetActive(true);
        }

        // 显示闪烁效果
        if (tMinutes == 0 && tSeconds < 30)
        {
            // Under 30 seconds the label turns red once. After that the green and blue checks
            // fail, so it stays red until it is reset to white.
            if (TimeCount.color.g == 1.0f)
            {
                if (TimeCount.color.b == 1.0f)
                {
                    TimeCount.color = new Color(1.0f, 0.0f, 0.0f);
                }
            }
        }

        TimeCount.text = tm + ":" + ts + ":" + th;
    }
    /// <summary>
    /// Runs from the tick loop. The remaining time is truncated to whole seconds, so 0.6 s already
    /// counts as 0 and hides the CD root.
    /// </summary>
    void _SetCD()
    {
        if (!GameWorld.Instance.IsTowerSpace()) //爬塔不显示倒数计时
        {
            int tCDTime = 0;
            tCDTime = (int)LevelTimeModule.GetCurrentLastTime();

            _cdRoot.SetActive(tCDTime > 0);

            if (tCDTime > 0)
            {
                _cdRoot.transform.Find("Label").GetComponent<UILabel>().text = CommonTimerText.GetMinitAndSecod(tCDTime);
            }
        }
    }
    /// <summary>
    /// Only story, arena and activity spaces react; for every other space this call does nothing.
    /// </summary>
    public void ShowTarget(bool bActive)
    {
        if (GameWorld.Instance.IsStorySpace() ||
            GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsActivitySpace())
        {
            _HideTarget();
            return;
        }
    }
    /// <summary>
    /// Sets the global UI flag and hides the HP window. Story, grab and activity spaces restart the
    /// UI camera and play their start effect. Every path ends by starting the panel's scale-in.
    /// </summary>
    private void _HideTarget()
    {
        UIFrameCheck.UIProcessFlag = true;
        AllWndInstance.Instance.HPWndWndInstance.Hide();
        if (GameWorld.Instance.IsGrabSpace()
            || GameWorld.Instance.IsStorySpace())
        {
            UIFrameCheck.CloseUICamera();
            UIFrameCheck.OpenUICamera();
            AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart", 0, 2f);
        }
        else if (GameWorld.Instance.IsActivitySpace())
        {
            //清除effect 重写
            UIFrameCheck.CloseUICamera();
            UIFrameCheck.OpenUICamera();
            AllWndInstance.Instance.EffectInstance.PlayEffect("FX_CountDown", 0, 5f);       //倒计时特效是通用得 
        }

        UI_FX_BattleStart();
    }

    /// <summary>
    /// Scales the whole panel from zero to full size. With the default BattlePrepareTime of 1,
    /// arena, grab and activity spaces take 4 seconds and all other spaces take 1 second.
    /// </summary>
    public void UI_FX_BattleStart()
    {
        var time = BattlePrepareTime;
        if (GameWorld.Instance.IsArenaSpace() || GameWorld.Instance.IsGrabSpace() || GameWorld.Instance.IsActivitySpace()) //斗剑还是倒计时3秒
        {
            time = BattlePrepareTime + 3;
        }

        UIScaleItem anim = UIScaleItemN.Get(this.gameObject);
        // The end callback stops the pre-battle effect only after the scale-in finishes.
        anim.OnScaleEnd = this._End_UI_FX_BattleStart_Effect;
        anim.StartScale(Vector3.zero, Vector3.one, time);

    }

    private void _End_UI_FX_BattleStart_Effect()
    {
        UIBattleDAL.Instance.StopPreBattleEffect();  //所有副本类型都可能调用胜利界面 所以这里摧毁camera 不能根据type判断
    }

    /// <summary>
    /// Listeners are set by assignment, so calling this again replaces the click handlers instead
    /// of stacking them. The serial-damage callback is passed to SerialDamageDAL's Start, and
    /// RemoveEventListener ends it.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        SerialDamageDAL.Instance.Start(this._ShowSerialHitText);
        UIEventListener.Get(_leaveBtn).onClick = this._ExitBtnOnClick;
        UIEventListener.Get(AutoFightBtn).onClick = this._AutoFightBtnOnClick;
        _serialObj.StartObj(_serialHitObj.transform.Find("Text/Item").gameObject);

        UIEventListener.Get(SkipBtn).onClick = OnSkipBtnClick;
    }
    /// <summary>
    /// A positive count shows the combo and reports it to the census and, in towers, to the tower
    /// task. A count of zero or less starts the fade-out. ExecTime runs in every case once the hit
    /// object exists.
    /// </summary>
    private void _ShowSerialHitText(int hitCount)
    {
        if (_serialHitObj == null)
        {
            return;
        }
        if (hitCount > 0)
        {
            _serialHitObj.SetActive(true);
            // Counts of 1000 or more skip the on-screen update but still reach the census and the
            // tower task. Below that, any running tween is stopped and alpha is restored to full
            // before the caption is retweened.
            if (hitCount < 1000)
            {
                _serialObj.Exec(hitCount);


                iTween.Stop(_serialHitObj);
                _OnScaleIng(0);
                _serialHitObj.transform.Find("Text/Caption").GetComponent<UILabel>().text = hitCount.ToString();
                _serialTween.InitTweener(_serialHitObj.transform.Find("Text/Caption").gameObject);
            }

            LevelDataCensus.Instance.TrigerEvent(CensusType.ConboTimes, hitCount);

            if (GameWorld.Instance.IsTowerSpace())
            {
                TowerBattleTaskManager.Instance.updateComboCount(hitCount);       //更新任务数据
            }
        }
        else
        {
            // The fade takes one unit from scale one to zero; _OnScaleIng fades the alpha along
            // with it, and _EndSerialHitText hides the object.
            _StartSerialHitText();
        }
        _serialObj.ExecTime();
    }
    private void _StartSerialHitText()
    {
        UIScaleItemN3 anim = UIScaleItemN3.Get(_serialHitObj);
        anim.OnScaleIng = this._OnScaleIng;
        anim.OnScaleEnd = this._EndSerialHitText;
        anim.StartScale(Vector3.one, Vector3.zero, 1, 0);
    }
    /// <summary>
    /// Maps scale progress to alpha in reverse: 0 gives full alpha, 0.25 gives 0.75 and 1 gives
    /// fully transparent.
    /// </summary>
    private void _OnScaleIng(float value)
    {
        _serialHitObj.GetComponent<UIWidget>().alpha = 1 - value;
    }
    /// <summary>
    /// Stops any tween and forces full transparency before hiding, so the next combo starts from a
    /// known state.
    /// </summary>
    private void _EndSerialHitText()
    {
        iTween.Stop(_serialHitObj);
        _OnScaleIng(1);
        _serialHitObj.SetActive(false);
    }

    /// <summary>
    /// Clears the chat CD callback, ends the serial-damage feed and the combo counter, and removes
    /// the listeners of the normal skill buttons.
    /// </summary>
    public override void RemoveEventListener()
    {
        ChatCDManager.Instance.OnTimeChanged = null;
        SerialDamageDAL.Instance.End();
        _DetachEvent();
        _serialObj.End();
    }

    /// <summary>
    /// Opens the exit confirmation, whose answer arrives in OnConfirmCallBack, and pauses the
    /// battle while the alert is open.
    /// </summary>
    private void _ExitBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(this._GetTextName(503), this._GetTextName(208),
            3, OnConfirmCallBack);
        isPause = true;
        StartCoroutine(PauseGame());
    }

    /// <summary>
    /// Coroutines that yield null still resume each frame when timeScale is 0. The loop therefore
    /// keeps reapplying the stop every 10 frames, and once isPause clears it restores level time,
    /// time scale and music within at most 10 frames.
    /// </summary>
    IEnumerator PauseGame()
    {
        while (isPause)
        {
            LevelTimeModule.StopLevelTime();
            SceneLogicObjectManager.UIStartProcess = true;
            UnityEngine.Time.timeScale = 0;
            SoundManager.Instance.PauseBG(true);
            for (int i = 0; i < 10; i++)
                yield return null;
        }
        LevelTimeModule.StartLevelTime();
        UnityEngine.Time.timeScale = 1.0f;
        SoundManager.Instance.PauseBG(false);
        yield return null;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Handles the alert result. Quit settles the level as a loss or leaves the space, ClearScene
    /// skips the fight locally or asks the server to clear the space, and any other action only
    /// resumes AI and UI processing.
    /// </summary>
    void OnConfirmCallBack(int action, ArrayList callBackData = null)
    {
        if (action == (int)cAlertAction.Qualit) //点击退出确认
        {
            // World-boss spaces report the damage dealt to the server and return early, without
            // touching the AI flags.
            LevelConditionManager.IsSettle = true;
            if (GameWorld.Instance.IsWorldSpace())//如果玩家退出了世界boss 
            {
                PlayerCellInvoker.ReqPkWorldBossResult(Player.LocalPlayer, AllWndInstance.Instance.WorldBossWnd.mWBossConfID, (int)AllWndInstance.Instance.WorldBossWnd.DamageHp);
                return;
            }

            AIDecisionManager.GlobalExecAI = true;
            SceneLogicObjectManager.UIStartProcess = false;
            // Coming from the JiangHu lobby, Judian settles the level as a loss while other spaces
            // go back to the lobby. Everything else leaves through the challenge settlement in
            // skip mode.
            if (GameWorld.Instance.LastSpaceIsJiangHuLobby())
            {
                if (GameWorld.Instance.IsJudianSpace())
                {
                    LevelConditionManager.SettleLevel(false);
                }
                else
                {
                    cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT);
                    cGameChiefDispatcher.Instance.BackToJiangHuLobby(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_SELLTE_SKIP);
                }
            }
            else
            {
                cGameChiefDispatcher.Instance.EnterChallengeSellte(false, cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_SELLTE_SKIP); //跳过 重置挑战设置
            }

        }
        else if (action == (int)cAlertAction.ClearScene)
        {
            // These four space types skip the fight locally; any other space sends a clear request
            // to the server.
            if (GameWorld.Instance.IsWuDaoHuiSpace() || GameWorld.Instance.IsJudianSpace() || GameWorld.Instance.IsDualSpace() || GameWorld.Instance.IsFactionCopySpace())
            {
                LevelConditionManager.OnLocalFightSkip();
            }
            else
            {
                PlayerCellInvoker.ClearSpace(Player.LocalPlayer);
            }
            LevelConditionManager.IsSettle = true;
            AIDecisionManager.GlobalExecAI = true;
            SceneLogicObjectManager.UIStartProcess = false;
        }
        else
        {
            AIDecisionManager.GlobalExecAI = true;
            SceneLogicObjectManager.UIStartProcess = false;
        }
        // Ends the PauseGame loop.
        isPause = false;

    }
    public void SetBossId(ulong bossID)
    {
        bossComponent.SetData(bossID);
    }
    public void SetBossHP(int value)
    {

        bossComponent.SetHP(value);
    }

    /// <summary>
    /// True only when a boss id is set (non-zero) and it matches the given id, so HP updates for
    /// other characters are ignored.
    /// </summary>
    bool _IsBoss(ulong bossID)
    {
        if (AllWndInstance.Instance.BattleWndInstance.bossID == 0)
            return false;
        if (AllWndInstance.Instance.BattleWndInstance.bossID != bossID)
            return false;
        return true;
    }
    public void SetBossHP(ulong bossID, int value)
    {
        if (!_IsBoss(bossID))
            return;
        bossComponent.SetHP(value);
    }


    public void SetBossHPActive(bool bActive)
    {
        bossComponent.gameObject.SetActive(bActive);
    }
    public void SetHPWarning(bool bActive)
    {
        _bossTipObj.gameObject.SetActive(bActive);
        // The tip is always reset to half scale when it is toggled.
        _bossTipObj.transform.localScale = Vector3.one / 2;
    }
    /// <summary>
    /// Each pet component receives the update and compares the id itself.
    /// </summary>
    public void SetHeroHP(ulong id, int hp)
    {
        for (int i = 0; i < _petList.Count; ++i)
        {
            _petList[i].SetHP(id, hp);
        }
    }
    /// <summary>
    /// Without a local player nothing starts, not even the tick loop.
    /// </summary>
    private void _Show()
    {
        if (null == Player.LocalPlayer)
        {
            return;
        }

        _RefleshCDTimes();
        ShowFunctionCom(false);
        UpdateRemainServantCountView();
    }
    public void ShowSkillFailMessage(ulong id, uint skillTempleteID, SkillControllerContextConfigData.SkillExecFailType _failType)
    {
        // Messages are shown only for the currently controlled character.
        if (id != BattleFormationManager.Instance.GetControllerID()) return;
        int mTextSid = 0;
        // Fail types without a case keep text id 0, and nothing is shown for them.
        switch (_failType)
        {
            case SkillControllerContextConfigData.SkillExecFailType.MAXSKILLDISTANCEERROR:
                mTextSid = 173;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.MINSKILLDISTANCEERROR:
                mTextSid = 174;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.NOMATCHTARGET:
                mTextSid = 175;
                break;
            case SkillControllerContextConfigData.SkillExecFailType.SNEERSTATE:
                mTextSid = 176;
                break;
        }

        var pCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(id);
        // The warning floats at the character's top dummy point. A character that cannot be found
        // shows nothing.
        if (null != pCharacter && mTextSid > 0)
        {
            UnityEngine.Vector3 dummyPoint = pCharacter.GetDummyPoint(FutterTextType.TOP);
            DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WarningText, dummyPoint,
                this._GetTextName(mTextSid));
        }
    }
    private void _DetachEvent()
    {
        for (int i = 0; i < _skillList.Count; ++i)
        {
            _skillList[i].RemoveEventListener();
        }
    }
    private void _AddSkillItem(ulong id, SpellStruct3 data, int nType = 0, int skillSlot = 0)
    {
        //添加的竞技场屏蔽
        if (GameWorld.Instance.IsArenaSpace() && nType != 1)  //1技能条 
        {
            // Arena spaces add only type 1, the Hetiji buttons.
            return;
        }

        //初始化CD
        SKillCDItem skillCDItem = new SKillCDItem();
        // The CD item is keyed by character and skill and registered only when CDManager does not
        // already hold it, so rebinding the same skill keeps its running cooldown.
        skillCDItem.Init(id, (uint)data.ID, data.CD / 100);

        if (!CDManager.Instance.GetItem(skillCDItem, ref skillCDItem))
        {
            CDManager.Instance.Add(skillCDItem);
        }

        // Type 1 fills the first of four buttons that has no skill component yet. The first call
        // sets up Hetiji with id 0 and falls through to hetiji; the second call fills hetiji1 and
        // the third hetiji2. A fourth call changes nothing.
        if (nType == 1)
        {
            UIBattleSkillComponent button = Hetiji.transform.GetComponent<UIBattleSkillComponent>();
            if (button == null)
            {
                button = Hetiji.AddComponent<UIBattleSkillComponent>();
                button.init(null);
                button.SetData(0, data, 0);
                Hetiji.SetActive(true);
            }
            button = hetiji.transform.GetComponent<UIBattleSkillComponent>();
            if (button == null)
            {
                button = hetiji.AddComponent<UIBattleSkillComponent>();
                button.init(null);
                button.SetData(id, data, 0);
                hetiji.SetActive(false);
                return;
            }
            button = hetiji1.transform.GetComponent<UIBattleSkillComponent>();
            if (button == null)
            {
                button = hetiji1.AddComponent<UIBattleSkillComponent>();
                button.init(null);
                button.SetData(id, data, 0);
                hetiji1.SetActive(false);
                return;
            }
            button = hetiji2.transform.GetComponent<UIBattleSkillComponent>();
            if (button == null)
            {
                button = hetiji2.AddComponent<UIBattleSkillComponent>();
                button.init(null);
                button.SetData(id, data, 0);
                hetiji2.SetActive(false);
                return;
            }
        }
        else
        {
            var obj = NGUITools.AddChild(_skillRoot, _skillTemplete.gameObject);
            // The name is int.MaxValue minus the skill ID; ID 100 gives "2147483547". Higher IDs
            // therefore get smaller names.
            obj.name = (int.MaxValue - data.ID).ToString("D8");
            obj.SetActive(true);
            var skillButton = obj.transform.GetComponent<UIBattleSkillComponent>();
            if (skillButton == null)
            {
                skillButton = obj.AddComponent<UIBattleSkillComponent>();
                skillButton.init(skillGrid);
            }
            // The skill slot is the index into the hero's active skill list, passed in by
            // _GetPetSkills.
            skillButton.SetData(id, data, skillSlot);
            _skillList.Add(skillButton);
        }
    }

    /// <summary>
    /// Rebuilds the pet entries: old children are destroyed and one entry is cloned per formation
    /// servant. The first servant becomes the controlled one, and the grid is then sorted and
    /// repositioned.
    /// </summary>
    private void InitPetItemsList()
    {
        _petList.Clear();
        // In arena spaces no pets are built and the Hetiji buttons are hidden.
        if (GameWorld.Instance.IsArenaSpace())
        {
            hetiji.SetActive(false);
            Hetiji.SetActive(false);

            return;
        }

        var simaxChildCount = _petsRoot.transform.childCount;
        // Destroyed from the last child to the first so the child indices stay valid during the
        // loop.
        for (int i = _petsRoot.transform.childCount - 1; i > -1; --i)
        {
            var destoryGo = _petsRoot.transform.GetChild(i).gameObject;
            NGUITools.Destroy(destoryGo);
        }

        List<ReceiveDataServantInPlayerProperty> servantPropertyList = BattleFormationManager.Instance.currentBattleFormationServants;
        for (int i = 0; i < servantPropertyList.Count; ++i)
        {
            ReceiveDataServantInPlayerProperty servantproperty = servantPropertyList[i];
            ulong id = servantproperty.ID.Value;

            // In round fights only the current hero gets an entry. If that hero is not at index 0,
            // _currControlID is not set here.
            if (GameWorld.Instance.Scene.GetSenceType() == (uint)SpaceType.ROUND_FIGHT_SPACE)
            {
                RoundSpace battle = GameWorld.Instance.Scene.GetBattleProgress() as RoundSpace;
                if (null != battle && null != battle.m_pCurHero && id != battle.m_pCurHero.ID)
                    continue;
            }

            if (i == 0)
            {
                _currControlID = id;
                HeroPosDAL.Instance.SetControlled(_currControlID);
            }

            var obj = NGUITools.AddChild(_petsRoot.gameObject, PetTemplate);
            // Entries are named by their formation index. The SetData index matches it.
            obj.name = i.ToString();
            var pet = obj.transform.GetComponent<UIBattlePetComponent>();
            if (pet == null)
            {
                pet = obj.AddComponent<UIBattlePetComponent>();
                pet.init();
            }
            pet.SetControledID(this._currControlID);
            pet.SetData((ServantInPlayerProperty)servantproperty, i);
            // A pet HP change toggles the HP warning tip.
            pet.OnHPChanged = SetHPWarning;
            _petList.Add(pet);
        }
        // The custom sort puts entries in ascending order of their Sort() value before
        // repositioning.
        _petsRoot.onCustomSort = this.ServantSort;
        _petsRoot.repositionNow = true;
        _petsRoot.Reposition();

        _SetOpBtnComponent();
    }

    private void _SetOpBtnComponent()
    {
    }

    /// <summary>
    /// 排序小巴更新
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public int ServantSort(Transform a, Transform b)
    {
        // Returns -1, 0 or 1 so the grid orders lower Sort() values first; for example, 2 against
        // 5 gives -1.
        int first = a.GetComponent<UIBattlePetComponent>().Sort();
        int second = b.GetComponent<UIBattlePetComponent>().Sort();
        if (first > second) return 1;
        else if (first < second) return -1;
        else return 0;
    }
    /// <summary>
    /// The first entry showing the dead servant is reused for the incoming servant with index 0. If
    /// none matches, only the reposition happens.
    /// </summary>
    public void ServantEnterForemation(ReceiveDataServantInPlayerProperty servantProperty, ulong deadServantId)
    {
        for (int i = 0; i < _petList.Count; i++)
        {
            if (_petList[i]._petID == deadServantId)
            {
                _petList[i].SetData((ServantInPlayerProperty)servantProperty, 0);
                break;
            }
        }
        _petsRoot.repositionNow = true;
        _petsRoot.Reposition();
    }
    /// <summary>
    /// Formats the tip text with the hero's template name, replaces any tip already showing, and
    /// fades it over the given time before _HideBossTip removes it.
    /// </summary>
    public void ShowBossTips(int textID, ulong heroID, float time)
    {
        string text = this._GetTextName(textID);
        uint tempID = LocalPlayerControler.Instance.GetServantProperty(heroID).TemplateID;
        var character = ViSealedDB<HeroStruct>.GetData(tempID);
        string heoName = character.Name;

        text = string.Format(text, heoName);
        _bossTip.gameObject.SetActive(true);
        if (_tipItem != null)
        {
            NGUITools.Destroy(_tipItem.gameObject);
        }
        // Each tip is a fresh clone of the template, so its TweenAlpha and finish callback start
        // clean.
        _tipItem = NGUITools.AddChild(_bossTip, _bossTipTemplete);
        _tipItem.gameObject.SetActive(true);
        TweenAlpha ta = _tipItem.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = _tipItem.AddComponent<TweenAlpha>();
        }
        ta.duration = time;
        _tipItem.transform.Find("Label").GetComponent<UILabel>().text = text;
        ta.AddOnFinished(_HideBossTip);
    }

    //show技能提示
    public void ShowSkillTips(int textID, ulong ulCharacterIdBySkillTip, float time)
    {
        //存储玩家id
        if (m_ulCharacterIdBySkillTip == 0 && m_ulCharacterIdBySkillTip != ulCharacterIdBySkillTip)
        {
            // The id is stored only while none is held and the new id differs from the stored one.
            m_ulCharacterIdBySkillTip = ulCharacterIdBySkillTip;
        }

        // Only one skill tip exists at a time; a new tip destroys the previous one.
        string text = this._GetTextName(textID);
        m_ObjSkillTipRoot.gameObject.SetActive(true);
        if (m_ObjSkillTip != null)
        {
            NGUITools.Destroy(m_ObjSkillTip.gameObject);
        }
        m_ObjSkillTip = NGUITools.AddChild(m_ObjSkillTipRoot, m_ObjSkillTipTemplete);
        m_ObjSkillTip.gameObject.SetActive(true);
        TweenAlpha ta = m_ObjSkillTip.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = m_ObjSkillTip.AddComponent<TweenAlpha>();
        }
        ta.enabled = true;
        ta.duration = time;
        m_ObjSkillTip.transform.Find("Label").GetComponent<UILabel>().text = text;
        ta.AddOnFinished(_HideSkillTip);
    }

    //删除提示
    public void _HideSkillTip()
    {
        // Hides the root and destroys the current tip; calling it with no tip is harmless.
        m_ObjSkillTipRoot.gameObject.SetActive(false);
        if (m_ObjSkillTip != null)
        {
            NGUITools.Destroy(m_ObjSkillTip);
            m_ObjSkillTip = null;
        }
    }

    /// <summary>
    /// Ignores requests for characters other than the stored one.
    /// </summary>
    public void HideSkillTip(ulong ulCharacterId)
    {
        if (m_ulCharacterIdBySkillTip == ulCharacterId)
        {
            _HideSkillTip();
        }
    }

    /// <summary>
    /// Same flow as the other ShowBossTips overload, without the hero name formatting, and the
    /// tween is explicitly re-enabled.
    /// </summary>
    public void ShowBossTips(int textID, float time)
    {
        string text = this._GetTextName(textID);
        _bossTip.gameObject.SetActive(true);
        if (_tipItem != null)
        {
            NGUITools.Destroy(_tipItem.gameObject);
        }
        _tipItem = NGUITools.AddChild(_bossTip, _bossTipTemplete);
        _tipItem.gameObject.SetActive(true);
        TweenAlpha ta = _tipItem.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = _tipItem.AddComponent<TweenAlpha>();
        }
        ta.enabled = true;
        ta.duration = time;
        _tipItem.transform.Find("Label").GetComponent<UILabel>().text = text;
        ta.AddOnFinished(_HideBossTip);


    }
    /// <summary>
    /// Shared finish callback for both boss tip overloads.
    /// </summary>
    private void _HideBossTip()
    {
        _bossTip.gameObject.SetActive(false);
        if (_tipItem != null)
        {
            NGUITools.Destroy(_tipItem);
            _tipItem = null;
        }
    }
    /// <summary>
    /// Repeated calls while the warning is visible are ignored. Otherwise the fade restarts and the
    /// hide coroutine is restarted by name, so only one timer runs.
    /// </summary>
    public void ShowCdWarning()
    {
        if (!_SkillCdWarning.gameObject.activeSelf)
        {
            _SkillCdWarning.gameObject.SetActive(true);
            _SkillCdWarning.GetComponent<TweenAlpha>().ResetToBeginning();
            _SkillCdWarning.GetComponent<TweenAlpha>().PlayForward();

            // Starting the coroutine by its string name is what lets StopCoroutine with the same
            // name cancel it.
            StopCoroutine("SlowHideCdWarning");
            StartCoroutine("SlowHideCdWarning");
        }
    }
    public void HideCdWarning()
    {
        if (_SkillCdWarning.gameObject.activeSelf)
        {
            _SkillCdWarning.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the CD warning one scaled second after it appeared.
    /// </summary>
    IEnumerator SlowHideCdWarning()
    {
        yield return new WaitForSeconds(1f);
        HideCdWarning();
    }

    /// <summary>
    /// Same pattern as ShowCdWarning, with a two-second hide delay.
    /// </summary>
    public void ShowDistanceTip()
    {
        if (!_DistanceTip.gameObject.activeSelf)
        {
            _DistanceTip.gameObject.SetActive(true);
            _DistanceTip.GetComponent<TweenAlpha>().ResetToBeginning();
            _DistanceTip.GetComponent<TweenAlpha>().PlayForward();

            StopCoroutine("SlowHideLine");
            StartCoroutine("SlowHideLine");
        }
    }

    IEnumerator SlowHideLine()
    {
        yield return new WaitForSeconds(2f);
        HideDistanceTip();
    }
    public void HideDistanceTip()
    {
        if (_DistanceTip.gameObject.activeSelf)
        {
            _DistanceTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Activates every pet entry built by InitPetItemsList.
    /// </summary>
    private void _BindPets()
    {

        for (int i = 0; i < _petList.Count; ++i)
        {
            _petList[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Removes listeners before destroying each button, then empties the list so later bindings
    /// start fresh.
    /// </summary>
    private void _DestroySkillObjs()
    {
        for (int i = _skillList.Count - 1; i >= 0; --i)
        {
            _skillList[i].RemoveEventListener();
            NGUITools.Destroy(_skillList[i].gameObject);
        }
        _skillList.Clear();
    }

    /// <summary>
    /// Switches control: the skills are rebound for the new servant, every pet is told the new id,
    /// and the grid is repositioned.
    /// </summary>
    public void SetControlledID(ulong petid, uint template = 0)
    {
        _currControlID = petid;
        HeroPosDAL.Instance.SetControlled(petid);
        _BindSkills();
        for (int i = 0; i < _petList.Count; ++i)
        {
            _petList[i].SetControledID(petid);
        }
        _petsRoot.repositionNow = true;
        _petsRoot.Reposition();
    }
    private void _BindSkills()
    {
        if (_currControlID > 0)
        {
            _GetPetSkills(_currControlID);
        }
    }

    /// <summary>
    /// Rebuilds all skill buttons for one servant: ship skills go to the Hetiji buttons, then the
    /// hero's non-big active skills become normal buttons, which get listeners and a grid
    /// reposition.
    /// </summary>
    private void _GetPetSkills(ulong petid)
    {
        _DestroySkillObjs();

        // No ship skills locks the manual ship's anger and hides hetiji.
        var datas = LocalPlayerControler.Instance.GetOnFightShipSkill();
        if (datas.Count == 0)
        {
            cCharacterManager.m_s_pManualSkillShip.LockAnger();

            hetiji.SetActive(false);
        }
        else
        {

            if (datas.Count == 0)
            {
                Hetiji.SetActive(false);
            }
            else
            {
                //至少填满3个
                for (int i = 0; i < 3; i++)
                {
                    // Three ship slots are always filled. With one ship skill, slot 0 gets it with
                    // the servant id, and slots 1 and 2 reuse the first skill under id 10000.
                    if (datas.Count < i + 1)
                    {
                        var data = ViSealedDB<SpellStruct3>.Data(datas[0]);
                        _AddSkillItem(10000, data, 1, 0);
                    }
                    else
                    {
                        var data = ViSealedDB<SpellStruct3>.Data(datas[i]);
                        // Anger is unlocked only when at least one real ship skill is bound.
                        cCharacterManager.m_s_pManualSkillShip.UnlockAnger();
                        _AddSkillItem(petid, data, 1, 0);
                    }
                }
            }
        }
        var propety = LocalPlayerControler.Instance.GetServantProperty(petid);
        var character = ViSealedDB<HeroStruct>.Data(propety.TemplateID);

        // Walks the active skill list backwards and stops before index 0, so that entry never gets
        // a button; each remaining index becomes the button's skill slot.
        for (int i = character.ActiveSkillNodeList.Length - 1; i > 0; --i)//技能面板上只能有四个(算上普攻)
        {
            var data = (SpellStruct3)character.ActiveSkillNodeList[i].SpellNode;
            if (data != null)
            {
                // Big skills get no normal button.
                if (data.IsBigSkill > 0) continue;
                _AddSkillItem(petid, data, 0, i);
            }
        }
        // Listeners are attached only after all buttons exist, then the grid lays them out.
        _AddEvents();
        skillGrid.repositionNow = true;
        skillGrid.Reposition();


    }

    private void _AddEvents()
    {
        for (int i = 0; i < _skillList.Count; ++i)
        {
            _skillList[i].AddEventListener();
        }
    }

    /// <summary>
    /// Only tower spaces fill the label; elsewhere it keeps the empty text set in AddReference.
    /// </summary>
    public void UpdateRemainServantCountView()
    {
        if (GameWorld.Instance.IsTowerSpace())
        {
            ServantCountLabel.text = string.Format(_GetTextName(1351), BattleFormationManager.Instance.AliveServantsCount());
        }
    }

    /// <summary>
    /// One tick of the 0.1 second loop. The delta since the last tick is fed to both CD managers
    /// before _RefleshCDTimes rearms the timer and resets the timestamp.
    /// </summary>
    private void OnStartTime(ViTimeNodeInterface node)
    {
        // Measured from the timestamp set when the timer was last armed, so a tick that fires late
        // passes a larger delta.
        double deltaTime = ViTimerInstance.LocalTime - _LastestUpdateTime;

        CDManager.Instance.ExecDeltaTime((float)deltaTime);
        ChatCDManager.Instance.ExecDeltaTime((float)deltaTime);
        SerialDamageDAL.Instance.ExecTime();
        _SetMsgTip();
        _RefleshCDTimes();

        _SetCD();
    }

    /// <summary>
    /// Does nothing if the effect manager was not found in AddReference.
    /// </summary>
    public void ShowSenceEffect(string strEffectName)
    {
        if (null == pBattleSecenEffect) return;

        pBattleSecenEffect.ShowSenceEffectByName(strEffectName);
    }

    private void _RefleshCDTimes()
    {
        // Arms the node 0.1 s ahead. OnStartTime calls back here, which keeps the loop going until
        // Hide detaches it.
        ViTimerInstance.SetTime(_tipTimerNode, 0.1f, this.OnStartTime);
        _LastestUpdateTime = ViTimerInstance.LocalTime;
    }

    /// <summary>
    /// Each pet decides for itself whether the aim applies to it.
    /// </summary>
    public void ShowAim(ulong id, float time)
    {
        for (int i = 0; i < _petList.Count; ++i)
        {
            _petList[i].ShowAim(id, time);
        }
    }
    private void _SetMsgTip()
    {
    }

    /// <summary>
    /// Unlike activeBattleViewShow, this also toggles the top anchor.
    /// </summary>
    public void switchBattleTowerView(bool isBattle, bool PlayTweenEffect = false)
    {
        anchorTopLeftObj.SetActive(isBattle);
        anchorTopRightObj.SetActive(isBattle);
        anchorBottomLeftObj.SetActive(isBattle);
        anchorBottomRightObj.SetActive(isBattle);
        anchorTopObj.SetActive(isBattle);
    }

    public void activeBattleViewShow(bool isActive)
    {
        anchorTopLeftObj.SetActive(isActive);
        anchorTopRightObj.SetActive(isActive);
        anchorBottomLeftObj.SetActive(isActive);
        anchorBottomRightObj.SetActive(isActive);
    }
    /// <summary>
    /// 手动控制进入自动战斗
    /// </summary>
    /// <param name="go"></param>
    private void _AutoFightBtnOnClick(GameObject go)
    {
        // The auto toggle is ignored while a ship skill is executing.
        if (GameSkillSelect.m_s_bIsExceShipSkill)
        {
            return;
        }

        _SetAutoBattle(!IsAutoPlay_Real);
    }

    /// <summary>
    /// Sets both the static copy and the module flag and syncs the auto effect. Hide later writes
    /// the static copy back to the module.
    /// </summary>
    private void _SetAutoBattle(bool bActive)
    {
        IsAutoPlay_Real = bActive;

        HayDebug.LogWarning("_SetAutoBattle:" + IsAutoPlay_Real);

        ManualAutoPlayModuleManager.AutoPlay = IsAutoPlay_Real;

        Effect_zidong.SetActive(IsAutoPlay_Real);
    }

    /// <summary>
    /// 爬塔星级结算音效
    /// </summary>
    public void playTowerTaskSettle()
    {
        // Reads the star count and description before starting the animation.
        int taskStarCount = TowerBattleTaskManager.Instance.rewardStarCount;
        string taskDesc = TowerBattleTaskManager.Instance.TaskDesc();

        StartCoroutine(TowerTaskSettleEnumerator(taskStarCount, taskDesc));
    }
    /// <summary>
    /// Timeline after the 0.3 s pop-in: each star starts moving 0.4 s plus 0.1 s per star and takes
    /// 0.5 s. With 3 stars they land at 0.9, 1.0 and 1.1 s, the label updates at 1.0 s, and the FSM
    /// event fires at 1.2 s. WaitForSeconds uses scaled time, so a zero time scale stalls this.
    /// </summary>
    IEnumerator TowerTaskSettleEnumerator(int rewardTask, string taskDesc)
    {
        TaskRewardContainer.SetActive(true);
        // Starts at zero scale so the scale-to below pops it in.
        TaskRewardContainer.transform.localScale = Vector3.zero;  //这次引擎结算同时弹出的时靠lualist实现的。

        UILabel NameLabel = TaskRewardContainer.transform.Find("NameLabel").GetComponent<UILabel>();
        UILabel StarLabel = TaskRewardContainer.transform.Find("StarLabel").GetComponent<UILabel>();

        NameLabel.text = taskDesc;
        StarLabel.text = string.Format("X{0}", rewardTask);

        yield return new WaitForSeconds(0.1f);  //wating for lua RightPanel scale end

        iTween.ScaleTo(TaskRewardContainer, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.2f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));
        yield return new WaitForSeconds(0.2f);
        // Each star is a clone of the icon moved to a fixed local position. iTween calls
        // starOnComplete on this panel with the clone, which destroys it.
        for (int idx = 0; idx < rewardTask; idx++)
        {
            float delaytime = 0.4f + 0.1f * idx;
            GameObject starIcon = TaskRewardContainer.transform.Find("Icon").gameObject;

            GameObject effectStar = Instantiate(starIcon) as GameObject;
            effectStar.transform.parent = TaskRewardContainer.transform;
            effectStar.transform.localPosition = starIcon.transform.localPosition;
            effectStar.transform.localScale = new Vector3(1, 1, 1);

            iTween.MoveTo(effectStar, iTween.Hash(
                "position", new Vector3(465, 306, 0),
                "delay", delaytime,
                "time", 0.5f,
                "easetype", iTween.EaseType.easeInCubic,
                "islocal", true,
                "oncompletetarget", gameObject,
                "oncomplete", "starOnComplete",
                "oncompleteparams", effectStar)
            );
        }
        yield return new WaitForSeconds(1);
        towerBattleContainerComponent.UpdateStarLabel(rewardTask);
        yield return new WaitForSeconds(0.2f);   //等星星动画结束
        // The level FSM continues only after the stars have landed and the label is updated; task
        // data is reset afterwards.
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerBattleSettleOver);
        TaskRewardContainer.SetActive(false);
        TowerBattleTaskManager.Instance.ResetTaskData();
        towerBattleContainerComponent.hideTaskView();
        yield return null;
    }

    /// <summary>
    /// 星级动画结束后的数据更新
    /// </summary>
    /// <param name="Icon"></param>
    void starOnComplete(GameObject Icon)
    {
        // Receives the star clone passed as the iTween completion parameter.
        NGUITools.Destroy(Icon);
    }

    /// <summary>
    /// 样式更新
    /// </summary>
    public void UpdateProgressLabel()
    {
        // Shows the last enemy index against the tower's total floors, for example "3/10)" after
        // the text prefix.
        TowerProgressLabel.text = ViSealedDB<UITextStruct>.Data(101430).Name
             + BattleFormationManager.Instance.LastEnemyIndex() + "/"
             + AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor() + ")";

    }

    //倒计时战斗
    public void UpdateFightTime(int fightTime)
    {
        // The root shows only while time remains; zero or less hides it.
        CountDownLabel.text = CommonTimerText.GetMinitAndSecod(fightTime);
        _cdRoot.SetActive(fightTime > 0);
    }

    /// <summary>
    /// Each change clones the template under the template's parent and plays it. Type None is
    /// ignored.
    /// </summary>
    public void OnCharacterChange(UIHeroChange.ChangeType type, uint templateID, uint otherTemplateID)
    {
        if (type == UIHeroChange.ChangeType.None)
            return;

        if (HeroChangePrefab && HeroChangePrefab.transform.parent)
        {
            GameObject animationObj = NGUITools.AddChild(HeroChangePrefab.transform.parent.gameObject, HeroChangePrefab);
            UIHeroChange animation = animationObj.GetComponent<UIHeroChange>();

            if (animation)
            {
                animation.Show(type, templateID, otherTemplateID);
            }
        }
    }
    /// <summary>
    /// Type 0 does nothing. Any other type starts the full-anger sequence, but only while the
    /// panel's GameObject is active, since coroutines cannot start on an inactive object.
    /// </summary>
    public void StartHideCoutine(int arriveType = 0)
    {
        if (arriveType == 0)
        {
        }
        else
        {
            if (gameObject.activeSelf)
                StartCoroutine(slowHideFullAnger());
        }
    }

    IEnumerator slowHideLightArrive()
    {
        yield return new WaitForSeconds(1f);
        Hetiji.transform.Find("Effect_nengliang").gameObject.SetActive(false);
    }
    IEnumerator slowHideFullAnger()
    {
        // A zero wait still defers the rest to a later frame. All four buttons are then hidden
        // before the current one is shown.
        yield return new WaitForSeconds(0f);
        Hetiji.SetActive(false);
        hetiji.SetActive(false);
        hetiji1.SetActive(false);
        hetiji2.SetActive(false);
        TransHetijiSkill();
    }
    /// <summary>
    /// Picks hetiji, hetiji1 or hetiji2 by the current ship skill index (0, 1, 2), activates it,
    /// replays whichever position, rotation and scale tweens it has, and shows the rotation effect
    /// for one second.
    /// </summary>
    void TransHetijiSkill()
    {
        int index = BattleShipSkillMgr.Instance.GetCurrentShipSkillIndex();
        GameObject showHetijiObj = null;
        switch (index)
        {
            case 0:
                showHetijiObj = hetiji; break;
            case 1:
                showHetijiObj = hetiji1; break;
            case 2:
                showHetijiObj = hetiji2; break;
        }
        showHetijiObj.SetActive(true);
        TweenPosition tp = null;
        TweenRotation tr = null;
        TweenScale ts = null;
        if (showHetijiObj.activeSelf)
        {
            tp = showHetijiObj.GetComponent<TweenPosition>();
            tr = showHetijiObj.GetComponent<TweenRotation>();
            ts = showHetijiObj.GetComponent<TweenScale>();
        }
        if (tp != null)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
        }
        if (tr != null)
        {
            tr.ResetToBeginning();
            tr.PlayForward();
        }
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
        // StopXuanzhuanEffect turns this effect off again after one scaled second.
        this.transform.Find("AnchorBottomLeft/EmptyRoot/Effect_nengliang_xuanzhuan").gameObject.SetActive(true);
        StartCoroutine(StopXuanzhuanEffect());
    }

    /// <summary>
    /// 停止旋转体力播放和完成充能背景反色动画
    /// </summary>
    IEnumerator StopXuanzhuanEffect()
    {
        // Besides the rotation effect, the two Hetiji energy effects are hidden too.
        yield return new WaitForSeconds(1f);
        this.transform.Find("AnchorBottomLeft/EmptyRoot/Effect_nengliang_xuanzhuan").gameObject.SetActive(false);
        this.Hetiji.transform.Find("Effect_nengliang").gameObject.SetActive(false);
        this.Hetiji.transform.Find("Effect_nengliang1").gameObject.SetActive(false);
    }

    /// <summary>
    /// Signature for a parameterless callback returning a float.
    /// </summary>
    public delegate float GetRecourceLoad();

}
