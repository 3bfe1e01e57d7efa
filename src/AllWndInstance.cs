/*
 * Creates one controller object per UI window, keeps each in a public field and also indexes it by
 * its WndModuleDefine.WNDMODULE id, so callers can reach a window either by field name or by id.
 * The static Instance property builds the object on first read. The constructor stores itself as
 * the singleton and then runs InitAllWndInstance, which constructs the controllers, copies them
 * into the enum-keyed dictionary and passes a fixed set of ids to WinCloseDAL. A separate
 * int-keyed dictionary backs the int overload of GetWinController. The two views of a window agree
 * only while no field is reassigned after registration.
 */
using System.Collections.Generic;

/// <summary>
/// The enum-keyed lookup is a snapshot: _RegWinController copies each field's value into _moduleDic
/// once, at the end of InitAllWndInstance. Every window field is public and writable, so assigning
/// a new controller to one later leaves GetWinController returning the old object. Code that swaps
/// a window must also re-register it or rerun InitAllWndInstance. Fields and ids are paired by hand
/// in two separate lists, one for construction and one for registration, and a new window has to be
/// added to both.
/// </summary>
public class AllWndInstance
{
    /// <summary>
    /// Each window field below is null until InitAllWndInstance assigns it. The constructor always
    /// calls that method, so fields read through Instance after construction are set. A window
    /// constructor that reaches back into this object while InitAllWndInstance is still running can
    /// still find null in the fields that are assigned further down that method.
    /// </summary>
    public UITouchResponseWnd TouchResonseWndInstance;//用于接收Click事件的Windows对象实例
    public LoginWnd LoginWndInstance;//登录窗口
    public StoryOperaWnd StoryOperaWndInstance;//剧情窗口
    public QuestGuideWnd QuestGuideWndInstance;
    public CreateCharacterWnd CreateCharacterWndInstance; //角色创建窗口
    public TestHudWnd TestHudWndInstance;
    public HudWnd HudWndInstance; //遥杆窗口
    public HPWnd HPWndWndInstance; //血条
    public ResourceLoadWnd ResourceLoadWndInstance; //资源加载
    public TouchNoticeWnd TouchNoticeWndInstance;//开始界面
    /// <summary>
    /// This field shares its name with its type. Inside this class, C# binds a bare FightPowerUpWnd
    /// to the type where a type is required, such as after new, and to the field everywhere else,
    /// so its construction and registration lines compile without qualification. FateTipWnd,
    /// RalationLevelUpTips, SevenDaysActivityWnd, OnlineRewardWnd, ApplanetWnd and SelectionBuyWnd
    /// follow the same pattern.
    /// </summary>
    public FightPowerUpWnd FightPowerUpWnd; //战力增量
    /// <summary>
    /// The construction line for this field writes this.FateTipWnd. The this. prefix only makes the
    /// field explicit, because the unqualified name on the left of the assignment would already
    /// bind to the field, and new FateTipWnd(...) still names the type.
    /// </summary>
    public FateTipWnd FateTipWnd; //缘分
    public UIMessageTipWnd MessageTipWndInstance; //飘动提示窗口
    public UIBattleWnd BattleWndInstance; //战斗窗口
    public UISettleAccountWnd SettleAccountWndInstance; //结算窗口
    public UILogoWnd LogoWndInstance;//buffer预加载时的panel
    public UIChatWnd ChatWndInstance; //聊天窗口
    public UIPackageWnd PackageInstance; //背包窗口
    public UIActivityWelfareWnd ActivityWelfareInstance;
    public UIFriendWnd FriendWndInstance;
    public UIExchangeCodeWnd UIExchangeCodeWndInstance;
    public UIReviveWnd ReviveInstance;
    public UIRoleBoardWnd RoleBoardInstance; //角色配置窗口
    public UICopyWnd CopyInstance; //副本窗口
    public UICoverWnd CoverInstance;
    public UIEffectWnd EffectInstance; //特效自动消除窗口
    public UIItemUserWnd ItemUseInstance; //物品使用窗口
    public UICopyBoardWnd CopyBoardInstance; //大副本界面
    public UIMateWnd MateInstance;
    public UIMateBattleWnd MateBattleInstance;
    public UIEquipWnd EquipInstance; //装备界面
    public MainMenuWnd MainMenuInstance; //二级菜单框架界面
    public UINoticeWnd NoticeInstance;
    public UISettleTaskWnd SettleTaskWndInstance;
    public UISettleCaveWnd SettleCaveWndInastace;
    public UISettleCaveLayerWnd SettleCaveLayerWndInastace;
    public GMWnd GMWndInstance;
    public ItemInfoWnd ItemInfoWndWndInstance; //道具tips
    public UIAttributeUpWnd AttributeUpWndWndInstance; // 属性up 
    public UIItemGatherWayWnd ItemGatherWayInstance;
    public UIBattleTargetWnd BattleTargetWndWndInstance;
    public UIColorAttributeUPWnd ColorAttributeUPWndInstance;
    public UIWeaponWnd WeaponUpWndInstance;
    public UIBossAppearWnd BossAppearInstance;
    public UIPvpWnd PvpWndInstance;
    /// <summary>
    /// From here down to RoundRewardStageWnd the fields drop the Instance suffix, and
    /// RoundRewardStageWnd is declared after the world boss fields but constructed before them.
    /// Neither the naming nor the declaration order has any effect. These fields have no
    /// initializers, so only the assignment order inside InitAllWndInstance decides when each one
    /// becomes non-null.
    /// </summary>
    public UIPvpRewardWnd PvpRewardWnd;
    public UIWuDaoHuiWnd WuDaoHuiWndInstance;
    public UIWuDaoStageWnd WuDaoStageStage;
    public UIJudianMainWnd JudianMainWnd;
    public UIJudianDetailWnd JudianDetailWnd;
    public UICheLunZhanWnd CheLunZhanWnd;
    public UIRoundResultWnd RoundResultWnd;
    public UIRoundRewardWnd RoundRewardWnd;
    public UIWorldBossWnd WorldBossWnd;
    public UIWorldBossRewardWnd WorldBossRewardWnd;
    public UIRoundRewardStageWnd RoundRewardStageWnd;
    public UIRankWnd RankWndInstance;
    public UISportSettleAccountWnd SportSettleAccountInstance;
    public UITrialWnd TrialInstance;
    public UIWaitingWnd WaitingWndInstance;
    public PlayerSetWnd PlayerSetWndInstance;
    public UILevelChapterWnd LevelChapterWndInstance;
    public UILevelInfoWnd LevelInfoWndInstance;
    public UIPromptBoxWnd PromptBoxWndInstance;
    public UIArenaStoreWnd ArenaStoreWndInstance;
    public UIStoreItemInfoWnd StoreItemInfoWndInstance;
    public UIArenaFightRecordWnd ArenaFightRecordWndInstance;
    public UIMainWnd MainWndInstance;
    public UIArenaRewardWnd ArenaRewardWndInstance;
    public UILevelRewardWnd LevelRewardWndInstance;
    public UIWudaoRewardWnd WudaoRewardWndInstance;
    public UIRewardShowViewWnd RewardShowViewWndInstance;
    public UIMainBottomWnd MainBottomWndInstance;
    public UIFormationWnd FormationWndInstance;
    public UIFormationPopUpWnd FormationPopUpWndInstance;
    public UIChatSetWnd ChatSetWndInstance;
    public UITasksWnd TasksWndInstance;
    public UISkillWnd SkillWndInstance;
    public UIFaeryActiveWnd FaeryActiveWndInstance;
    public UIBuyExpPanelWnd BuyExpWndInstance;
    public UIDrawCardWnd DrawCardWndInstance;
    public UIDrawCardRewardWnd DrawCardRewardWndInstance;
    public UIDrawCardStoreWnd DrawCardStoreWndInstance;
    public CardInfoWnd CardInfoWndInstance;
    public HeroBasicInfoWnd HeroBasicInfoWndInstance;
    public UIMailWnd MailWndInstance;
    public UIAlertWnd AlertWndInstance;
    public UIFightForWnd FightForWndInstance;
    public SelectRivalWnd SelectRivalWndInstance;
    public UILevelSweepWnd LevelSweepWndInstance;
    public UITipNoticeWnd TipNoticeWndWndInstance;
    public UIActivityWnd ActivityWndWndInstance;
    public UIActivityDifficultyWnd ActivityDifficultyWndWndInstance;
    public UIActivityOneWnd ActivityOneWndWndInstance;
    public UIActivityTwoWnd ActivityTwoWndWndInstance;
    public UIActivityRewardWnd ActivityRewardWndWndInstance;
    public UIActivityBattleWnd ActivityBattleWndWndInstance;
    public UIBattleResultWnd BattleResultWndWndInstance;
    public UIActivityTurntableWnd ActivityTurnTableWndInstance;
    public UIDialogWnd DialogWndInstance;
    public UIArtifactInfoWnd ArtifactInfoWndInstance;
    public UIArenaBestRankViewWnd ArenaBestRankViewInstance;
    public UITowerWnd TowerWndInstance;
    public UITowerEntranceWnd TowerEntranceWndInstance;
    public UITowerInfoWnd TowerInfoWndInstance;
    public UITowerBuffWnd TowerBuffWndInstance;
    public UITowerBuffEffectWnd TowerBuffEffectWndInstance;
    public UITowerBattleWnd TowerBattleWndWndInstance;
    public UITowerNpcTalkWnd TowerNpcTalkWndInstance;
    public UITowerBattleStartTipWnd TowerBattleStartTipWndInstance;
    public UIBattleSpaceProcessWnd BattleSpaceProcessWndInstance;
    public UITeamLevelUpWnd TeamLevelUpWndInstance;
    public GuaJiViewWnd GuaJiViewInstance;
    public UIBoxOpenShowWnd BoxOpenShowWndInstance;
    public UIRuleViewWnd RuleViewWndInstance;
    public UIShowTextWnd ShowTextWndInstance;
    public UICreateRoleNameWnd CreateRoleNameWnd;
    public UIRoleFateWnd RoleFateWndInstance;
    public UIMindPowerPackageWnd MindPowerPackageWndInstance;
    public UIMindPowerStrengthWnd MindPowerStrengthWndInstance;
    public UiBoosTipInfo pUiBoosTipInfoWndInstance; //boss信息窗口
    public UIServantWnd UIServantWndInstance;
    public UIServantLevelUpWnd UIServantLevelUpWndInstance;
    public UIServantMagicWnd UIServantMagicWndInstance;
    public UIServantTipWnd UIServantTipWndInstance;
    public UIServantEquipRecommendWnd UIServantEquipRecommendInstance;
    public UIServantEquipMainWnd UIServantEquipMainInstance;
    public UIServantEquipStarUpChooseWnd UIServantEquipStarUpChooseInstance;
    public UIServantViewWnd UIServantViewWndInstance;
    public UITieJiangPuWnd UITieJiangPuWndInstance;
    public UIEquipDecomposeChooseWnd UIEquipDecomposeChooseWndInstance;
    public UIPuzzleWnd UIPuzzleWndInstance;
    public UITitleWnd UITitleWndInstance;
    public UIHonorWnd UIHonorWndInstance;
    public UIEquipMasterWnd UIEquipMasterWndInstance;
    public UIItemTrackWnd UIItemTrackWndInstance;
    public UIWaitingResponseWnd UIWaitingResponseWndInstance;
    public UIWaitingReconnectWnd UIWaitingReconnectWndInstance;
    public UIJiangHuNpcWnd UIJiangHuNpcWndInstance;
    public UIJiangHuDaTiWnd UIJiangHuDaTiWndInstance;
    public UIRalationWnd RalationShipInstance;
    public UIMentalWnd MentalWndInstance;
    public UIMentalStrongWnd MentalStrongWndInstance;
    public UIMentalCombainWnd MentalCombainWndInstance;
    public UIMentalSwitchWnd MentalSwitchWndInstance;
    public UIMentalMasterWnd MentalMasterWndInstance;
    public UIFuntionNotifyWnd UIFuntionNotifyWndInstance;
    public UIRalationMsgWnd RalationMsgWndInstance;
    public UIRalationChalengeWnd RalationChalengeInstance;
    public UIPublicNoticeWnd UIPublicNoticeWndInstance;

    /// <summary>
    /// Of the four windows in this group, only MonthSignInWndInstance's id is also passed to
    /// WinCloseDAL in _RegCloseWin. Month sign-in and the service notice are registered at one spot
    /// in _RegWindControllers, and the seven-day and first-charge windows further down. The
    /// dictionary is keyed, so where each registration sits does not change any lookup.
    /// </summary>
    public UIMonthSignInWnd MonthSignInWndInstance;
    public UI7DaySignInWnd UI7DaySignInWndInstance;
    public UIFirstChargeWnd UIFirstChargeWndInstance;
    public UIServiceNoticeWnd ServiceNoticeWndInstance;

    /// <summary>
    /// These four are keyed by the WND_GuidePage ids. GuideLetterWndInstance is constructed with
    /// the same second string as LetterWndInstance but under a different module id and with a
    /// different class. They are two separate controller objects with two separate dictionary
    /// entries.
    /// </summary>
    public UICommonTalkWnd CommonTalkWndInstance;
    public UIHookButtonWnd HookButtonWndInstance;
    public UISwipeWnd SwipeWndInstance;
    public UIGuideLetterWnd GuideLetterWndInstance;

    public UISKillTextWnd SkillTextWndInstance;
    /// <summary>
    /// Despite the Component suffix, this and the next field are built and registered like the
    /// window fields, under WND_HEROCHOOSE and WND_BOSSINFO. GetWinController returns them for
    /// those ids.
    /// </summary>
    public UIHeroChooseWnd HeroChooseComponent; //服役者选择面板
    public UIBossInfoWnd BossInfoComponent; //服役者boss信息面板
    public URivalInfoWnd RivalInfoWndInstance;
    public RalationLevelUpTips RalationLevelUpTips;
    public UIInviteAidWnd InviteAidWndInstance;
    public UIFriendInviteWnd InviteFriendWndInstance;
    public UIFriendDetailWnd FriendDetailWndInstance;
    public UIJiangHuLobbyMainWnd JiangHuLobbyMainWndInstance;
    public RoleHeadWnd RoleHeadWndInstance;
    public UINPCTalkWnd NPCTalkWndInstance;
    public SevenDaysActivityWnd SevenDaysActivityWnd;
    public OnlineRewardWnd OnlineRewardWnd;
    public ApplanetWnd ApplanetWnd;
    public ApplanetBuyWnd applanetBuyWnd; 
    public UINotificationWnd NotificationWndInstance;
    public UIVIPWnd VIPWndInstance;
    public UIRechargeWnd UIRechargeWndInstance;
    public UIWayPoint WayPointInstance;
    public UILetterWnd LetterWndInstance;
    public SelectionBuyWnd SelectionBuyWnd;
    public UISplashWnd SplashWndInstance;
    public UIChanllengeBuy ChanllengeInstance;

    /********礼包 begin************/
    public UIGiftSelectWnd UIGiftSelectWndInstance;
    /********礼包 end************/
    /* extend card */
    public UIExtendServantWnd UIExtendServantWndInstance;
    /// <summary>
    /// The three extend-servant windows are constructed in the order declared here, but the chooser
    /// and result windows are registered before the main one. Registration stores by key, so that
    /// order has no effect. What must stay consistent is that the id passed to each constructor is
    /// the same id used in its _RegWinController call.
    /// </summary>
    public UIExtendServantChooseWnd UIExtendServantChooseWndInstance;
    public UIExtendServantResultWnd UIExtendServantResultWndInstance;
    public UIExtendEquipWnd UIExtendEquipWndInstance;
    /* account info */
    public UIAccountInfoWnd UIAccountInfoWndInstance;
    /* 推广广告 */
    public UIPromotionADWnd UIPromotionADWndInstance;
    /* round fight score */
    public UIRoundFightScoreWnd UIRoudnFightScoreWndInstance;
    /* wu lin rank */
    public UIWuLinRankWnd WuLinRankWndInstance;

    /* 帮派大厅 */
    public UIUnionWnd UIUnionWndInstance;
    /* 帮派赌坊 */
    public UIUnionCasinoWnd UIUnionCasinoWndInstance;
    /* 帮派科技 */
    public UIUnionTechnologyWnd UIUnionTechWndInstance;
    /* 帮派商店 */
    public UIUnionShopWnd UIUnionShopWndInstance;
    /*帮派副本*/
    public UIUnionLevelChapterWnd UIUnionCopyWndInstance;
    /// <summary>
    /// UIUnionCopyWndInstance, declared just above as a UIUnionLevelChapterWnd, is keyed by
    /// WND_UNION_COPY, and this fight window by WND_UNION_COPY_COMPLETE. Callers of
    /// GetWinController must use those ids, since the field and type names give no reliable hint of
    /// the key. The returned ViewController has to be cast back to the concrete type to reach
    /// members that ViewController does not declare.
    /// </summary>
    public UIUnionCopyFightWnd UIUnionCopyFightWndInstance;
    /* red packet */
    public UIRedPacketWnd UIRedPacketWndInstance; public UIRedPacketRewardWnd UIRedPacketRewardWndInstance; /* collect hero */ public UICollectWnd UICollectHeroWndInstance;
    //新手引导
    public UINewSytstemGuidanceWnd UINewSystemGuidanceWndInstance;
    //VIP
    public UIVIPTipWnd UIVIPTipWndInstance;
    /*战力宝典*/
    public UIWXShareWnd UIWXShareWndInstance;
    /*鼓舞*/
    public EncourageRewardWnd EncourageRewardWndInstance;

    //LoginCompensate
    public UILoginCompensateWnd LoginCompensateWndInstance;
    /// <summary>
    /// These three are keyed by WND_TIME_LIMIT_LEVEL_GIFT, WND_ACTIVITY_DISCOUNT_STORE and
    /// WND_ACCUMULATE_CHARGE. Those ids are worded differently from the field and type names, so
    /// take the id from the constructor line rather than guessing it from the class name.
    /// </summary>
    public UIActivityTimeLimitLevelGiftWnd TimeLimitLevelGiftWndInstance;//折扣礼包
    public UIDiscountStoreActivityWnd DiscountStoreWndInstance;//抢购窗口
    public UIAccumulateChargeWnd UIAccumulateChargeWndInstance;//累计充值
    /*节日活动*/
    public UIActivityFestivalWnd UIActivityFestivalWndInstance;

    /*藏宝海湾*/
    public UICornucopiaWnd UICornucopiaWndInstance;    
    public  CornucopiaRankWnd UICornucopiaRankWndInstance;

    /* ui lua */
    public Dictionary<int, UILuaWnd> UILuaWndDicInstance = new Dictionary<int, UILuaWnd>();
    public List<int> LuaWndDefineList = new List<int>();

    /// <summary>
    /// Enum-keyed table behind GetWinController(WNDMODULE). Its initializer runs before the
    /// constructor body, so the table exists, empty, while InitAllWndInstance constructs the
    /// windows. It is filled only when _RegWindControllers runs at the end of that method. It is
    /// written only through _RegWinController, which keeps one entry per id and lets the last
    /// registration for an id win.
    /// </summary>
    private Dictionary<WndModuleDefine.WNDMODULE, ViewController> _moduleDic = new Dictionary<WndModuleDefine.WNDMODULE, ViewController>();

    /// <summary>
    /// Public constructor, and also what Instance calls on first read. No separate initialization
    /// step is needed, because all windows are built and registered before the constructor returns.
    /// </summary>
    public AllWndInstance()//单例
    {
        // The static reference is set before InitAllWndInstance runs. A window constructor that
        // reads AllWndInstance.Instance therefore gets this object instead of starting a second
        // construction and recursing. At that moment the fields assigned after the current window
        // are still null and _moduleDic is still empty, so such code must not rely on lookups.
        _instance = this;
        // Runs on every construction, including a direct new AllWndInstance() from elsewhere. Each
        // such call builds a fresh set of window controllers, changes what Instance returns, and
        // calls _RegCloseWin again. References taken from the previous object keep pointing at its
        // older controllers.
        InitAllWndInstance();//初始化所有窗口对象实例
    }
    /// <summary>
    /// Holds the current singleton. It is written only in the constructor, so it stays null until
    /// the first construction and changes whenever another AllWndInstance is constructed.
    /// </summary>
    private static AllWndInstance _instance = null;
    public static AllWndInstance Instance
    {
        get
        {
            // Lazy creation: the first read constructs the object, and later reads skip this
            // branch and return the stored reference. If the constructor was already called
            // directly, this branch never runs.
            if (_instance == null)
            {
                // The new object is not assigned here. It reaches _instance because the
                // constructor stores itself in the static field as its first step. Without that
                // step in the constructor, this property would build a full set of windows and
                // still return null.
                new AllWndInstance();
            }

            // Non-null on every path that returns normally: either it was already set, or the
            // constructor above just set it. If a window constructor throws during
            // InitAllWndInstance, the exception passes out of this property. _instance already
            // holds the partly built object by then, so the next read returns it without trying
            // again.
            return _instance;
        }
    }

    /// <summary>
    /// Id-based access to a window registered in _RegWindControllers. It returns the same object as
    /// the matching public field, typed as ViewController, so callers that need the concrete window
    /// type must cast. For example, WND_LOGIN returns the object held in LoginWndInstance, because
    /// that pair is registered together.
    /// </summary>
    public ViewController GetWinController(WndModuleDefine.WNDMODULE module)
    {
        // Uses the dictionary indexer, so an id with no registration throws KeyNotFoundException
        // rather than returning null. An id that was registered while its field was null returns
        // null instead.
        return _moduleDic[module];
    }

    /// <summary>
    /// Overload for windows stored by int key in UILuaWndDicInstance. Overload resolution picks it
    /// for int arguments, including a literal 0, because the identity conversion to int beats C#'s
    /// implicit conversion of constant 0 to an enum. An enum argument picks the WNDMODULE overload.
    /// </summary>
    public ViewController GetWinController(int module)
    {
        // The UILuaWnd found here is returned as ViewController, which compiles only because
        // UILuaWnd converts to it implicitly. A missing key throws KeyNotFoundException, as in the
        // enum overload.
        return UILuaWndDicInstance[module];
    }


    /// <summary>
    /// Public, so it can be called again after construction. A second call on the same object
    /// constructs a new controller for every field, overwrites each field, and replaces each
    /// _moduleDic entry through the indexer. It also repeats the WinCloseDAL registrations, and
    /// WinCloseDAL decides how repeats are handled. Code that cached a controller from an earlier
    /// call then holds an object this registry no longer returns.
    /// </summary>
    public void InitAllWndInstance()//先实例化所有窗口对象
    {
        // Each construction passes the window's module id first, then two strings. The id passed
        // here and the id used for the same object in _RegWindControllers are written separately,
        // so they can drift apart; if they differ, the controller is looked up under one id while
        // built with another. To add a window, declare a field, construct it in this method, and
        // register it in _RegWindControllers.
        TouchResonseWndInstance = new UITouchResponseWnd(WndModuleDefine.WNDMODULE.WND_TOUCHRESPONSE, "TouchRespnse", "P_TouchResponseWnd");
        LoginWndInstance = new LoginWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, "LoginWnd", "P_LoginWnd");
        StoryOperaWndInstance = new StoryOperaWnd(WndModuleDefine.WNDMODULE.WND_STORYOPERA, "StoryOperaWnd", "P_StoryOperaWnd");
        QuestGuideWndInstance = new QuestGuideWnd(WndModuleDefine.WNDMODULE.WND_QUESTGUIDE, "QuestGuideWnd", "P_QuestGuideWnd");
        CreateCharacterWndInstance = new CreateCharacterWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, "CreateCharacterWnd", "P_CreateCharacterWnd");
        TestHudWndInstance = new TestHudWnd(WndModuleDefine.WNDMODULE.WND_TEST, "TestHudWnd", "P_TestHudWnd");
        HudWndInstance = new HudWnd(WndModuleDefine.WNDMODULE.WND_HUD, "HudWnd", "P_HUD");
        HPWndWndInstance = new HPWnd(WndModuleDefine.WNDMODULE.WND_HP, "HPWnd", "P_HPWnd");
        // From here the construction order starts to differ from the declared field order;
        // MessageTipWndInstance, for example, is built before TouchNoticeWndInstance. Nothing in
        // this class depends on that order. A window constructor that reads other fields through
        // Instance, however, sees only the ones assigned above its own line.
        ResourceLoadWndInstance = new ResourceLoadWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, "ResourceLoadWnd", "P_ResourceLoadWnd"); //资源加载
        MessageTipWndInstance = new UIMessageTipWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, "UIMessageTipWnd", "P_MessageTipWnd");//飘动窗口实例化
        TouchNoticeWndInstance = new TouchNoticeWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, "TouchNoticeWnd", "P_TouchNoticeWnd");
        FightPowerUpWnd = new FightPowerUpWnd(WndModuleDefine.WNDMODULE.WND_FightPowerUp, "FightPowerUpWND", "P_FightPowerUp");
        this.FateTipWnd = new FateTipWnd(WndModuleDefine.WNDMODULE.WND_FateTip, "FateTipWnd", "P_FateTip");
        BattleWndInstance = new UIBattleWnd(WndModuleDefine.WNDMODULE.WND_Battle, "BattleWnd", "P_BattleWnd");  //战斗窗口
        SettleAccountWndInstance = new UISettleAccountWnd(WndModuleDefine.WNDMODULE.WND_SettleAccount, "UISettleAccountWnd", "P_UISettleAccountWnd"); //结算窗口
        LogoWndInstance = new UILogoWnd(WndModuleDefine.WNDMODULE.WND_LOGO2, "UILogoWnd", "P_LogoWnd");//buffer预加载时的panel
        ChatWndInstance = new UIChatWnd(WndModuleDefine.WNDMODULE.WND_CHAT, "UIChatWnd", "P_ChatWnd"); //聊天窗口
        PackageInstance = new UIPackageWnd(WndModuleDefine.WNDMODULE.WND_Package, "UIPackageWnd", "P_UIPackage");//背包窗口
        ActivityWelfareInstance = new UIActivityWelfareWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, "UIActivityWelfareWnd", "P_UIActivityWelfareWnd");
        FriendWndInstance = new UIFriendWnd(WndModuleDefine.WNDMODULE.WND_Friend, "UIFriendWnd", "P_UIFriendWnd");
        UIExchangeCodeWndInstance = new UIExchangeCodeWnd(WndModuleDefine.WNDMODULE.WND_ExchangeCode, "UIFriendWnd", "P_UIExchangeCodeWnd");
        ReviveInstance = new UIReviveWnd(WndModuleDefine.WNDMODULE.WND_REVIVE, "UIReviveWnd", "P_ReviveWnd");
        RoleBoardInstance = new UIRoleBoardWnd(WndModuleDefine.WNDMODULE.WND_ROLEBOARD, "UIRoleBoardWnd", "P_UIRoleBord");  //角色配置窗口
        CopyInstance = new UICopyWnd(WndModuleDefine.WNDMODULE.WND_COPY, "UICopyWnd", "P_UICopy");  //副本窗口
        CoverInstance = new UICoverWnd(WndModuleDefine.WNDMODULE.WND_COVER, "UICoverWnd", "P_Cover");
        EffectInstance = new UIEffectWnd(WndModuleDefine.WNDMODULE.WND_EFFECT, "UIEffectWnd", "P_UIEffect");  //特效窗口
        CopyBoardInstance = new UICopyBoardWnd(WndModuleDefine.WNDMODULE.WND_COPYBOARD, "UICopyBoardWnd", "P_UICopyBoardWnd");  //大副本关卡选择配置窗口
        MateInstance = new UIMateWnd(WndModuleDefine.WNDMODULE.WND_MATE, "UIMateWnd", "P_MateWnd");
        MateBattleInstance = new UIMateBattleWnd(WndModuleDefine.WNDMODULE.WND_MATEBATTLE, "UIMateBattleWnd", "P_ChooseMateWnd");
        EquipInstance = new UIEquipWnd(WndModuleDefine.WNDMODULE.WND_EQUIP, "UIEquipWnd", "P_EquipWnd");  //装备界面
        MainMenuInstance = new MainMenuWnd(WndModuleDefine.WNDMODULE.WND_MainMenu, "MainMenuWnd", "P_MainMenu");  //二级菜单框架界面
        NoticeInstance = new UINoticeWnd(WndModuleDefine.WNDMODULE.WND_PopNotice, "UINoticeWnd", "P_NoticeWnd");
        SettleTaskWndInstance = new UISettleTaskWnd(WndModuleDefine.WNDMODULE.WND_SettleTask, "UISettleTaskWnd", "P_UISettleTaskWnd"); //副本结算窗口
        SettleCaveWndInastace = new UISettleCaveWnd(WndModuleDefine.WNDMODULE.WND_SettleCAVE, "UISettleCaveWnd", "P_UISettleCaveWnd");
        SettleCaveLayerWndInastace = new UISettleCaveLayerWnd(WndModuleDefine.WNDMODULE.WND_SettleCAVELayer, "UISettleCaveLayerWnd", "P_UISettleCaveLayerWnd");
        GMWndInstance = new GMWnd(WndModuleDefine.WNDMODULE.WND_GM, "UIFPSWnd", "P_GMSend"); //FPS窗口
        ItemInfoWndWndInstance = new ItemInfoWnd(WndModuleDefine.WNDMODULE.WND_ITEMINFO, "ItemInfoWnd", "P_ItemInfoWnd");
        AttributeUpWndWndInstance = new UIAttributeUpWnd(WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP, "UIAttributeUpWnd", "P_AttributeUpWnd");
        ItemGatherWayInstance = new UIItemGatherWayWnd(WndModuleDefine.WNDMODULE.WND_ITEM_GATHER_WAY, "UIItemGatherWayWnd", "P_GatherWayWnd");
        BattleTargetWndWndInstance = new UIBattleTargetWnd(WndModuleDefine.WNDMODULE.WND_BATTLETARGET, "UIBattleTargetWnd", "P_BattleTargetWnd");
        ColorAttributeUPWndInstance = new UIColorAttributeUPWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP, "UIColorAttributeUPWnd", "P_UIColorAttributeUPWnd");
        WeaponUpWndInstance = new UIWeaponWnd(WndModuleDefine.WNDMODULE.WND_WEAPON, "UIWeaponWnd", "P_WeaponLevelUpWnd");
        BossAppearInstance = new UIBossAppearWnd(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR, "UIBossAppearWnd", "P_BossAppearWnd");
        PvpWndInstance = new UIPvpWnd(WndModuleDefine.WNDMODULE.WND_PVP, "UIPvpWnd", "P_UISport");
        PvpRewardWnd = new UIPvpRewardWnd(WndModuleDefine.WNDMODULE.WND_PVPREWARD, "UIPvpRewardWnd", "P_PvpReward");
        WuDaoHuiWndInstance = new UIWuDaoHuiWnd(WndModuleDefine.WNDMODULE.WND_WUDAOHUI, "UIWuDaoHuiWnd", "P_UIWuDaoHui");
        WuDaoStageStage = new UIWuDaoStageWnd(WndModuleDefine.WNDMODULE.WND_WUDAOSTAGE, "UIWuDaoStageWnd", "P_UIWuDaoStageWnd");
        JudianMainWnd = new UIJudianMainWnd(WndModuleDefine.WNDMODULE.WND_JUDIAN_MAIN, "P_UIJudianMain", "P_UIJudianMain");
        JudianDetailWnd = new UIJudianDetailWnd(WndModuleDefine.WNDMODULE.WND_JUDIAN_DETAIL, "P_UIJudianDetail", "P_UIJudianDetail");
        CheLunZhanWnd = new UICheLunZhanWnd(WndModuleDefine.WNDMODULE.WND_CHELUNZHAN, "UICheLunZhan", "P_UIRoundWnd");
        RoundResultWnd = new UIRoundResultWnd(WndModuleDefine.WNDMODULE.WND_CLZRESLUT, "RoundResult", "P_UIRoundResultWnd");
        RoundRewardWnd = new UIRoundRewardWnd(WndModuleDefine.WNDMODULE.WND_ROUNDREWORD, "RoundReward", "P_UIRoundReward");
        RoundRewardStageWnd = new UIRoundRewardStageWnd(WndModuleDefine.WNDMODULE.WND_ROUNDREWORDSTAGE, "RoundStageWnd", "P_UIRoundStageWnd");
        WorldBossWnd = new UIWorldBossWnd(WndModuleDefine.WNDMODULE.WND_WORLDBOSS, "WorldBossWnd", "P_UIWorldBossWnd");
        WorldBossRewardWnd = new UIWorldBossRewardWnd(WndModuleDefine.WNDMODULE.WND_WORLDBOSSREWARD, "WorldBossRewardWnd", "P_WorldBossRewardWnd");
        RankWndInstance = new UIRankWnd(WndModuleDefine.WNDMODULE.WND_RANK, "UIRankWnd", "P_UIRankWnd");
        SportSettleAccountInstance = new UISportSettleAccountWnd(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT, "UISportSettleAccountWnd", "P_UIRankSettleAccountWnd");
        TrialInstance = new UITrialWnd(WndModuleDefine.WNDMODULE.WND_Trial, "UITrialWnd", "P_UITrialWnd");
        WaitingWndInstance = new UIWaitingWnd(WndModuleDefine.WNDMODULE.WND_Waiting, "UIWaitingWnd", "P_WaitingWnd");
        PlayerSetWndInstance = new PlayerSetWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET, "PlayerSetWnd", "P_UIPlayerSet");
        LevelChapterWndInstance = new UILevelChapterWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter, "UILevelChapterWnd", "P_UILevelChapter");
        LevelInfoWndInstance = new UILevelInfoWnd(WndModuleDefine.WNDMODULE.WND_LevelInfo, "UILevelInfoWnd", "P_UILevelInfo");
        PromptBoxWndInstance = new UIPromptBoxWnd(WndModuleDefine.WNDMODULE.WND_PROMPTBOX, "UIPromptBoxWnd", "P_BuyView");
        ArenaStoreWndInstance = new UIArenaStoreWnd(WndModuleDefine.WNDMODULE.WND_ARENASTORE, "UIArenaStoreWnd", "P_ArenaStore");
        StoreItemInfoWndInstance = new UIStoreItemInfoWnd(WndModuleDefine.WNDMODULE.WND_BUYSTOREITEM, "UIStoreItemInfoWnd", "P_BuyStoreItem");
        ArenaFightRecordWndInstance = new UIArenaFightRecordWnd(WndModuleDefine.WNDMODULE.WND_ARENAFIGHTRECORD, "UIArenaFightRecordWnd", "P_ArenaFightRecord");
        MainWndInstance = new UIMainWnd(WndModuleDefine.WNDMODULE.WND_MAIN, "UIMainWnd", "P_UIMain");
        ArenaRewardWndInstance = new UIArenaRewardWnd(WndModuleDefine.WNDMODULE.WND_ARENAREWARD, "UIArenaRewardWnd", "P_UIArenaReward");
        LevelRewardWndInstance = new UILevelRewardWnd(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD, "UILevelRewardWnd", "P_UILevelReward");
        WudaoRewardWndInstance = new UIWudaoRewardWnd(WndModuleDefine.WNDMODULE.WND_WUDAO_REWARD, "UIWudaoReward", "P_UIWudaoReward");
        RewardShowViewWndInstance = new UIRewardShowViewWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD, "UIRewardShowViewWnd", "P_UIRewardShowView");//奖励预览
        MainBottomWndInstance = new UIMainBottomWnd(WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM, "UIMainBottomWnd", "P_UIMainBottom");
        FormationWndInstance = new UIFormationWnd(WndModuleDefine.WNDMODULE.WND_FORMATION, "UIFormationWnd", "P_UIFormationWnd");
        FormationPopUpWndInstance = new UIFormationPopUpWnd(WndModuleDefine.WNDMODULE.WND_FORMATION_POPUP, "UIFormationPopUpWnd", "P_UIFormationPopUpWnd");
        ChatSetWndInstance = new UIChatSetWnd(WndModuleDefine.WNDMODULE.WND_ChatSet, "UIChatSetWnd", "P_ChatSet");
        TasksWndInstance = new UITasksWnd(WndModuleDefine.WNDMODULE.WND_TASKS_VIEW, "UITasksWnd", "P_UITasksWnd");
        SkillWndInstance = new UISkillWnd(WndModuleDefine.WNDMODULE.WND_ROLESKILL, "UISkillWnd", "P_UIRoleSkill");
        FaeryActiveWndInstance = new UIFaeryActiveWnd(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE, "UIFaeryActiveWnd", "P_UIFaeryActiveWnd");
        BuyExpWndInstance = new UIBuyExpPanelWnd(WndModuleDefine.WNDMODULE.WND_BUYEXPPANEL, "UIBuyExpPanelWnd", "P_BuyExpPanel");
        DrawCardWndInstance = new UIDrawCardWnd(WndModuleDefine.WNDMODULE.WND_DrawCard, "UIDrawCardWnd", "P_DrawCardNew");
        DrawCardRewardWndInstance = new UIDrawCardRewardWnd(WndModuleDefine.WNDMODULE.WND_DrawCard_Reward, "UIDrawCardRewardWnd", "P_UIDrawCardRewardWnd");
        DrawCardStoreWndInstance = new UIDrawCardStoreWnd(WndModuleDefine.WNDMODULE.WND_DrawCard_Store, "UIDrawCardStoreWnd", "P_UIDrawCardStoreWnd");
        CardInfoWndInstance = new CardInfoWnd(WndModuleDefine.WNDMODULE.WND_CardInfo, "CardInfoWnd", "P_CardInfo");
        HeroBasicInfoWndInstance = new HeroBasicInfoWnd(WndModuleDefine.WNDMODULE.WND_HEROBASICINFO, "HeroBasicInfoWnd", "P_HeroBasicInfoWnd");
        MailWndInstance = new UIMailWnd(WndModuleDefine.WNDMODULE.WND_MailWnd, "UIMailWnd", "P_UIMailWnd");
        AlertWndInstance = new UIAlertWnd(WndModuleDefine.WNDMODULE.WND_ALERT, "UIAlertWnd", "P_UIAlertWnd");
        FightForWndInstance = new UIFightForWnd(WndModuleDefine.WNDMODULE.WND_FightFor, "UIFightForWnd", "P_UIFightForWnd");
        SelectRivalWndInstance = new SelectRivalWnd(WndModuleDefine.WNDMODULE.WND_SelectRivalWND, "SelectRivalWnd", "P_SelectRivalWnd");
        LevelSweepWndInstance = new UILevelSweepWnd(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP, "UILevelSweepWnd", "P_UILevelSweepWnd");
        TipNoticeWndWndInstance = new UITipNoticeWnd(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE, "UITipNoticeWnd", "P_UITipNoticeWnd");
        ActivityWndWndInstance = new UIActivityWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY, "UIActivityWnd", "P_UIActivityWnd");
        ActivityDifficultyWndWndInstance = new UIActivityDifficultyWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DIFFICULTY, "UIActivityDifficultyWnd", "P_UIActivityDifficultyWnd");
        ActivityOneWndWndInstance = new UIActivityOneWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_ONE, "UIActivityOneWnd", "P_UIActivityOneWnd");
        ActivityTwoWndWndInstance = new UIActivityTwoWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_TWO, "UIActivityTwoWnd", "P_UIActivityTwoWnd");
        ActivityRewardWndWndInstance = new UIActivityRewardWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_REWARD, "UIActivityRewardWnd", "P_UIActivityRewardWnd");
        ActivityBattleWndWndInstance = new UIActivityBattleWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_BATTLE, "UIActivityBattleWnd", "P_UIActivityBattleWnd");
        BattleResultWndWndInstance = new UIBattleResultWnd(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT, "UIBattleResultWnd", "P_UIBattleResultWnd");
        ArenaBestRankViewInstance = new UIArenaBestRankViewWnd(WndModuleDefine.WNDMODULE.WND_ARENABESTRANK, "UIArenaBestRankViewWnd", "P_UIArenaBestRankView");
        ActivityTurnTableWndInstance = new UIActivityTurntableWnd(WndModuleDefine.WNDMODULE.WND_Turntable, "UIActivityTurntableWnd", "P_UIActivityTurntableWnd");
        DialogWndInstance = new UIDialogWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, "UIDialogWnd", "P_DialogWnd");
        ArtifactInfoWndInstance = new UIArtifactInfoWnd(WndModuleDefine.WNDMODULE.WND_ArtifactInfo, "UIArtifactInfoWnd", "P_ArtifactInfo");
        TowerWndInstance = new UITowerWnd(WndModuleDefine.WNDMODULE.WND_TOWER, "UITowerWnd", "P_UITowerWnd");
        TowerEntranceWndInstance = new UITowerEntranceWnd(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE, "UITowerEntranceWnd", "P_UITowerEntranceWnd");
        TowerInfoWndInstance = new UITowerInfoWnd(WndModuleDefine.WNDMODULE.WND_TOWER_INFO, "UITowerInfoWnd", "P_UITowerInfoWnd");
        TowerBuffWndInstance = new UITowerBuffWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF, "UITowerBuffWnd", "P_UITowerBuffWnd");
        TowerBuffEffectWndInstance = new UITowerBuffEffectWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF_EFFECT, "UITowerBuffEffectWnd", "P_UITowerBuffEffectWnd");
        TowerBattleWndWndInstance = new UITowerBattleWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE, "UITowerBattleWnd", "P_UITowerBattleWnd");
        TowerNpcTalkWndInstance = new UITowerNpcTalkWnd(WndModuleDefine.WNDMODULE.WND_TOWER_NPC_TALK, "UITowerNpcTalkWnd", "P_UITowerNpcTalkWnd");
        TowerBattleStartTipWndInstance = new UITowerBattleStartTipWnd(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE_START_TIP, "UITowerBattleStartTipWnd", "P_UITowerBattleStartTipWnd");
        TeamLevelUpWndInstance = new UITeamLevelUpWnd(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP, "UITeamLevelUpWnd", "P_UITeamLevelUpWnd");
        BattleSpaceProcessWndInstance = new UIBattleSpaceProcessWnd(WndModuleDefine.WNDMODULE.WND_BattleSpaceProcess, "UIBattleSpaceProcessWnd", "P_BattleSpaceProcessWnd");
        GuaJiViewInstance = new GuaJiViewWnd(WndModuleDefine.WNDMODULE.WND_GUAJIVIEW, "GuaJiViewWnd", "P_GuaJiView");
        BoxOpenShowWndInstance = new UIBoxOpenShowWnd(WndModuleDefine.WNDMODULE.WND_BOX_OPEN_SHOW, "UIBoxOpenShowWnd", "P_UIBoxOpenShowWnd");
        RuleViewWndInstance = new UIRuleViewWnd(WndModuleDefine.WNDMODULE.WND_RULE_VIEW, "UIRuleViewWnd", "P_RuleViewWnd");
        ShowTextWndInstance = new UIShowTextWnd(WndModuleDefine.WNDMODULE.WND_SHOWTEXT, "UIShowTextWnd", "P_UIShowTextWnd");
        CreateRoleNameWnd = new UICreateRoleNameWnd(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME, "UICreateRoleNameWnd", "P_CreateRoleName");
        RoleFateWndInstance = new UIRoleFateWnd(WndModuleDefine.WNDMODULE.WND_ROLEFATE, "UIRoleFateWnd", "P_UIRoleFate");
        MindPowerPackageWndInstance = new UIMindPowerPackageWnd(WndModuleDefine.WNDMODULE.WND_MINDPOWERPACKAGE, "UIMindPowerPackageWnd", "P_MindPowerPackage");
        MindPowerStrengthWndInstance = new UIMindPowerStrengthWnd(WndModuleDefine.WNDMODULE.WND_MINDPOWERSTRENGTH, "UIMindPowerStrengthWnd", "P_MindPowerStrength");
        // global:: starts the name lookup at the global namespace. This class declares no
        // namespace and no member named WndModuleDefine, so the qualified and unqualified
        // spellings in this method name the same type. The same holds for the
        // global::UIFriendDetailWnd construction further down.
        pUiBoosTipInfoWndInstance = new UiBoosTipInfo(global::WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO, "BoosTipInfoWnd", "p_UiRoleBossTipInfo"); //boss面板          
        RalationShipInstance = new UIRalationWnd(global::WndModuleDefine.WNDMODULE.WND_RALATIONSHIP, "UIRalationWnd", "p_UIRalationWnd");
        UIServantWndInstance = new UIServantWnd(WndModuleDefine.WNDMODULE.WND_SERVANT, "UIServantWnd", "P_UIServantNewWnd");
        UIServantLevelUpWndInstance = new UIServantLevelUpWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_LEVEL_UP, "UIServantLevelUpWnd", "P_UIServantLevelUpWnd");
        UIServantMagicWndInstance = new UIServantMagicWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_MAGIC, "UIServantMagicWnd", "P_UIServantMagicWnd");
        UIServantTipWndInstance = new UIServantTipWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP, "UIServantTipWnd", "P_UIServantTipWnd");
        UIServantEquipRecommendInstance = new UIServantEquipRecommendWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND, "UIServantEquipRecommendWnd", "P_UIServantEquipRecommendWnd");
        UIServantEquipMainInstance = new UIServantEquipMainWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN, "UIServantEquipMainWnd", "P_UIServantEquipMainWnd");
        UIServantEquipStarUpChooseInstance = new UIServantEquipStarUpChooseWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_CHOOSE, "UIServantEquipStarUpChooseWnd", "P_UIServantEquipStarUpChooseWnd");
        UITieJiangPuWndInstance = new UITieJiangPuWnd(WndModuleDefine.WNDMODULE.WND_TIE_JIANG_PU, "UITieJiangPuWnd", "P_UITieJiangPuWnd");
        UIEquipDecomposeChooseWndInstance = new UIEquipDecomposeChooseWnd(WndModuleDefine.WNDMODULE.WND_EQUIP_DECOMPOSE_CHOOSE, "UIEquipDecomposeChooseWnd", "P_UIEquipDecomposeChooseWnd");
        UIPuzzleWndInstance = new UIPuzzleWnd(WndModuleDefine.WNDMODULE.WND_PUZZLE, "UIPuzzleWnd", "P_UIPuzzleWnd");
        UITitleWndInstance = new UITitleWnd(WndModuleDefine.WNDMODULE.WND_TITLE, "UITitleWnd", "P_UITitleWnd");
        UIHonorWndInstance = new UIHonorWnd(WndModuleDefine.WNDMODULE.WND_HONOR, "UIHonorWnd", "P_UIHonorWnd");
        UIEquipMasterWndInstance = new UIEquipMasterWnd(WndModuleDefine.WNDMODULE.WND_EQUIP_MASTER, "UIEquipMasterWnd", "P_UIEquipMasterWnd");
        UIItemTrackWndInstance = new UIItemTrackWnd(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND, "UIItemTrackWnd", "P_UIItemTrackWnd");
        UIWaitingResponseWndInstance = new UIWaitingResponseWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RESPONSE, "UIWaitingResponseWnd", "P_UIWaitingResponseWnd");
        UIWaitingReconnectWndInstance = new UIWaitingReconnectWnd(WndModuleDefine.WNDMODULE.WND_WAITING_RECONNECT, "UIWaitingReconnectWnd", "P_UIWaitingReconnectWnd");
        UIJiangHuNpcWndInstance = new UIJiangHuNpcWnd(WndModuleDefine.WNDMODULE.WND_JIANGHU_NPC, "UIJiangHuNpcWnd", "P_UIJiangHuNpcWnd");
        UIJiangHuDaTiWndInstance = new UIJiangHuDaTiWnd(WndModuleDefine.WNDMODULE.WND_JIANGHU_DATI, "UIJiangHuDaTiWnd", "P_UIJiangHuDaTiWnd");

        MentalWndInstance = new UIMentalWnd(WndModuleDefine.WNDMODULE.WND_MENTAL, "UIMentalWnd", "p_UIMentalWnd");
        MentalStrongWndInstance = new UIMentalStrongWnd(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG, "UIMentalStrongWnd", "p_uimentalStrong");
        MentalCombainWndInstance = new UIMentalCombainWnd(WndModuleDefine.WNDMODULE.WND_MENTALCOMBAIN, "UIMentalCombainWnd", "p_uimentalCombain");
        MentalSwitchWndInstance = new UIMentalSwitchWnd(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH, "UIMentalSwitchWnd", "p_uimentalSwitch");
        MentalMasterWndInstance = new UIMentalMasterWnd(WndModuleDefine.WNDMODULE.WND_MENTALMASTER, "UIMentalMasterWnd", "P_UIMentalMasterWnd");
        UIFuntionNotifyWndInstance = new UIFuntionNotifyWnd(WndModuleDefine.WNDMODULE.WND_FUNCTION_NOTIFY, "UIFuntionNotifyWnd", "P_UIFuntionNotifyWnd");
        RalationMsgWndInstance = new UIRalationMsgWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG, "UIRalationMsgWnd", "p_uiRalationMsg");
        RalationChalengeInstance = new UIRalationChalengeWnd(WndModuleDefine.WNDMODULE.WND_RALATIONCHALENGE, "UIRalationChalengeWnd", "p_UIRalationChalenge");
        UIPublicNoticeWndInstance = new UIPublicNoticeWnd(WndModuleDefine.WNDMODULE.WND_PublicNotice, "UIPublicNoticeWnd", "P_PublicNoticeWnd");

        MonthSignInWndInstance = new UIMonthSignInWnd(WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN, "UIMonthSignInWnd", "P_UIMonthSigninWnd");
        UI7DaySignInWndInstance = new UI7DaySignInWnd(WndModuleDefine.WNDMODULE.WND_7DaySIGNIN, "UI7DaySignInWnd", "P_UI7DaySigninWnd");
        UIFirstChargeWndInstance = new UIFirstChargeWnd(WndModuleDefine.WNDMODULE.WND_FirstCharge, "UIFirstChargeWnd", "P_UIFirstChargeWnd");
        ServiceNoticeWndInstance = new UIServiceNoticeWnd(WndModuleDefine.WNDMODULE.WND_ServiceNotice, "UIServiceNoticeWnd", "P_ServiceNotice");

        CommonTalkWndInstance = new UICommonTalkWnd(WndModuleDefine.WNDMODULE.WND_GuidePageCommonTalk, "UICommonTalkWnd", "P_GuideCommonTalkWnd");
        HookButtonWndInstance = new UIHookButtonWnd(WndModuleDefine.WNDMODULE.WND_GuidePageHookButton, "UIHookButtonWnd", "P_GuideHookButtonWnd");
        SwipeWndInstance = new UISwipeWnd(WndModuleDefine.WNDMODULE.WND_GuidePageSwipe, "UISwipeWnd", "P_GuideSwipeWnd");
        GuideLetterWndInstance = new UIGuideLetterWnd(WndModuleDefine.WNDMODULE.WND_GuidePageLetter, "UIGuideLetterWnd", "P_UILetterWnd");

        SkillTextWndInstance = new UISKillTextWnd(WndModuleDefine.WNDMODULE.WND_SKILLTEXT, "UISKillTextWnd", "p_SkillText");
        HeroChooseComponent = new UIHeroChooseWnd(WndModuleDefine.WNDMODULE.WND_HEROCHOOSE, "UIHeroChooseWnd", "p_UIHeroChoose"); //服兵役的人员选择面板
        BossInfoComponent = new UIBossInfoWnd(WndModuleDefine.WNDMODULE.WND_BOSSINFO, "UIBossInfoWnd", "p_BossInfoWnd"); //boss服兵役信息面板
        RivalInfoWndInstance = new URivalInfoWnd(WndModuleDefine.WNDMODULE.WND_RIVALINFO, "URivalInfoWnd", "P_RivalInfo");
        RalationLevelUpTips = new RalationLevelUpTips(WndModuleDefine.WNDMODULE.WND_RALATIONLEVELUPTIPS, "RalationLevelUpTips", "p_RalationLevelUp");
        InviteAidWndInstance = new UIInviteAidWnd(WndModuleDefine.WNDMODULE.WND_InviteAIDWND, "UIInviteAidWnd", "P_UIInviteAIDWnd");
        SevenDaysActivityWnd = new SevenDaysActivityWnd(WndModuleDefine.WNDMODULE.WND_SEVENDAYS_ACTIVITY, "SevenDaysActivityWnd", "P_SevenDaysActivityWnd");
        OnlineRewardWnd = new OnlineRewardWnd(WndModuleDefine.WNDMODULE.WND_ONLINE_REWARD, "OnlineRewardWnd", "P_OnlineRewardWnd");
        InviteFriendWndInstance = new UIFriendInviteWnd(WndModuleDefine.WNDMODULE.WND_InviteFriendWND, "UIFriendInviteWnd", "P_UIFriendInviteWnd");
        UIServantViewWndInstance = new UIServantViewWnd(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW, "ServantViewWnd", "P_ServantViewWnd");
        FriendDetailWndInstance = new global::UIFriendDetailWnd(WndModuleDefine.WNDMODULE.WND_FriendDetailWND, "UIFriendDetailWnd", "P_UIFriendDetailWnd");
        JiangHuLobbyMainWndInstance = new UIJiangHuLobbyMainWnd(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN, "UIJiangHuLobbyMainWnd", "P_UIJiangHuLobbyMainWnd");
        RoleHeadWndInstance = new RoleHeadWnd(WndModuleDefine.WNDMODULE.WND_ROLEHEAD_WND, "RoleHeadWnd", "P_RoleHeadWnd");
        NPCTalkWndInstance = new UINPCTalkWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND, "NPCTalkWnd", "P_NPCTalkWnd");
        ApplanetWnd = new ApplanetWnd(WndModuleDefine.WNDMODULE.WND_APPLANET_WND, "ApplanetWnd", "P_ApplanetWnd");
        applanetBuyWnd = new ApplanetBuyWnd(WndModuleDefine.WNDMODULE.WND_APPLANET_BUY_WND, "ApplanetBuyWnd", "P_ApplanetBuyWnd");
        NotificationWndInstance = new UINotificationWnd(WndModuleDefine.WNDMODULE.WND_NOTIFICATION_WND, "NotificationWnd", "P_UINotificationWnd");
        VIPWndInstance = new UIVIPWnd(WndModuleDefine.WNDMODULE.WND_VIP_WND, "UIVIPWnd", "P_UIVIPWnd");
        UIRechargeWndInstance = new UIRechargeWnd(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND, "UIRechargeWnd", "P_UIRechargeWnd");
        WayPointInstance = new UIWayPoint(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND, "UIWayPoint", "p_uiWayPoint");
        LetterWndInstance = new UILetterWnd(WndModuleDefine.WNDMODULE.WND_LETTER_WND, "UILetterWnd", "P_UILetterWnd");
        SelectionBuyWnd = new SelectionBuyWnd(WndModuleDefine.WNDMODULE.WND_SELECTION_BUY_WND, "SelectionBuyWnd", "P_SelectionBuyWnd");
        SplashWndInstance = new UISplashWnd(WndModuleDefine.WNDMODULE.WND_SPLASH_WND, "P_UISplashWnd", "P_UISplashWnd");
        ChanllengeInstance = new UIChanllengeBuy(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND, "UIChanllengeBuy", "p_uiChanllengeBuy");
        UIGiftSelectWndInstance = new UIGiftSelectWnd(WndModuleDefine.WNDMODULE.WND_GIFT_SELECT_WND, "UIGiftSelectWnd", "P_UIGiftSelectWnd");
        /*extend card*/
        UIExtendServantWndInstance = new UIExtendServantWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_WND, "UIExtendServantWnd", "P_UIExtendServantWnd");
        UIExtendServantChooseWndInstance = new UIExtendServantChooseWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_CHOOSE_WND, "UIExtendServantChooseWnd", "P_UIExtendServantChooseWnd");
        UIExtendServantResultWndInstance = new UIExtendServantResultWnd(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_RESULT_WND, "UIExtendServantResultWnd", "P_UIExtendServantResultWnd");
        UIExtendEquipWndInstance = new UIExtendEquipWnd(WndModuleDefine.WNDMODULE.WND_EQUIP_EXTEND_WND, "UIExtendEquipWnd", "P_UIExtendEquipWnd");
        /* account info */
        UIAccountInfoWndInstance = new UIAccountInfoWnd(WndModuleDefine.WNDMODULE.WND_ACCOUNT_INFO, "UIAccountInfoWnd", "P_UIAccountInfoWnd");
        /* 推广广告 */
        UIPromotionADWndInstance = new UIPromotionADWnd(WndModuleDefine.WNDMODULE.WND_PROMOTION_AD, "UIPromotionAD", "P_UIPromotionAD");
        /*round fight score*/
        UIRoudnFightScoreWndInstance = new UIRoundFightScoreWnd(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND, "UIRoundFightScore", "P_UIRoundFightScore");
        /* wu lin rank */
        WuLinRankWndInstance = new UIWuLinRankWnd(WndModuleDefine.WNDMODULE.WND_WULINRANK, "UIWuLinRankWnd", "P_UIWuLinRankWnd");
        /* 帮派 */
        UIUnionWndInstance = new UIUnionWnd(WndModuleDefine.WNDMODULE.WND_UNION, "UIUnionWnd", "P_UIUnionWnd", -1);
        UIUnionCasinoWndInstance = new UIUnionCasinoWnd(WndModuleDefine.WNDMODULE.WND_UNION_CASINO, "UIUnionCasinoWnd", "P_UIUnionCasinoWnd");
        UIUnionTechWndInstance = new UIUnionTechnologyWnd(WndModuleDefine.WNDMODULE.WND_UNION_TECH, "UIUnionTechnologyWnd", "P_UIUnionTechnologyWnd");
        UIUnionShopWndInstance = new UIUnionShopWnd(WndModuleDefine.WNDMODULE.WND_UNION_SHOP, "UIUnionShopWnd", "P_UIUnionShopWnd");
        UIUnionCopyWndInstance = new UIUnionLevelChapterWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY, "UIUnionLevelChapterWnd", "P_UIFactionLevelChapter");
        UIUnionCopyFightWndInstance = new UIUnionCopyFightWnd(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE, "UIUnionCopyFightWnd", "P_FactionCopyBattleWnd");
        /* red packet */
        UIRedPacketWndInstance = new UIRedPacketWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET, "UIRedPacketWnd", "P_RedPacketWnd");
        UIRedPacketRewardWndInstance = new UIRedPacketRewardWnd(WndModuleDefine.WNDMODULE.WND_REDPACKET_REWARD, "UIRedPacketRewardWnd", "P_UIRedPacketReward");
        /* 新手引导 */
        UINewSystemGuidanceWndInstance = new UINewSytstemGuidanceWnd(WndModuleDefine.WNDMODULE.WND_NEWSYSTEMGUIDANCE, "UINewSytstemGuidanceWnd", "P_UINewSytstemGuidanceWnd");
        /* collect hero */
        UICollectHeroWndInstance = new UICollectWnd(WndModuleDefine.WNDMODULE.WND_COLLECTHERO, "UICollectWnd", "P_UICollectHero");

        /** VIP */
        UIVIPTipWndInstance = new UIVIPTipWnd(WndModuleDefine.WNDMODULE.WND_VIPTIP, "UIVIPTipWnd", "P_UIVIPTipWnd");

        /*宝典*/
        UIWXShareWndInstance = new UIWXShareWnd(WndModuleDefine.WNDMODULE.WND_WXShARE, "UIWXShareWnd", "P_UIWXShareWnd");

        /*鼓舞*/
        EncourageRewardWndInstance = new EncourageRewardWnd(WndModuleDefine.WNDMODULE.WND_ENCOURAGE_REWARD, "EncourageReward", "P_EncourageRewardWnd");        

        //LoginCompensate
        LoginCompensateWndInstance = new UILoginCompensateWnd(WndModuleDefine.WNDMODULE.WND_LOGIN_COMPENSATE, "UILoginCompensateWnd", "P_UILoginCompensateWnd");
        TimeLimitLevelGiftWndInstance = new UIActivityTimeLimitLevelGiftWnd(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, "UIActivityTimeLimitLevelGiftWnd", "P_UIActivityTimeLimitLevelGift");
        DiscountStoreWndInstance = new UIDiscountStoreActivityWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DISCOUNT_STORE, "UIDiscountStoreActivityWnd", "P_UIDiscountStoreActivityWnd");
        UIAccumulateChargeWndInstance = new UIAccumulateChargeWnd(WndModuleDefine.WNDMODULE.WND_ACCUMULATE_CHARGE, "UIAccumulateChargeWnd", "P_UIAccumulateChargeWnd");
        UIActivityFestivalWndInstance = new UIActivityFestivalWnd(WndModuleDefine.WNDMODULE.WND_ACTIVITY_FESTIVAL, "UIActivityFestivalWnd", "P_UIActivityFestivalWnd");

        /*藏宝海湾*/
        UICornucopiaWndInstance = new UICornucopiaWnd(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA, string.Empty, "P_UICornucopiaWnd");
        UICornucopiaRankWndInstance = new CornucopiaRankWnd(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA_RANK, string.Empty, "P_UICornucopiaRankWnd");

        // Registration must come after every construction above, because _RegWinController stores
        // the value each field holds at the moment of the call. If this call moved earlier, or a
        // window were constructed after it, _moduleDic would get null or an older controller for
        // that id. GetWinController would then return that stale value instead of the current
        // field.
        _RegWindControllers();
        // This call reads WinCloseDAL.Instance, so the first access to AllWndInstance.Instance
        // also touches that other singleton. The ids it passes are plain enum values and do not
        // depend on the controllers built above.
        _RegCloseWin();
        _RegShadWin();
    }


    /// <summary>
    /// Pairs each module id with its controller field in _moduleDic. The order of the calls does
    /// not matter for lookups, since each call is a keyed store. What matters is that every id
    /// appears with the field that was constructed with that id. No id should be paired with two
    /// different fields, because the later call would replace the earlier one without any error.
    /// </summary>
    private void _RegWindControllers()
    {
        // The first pair shows the pattern: LoginWndInstance was constructed with WND_LOGIN and is
        // stored under WND_LOGIN, so GetWinController(WND_LOGIN) returns that same object. Login
        // and touch response are registered in the opposite order from their construction, which
        // makes no difference to lookups.
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LOGIN, LoginWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOUCHRESPONSE, TouchResonseWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_STORYOPERA, StoryOperaWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_QUESTGUIDE, QuestGuideWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, CreateCharacterWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TEST, TestHudWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_HUD, HudWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_HP, HPWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ResourceLoad, ResourceLoadWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TouchNotice, TouchNoticeWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FightPowerUp, FightPowerUpWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FateTip, FateTipWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MessageTip, MessageTipWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Battle, BattleWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SettleAccount, SettleAccountWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LOGO2, LogoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CHAT, ChatWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Package, PackageInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ActivityWelfare, ActivityWelfareInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Friend, FriendWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ExchangeCode, UIExchangeCodeWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_REVIVE, ReviveInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROLEBOARD, RoleBoardInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_COPY, CopyInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_COVER, CoverInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_EFFECT, EffectInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_COPYBOARD, CopyBoardInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MATE, MateInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MATEBATTLE, MateBattleInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_EQUIP, EquipInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MainMenu, MainMenuInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PopNotice, NoticeInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SettleTask, SettleTaskWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SettleCAVE, SettleCaveWndInastace);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SettleCAVELayer, SettleCaveLayerWndInastace);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GM, GMWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP, AttributeUpWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ITEM_GATHER_WAY, ItemGatherWayInstance);
        // The key is not derived from the type name: ColorAttributeUPWndInstance is stored under
        // WND_STAR_UP, and further down RewardShowViewWndInstance is stored under
        // WND_GETARENAREWARD. Callers must use the ids that were passed to each constructor, not
        // ids inferred from class names.
        _RegWinController(WndModuleDefine.WNDMODULE.WND_STAR_UP, ColorAttributeUPWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WEAPON, WeaponUpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ITEMINFO, ItemInfoWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BOSSAPPEAR, BossAppearInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PVP, PvpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PVPREWARD, PvpRewardWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WUDAOHUI, WuDaoHuiWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WUDAOSTAGE, WuDaoStageStage);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_JUDIAN_MAIN, JudianMainWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_JUDIAN_DETAIL, JudianDetailWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CHELUNZHAN, CheLunZhanWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CLZRESLUT, RoundResultWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROUNDREWORD, RoundRewardWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROUNDREWORDSTAGE, RoundRewardStageWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WORLDBOSS, WorldBossWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WORLDBOSSREWARD, WorldBossRewardWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RANK, RankWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SPORTSETTLEACCOUNT, SportSettleAccountInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Trial, TrialInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Waiting, WaitingWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PLAYERSET, PlayerSetWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LevelChapter, LevelChapterWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LevelInfo, LevelInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PROMPTBOX, PromptBoxWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ARENASTORE, ArenaStoreWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BUYSTOREITEM, StoreItemInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ARENAFIGHTRECORD, ArenaFightRecordWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MAIN, MainWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ARENAREWARD, ArenaRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD, LevelRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WUDAO_REWARD, WudaoRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD, RewardShowViewWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM, MainBottomWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FORMATION, FormationWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FORMATION_POPUP, FormationPopUpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ChatSet, ChatSetWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TASKS_VIEW, TasksWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROLESKILL, SkillWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FAERY_ACTIVE, FaeryActiveWndInstance);
        // WND_ROLESKILL was already registered with SkillWndInstance a few lines above. This call
        // stores the same object under the same key, so the dictionary ends with a single entry
        // for that id and no lookup changes.
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROLESKILL, SkillWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BUYEXPPANEL, BuyExpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_DrawCard, DrawCardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_DrawCard_Reward, DrawCardRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_DrawCard_Store, DrawCardStoreWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CardInfo, CardInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_HEROBASICINFO, HeroBasicInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MailWnd, MailWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ALERT, AlertWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FightFor, FightForWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SelectRivalWND, SelectRivalWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP, LevelSweepWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE, TipNoticeWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY, ActivityWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DIFFICULTY, ActivityDifficultyWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_ONE, ActivityOneWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_TWO, ActivityTwoWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_REWARD, ActivityRewardWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_BATTLE, ActivityBattleWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BATTLE_RESULT, BattleResultWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_Turntable, ActivityTurnTableWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_DIALOG, DialogWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ARENABESTRANK, ArenaBestRankViewInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER, TowerWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE, TowerEntranceWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF, TowerBuffWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_BUFF_EFFECT, TowerBuffEffectWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_NPC_TALK, TowerNpcTalkWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE_START_TIP, TowerBattleStartTipWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_INFO, TowerInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TOWER_BATTLE, TowerBattleWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TEAM_LEVEL_UP, TeamLevelUpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BattleSpaceProcess, BattleSpaceProcessWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GUAJIVIEW, GuaJiViewInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BOX_OPEN_SHOW, BoxOpenShowWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RULE_VIEW, RuleViewWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SHOWTEXT, ShowTextWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME, CreateRoleNameWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROLEFATE, RoleFateWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MINDPOWERPACKAGE, MindPowerPackageWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MINDPOWERSTRENGTH, MindPowerStrengthWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO, pUiBoosTipInfoWndInstance);//boss信息面板
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT, UIServantWndInstance); //侍从
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_LEVEL_UP, UIServantLevelUpWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_MAGIC, UIServantMagicWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP, UIServantTipWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND, UIServantEquipRecommendInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN, UIServantEquipMainInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_CHOOSE, UIServantEquipStarUpChooseInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW, UIServantViewWndInstance);//侍从弹出显示界面
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TIE_JIANG_PU, UITieJiangPuWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_EQUIP_DECOMPOSE_CHOOSE, UIEquipDecomposeChooseWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PUZZLE, UIPuzzleWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_EQUIP_MASTER, UIEquipMasterWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TITLE, UITitleWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_HONOR, UIHonorWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND, UIItemTrackWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WAITING_RESPONSE, UIWaitingResponseWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WAITING_RECONNECT, UIWaitingReconnectWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_JIANGHU_NPC, UIJiangHuNpcWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_JIANGHU_DATI, UIJiangHuDaTiWndInstance);

        //关系
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RALATIONSHIP, RalationShipInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MENTAL, MentalWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG, MentalStrongWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MENTALCOMBAIN, MentalCombainWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH, MentalSwitchWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_MENTALMASTER, MentalMasterWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FUNCTION_NOTIFY, UIFuntionNotifyWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_RALATIONMSG, RalationMsgWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RALATIONCHALENGE, RalationChalengeInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN, MonthSignInWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ServiceNotice, ServiceNoticeWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_GuidePageCommonTalk, CommonTalkWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GuidePageHookButton, HookButtonWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GuidePageSwipe, SwipeWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GuidePageLetter, GuideLetterWndInstance);



        _RegWinController(WndModuleDefine.WNDMODULE.WND_SKILLTEXT, SkillTextWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_7DaySIGNIN, UI7DaySignInWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FirstCharge, UIFirstChargeWndInstance);//首冲窗口

        _RegWinController(WndModuleDefine.WNDMODULE.WND_HEROCHOOSE, HeroChooseComponent); //服兵役
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BOSSINFO, BossInfoComponent); //服兵役


        /* rival info instance*/
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RIVALINFO, RivalInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_InviteAIDWND, InviteAidWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_InviteFriendWND, InviteFriendWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_FriendDetailWND, FriendDetailWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SEVENDAYS_ACTIVITY, SevenDaysActivityWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_JIANGHULOBBY_MAIN, JiangHuLobbyMainWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROLEHEAD_WND, RoleHeadWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ONLINE_REWARD, OnlineRewardWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND, NPCTalkWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_APPLANET_WND, ApplanetWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_APPLANET_BUY_WND, applanetBuyWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_NOTIFICATION_WND, NotificationWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_VIP_WND, VIPWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RECHARGE_WND, UIRechargeWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WAYPOINT_WND, WayPointInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LETTER_WND, LetterWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SELECTION_BUY_WND, SelectionBuyWnd);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SPLASH_WND, SplashWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_GIFT_SELECT_WND, UIGiftSelectWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_CHOOSE_WND, UIExtendServantChooseWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_RESULT_WND, UIExtendServantResultWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_SERVANT_EXTEND_WND, UIExtendServantWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_EQUIP_EXTEND_WND, UIExtendEquipWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACCOUNT_INFO, UIAccountInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PROMOTION_AD, UIPromotionADWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ROUNGFIGHTSCORE_WND, UIRoudnFightScoreWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WULINRANK, WuLinRankWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION, UIUnionWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION_CASINO, UIUnionCasinoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION_TECH, UIUnionTechWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION_SHOP, UIUnionShopWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION_COPY, UIUnionCopyWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_UNION_COPY_COMPLETE, UIUnionCopyFightWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_REDPACKET, UIRedPacketWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_REDPACKET_REWARD, UIRedPacketRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CHANLLENGE_BUY_WND, ChanllengeInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_RALATIONLEVELUPTIPS, RalationLevelUpTips);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_NEWSYSTEMGUIDANCE, UINewSystemGuidanceWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_VIPTIP, UIVIPTipWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_WXShARE, UIWXShareWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ENCOURAGE_REWARD, EncourageRewardWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_LOGIN_COMPENSATE, LoginCompensateWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_TIME_LIMIT_LEVEL_GIFT, TimeLimitLevelGiftWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_DISCOUNT_STORE, DiscountStoreWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACCUMULATE_CHARGE, UIAccumulateChargeWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ACTIVITY_FESTIVAL, UIActivityFestivalWndInstance);

        _RegWinController(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA, UICornucopiaWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_CORNUCOPIA_RANK, UICornucopiaRankWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_COLLECTHERO, UICollectHeroWndInstance);
        // BattleTargetWndWndInstance, ArtifactInfoWndInstance and UIPublicNoticeWndInstance were
        // constructed early in InitAllWndInstance but are registered last. Every construction
        // finishes before this method starts, so registering them late still stores the
        // constructed objects rather than null.
        _RegWinController(WndModuleDefine.WNDMODULE.WND_BATTLETARGET, BattleTargetWndWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_ArtifactInfo, ArtifactInfoWndInstance);
        _RegWinController(WndModuleDefine.WNDMODULE.WND_PublicNotice, UIPublicNoticeWndInstance);
        #region lua
        _RegWinLuaController();
#endregion
    }

    /// <summary>
    /// Single entry point for filling _moduleDic. The parameter type is ViewController, so every
    /// window class passed in must convert implicitly to it. A controller type that does not
    /// convert fails to compile here, which makes each call a compile-time check on its registered
    /// window.
    /// </summary>
    private void _RegWinController(WndModuleDefine.WNDMODULE module, ViewController viewController)
    {
        // Uses indexer assignment, not Add. A repeated id replaces the earlier controller without
        // throwing, and a null viewController is stored as it is. For that id, GetWinController
        // then returns null instead of throwing KeyNotFoundException.
        _moduleDic[module] = viewController;
    }

    private void _RegWinLuaController()
    {
    }

    /// <summary>
    /// Passes ten module ids to WinCloseDAL's singleton, and RegisterWin decides what is done with
    /// them. Each of these ids also has a controller in _moduleDic. Adding an id to this list is a
    /// separate step from constructing and registering its window, and leaving an id out of this
    /// list does not affect GetWinController.
    /// </summary>
    private void _RegCloseWin()
    {
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ROLEBOARD);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MATEBATTLE);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MATE);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_PVP);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_RANK);
        // 背包
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Package);

        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Trial);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LevelInfo);
        WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MONTHSIGNIN);
    }

    private void _RegShadWin()
    {
    }


}
