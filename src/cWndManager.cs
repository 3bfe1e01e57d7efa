/*
 * Runs the UI window layer on Unity. It keeps a registry of window modules, a window stack rooted
 * at a cWndRoot entry, a stack of integer group IDs whose activation follows exclusivity, resident
 * windows outside both stacks, and a pool of instantiated window prefabs. OutCall methods change
 * the stacks at once. InnerCall methods, SwitchPrimaryState and CloseAllWnd only set flags that
 * _ProcessWnd reads on the next LateUpdate. The Instance getter builds the parts in order: root
 * entries, driver object, window registry, UI root, then groups, which look their windows up in
 * the registry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cWndManager : iMemoryEventInterface
{
    /// <summary>
    /// Set only in InitUIRoot, and only when both the camera child and its anchor child are found.
    /// Otherwise it stays null.
    /// </summary>
    private UIAnchor mUIAnchorAgentRef;

    private UnityEngine.GameObject mUIRootObjectRef;

    private UnityEngine.GameObject mUICameraObjectRef;

    private UnityEngine.GameObject mUIAnchorObjectRef;

    public UnityEngine.GameObject mWndManagerGameObjectRef;

    /// <summary>
    /// Parent object for every instance made by CreateNewWndObject. Pooled windows sit here until a
    /// caller reparents them, for example with AttachWndRoot.
    /// </summary>
    private UnityEngine.GameObject mWndPrefabPool;

    /// <summary>
    /// Scratch list reused by AutoReleaseDiscard and ForceDiscardAllUnuesdWnd. Keys are gathered
    /// here first because removing entries from mWndResDict while enumerating it would throw
    /// InvalidOperationException.
    /// </summary>
    private List<UnityEngine.GameObject> _mDiscardGameObjectList = new List<GameObject>();

    /// <summary>
    /// All groups by ID, whether or not they are on the group stack. Entries are added only by
    /// CreateWndGroup and removed only by DeleteWndGroup.
    /// </summary>
    private static Dictionary<int, WndGroupUnit> mWndGroupDict = new Dictionary<int, WndGroupUnit>();

    /// <summary>
    /// Static copy of the UIRoot component from InitUIRoot. CalcWorldPositionToNGUI reads it to
    /// convert pixels into UI units.
    /// </summary>
    public static UIRoot mUIRootAgentRef = null;

    /// <summary>
    /// Windows activated through OutCallActiveResidentWnd. They are kept apart from both stacks, so
    /// _SwitchPrimaryState and _DestroyAllWnd leave them alone.
    /// </summary>
    private static Dictionary<WndModuleDefine.WNDMODULE, iWndInterface> mResidentWndGroup = new Dictionary<WndModuleDefine.WNDMODULE, iWndInterface>();

    /// <summary>
    /// Group IDs in push order, with the last element as the top. ProcessWndGroupStackState walks
    /// it from the end down to decide which groups become active.
    /// </summary>
    private static List<int> mNormalWndGroupStack = new List<int>();

    /// <summary>
    /// Window stack whose element 0 is the cWndRoot pushed by Instance. _ProcessWnd, _OpenSubWnd
    /// and the return and switch paths read the element at Count - 1 without checking for an empty
    /// list. They rely on that root entry always being present.
    /// </summary>
    private static List<iWndInterface> mNormalWndStack = new List<iWndInterface>();

    /// <summary>
    /// Seeded with a cWndRoot entry in Instance, like the normal window stack.
    /// </summary>
    private static List<iWndInterface> mHelperWndStack = new List<iWndInterface>();

    /// <summary>
    /// Deferred request flags. _ProcessWnd handles mCloseAllWndFlag first, then
    /// mSwitchPrimaryStateFlag, then per-window and group actions. LateUpdate clears the first two
    /// when only the root window is left and no group is stacked.
    /// </summary>
    private static bool mSwitchPrimaryStateFlag = false;

    private static bool mCloseAllWndFlag = false;

    /// <summary>
    /// One pending group action per frame. A second InnerCall before the next LateUpdate overwrites
    /// the mode and target of the first.
    /// </summary>
    private static bool mWndGroupActionFlag = false;

    private static cWndManager.WNDACTIONMESSAGE mWndGroupActionMode = cWndManager.WNDACTIONMESSAGE.UNKOWNACTION;

    /// <summary>
    /// Equals int.MinValue. InnerCallReturnParentWndGroup leaves this field unchanged, so it still
    /// holds the last target used.
    /// </summary>
    private static int mWndGroupActionTargetGroupID = -2147483648;

    private static bool mDirectModeActionIsActived = false;

    /// <summary>
    /// Module-to-window registry filled by RegisterWnd. Every lookup by module, including group
    /// membership and resident windows, goes through this dictionary.
    /// </summary>
    private static Dictionary<WndModuleDefine.WNDMODULE, iWndInterface> mWndDict = new Dictionary<WndModuleDefine.WNDMODULE, iWndInterface>();

    private static Dictionary<WndModuleDefine.WNDMODULE, iWndInterface> mHelperWndDict = new Dictionary<WndModuleDefine.WNDMODULE, iWndInterface>();

    private static cWndManager _mInstance = null;

    private static readonly string mUIRootObjectAssetName = "UI Root";

    private static readonly string mUICameraObjectName = "UICamera";

    private static readonly string mUIAnchorObjectName = "Anchor";

    private static readonly string mWndPrefabPoolName = "WndPrefabPool";

    /// <summary>
    /// 1.5 is 960 / 640, the ratio of UIStandWidth to UIStandHeight. InitUIRoot compares the
    /// screen's width-to-height ratio against it to pick one of the two manual heights below.
    /// </summary>
    public static readonly float UIStandAspect = 1.5f;

    public static readonly int UIStandAspectManulaHeight = 720;

    public static readonly int UIStandAspectBasicManulaHeight = 640;

    public static readonly float UIStandWidth = 960f;

    public static readonly float UIStandHeight = 640f;

    public static readonly float mDiscardWndReleaseTimeLenght = 30f;

    /// <summary>
    /// Every window GameObject made by CreateNewWndObject, keyed by the instance itself. DiscardWnd
    /// overloads only pool objects found here and destroy any other object outright.
    /// </summary>
    private static Dictionary<UnityEngine.GameObject, cWndManager.WndPrefabRes> mWndResDict = new Dictionary<UnityEngine.GameObject, cWndManager.WndPrefabRes>();

    /// <summary>
    /// Sentinel delay compared with == in GetWndObject and AutoReleaseDiscard. An entry carrying it
    /// is never handed out again, and the next release pass destroys it.
    /// </summary>
    private static readonly float mImmediatelyDestroyTimeLenght = float.MinValue;

    /// <summary>
    /// Sentinel delay for entries that AutoReleaseDiscard must skip. Only ForceDiscardAllUnuesdWnd
    /// removes them.
    /// </summary>
    private static readonly float mNeverDestroyTimeLenght = float.MaxValue;

    /// <summary>
    /// Each window instance registers itself here. RegisterWnd(iWndInterface) adds to mWndDict with
    /// Dictionary.Add, so registering the same module a second time throws ArgumentException.
    /// Instance calls this before RegisterGroup, because group membership is resolved through this
    /// registry.
    /// </summary>
    private static void RegisterAllWnd()
    {
        AllWndInstance.Instance.TouchResonseWndInstance.RegisterWnd();
        AllWndInstance.Instance.LoginWndInstance.RegisterWnd();
        AllWndInstance.Instance.StoryOperaWndInstance.RegisterWnd();
        AllWndInstance.Instance.QuestGuideWndInstance.RegisterWnd();
        AllWndInstance.Instance.CreateCharacterWndInstance.RegisterWnd();
        AllWndInstance.Instance.TestHudWndInstance.RegisterWnd();
        AllWndInstance.Instance.HudWndInstance.RegisterWnd();
        AllWndInstance.Instance.HPWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ResourceLoadWndInstance.RegisterWnd();
        AllWndInstance.Instance.TouchNoticeWndInstance.RegisterWnd();
        AllWndInstance.Instance.FightPowerUpWnd.RegisterWnd();
        AllWndInstance.Instance.FateTipWnd.RegisterWnd();
        AllWndInstance.Instance.MessageTipWndInstance.RegisterWnd();
        AllWndInstance.Instance.BattleWndInstance.RegisterWnd();
        AllWndInstance.Instance.SettleAccountWndInstance.RegisterWnd();
        AllWndInstance.Instance.LogoWndInstance.RegisterWnd();
        AllWndInstance.Instance.ChatWndInstance.RegisterWnd();
        AllWndInstance.Instance.PackageInstance.RegisterWnd();
        AllWndInstance.Instance.ReviveInstance.RegisterWnd();
        AllWndInstance.Instance.RoleBoardInstance.RegisterWnd();
        AllWndInstance.Instance.CopyInstance.RegisterWnd();
        AllWndInstance.Instance.CoverInstance.RegisterWnd();
        AllWndInstance.Instance.EffectInstance.RegisterWnd();
        AllWndInstance.Instance.CopyBoardInstance.RegisterWnd();
        AllWndInstance.Instance.MateInstance.RegisterWnd();
        AllWndInstance.Instance.MateBattleInstance.RegisterWnd();
        AllWndInstance.Instance.EquipInstance.RegisterWnd();
        AllWndInstance.Instance.MainMenuInstance.RegisterWnd();
        AllWndInstance.Instance.NoticeInstance.RegisterWnd();
        AllWndInstance.Instance.SettleTaskWndInstance.RegisterWnd();
        AllWndInstance.Instance.SettleCaveWndInastace.RegisterWnd();
        AllWndInstance.Instance.SettleCaveLayerWndInastace.RegisterWnd();
        AllWndInstance.Instance.GMWndInstance.RegisterWnd();
        AllWndInstance.Instance.ItemInfoWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.AttributeUpWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ItemGatherWayInstance.RegisterWnd();
        AllWndInstance.Instance.ColorAttributeUPWndInstance.RegisterWnd();
        AllWndInstance.Instance.WeaponUpWndInstance.RegisterWnd();
        AllWndInstance.Instance.BossAppearInstance.RegisterWnd();
        AllWndInstance.Instance.PvpWndInstance.RegisterWnd();
        AllWndInstance.Instance.PvpRewardWnd.RegisterWnd();
        AllWndInstance.Instance.WuDaoHuiWndInstance.RegisterWnd();
        AllWndInstance.Instance.WuDaoStageStage.RegisterWnd();
        AllWndInstance.Instance.JudianMainWnd.RegisterWnd();
        AllWndInstance.Instance.JudianDetailWnd.RegisterWnd();
        AllWndInstance.Instance.CheLunZhanWnd.RegisterWnd();
        AllWndInstance.Instance.RoundResultWnd.RegisterWnd();
        AllWndInstance.Instance.RoundRewardWnd.RegisterWnd();
        AllWndInstance.Instance.RoundRewardStageWnd.RegisterWnd();
        AllWndInstance.Instance.WorldBossWnd.RegisterWnd();
        AllWndInstance.Instance.WorldBossRewardWnd.RegisterWnd();
        AllWndInstance.Instance.RankWndInstance.RegisterWnd();
        AllWndInstance.Instance.SportSettleAccountInstance.RegisterWnd();
        AllWndInstance.Instance.TrialInstance.RegisterWnd();
        AllWndInstance.Instance.WaitingWndInstance.RegisterWnd();
        AllWndInstance.Instance.PlayerSetWndInstance.RegisterWnd();
        AllWndInstance.Instance.LevelChapterWndInstance.RegisterWnd();
        AllWndInstance.Instance.LevelInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.PromptBoxWndInstance.RegisterWnd();
        AllWndInstance.Instance.ArenaStoreWndInstance.RegisterWnd();
        AllWndInstance.Instance.StoreItemInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.ArenaFightRecordWndInstance.RegisterWnd();
        AllWndInstance.Instance.MainWndInstance.RegisterWnd();
        AllWndInstance.Instance.ArenaRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.LevelRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.WudaoRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.RewardShowViewWndInstance.RegisterWnd();
        AllWndInstance.Instance.MainBottomWndInstance.RegisterWnd();
        AllWndInstance.Instance.FormationWndInstance.RegisterWnd();
        AllWndInstance.Instance.FormationPopUpWndInstance.RegisterWnd();
        AllWndInstance.Instance.ChatSetWndInstance.RegisterWnd();
        AllWndInstance.Instance.FaeryActiveWndInstance.RegisterWnd();
        AllWndInstance.Instance.TasksWndInstance.RegisterWnd();
        AllWndInstance.Instance.SkillWndInstance.RegisterWnd();
        AllWndInstance.Instance.BuyExpWndInstance.RegisterWnd();
        AllWndInstance.Instance.DrawCardWndInstance.RegisterWnd();
        AllWndInstance.Instance.DrawCardRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.DrawCardStoreWndInstance.RegisterWnd();
        AllWndInstance.Instance.CardInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.HeroBasicInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.MailWndInstance.RegisterWnd();
        AllWndInstance.Instance.AlertWndInstance.RegisterWnd();
        AllWndInstance.Instance.FightForWndInstance.RegisterWnd();
        AllWndInstance.Instance.SelectRivalWndInstance.RegisterWnd();
        AllWndInstance.Instance.LevelSweepWndInstance.RegisterWnd();
        AllWndInstance.Instance.TipNoticeWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityDifficultyWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityOneWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityTwoWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityRewardWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityBattleWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.BattleResultWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityTurnTableWndInstance.RegisterWnd();
        AllWndInstance.Instance.DialogWndInstance.RegisterWnd();
        AllWndInstance.Instance.ArtifactInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.ArenaBestRankViewInstance.RegisterWnd();
        AllWndInstance.Instance.TowerWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerEntranceWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerBuffWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerBuffEffectWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerBattleWndWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerNpcTalkWndInstance.RegisterWnd();
        AllWndInstance.Instance.TowerBattleStartTipWndInstance.RegisterWnd();
        AllWndInstance.Instance.TeamLevelUpWndInstance.RegisterWnd();
        AllWndInstance.Instance.BattleSpaceProcessWndInstance.RegisterWnd();
        AllWndInstance.Instance.GuaJiViewInstance.RegisterWnd();
        AllWndInstance.Instance.BoxOpenShowWndInstance.RegisterWnd();
        AllWndInstance.Instance.RuleViewWndInstance.RegisterWnd();
        AllWndInstance.Instance.ShowTextWndInstance.RegisterWnd();
        AllWndInstance.Instance.CreateRoleNameWnd.RegisterWnd();
        AllWndInstance.Instance.RoleFateWndInstance.RegisterWnd();
        AllWndInstance.Instance.MindPowerPackageWndInstance.RegisterWnd();
        AllWndInstance.Instance.MindPowerStrengthWndInstance.RegisterWnd();
        AllWndInstance.Instance.pUiBoosTipInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantLevelUpWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantMagicWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantTipWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantEquipRecommendInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantEquipMainInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.RegisterWnd();
        AllWndInstance.Instance.UIServantViewWndInstance.RegisterWnd();
        AllWndInstance.Instance.UITieJiangPuWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIEquipDecomposeChooseWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIPuzzleWndInstance.RegisterWnd();
        AllWndInstance.Instance.UITitleWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIHonorWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIEquipMasterWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIItemTrackWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIWaitingResponseWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIWaitingReconnectWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIJiangHuNpcWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIJiangHuDaTiWndInstance.RegisterWnd();
        AllWndInstance.Instance.MentalWndInstance.RegisterWnd();
        AllWndInstance.Instance.MentalStrongWndInstance.RegisterWnd();
        AllWndInstance.Instance.MentalCombainWndInstance.RegisterWnd();
        AllWndInstance.Instance.MentalSwitchWndInstance.RegisterWnd();
        AllWndInstance.Instance.MentalMasterWndInstance.RegisterWnd();
        AllWndInstance.Instance.RalationShipInstance.RegisterWnd();
        AllWndInstance.Instance.UIFuntionNotifyWndInstance.RegisterWnd();
        AllWndInstance.Instance.RalationMsgWndInstance.RegisterWnd();
        AllWndInstance.Instance.RalationChalengeInstance.RegisterWnd();
        AllWndInstance.Instance.UIPublicNoticeWndInstance.RegisterWnd();
        AllWndInstance.Instance.MonthSignInWndInstance.RegisterWnd();
        AllWndInstance.Instance.ServiceNoticeWndInstance.RegisterWnd();
        AllWndInstance.Instance.CommonTalkWndInstance.RegisterWnd();
        AllWndInstance.Instance.HookButtonWndInstance.RegisterWnd();
        AllWndInstance.Instance.SwipeWndInstance.RegisterWnd();
        AllWndInstance.Instance.GuideLetterWndInstance.RegisterWnd();
        AllWndInstance.Instance.UI7DaySignInWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIFirstChargeWndInstance.RegisterWnd();
        AllWndInstance.Instance.SkillTextWndInstance.RegisterWnd();

        AllWndInstance.Instance.HeroChooseComponent.RegisterWnd();
		AllWndInstance.Instance.BossInfoComponent.RegisterWnd();
        AllWndInstance.Instance.RivalInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.ActivityWelfareInstance.RegisterWnd();
        AllWndInstance.Instance.RalationLevelUpTips.RegisterWnd();
        AllWndInstance.Instance.InviteAidWndInstance.RegisterWnd();
        AllWndInstance.Instance.InviteFriendWndInstance.RegisterWnd();
		AllWndInstance.Instance.SevenDaysActivityWnd.RegisterWnd();
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.RegisterWnd();
        AllWndInstance.Instance.RoleHeadWndInstance.RegisterWnd();
        AllWndInstance.Instance.FriendWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIExchangeCodeWndInstance.RegisterWnd();
        AllWndInstance.Instance.OnlineRewardWnd.RegisterWnd();
        AllWndInstance.Instance.NPCTalkWndInstance.RegisterWnd();
        AllWndInstance.Instance.ApplanetWnd.RegisterWnd();
        AllWndInstance.Instance.applanetBuyWnd.RegisterWnd();
        AllWndInstance.Instance.NotificationWndInstance.RegisterWnd();
        AllWndInstance.Instance.VIPWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIRechargeWndInstance.RegisterWnd();
        AllWndInstance.Instance.FriendDetailWndInstance.RegisterWnd();
        AllWndInstance.Instance.WayPointInstance.RegisterWnd();
        AllWndInstance.Instance.LetterWndInstance.RegisterWnd();
        AllWndInstance.Instance.SelectionBuyWnd.RegisterWnd();
        AllWndInstance.Instance.SplashWndInstance.RegisterWnd();
        AllWndInstance.Instance.ChanllengeInstance.RegisterWnd();
        AllWndInstance.Instance.UIGiftSelectWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIExtendServantChooseWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIExtendServantResultWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIExtendServantWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIExtendEquipWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIAccountInfoWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIPromotionADWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIRoudnFightScoreWndInstance.RegisterWnd();
        AllWndInstance.Instance.WuLinRankWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIUnionWndInstance.RegisterWnd();
		AllWndInstance.Instance.UIUnionCasinoWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIUnionTechWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIUnionShopWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIUnionCopyWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIUnionCopyFightWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIRedPacketWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIRedPacketRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.UINewSystemGuidanceWndInstance.RegisterWnd();
        AllWndInstance.Instance.UICollectHeroWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIVIPTipWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIWXShareWndInstance.RegisterWnd();
        AllWndInstance.Instance.EncourageRewardWndInstance.RegisterWnd();
        AllWndInstance.Instance.LoginCompensateWndInstance.RegisterWnd();
        AllWndInstance.Instance.TimeLimitLevelGiftWndInstance.RegisterWnd();
        AllWndInstance.Instance.DiscountStoreWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIAccumulateChargeWndInstance.RegisterWnd();
        AllWndInstance.Instance.UIActivityFestivalWndInstance.RegisterWnd();
        AllWndInstance.Instance.UICornucopiaWndInstance.RegisterWnd();
        AllWndInstance.Instance.UICornucopiaRankWndInstance.RegisterWnd();
        BattleHUDWnd.Instance.RegisterWnd();
        DamageTextWnd.Instance.RegisterWnd();
        MovieWnd.Instance.RegisterWnd();
        PreLoadingWnd.Instance.RegisterWnd();
        cSceneSelectWnd.Instance.RegisterWnd();
    }

    /// <summary>
    /// Creates groups 1 to 5, all exclusive, and fills them. Group 1 gets no windows, and groups 3
    /// and 4 get the same three modules. One window can belong to several groups, because AddWnd
    /// checks for duplicates only within one group's list. A module missing from mWndDict is
    /// skipped silently by AddWnd.
    /// </summary>
    private void RegisterGroup()
    {
        CreateWndGroup(1, true);


        CreateWndGroup(2, true);
        RegisterWndModuleToWndGroup(2, WndModuleDefine.WNDMODULE.WND_COPY);

        CreateWndGroup(3, true);
        RegisterWndModuleToWndGroup(3, WndModuleDefine.WNDMODULE.WND_HUD);
        RegisterWndModuleToWndGroup(3, WndModuleDefine.WNDMODULE.WND_MainMenu);
        RegisterWndModuleToWndGroup(3, WndModuleDefine.WNDMODULE.WND_QUESTGUIDE);

        CreateWndGroup(4, true);
        RegisterWndModuleToWndGroup(4, WndModuleDefine.WNDMODULE.WND_HUD);
        RegisterWndModuleToWndGroup(4, WndModuleDefine.WNDMODULE.WND_MainMenu);
        RegisterWndModuleToWndGroup(4, WndModuleDefine.WNDMODULE.WND_QUESTGUIDE);

        CreateWndGroup(5, true);
        RegisterWndModuleToWndGroup(5, WndModuleDefine.WNDMODULE.WND_BOOSTIPINFO);       
    }

    /// <summary>
    /// Returns null for an unknown ID. Callers either test for null or expect the group to exist.
    /// </summary>
    public static cWndManager.WndGroupUnit GetWndGroup(int _groupID)
    {
        if (mWndGroupDict.ContainsKey(_groupID))
        {
            return mWndGroupDict[_groupID];
        }
        return null;
    }

    /// <summary>
    /// A repeated ID is ignored, and the first group keeps its exclusive flag. The new group's
    /// window list stays null until AddWnd creates it.
    /// </summary>
    public void CreateWndGroup(int _groupID, bool _GroupExclusiveFlag = true)
    {
        if (mWndGroupDict.ContainsKey(_groupID))
        {
            return;
        }
        WndGroupUnit wndGroupUnit = new WndGroupUnit();
        wndGroupUnit.mGroupID = _groupID;
        wndGroupUnit.mGroupExclusive = _GroupExclusiveFlag;
        mWndGroupDict.Add(_groupID, wndGroupUnit);
    }

    /// <summary>
    /// The group is taken off the stack first, which deactivates it if it is active. Its windows
    /// are then told they are removed and unregistered, and only then is it dropped from the
    /// dictionary. An unknown ID that is not stacked changes nothing.
    /// </summary>
    public void DeleteWndGroup(int _groupID)
    {
        if (this.IsInStack(_groupID))
        {
            this.DelGroupFromWndStack(_groupID);
        }
        if (cWndManager.mWndGroupDict.ContainsKey(_groupID))
        {
            WndGroupUnit wndGroupUnit = mWndGroupDict[_groupID];
            if (wndGroupUnit.IsActived)
            {
                wndGroupUnit.Deactive(WNDACTIONMESSAGE.DELWNDFROMACTIVEDGROUP);
            }
            wndGroupUnit.DelAllWnd();
            mWndGroupDict.Remove(_groupID);
        }
        else
        {
        }
    }

    /// <summary>
    /// WND_UNKNOWN is ignored. The group must already exist: for an unknown ID GetWndGroup returns
    /// null, and the AddWnd call goes through that null reference.
    /// </summary>
    public void RegisterWndModuleToWndGroup(int _groupID, WndModuleDefine.WNDMODULE _wndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN)
    {
        if (_wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            return;
        }
        if (!cWndManager.mWndGroupDict.ContainsKey(_groupID))
        {
        }
        WndGroupUnit wndGroupUnit = GetWndGroup(_groupID);
        wndGroupUnit.AddWnd(_wndModule);
    }

    /// <summary>
    /// Same precondition as registration: the group must exist. DelWnd also expects the group's
    /// window list to have been created by an earlier AddWnd.
    /// </summary>
    public void UnregisterWndModuleFromWndGroup(int _groupID, WndModuleDefine.WNDMODULE _wndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN)
    {
        if (_wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            return;
        }
        if (!cWndManager.mWndGroupDict.ContainsKey(_groupID))
        {
        }
        WndGroupUnit wndGroupUnit = GetWndGroup(_groupID);
        wndGroupUnit.DelWnd(_wndModule);
    }

    /// <summary>
    /// Does not check for duplicates, so callers test IsInStack first. The index given to
    /// AddToStack is the new top position, for example 2 when the stack becomes [1, 3, 5].
    /// </summary>
    private void AddNewWndGroupToWndStackTop(int _groupID)
    {
        WndGroupUnit wndGroupUnit = GetWndGroup(_groupID);
        if (wndGroupUnit != null)
        {
            cWndManager.mNormalWndGroupStack.Add(_groupID);
            wndGroupUnit.AddToStack(cWndManager.mNormalWndGroupStack.Count - 1);
        }
        else
        {
        }
    }

    /// <summary>
    /// Moves an already stacked group to the top. Only the moved group's stored index is updated,
    /// through SwitchStackIndex, which does not notify its windows. Groups that were above it shift
    /// down in the list, but their stored indices stay as they were.
    /// </summary>
    private void SwitchWndGroupToWndStackTop(int _groupID)
    {
        int stackIndex = int.MinValue;
        if (this.IsInStack(_groupID))
        {
            stackIndex = cWndManager.mNormalWndGroupStack.IndexOf(_groupID);
            cWndManager.mNormalWndGroupStack.RemoveAt(stackIndex);
        }
        else
        {
            return;
        }
        WndGroupUnit wndGroupUnit = GetWndGroup(_groupID);
        if (wndGroupUnit != null)
        {
            cWndManager.mNormalWndGroupStack.Add(_groupID);
            wndGroupUnit.SwitchStackIndex(cWndManager.mNormalWndGroupStack.Count - 1);
        }
        else
        {
        }
    }

    /// <summary>
    /// The index is read before removal and passed to DelFromStack, so windows learn the position
    /// the group held. Example: removing 3 from [2, 3, 5] reports index 1. The group is deactivated
    /// before its windows get the stack-removal notice.
    /// </summary>
    private void DelGroupFromWndStack(int _groupID)
    {
        int stackIndex = int.MinValue;
        if (this.IsInStack(_groupID))
        {
            stackIndex = cWndManager.mNormalWndGroupStack.IndexOf(_groupID);
            cWndManager.mNormalWndGroupStack.RemoveAt(stackIndex);
        }
        else
        {
            return;
        }
        WndGroupUnit wndGroupUnit = GetWndGroup(_groupID);
        if (wndGroupUnit != null)
        {
            if (wndGroupUnit.IsActived)
            {
                wndGroupUnit.Deactive(WNDACTIONMESSAGE.DELWNDGROUPFROMSTACKINACTIVED);
            }
            wndGroupUnit.DelFromStack(stackIndex);
        }
        else
        {
        }
    }

    /// <summary>
    /// Walks the group stack from the top down and activates each group until it has passed an
    /// exclusive group. Groups below the first exclusive group are neither activated nor
    /// deactivated here. Example: stack [2, 3, 5] with every group exclusive activates only 5,
    /// because coveredByExclusive is set after 5 and stops 3 and 2.
    /// </summary>
    private void ProcessWndGroupStackState(cWndManager.WNDACTIONMESSAGE _wndMessage)
    {
        // An empty stack leaves every group as it is. This happens after the last group is popped,
        // whose deactivation already took place in DelGroupFromWndStack.
        if (mNormalWndGroupStack.Count == 0)
        {
            return;
        }
        bool coveredByExclusive = false;
        if (mNormalWndGroupStack.Count > 0)
        {
            // Activates the top group before the loop. The loop's first pass reaches the same
            // group, and ActivedWndGroup then returns early because the group is already active.
            ActivedWndGroup(mNormalWndGroupStack[(mNormalWndGroupStack.Count - 1)], _wndMessage);
            for (int i = mNormalWndGroupStack.Count - 1; i >= 0; i--)
            {
                if (!coveredByExclusive)
                {
                    ActivedWndGroup(mNormalWndGroupStack[i], _wndMessage);
                }
                else
                {
				}
                // coveredByExclusive is computed after handling entry i, so an exclusive group is still
                // activated itself and only hides the groups beneath it.
                coveredByExclusive = IsExclusiveGroup(mNormalWndGroupStack[i]);
			}
		}
	}

    /// <summary>
    /// An ID with no group unit counts as not exclusive, so it does not hide the groups below it.
    /// </summary>
    private bool IsExclusiveGroup(int _groupID)
    {
        if (mWndGroupDict.ContainsKey(_groupID))
        {
            WndGroupUnit wndGroupUnit = mWndGroupDict[_groupID];
            return wndGroupUnit.mGroupExclusive;
        }

        return false;
    }

	/// <summary>
	/// Because an active group is skipped, its activation counter only moves from 0 to 1 on this
	/// path, however often the stack is reprocessed.
	/// </summary>
	private void ActivedWndGroup(int _groupID,WNDACTIONMESSAGE _wndMessage)         
	{
		if(mWndGroupDict.ContainsKey(_groupID))
		{
			WndGroupUnit wndGroupUnit         = mWndGroupDict[_groupID];
			if(wndGroupUnit.IsActived)
			{
				return;
			}
			if(!wndGroupUnit.IsActived)
			{
				wndGroupUnit.Active(_wndMessage);
			}
		}
		else
		{
		}
	}
	/// <summary>
	/// Guarded like ActivedWndGroup, so the counter is never decremented below zero through this
	/// method.
	/// </summary>
	private void DeactivedWndGroup(int _groupID, WNDACTIONMESSAGE _wndMessage)
	{
		if (mWndGroupDict.ContainsKey(_groupID))
		{
			WndGroupUnit wndGroupUnit = mWndGroupDict[_groupID];
			if (!wndGroupUnit.IsActived)
			{
				return;
			}
			if (wndGroupUnit.IsActived)
			{
                wndGroupUnit.Deactive(_wndMessage);
			}
		}
		else
		{
		}
	}
    /// <summary>
    /// Linear search. The Count check only skips the call on an empty list.
    /// </summary>
    private bool IsInStack(int _groupID)
    {
        return cWndManager.mNormalWndGroupStack.Count > 0 ? cWndManager.mNormalWndGroupStack.Contains(_groupID) : false;
    }

    /// <summary>
    /// Builds or reuses an instance and then discards it with the never-destroy delay. The object
    /// stays inactive in the pool, and the next GetWndGameObject for that name gets it back.
    /// AutoReleaseDiscard keeps it; only ForceDiscardAllUnuesdWnd removes it.
    /// </summary>
    public void PreLoadWnd(string wndPrefabName)
    {
        UnityEngine.GameObject windowRoot = this.GetWndGameObject(wndPrefabName, false);
        if (windowRoot != null)
        {
            this.DiscardWndTryKeepInMemory(windowRoot);
        }
    }

    /// <summary>
    /// A null name returns null, and an empty name is passed on unchanged. With forceNew the pool
    /// is skipped and a fresh instance is always loaded. Otherwise GetWndObject may return a
    /// revived discarded instance. Both paths return null when the prefab fails to load.
    /// </summary>
    public UnityEngine.GameObject GetWndGameObject(string wndPrefabName, bool forceNew)
    {
        if (wndPrefabName == null)
        {
            return null;
        }
        if (wndPrefabName == string.Empty)
        {
        }
        if (forceNew)
        {
            cWndManager.WndPrefabRes wndPrefabRes = this.CreateNewWndObject(wndPrefabName);
            return (wndPrefabRes != null) ? wndPrefabRes.mUIWndGameObject : null;
        }
        cWndManager.WndPrefabRes wndObject = this.GetWndObject(wndPrefabName);
        return (wndObject != null) ? wndObject.mUIWndGameObject : null;
    }

    /// <summary>
    /// The window is hidden at once. A pooled entry is marked discarded with the immediate
    /// sentinel, so GetWndObject will not reuse it, and the next AutoReleaseDiscard or
    /// ForceDiscardAllUnuesdWnd destroys it. An object not in the pool is destroyed right away.
    /// </summary>
    public void DiscardWnd(UnityEngine.GameObject _wnd)
    {
        if (_wnd == null)
        {
            return;
        }
        if (_wnd.activeSelf)
        {
            _wnd.SetActive(false);
        }
        if (cWndManager.mWndResDict.ContainsKey(_wnd))
        {
            cWndManager.WndPrefabRes wndPrefabRes = mWndResDict[_wnd];
            wndPrefabRes.mDiscarded = true;
            wndPrefabRes.mDiscardTime = Time.realtimeSinceStartup;
            wndPrefabRes.mDesotryDelayTime = cWndManager.mImmediatelyDestroyTimeLenght;
        }
        else
        {
            UnityEngine.Object.Destroy(_wnd);
        }
    }

    /// <summary>
    /// A delay of zero or less takes the immediate path. Example: a delay of 5 given at realtime
    /// 100 keeps the object until a release pass after 105. Until then GetWndObject can revive it,
    /// because only the immediate sentinel blocks reuse.
    /// </summary>
    public void DiscardWnd(UnityEngine.GameObject _wnd, float _delayTime)
    {
        if (_wnd == null)
        {
            return;
        }
        if (_wnd.activeSelf)
        {
            _wnd.SetActive(false);
        }
        if (_delayTime <= 0f)
        {
            this.DiscardWnd(_wnd);
            return;
        }
        if (cWndManager.mWndResDict.ContainsKey(_wnd))
        {
            cWndManager.WndPrefabRes wndPrefabRes = mWndResDict[_wnd];
            wndPrefabRes.mDiscarded = true;
            wndPrefabRes.mDiscardTime = Time.realtimeSinceStartup;
            wndPrefabRes.mDesotryDelayTime = _delayTime;
        }
        else
        {
            UnityEngine.Object.Destroy(_wnd);
        }
    }

    /// <summary>
    /// Marks a pooled entry with the never-destroy sentinel. It remains reusable until a
    /// primary-state switch, close-all or memory release runs ForceDiscardAllUnuesdWnd. Objects not
    /// in the pool are still destroyed immediately.
    /// </summary>
    public void DiscardWndTryKeepInMemory(UnityEngine.GameObject _wnd)
    {
        if (_wnd == null)
        {
            return;
        }
        if (_wnd.activeSelf)
        {
            _wnd.SetActive(false);
        }
        if (cWndManager.mWndResDict.ContainsKey(_wnd))
        {
            cWndManager.WndPrefabRes wndPrefabRes = mWndResDict[_wnd];
            wndPrefabRes.mDiscarded = true;
            wndPrefabRes.mDiscardTime = Time.realtimeSinceStartup;
            wndPrefabRes.mDesotryDelayTime = cWndManager.mNeverDestroyTimeLenght;
        }
        else
        {
            UnityEngine.Object.Destroy(_wnd);
        }
    }

    /// <summary>
    /// Null until InitUIRoot has run, which happens inside the Instance getter.
    /// </summary>
    public UnityEngine.GameObject Root
    {
        get
        {
            return this.mUIRootObjectRef;
        }
    }

    /// <summary>
    /// Null if the loaded UI root has no child with the camera object's name.
    /// </summary>
    public UnityEngine.GameObject UICameraObject
    {
        get
        {
            return this.mUICameraObjectRef;
        }
    }

    /// <summary>
    /// Null if the camera child has no anchor child. AttachWndRoot needs this object.
    /// </summary>
    public UnityEngine.GameObject UIAnchorObject
    {
        get
        {
            return this.mUIAnchorObjectRef;
        }
    }

    public UIAnchor UIAnchorAgent
    {
        get
        {
            return this.mUIAnchorAgentRef;
        }
    }

    /// <summary>
    /// WorldToScreenPoint gives pixels with the origin at the bottom left. The whole vector is then
    /// scaled by activeHeight / Screen.height. Example: activeHeight 640 on a 1280-pixel-high
    /// screen gives 0.5, so (800, 600, 10) becomes (400, 300, 5); depth is scaled as well. Without
    /// a main camera or UI root the result is Vector3.zero.
    /// </summary>
    public static Vector3 CalcWorldPositionToNGUI(Vector3 _worldPos)
    {
        if (cMainCameraManager.MainCamera != null)
        {
            Vector3 position = cMainCameraManager.MainCamera.WorldToScreenPoint(_worldPos);
            if (cWndManager.mUIRootAgentRef != null)
            {
                float d = mUIRootAgentRef.activeHeight / (float)UnityEngine.Screen.height;
                return position * d;
            }
            return UnityEngine.Vector3.zero;
        }
        else
        {
            return UnityEngine.Vector3.zero;
        }
    }

    /// <summary>
    /// Screen.width is an int, but dividing by the float UIStandWidth makes this float division.
    /// Example: 1920 / 960 = 2.0, and 1280 / 960 ≈ 1.333.
    /// </summary>
    public static float GetScaleFactor()
    {
        return Screen.width / cWndManager.UIStandWidth;
    }

    /// <summary>
    /// Assigning transform.parent keeps the world pose and recomputes the local values. The code
    /// therefore restores the saved localScale, and reuses the old world position's numbers as the
    /// new local offset under the anchor. It needs UIAnchorObject to be non-null.
    /// </summary>
    public void AttachWndRoot(UnityEngine.GameObject _root)
    {
        if (_root == null)
        {
            return;
        }
        UnityEngine.Vector3 localPosition = _root.transform.position;
        UnityEngine.Vector3 localScale = _root.transform.localScale;
        _root.transform.parent = this.UIAnchorObject.transform;
        _root.transform.localScale = localScale;
        _root.transform.localPosition = localPosition;
    }

    /// <summary>
    /// Same reparenting rule as AttachWndRoot, but under the UI root itself rather than the anchor.
    /// Use it when the window should not follow the anchor.
    /// </summary>
    public void AttachWndRootToRoot(UnityEngine.GameObject _root)
    {
        if (_root == null)
        {
            return;
        }
        UnityEngine.Vector3 localPosition = _root.transform.position;
        UnityEngine.Vector3 localScale = _root.transform.localScale;
        _root.transform.parent = this.mUIRootObjectRef.transform;
        _root.transform.localScale = localScale;
        _root.transform.localPosition = localPosition;
    }

    public bool IsContainResidentWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (cWndManager.mResidentWndGroup.ContainsKey(wndModule))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ignores WND_UNKNOWN, WND_ROOT, modules missing from mWndDict, and modules already resident,
    /// so a second call does not activate the window again. The window is activated with no parent
    /// and the resident-mode message. It does not touch either stack.
    /// </summary>
    public void OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        iWndInterface wnd = GetWndModule(wndModule);
        if (wnd == null)
        {
            return;
        }
        if (cWndManager.mResidentWndGroup.ContainsKey(wndModule))
        {
            return;
        }
        cWndManager.mResidentWndGroup.Add(wndModule, wnd);
        wnd._ManagerCallActiveWnd(null, WNDACTIONMESSAGE.RESIDENT_WND_MODE);
    }

    /// <summary>
    /// The window is deactivated before it leaves the resident table. A module that is not resident
    /// is ignored.
    /// </summary>
    public void OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        if (cWndManager.mResidentWndGroup.ContainsKey(wndModule))
        {
            cWndManager.mResidentWndGroup[wndModule]._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RESIDENT_WND_MODE);
            cWndManager.mResidentWndGroup.Remove(wndModule);
        }
        else
        {
        }
    }

    /// <summary>
    /// The UI sound plays every time, even if the module was not resident and nothing closed.
    /// </summary>
    public void CloseWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        this.OutCallDeactiveResidentWnd(wndModule);
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }

    /// <summary>
    /// Deactivation comes before destruction, so the window gets the same resident-mode deactivate
    /// call as in OutCallDeactiveResidentWnd before _ManagerCallDestoryWnd.
    /// </summary>
    public void OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        if (cWndManager.mResidentWndGroup.ContainsKey(wndModule))
        {
            mResidentWndGroup[wndModule]._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.RESIDENT_WND_MODE);
            mResidentWndGroup[wndModule]._ManagerCallDestoryWnd();
            cWndManager.mResidentWndGroup.Remove(wndModule);
        }
        else
        {
        }
    }

    /// <summary>
    /// An empty stack does nothing. With a single group the call still falls through, so the last
    /// group can be popped and left unactivated.
    /// </summary>
    public void OutCallReturnParentWndGroup()
    {
        if (cWndManager.mNormalWndGroupStack.Count == 0)
        {
            return;
        }
        if (cWndManager.mNormalWndGroupStack.Count == 1)
        {
        }
        this._ReturnParentWndGroup();
    }

    /// <summary>
    /// Immediate group operations. Their deferred counterparts are the InnerCall methods, which
    /// _ProcessWnd runs on the next LateUpdate.
    /// </summary>
    public void OutCallOpenSubWnd(int targetWndGroupID)
    {
        this._OpenSubWndGroup(targetWndGroupID);
    }

    public void OutCallSwitchWnd(int targetWndGroupID)
    {
        this._SwitchTopWndGroup(targetWndGroupID);
    }

    public void OutCallCloseTopWndGroup()
    {
        this.OutCallReturnParentWndGroup();
    }

    /// <summary>
    /// Deferred: sets the pending mode only. LateUpdate drops the request when no group is stacked
    /// at that time.
    /// </summary>
    public void InnerCallReturnParentWndGroup()
    {
        cWndManager.mWndGroupActionFlag = true;
        cWndManager.mWndGroupActionMode = cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND;
    }

    /// <summary>
    /// Deferred. Because LateUpdate clears the group flag while the group stack is empty, the first
    /// group must be opened with OutCallOpenSubWnd(int) rather than through this call.
    /// </summary>
    public void InnerCallOpenSubWndGroup(int targetWndGroupID)
    {
        cWndManager.mWndGroupActionFlag = true;
        cWndManager.mWndGroupActionMode = cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND;
        cWndManager.mWndGroupActionTargetGroupID = targetWndGroupID;
    }

    public void InnerCallSwitchWndGroup(int targetWndGroupID)
    {
        cWndManager.mWndGroupActionFlag = true;
        cWndManager.mWndGroupActionMode = cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH;
        cWndManager.mWndGroupActionTargetGroupID = targetWndGroupID;
    }

    public void InnerCallCloseTopWndGroup()
    {
        this.InnerCallReturnParentWndGroup();
    }

    /// <summary>
    /// Needs an existing target and a non-empty stack; an empty stack returns without pushing
    /// anything. If the target is already on top nothing happens. Example: [2, 3] switching to 4
    /// pops 3 (deactivating it), pushes 4 to give [2, 4], then reprocesses the stack.
    /// </summary>
    private void _SwitchTopWndGroup(int targetWndGroupID)
    {
        WndGroupUnit wndGroupUnit = GetWndGroup(targetWndGroupID);
        if (wndGroupUnit == null)
        {
            return;
        }
        if (cWndManager.mNormalWndGroupStack.Count > 0)
        {
            int topGroupID = cWndManager.mNormalWndGroupStack[(cWndManager.mNormalWndGroupStack.Count - 1)];
            if (topGroupID == targetWndGroupID)
            {
                return;
            }
            this.DelGroupFromWndStack(topGroupID);
        }
        else
        {
            return;
        }
        if (this.IsInStack(targetWndGroupID))
        {
            this.SwitchWndGroupToWndStackTop(targetWndGroupID);
        }
        else
        {
            this.AddNewWndGroupToWndStackTop(targetWndGroupID);
        }
        this.ProcessWndGroupStackState(cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH);
    }

    /// <summary>
    /// Unlike a switch, nothing is popped. An already stacked target is moved to the top, otherwise
    /// it is pushed. The stack is then reprocessed with the open-sub message.
    /// </summary>
    private void _OpenSubWndGroup(int targetWndGroupID)
    {
        WndGroupUnit wndGroupUnit = GetWndGroup(targetWndGroupID);
        if (wndGroupUnit == null)
        {
            return;
        }
        if (this.IsInStack(targetWndGroupID))
        {
            this.SwitchWndGroupToWndStackTop(targetWndGroupID);
        }
        else
        {
            this.AddNewWndGroupToWndStackTop(targetWndGroupID);
        }
        this.ProcessWndGroupStackState(cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND);
    }

    /// <summary>
    /// A top ID whose group was deleted is just removed from the list. A real group goes through
    /// DelGroupFromWndStack so that it is deactivated and its windows notified. The remaining stack
    /// is then reprocessed.
    /// </summary>
    private void _ReturnParentWndGroup()
    {
        WndGroupUnit wndGroupUnit = null;
        if (mNormalWndGroupStack.Count > 0)
        {
            wndGroupUnit = GetWndGroup(mNormalWndGroupStack[(mNormalWndGroupStack.Count - 1)]);
            if (wndGroupUnit == null)
            {
                mNormalWndGroupStack.RemoveAt(mNormalWndGroupStack.Count - 1);
            }
            else
            {
                DelGroupFromWndStack(wndGroupUnit.mGroupID);
            }
        }
        else
        {
            return;
        }
        this.ProcessWndGroupStackState(cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND);
    }

    /// <summary>
    /// Only the current top window may request this. The request is stored on the window itself and
    /// carried out by _ProcessWnd on the next LateUpdate.
    /// </summary>
    public void InnerCallReturnParentWnd(iWndInterface CallWnd)
    {
        if (CallWnd == null)
        {
            return;
        }
        if (!CallWnd.mIsTopWnd)
        {
            return;
        }
        CallWnd.mNeedDeactived = true;
        CallWnd.mClosedMode = WNDACTIONMESSAGE.RETURN_PARENT_WND;
    }

    /// <summary>
    /// The target module is stored in mNextWnd and opened by _ProcessWnd above the caller. Requests
    /// from non-top windows and for WND_UNKNOWN or WND_ROOT are dropped.
    /// </summary>
    public void InnerCallOpenSubWnd(iWndInterface CallWnd, WndModuleDefine.WNDMODULE wndModule)
    {
        if (CallWnd == null)
        {
            return;
        }
        if (!CallWnd.mIsTopWnd)
        {
            return;
        }
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        CallWnd.mNeedDeactived = true;
        CallWnd.mClosedMode = WNDACTIONMESSAGE.OPEN_SUB_WND;
        CallWnd.mNextWnd = wndModule;
    }

    /// <summary>
    /// Same checks as InnerCallOpenSubWnd. _ProcessWnd later replaces the caller with mNextWnd,
    /// keeping the window below as the parent.
    /// </summary>
    public void InnerCallSwitchWnd(iWndInterface CallWnd, WndModuleDefine.WNDMODULE wndModule)
    {
        if (CallWnd == null)
        {
            return;
        }
        if (!CallWnd.mIsTopWnd)
        {
            return;
        }
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        CallWnd.mNeedDeactived = true;
        CallWnd.mClosedMode = WNDACTIONMESSAGE.TOP_WND_SWITCH;
        CallWnd.mNextWnd = wndModule;
    }

    /// <summary>
    /// Deferred. _ProcessWnd ignores this flag when a close-all request is pending in the same
    /// frame.
    /// </summary>
    public void SwitchPrimaryState()
    {
        cWndManager.mSwitchPrimaryStateFlag = true;
    }

    public void CloseAllWnd()
    {
        cWndManager.mCloseAllWndFlag = true;
    }

    /// <summary>
    /// With only the root on the stack there is nothing to pop.
    /// </summary>
    public void OutCallReturnParentWnd()
    {
        if (cWndManager.mNormalWndStack.Count == 1)
        {
            return;
        }
        this._ReturnParentWnd();
    }

    /// <summary>
    /// After _OpenSubWnd the top window's pending flag is cleared. If the open did nothing, for
    /// example for an unregistered module, that top is the previous window, so any deferred request
    /// it had made is cancelled.
    /// </summary>
    public void OutCallOpenSubWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        this._OpenSubWnd(wndModule);
        iWndInterface wndInterface = mNormalWndStack[mNormalWndStack.Count - 1];
        wndInterface.mNeedDeactived = false;
    }

    /// <summary>
    /// _SwitchWnd needs at least one window above the root, so on a root-only stack this only
    /// clears the root's pending flag.
    /// </summary>
    public void OutCallSwitchWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        this._SwitchWnd(wndModule);
        iWndInterface wndInterface = mNormalWndStack[mNormalWndStack.Count - 1];
        wndInterface.mNeedDeactived = false;
    }

    /// <summary>
    /// Every window above the root is deactivated from the top down and removed, leaving only the
    /// root. Groups are then cleared and the pool is flushed of every discarded instance, including
    /// ones kept in memory. Resident windows are left untouched.
    /// </summary>
    private void _SwitchPrimaryState()
    {
        if (cWndManager.mNormalWndStack.Count > 1)
        {
            for (int i = cWndManager.mNormalWndStack.Count - 1; i > 0; i--)
            {
                iWndInterface stackWnd = cWndManager.mNormalWndStack[i];
                stackWnd.mIsTopWnd = false;
                stackWnd.mNeedDeactived = false;
                stackWnd._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE);
                cWndManager.mNormalWndStack.RemoveAt(i);
            }
        }
        if (cWndManager.mNormalWndGroupStack.Count > 0)
        {
            // Each group's windows are deactivated directly. Each group is then deactivated and
            // taken off the stack as well.
            for (int j = cWndManager.mNormalWndGroupStack.Count - 1; j >= 0; j--)
            {
                WndGroupUnit wndGroup = GetWndGroup(cWndManager.mNormalWndGroupStack[j]);
                if (wndGroup != null)
                {
                    if (wndGroup.mGroupWndList != null)
                    {
                        if (wndGroup.mGroupWndList.Count != 0)
                        {
                            for (int k = 0; k < wndGroup.mGroupWndList.Count; k++)
                            {
                                iWndInterface groupWnd = wndGroup.mGroupWndList[k];
                                groupWnd.mIsTopWnd = false;
                                groupWnd.mNeedDeactived = false;
                                groupWnd._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE);
                            }
                        }
                    }
                    if (wndGroup.IsActived)
                    {
                        wndGroup.Deactive(cWndManager.WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE);
                    }
                    wndGroup.DelFromStack(j);
                }
            }
            cWndManager.mNormalWndGroupStack.Clear();
        }
        this.ForceDiscardAllUnuesdWnd();
    }

    /// <summary>
    /// Windows are destroyed rather than deactivated, and the group stack list is cleared. Unlike
    /// _SwitchPrimaryState, the group units are not deactivated or told they left the stack, so
    /// their activation counters and stored indices stay as they were.
    /// </summary>
    private void _DestroyAllWnd()
    {
        if (cWndManager.mNormalWndStack.Count > 1)
        {
            for (int i = cWndManager.mNormalWndStack.Count - 1; i > 0; i--)
            {
                iWndInterface stackWnd = cWndManager.mNormalWndStack[i];
                stackWnd.mIsTopWnd = false;
                stackWnd.mNeedDeactived = false;
                stackWnd._ManagerCallDestoryWnd();
                cWndManager.mNormalWndStack.RemoveAt(i);
            }
        }

        if (cWndManager.mNormalWndGroupStack.Count > 0)
        {
            for (int j = cWndManager.mNormalWndGroupStack.Count - 1; j >= 0; j--)
            {
                WndGroupUnit wndGroup = GetWndGroup(cWndManager.mNormalWndGroupStack[j]);
                if (wndGroup != null)
                {
                    if (wndGroup.mGroupWndList != null)
                    {
                        if (wndGroup.mGroupWndList.Count != 0)
                        {
                            for (int k = 0; k < wndGroup.mGroupWndList.Count; k++)
                            {
                                iWndInterface groupWnd = wndGroup.mGroupWndList[k];
                                groupWnd.mIsTopWnd = false;
                                groupWnd.mNeedDeactived = false;
                                groupWnd._ManagerCallDestoryWnd();
                            }
                        }
                    }
                }
            }
            cWndManager.mNormalWndGroupStack.Clear();
        }
        this.ForceDiscardAllUnuesdWnd();
    }

    /// <summary>
    /// Two-stage pop: the object is scaled from zero to 1.25 over 0.2 seconds. The finished
    /// callback then sets the tween to go from 1.25 to 1 over 0.15 seconds. The object is activated
    /// just before PlayForward, so the tween starts from its reset state.
    /// </summary>
    public void OpenScaleWnd(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[0], 150, 1f);
        var ts = go.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = go.AddComponent<TweenScale>();
        }
        ts.enabled = true;
        ts.ResetToBeginning();
        ts.from = Vector3.zero;
        ts.to = new Vector3(1.25f, 1.25f, 1.25f);
        ts.duration = 0.2f;
        ts.AddOnFinished(() =>
        {
            ts.enabled = true;
            ts.from = new Vector3(1.25f, 1.25f, 1.25f);
            ts.to = Vector3.one;
            ts.duration = 0.15f;
        });
        go.SetActive(true);
        ts.PlayForward();
    }

    /// <summary>
    /// Bounce from 1 to 1.5 and back, set up the same way as OpenScaleWnd. It neither activates the
    /// object nor calls PlayForward, so it depends on the enabled tween being on an active object.
    /// </summary>
    public void ShowScaleWnd(GameObject go)
    {
             var ts = go.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = go.AddComponent<TweenScale>();
        }
        ts.enabled = true;
        ts.ResetToBeginning();
        ts.from = Vector3.one;
        ts.to = new Vector3(1.5f, 1.5f, 1.5f);
        ts.duration = 0.15f;
        ts.AddOnFinished(() =>
        {
            ts.enabled = true;
            ts.from = new Vector3(1.5f, 1.5f, 1.5f);
            ts.to = Vector3.one;
            ts.duration = 0.15f;
        });
    }

    /// <summary>
    /// The object is activated before the tween is enabled and reset, so the move starts from
    /// 'from' with ease-in timing.
    /// </summary>
    public void MoveWnd(GameObject go, Vector3 from, Vector3 to, float duration)
    {
        var tpos = go.GetComponent<TweenPosition>();
        if (tpos == null)
        {
            tpos = go.AddComponent<TweenPosition>();
        }
        go.SetActive(true);
        tpos.enabled = true;
        tpos.ResetToBeginning();
        tpos.method = UITweener.Method.EaseIn;
        tpos.from = from;
        tpos.to = to;
        tpos.duration = duration;
    }

    /// <summary>
    /// Unlike MoveWnd, this does not activate the object, so on an inactive object the fade does
    /// not run until something else shows it.
    /// </summary>
    public void AlphaWnd(GameObject go, float from, float to, float duration)
    {
        var talpha = go.GetComponent<TweenAlpha>();
        if (talpha == null)
        {
            talpha = go.AddComponent<TweenAlpha>();
        }
        talpha.enabled = true;
        talpha.ResetToBeginning();
        talpha.method = UITweener.Method.EaseIn;
        talpha.from = from;
        talpha.to = to;
        talpha.duration = duration;
    }
        

    /// <summary>
    /// A pending close-all or primary-state request is dropped when only the root window is left
    /// and no group is stacked. A pending group action is dropped whenever the group stack is
    /// empty. Both checks run before _ProcessWnd reads the flags.
    /// </summary>
    public void LateUpdate()
    {
        if (cWndManager.mNormalWndStack.Count == 1 && cWndManager.mNormalWndGroupStack.Count == 0)
        {
            cWndManager.mCloseAllWndFlag = false;
            cWndManager.mSwitchPrimaryStateFlag = false;
        }

        if (cWndManager.mNormalWndGroupStack.Count == 0)
        {
            cWndManager.mWndGroupActionFlag = false;
        }

        this._ProcessWnd();
    }

    /// <summary>
    /// Order of precedence: close-all, then primary-state switch, then the top window's own
    /// request, then the pending group action. The last two can both run in the same frame. The top
    /// window is captured before its action runs, and its flag is cleared on that captured window,
    /// not on whatever window is on top afterwards.
    /// </summary>
    private void _ProcessWnd()
    {
        if (cWndManager.mCloseAllWndFlag)
        {
            this._DestroyAllWnd();
            cWndManager.mCloseAllWndFlag = false;
            cWndManager.mSwitchPrimaryStateFlag = false;
        }
        else
        {
            if (cWndManager.mSwitchPrimaryStateFlag)
            {
                this._SwitchPrimaryState();
                cWndManager.mCloseAllWndFlag = false;
                cWndManager.mSwitchPrimaryStateFlag = false;
            }
            else
            {
                iWndInterface topWnd = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 1];
                if (topWnd.mNeedDeactived)
                {
                    switch (topWnd.mClosedMode)
                    {
                        case cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND:
                            this._ReturnParentWnd();
                            break;
                        case cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND:
                            this._OpenSubWnd(topWnd.mNextWnd);
                            break;
                        case cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH:
                            this._SwitchWnd(topWnd.mNextWnd);
                            break;
                        // A window request carrying this mode is consumed without any stack
                        // change.
                        case cWndManager.WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE:
                            break;
                        default:
                            break;
                    }
                    topWnd.mNeedDeactived = false;
                }
                if (cWndManager.mWndGroupActionFlag)
                {
                    switch (cWndManager.mWndGroupActionMode)
                    {
                        case cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND:
                            this._ReturnParentWndGroup();
                            break;
                        case cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND:
                            this._OpenSubWndGroup(cWndManager.mWndGroupActionTargetGroupID);
                            break;
                        case cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH:
                            this._SwitchTopWndGroup(cWndManager.mWndGroupActionTargetGroupID);
                            break;
                        case cWndManager.WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE:
                            break;
                        default:
                            break;
                    }
                    cWndManager.mWndGroupActionFlag = false;
                }
            }
        }
    }

    /// <summary>
    /// Needs a registered module and at least one window above the root. Example: [root, A, B]
    /// switching to C gives [root, A, C]. B is deactivated and popped before C is activated with A
    /// as its parent.
    /// </summary>
    private void _SwitchWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        iWndInterface wnd = GetWndModule(wndModule);
        if (wnd == null)
        {
            return;
        }
        if (cWndManager.mNormalWndStack.Count < 2)
        {
            return;
        }
        wnd.mIsTopWnd = true;
        wnd.mNeedDeactived = false;
        iWndInterface topWnd = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 1];
        iWndInterface parentWnd = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 2];
        parentWnd.mIsTopWnd = false;
        topWnd._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH);
        topWnd.mIsTopWnd = false;
        topWnd.mNeedDeactived = false;
        cWndManager.mNormalWndStack.RemoveAt(cWndManager.mNormalWndStack.Count - 1);
        wnd._ManagerCallActiveWnd(parentWnd, cWndManager.WNDACTIONMESSAGE.TOP_WND_SWITCH);
        cWndManager.mNormalWndStack.Add(wnd);
    }

    /// <summary>
    /// The new window is activated with the current top as its parent before the current top is
    /// deactivated. The root is never deactivated or flagged. Example: [root] opening A gives
    /// [root, A].
    /// </summary>
    private void _OpenSubWnd(WndModuleDefine.WNDMODULE wndModule)
    {
        if (wndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN || wndModule == WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            return;
        }
        iWndInterface wnd = GetWndModule(wndModule);
        if (wnd == null)
        {
            return;
        }
        wnd.mIsTopWnd = true;
        wnd.mNeedDeactived = false;
        iWndInterface wndCurrent = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 1];
        wnd._ManagerCallActiveWnd(wndCurrent, cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND);
        if (wndCurrent.mWndModule != WndModuleDefine.WNDMODULE.WND_ROOT)
        {
            wndCurrent._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.OPEN_SUB_WND);
            wndCurrent.mIsTopWnd = false;
            wndCurrent.mNeedDeactived = false;
        }
        cWndManager.mNormalWndStack.Add(wnd);
    }

    /// <summary>
    /// The top window is popped and deactivated. If only the root is left, nothing is reactivated.
    /// Otherwise the new top is activated again with the window below it as parent. Example: [root,
    /// A, B] becomes [root, A], and A is activated with the root as parent.
    /// </summary>
    private void _ReturnParentWnd()
    {
        if (cWndManager.mNormalWndStack.Count == 1)
        {
            return;
        }
        iWndInterface topWnd = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 1];
        cWndManager.mNormalWndStack.RemoveAt(cWndManager.mNormalWndStack.Count - 1);
        topWnd._ManagerCallDeactiveWnd(cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND);
        topWnd.mIsTopWnd = false;
        if (cWndManager.mNormalWndStack.Count == 1)
        {
            return;
        }
        topWnd = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 1];
        iWndInterface wndParent = cWndManager.mNormalWndStack[cWndManager.mNormalWndStack.Count - 2];
        topWnd._ManagerCallActiveWnd(wndParent, cWndManager.WNDACTIONMESSAGE.RETURN_PARENT_WND);
        topWnd.mIsTopWnd = true;
        topWnd.mNeedDeactived = false;
    }

    /// <summary>
    /// Null references and WND_UNKNOWN are ignored. Dictionary.Add throws ArgumentException when a
    /// module is registered twice.
    /// </summary>
    public static void RegisterWnd(iWndInterface _ref)
    {
        if (_ref == null)
        {
            return;
        }
        if (_ref.mWndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            return;
        }
        cWndManager.mWndDict.Add(_ref.mWndModule, _ref);
    }

    /// <summary>
    /// Fills the helper dictionary under the same rules as RegisterWnd. Nothing is added here,
    /// because RegisterAllHelperWnd has no calls.
    /// </summary>
    public static void RegisterHelperWnd(iWndInterface _ref)
    {
        if (_ref == null)
        {
            return;
        }
        if (_ref.mWndModule == WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            return;
        }
        cWndManager.mHelperWndDict.Add(_ref.mWndModule, _ref);
    }

    /// <summary>
    /// Returns a new list on each call. It holds only registry entries that are ViewController
    /// instances and whose IsActive returns true.
    /// </summary>
    public static List<ViewController> GetAllWndModule()
    {
        List<ViewController> vcs = new List<ViewController>();
        foreach (var item in cWndManager.mWndDict)
        {
            ViewController vc = item.Value as ViewController;
            if (vc != null)
            {
                if (vc.IsActive() == true)
                {
                    vcs.Add(vc);
                }
            }
        }
        return vcs;
    }
    public static iWndInterface GetWndModule(WndModuleDefine.WNDMODULE wndModul)
    {
        if (cWndManager.mWndDict.ContainsKey(wndModul))
        {
            return cWndManager.mWndDict[wndModul];
        }
        return null;
    }

    /// <summary>
    /// Exact, case-sensitive comparison with PrefabResName, and the first match in dictionary
    /// enumeration order wins. Entries that are not ViewController are skipped, and null means no
    /// match.
    /// </summary>
    public static iWndInterface GetWndModuleByPrefab(string prefabname)
    {
        iWndInterface result = null;
        foreach (WndModuleDefine.WNDMODULE wndModule in cWndManager.mWndDict.Keys)
        {
            ViewController viewController = cWndManager.mWndDict[wndModule] as ViewController;
            if (viewController != null)
            {
                if (viewController.PrefabResName == prefabname)
                {
                    result = viewController;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Each registered window releases its memory first, and then every discarded pool instance is
    /// destroyed, whatever its delay.
    /// </summary>
    public override void ReleaseMemoryImmediately()
    {
        foreach (WndModuleDefine.WNDMODULE wndModule in mWndDict.Keys)
        {
            mWndDict[wndModule].ReleaseMemoryImmediately();
        }
        this.ForceDiscardAllUnuesdWnd();
    }

 
    /// <summary>
    /// Built lazily on first access. _mInstance is assigned before the rest of setup, so any access
    /// to Instance during registration returns this object instead of building another. The root
    /// entries are pushed first because the stacks are read at Count - 1. RegisterGroup runs last,
    /// after RegisterAllWnd has filled mWndDict.
    /// </summary>
    public static cWndManager Instance 
    {
        get
        {
            if (cWndManager._mInstance == null)
            {
                cWndManager._mInstance = new cWndManager();
                cWndManager._mInstance.RegisterListenMemoryEvent();
                cWndManager.mNormalWndStack.Add(new cWndRoot());
                cWndManager.mHelperWndStack.Add(new cWndRoot());
                cWndManager._mInstance.mWndManagerGameObjectRef = new UnityEngine.GameObject(typeof(cWndManager).Name);
                cWndManagerDriver cWndManagerDriver         = cWndManager._mInstance.mWndManagerGameObjectRef.AddComponent<cWndManagerDriver>();
                cWndManagerDriver.mWndManagerRef         = cWndManager._mInstance;

                UnityLayerAndTags.ProcessLogicGameObjectSetting(cWndManager._mInstance.mWndManagerGameObjectRef, "WndManager");

                UnityEngine.GameObject cRoot                         = cGameChiefDispatcher.Instance.mGameChiefDispatcherObj;
                if (cRoot != null)
                {
                    cWndManager._mInstance.mWndManagerGameObjectRef.transform.parent = cRoot.transform;
                }
                cWndManager.mSwitchPrimaryStateFlag = false;
                cWndManager.mCloseAllWndFlag = false;
                cWndManager.RegisterAllWnd();
                cWndManager.RegisterAllHelperWnd();
                cWndManager._mInstance.InitUIRoot();
                cWndManager._mInstance.RegisterGroup();
            }
            return cWndManager._mInstance;
        }
    }

    /// <summary>
    /// Any UIRoot already in the scene has its whole hierarchy destroyed before the prefab root is
    /// loaded. manualHeight is 720 when width divided by height is below 1.5 and 640 otherwise.
    /// Example: 1024x768 (1.33) gives 720, and 1280x720 (1.78) gives 640. The camera and anchor are
    /// found by child name.
    /// </summary>
    private void InitUIRoot()
    {
        this.mWndPrefabPool = new UnityEngine.GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(this.mWndPrefabPool, cWndManager.mWndPrefabPoolName);
        this.mWndPrefabPool.transform.parent = this.mWndManagerGameObjectRef.transform;

        UIRoot preExistingRoot = UnityEngine.Object.FindObjectOfType<UIRoot>();
        if (preExistingRoot != null)
        {
            UnityEngine.Object.Destroy(preExistingRoot.transform.root.gameObject);
        }
		mUIRootObjectRef = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>(mUIRootObjectAssetName)) as UnityEngine.GameObject;        
        UnityEngine.Object.DontDestroyOnLoad(this.mUIRootObjectRef);
        this.mUIRootObjectRef.transform.position                    = UnityLayerAndTags.LogicObjectPosition;
        this.mUIRootObjectRef.transform.rotation                    = UnityEngine.Quaternion.identity;
        this.mUIRootObjectRef.transform.localScale                  = UnityEngine.Vector3.one;

        this.mUIRootObjectRef.layer                                 = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);

        this.mUIRootObjectRef.tag                                   = UnityLayerAndTags.mUnityTag_NGUI;
        this.mUIRootObjectRef.name                                  = mUIRootObjectAssetName;

        mUIRootAgentRef                                             = this.mUIRootObjectRef.GetComponent<UIRoot>();

        if (Screen.width / (float)UnityEngine.Screen.height < cWndManager.UIStandAspect)
        {
            if (UIRoot.list != null)
            {
                if (UIRoot.list.Count > 0)
                {
                    foreach (UIRoot root in UIRoot.list)
                    {
                        root.manualHeight = cWndManager.UIStandAspectManulaHeight;
                    }
                }
            }
        }
        else
        {
            if (UIRoot.list != null)
            {
                if (UIRoot.list.Count > 0)
                {
                    foreach (UIRoot root in UIRoot.list)
                    {
                        root.manualHeight = cWndManager.UIStandAspectBasicManulaHeight;
                    }
                }
            }
        }

        UnityEngine.Transform cameraTransform = this.mUIRootObjectRef.transform.FindChild(mUICameraObjectName);
        if (cameraTransform != null)
        {
            this.mUICameraObjectRef = cameraTransform.gameObject;
            this.mUICameraObjectRef.layer     = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);

            UnityEngine.Transform anchorTransform = cameraTransform.FindChild(cWndManager.mUIAnchorObjectName);
            if (anchorTransform != null)
            {
                this.mUIAnchorObjectRef       = anchorTransform.gameObject;
                this.mUIAnchorObjectRef.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                this.mUIAnchorAgentRef        = this.mUIAnchorObjectRef.GetComponent<UIAnchor>();
            }
        }
    }

    private static void RegisterAllHelperWnd()
    {
    }

    /// <summary>
    /// Returns null if the prefab does not load. The new instance is parented under the pool,
    /// deactivated, and registered as not discarded, so it counts as handed out. GetWndObject will
    /// not return it again until one of the DiscardWnd methods marks it discarded.
    /// </summary>
    private cWndManager.WndPrefabRes CreateNewWndObject(string wndPrefabName)
    {
        UnityEngine.GameObject windowRoot = ResourceModule.LoadGameObject(wndPrefabName, ResType.T_UIWnd);
        if (windowRoot == null)
        {
            return null;
        }

        UnityEngine.Object.DontDestroyOnLoad(windowRoot);

        windowRoot.layer            = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
        windowRoot.name             = wndPrefabName;
        windowRoot.transform.parent = this.mWndPrefabPool.transform;
        cWndManager.WndPrefabRes wndPrefabRes = new cWndManager.WndPrefabRes();
        wndPrefabRes.mDiscarded          = false;
        wndPrefabRes.mUIWndGameObject    = windowRoot;
        wndPrefabRes.mWndPrefabName      = wndPrefabName;
        if (windowRoot.activeSelf)
        {
            windowRoot.SetActive(false);
        }
        cWndManager.mWndResDict.Add(wndPrefabRes.mUIWndGameObject, wndPrefabRes);
        return wndPrefabRes;
    }

    /// <summary>
    /// Only the first entry whose prefab name matches decides the result. A discarded entry without
    /// the immediate sentinel is revived. An in-use or immediate entry makes a new instance even if
    /// a later matching entry could be reused. Example: two pooled "X" entries, the first in use
    /// and the second discarded, lead to a third being created.
    /// </summary>
    private cWndManager.WndPrefabRes GetWndObject(string wndPrefabName)
    {
        if (cWndManager.mWndResDict.Count == 0)
        {
            return this.CreateNewWndObject(wndPrefabName);
        }
        foreach (KeyValuePair<UnityEngine.GameObject, cWndManager.WndPrefabRes> entry in cWndManager.mWndResDict)
        {
            if (entry.Value.mWndPrefabName == wndPrefabName)
            {
                if (entry.Value.mDiscarded)
                {
                    if (entry.Value.mDesotryDelayTime == cWndManager.mImmediatelyDestroyTimeLenght)
                    {
                        return this.CreateNewWndObject(wndPrefabName);
                    }
                    entry.Value.mDiscarded = false;
                    return entry.Value;
                }
                else
                {
                    return this.CreateNewWndObject(wndPrefabName);
                }
            }
        }
        return this.CreateNewWndObject(wndPrefabName);
    }

    /// <summary>
    /// Finite delays are compared against real time. Example: discarded at 100 with a delay of 5,
    /// the entry is destroyed by the first pass after 105. Never-destroy entries are kept.
    /// Resources.UnloadUnusedAssets runs only when something was destroyed and the dispatcher is
    /// not in CHALLENGEMODESTATE.
    /// </summary>
    public void AutoReleaseDiscard()
    {
        if (cWndManager.mWndResDict.Count == 0)
        {
            return;
        }
        this._mDiscardGameObjectList.Clear();
        foreach (KeyValuePair<UnityEngine.GameObject, cWndManager.WndPrefabRes> entry in mWndResDict)
        {
            if (entry.Value.mDiscarded)
            {
                if (entry.Value.mDesotryDelayTime == cWndManager.mImmediatelyDestroyTimeLenght)
                {
                    this._mDiscardGameObjectList.Add(entry.Key);
                }
                else
                {
                    if (entry.Value.mDesotryDelayTime != cWndManager.mNeverDestroyTimeLenght && entry.Value.mDesotryDelayTime != cWndManager.mImmediatelyDestroyTimeLenght && Time.realtimeSinceStartup - entry.Value.mDiscardTime > entry.Value.mDesotryDelayTime)
                    {
                        this._mDiscardGameObjectList.Add(entry.Key);
                    }
                }
            }
        }
        if (this._mDiscardGameObjectList.Count > 0)
        {
            for (int i = 0; i < this._mDiscardGameObjectList.Count; i++)
            {
                cWndManager.mWndResDict.Remove(this._mDiscardGameObjectList[i]);
                UnityEngine.Object.Destroy(this._mDiscardGameObjectList[i]);
            }
            if (cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
            {
                Resources.UnloadUnusedAssets();
            }
        }
    }

    /// <summary>
    /// Destroys every discarded entry, including never-destroy ones. Entries still in use are kept.
    /// Unlike AutoReleaseDiscard, it does not unload unused assets.
    /// </summary>
    private void ForceDiscardAllUnuesdWnd()
    {
        if (cWndManager.mWndResDict.Count == 0)
        {
            return;
        }
        this._mDiscardGameObjectList.Clear();
        foreach (KeyValuePair<UnityEngine.GameObject, cWndManager.WndPrefabRes> entry in mWndResDict)
        {
            if (entry.Value.mDiscarded)
            {
                this._mDiscardGameObjectList.Add(entry.Key);
            }
        }
        if (this._mDiscardGameObjectList.Count > 0)
        {
            for (int i = 0; i < this._mDiscardGameObjectList.Count; i++)
            {
                cWndManager.mWndResDict.Remove(this._mDiscardGameObjectList[i]);
                UnityEngine.Object.Destroy(this._mDiscardGameObjectList[i]);
            }
        }
    }

    /// <summary>
    /// Only registered windows whose IsOpen returns true are told about the reconnect.
    /// </summary>
    public void OnReconnectHandle()
    {
        foreach (WndModuleDefine.WNDMODULE wndModule in mWndDict.Keys)
        {
            if (mWndDict[wndModule] != null)
            {
                if (mWndDict[wndModule].IsOpen())
                {
                    mWndDict[wndModule].OnReconnectHandle();
                }
            }
        }
    }

    /// <summary>
    /// Substring match: returns the first open ViewController whose prefab name occurs anywhere in
    /// targetObjPath, in dictionary enumeration order. targetObjPath must not be null, because
    /// Contains is called on it.
    /// </summary>
    public ViewController GetOpenViewController(string targetObjPath)
    {
        foreach (WndModuleDefine.WNDMODULE wndModule in mWndDict.Keys)
        {
            if (mWndDict[wndModule] != null)
            {
                if (mWndDict[wndModule].IsOpen())
                {
                    if (mWndDict[wndModule] is ViewController && targetObjPath.Contains((mWndDict[wndModule] as ViewController).PrefabResName))
                    {
                        return mWndDict[wndModule] as ViewController;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// One window group. Its activation state is a counter, and its stack position is stored
    /// separately from the manager's list. Every change of membership, activation or stack position
    /// is passed on to each member window with this group's ID.
    /// </summary>
    public class WndGroupUnit
    {
        public int mGroupID = -2147483648;

        public bool mGroupExclusive = true;

        public List<iWndInterface> mGroupWndList;

        /// <summary>
        /// Kept at 0 or 1 by the manager's paths, which check IsActived before calling Active or
        /// Deactive.
        /// </summary>
        private int mWndGroupActivedCount;

        /// <summary>
        /// int.MinValue means not on the stack, which is what IsInStack tests. AddToStack and
        /// SwitchStackIndex set it, and DelFromStack resets it.
        /// </summary>
        public int mWngGroupStackIndex = -2147483648;

        /// <summary>
        /// Unregistered modules and windows already in this group are ignored. A window joining an
        /// active group also gets the add-to-active-group activation, so it catches up with the
        /// state the rest of the group already has.
        /// </summary>
        public void AddWnd(WndModuleDefine.WNDMODULE _wndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            iWndInterface wndInterface              = cWndManager.GetWndModule(_wndModule);
            if (wndInterface == null)
            {
                return;
            }
            if (this.mGroupWndList == null)
            {
                this.mGroupWndList      = new List<iWndInterface>();
            }
            else
            {
                if (this.mGroupWndList.Contains(wndInterface))
                {
                    return;
                }
            }
            this.mGroupWndList.Add(wndInterface);
            wndInterface._ManagerRegisterWndToGroup(this.mGroupID, this.IsActived);
            if (this.IsActived)
            {
                wndInterface._ManagerWndGroupActived(cWndManager.WNDACTIONMESSAGE.ADDWNDTOACIVEDGROUP, this.mGroupID);
            }
        }

        /// <summary>
        /// The reverse of AddWnd in reverse order: an active group first sends the deactivation,
        /// then unregisters the window. A module that is not in the list is ignored.
        /// </summary>
        public void DelWnd(WndModuleDefine.WNDMODULE _wndModule = WndModuleDefine.WNDMODULE.WND_UNKNOWN)
        {
            iWndInterface wndInterface = cWndManager.GetWndModule(_wndModule);
            if (wndInterface == null)
            {
                return;
            }
            if (this.mGroupWndList == null)
            {
            }
            else
            {
                if (!this.mGroupWndList.Contains(wndInterface))
                {
                    return;
                }
            }
            this.mGroupWndList.Remove(wndInterface);
            if (this.IsActived)
            {
                wndInterface._ManagerWndGroupDeactived(cWndManager.WNDACTIONMESSAGE.DELWNDFROMACTIVEDGROUP, this.mGroupID);
            }
            wndInterface._ManagerUnregisterWndFromGroup(this.mGroupID, this.IsActived);
        }

        /// <summary>
        /// Every member gets the same two notices as DelWnd. The list is then set to null, so a
        /// later AddWnd builds a new one.
        /// </summary>
        public void DelAllWnd()
        {
            if (this.mGroupWndList != null)
            {
                if (this.mGroupWndList.Count > 0)
                {
                    for (int i = 0; i < this.mGroupWndList.Count; i++)
                    {
                        iWndInterface groupWnd = this.mGroupWndList[i];
                        if (groupWnd != null)
                        {
                            if (this.IsActived)
                            {
                                groupWnd._ManagerWndGroupDeactived(cWndManager.WNDACTIONMESSAGE.DELWNDFROMACTIVEDGROUP, this.mGroupID);
                            }
                            groupWnd._ManagerUnregisterWndFromGroup(this.mGroupID, this.IsActived);
                        }
                    }
                }
            }
            if (this.mGroupWndList != null)
            {
                this.mGroupWndList.Clear();
            }
            this.mGroupWndList = null;
        }

        public bool IsInStack
        {
            get
            {
                return this.mWngGroupStackIndex != int.MinValue;
            }
        }

        public int StackIndex
        {
            get
            {
                return this.mWngGroupStackIndex;
            }
        }

        /// <summary>
        /// Records the position and gives it to each member window, so windows know where their
        /// group sits on the stack.
        /// </summary>
        public void AddToStack(int _stackIndex)
        {
            this.mWngGroupStackIndex            = _stackIndex;
            if (this.mGroupWndList != null)
            {
                if (this.mGroupWndList.Count > 0)
                {
                    for (int i = 0; i < this.mGroupWndList.Count; i++)
                    {
                        iWndInterface groupWnd     = this.mGroupWndList[i];
                        if (groupWnd != null)
                        {
                            groupWnd._ManagerWndGroupAddToStack(this.mGroupID, _stackIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Members receive the index passed in, which DelGroupFromWndStack reads before removing
        /// the ID. The stored index is then reset to int.MinValue.
        /// </summary>
        public void DelFromStack(int _stackIndex)
        {
            if (this.mWngGroupStackIndex != _stackIndex)
            {
            }
            if (this.IsActived)
            {
            }
            if (this.mGroupWndList != null)
            {
                if (this.mGroupWndList.Count > 0)
                {
                    for (int i = 0; i < this.mGroupWndList.Count; i++)
                    {
                        iWndInterface groupWnd = this.mGroupWndList[i];
                        if (groupWnd != null)
                        {
                            groupWnd._ManagerWndGroupDelFromStack(this.mGroupID, _stackIndex);
                        }
                    }
                }
            }
            this.mWngGroupStackIndex = int.MinValue;
        }

        /// <summary>
        /// Updates the stored position only; member windows are not notified.
        /// </summary>
        public void SwitchStackIndex(int _stackIndex)
        {
            this.mWngGroupStackIndex = _stackIndex;
        }

		public bool IsActived
		{
			get
			{
                return this.mWndGroupActivedCount > 0;
			}
		}

        /// <summary>
        /// The counter is raised before the windows are notified, so IsActived already returns true
        /// while they handle the message. Each non-null member receives the message and this
        /// group's ID.
        /// </summary>
        public void Active(cWndManager.WNDACTIONMESSAGE _wndMessage)
        {
			HayDebug.LogError ("Active:");

            this.mWndGroupActivedCount++;
			HayDebug.LogError("mWndGroupActivedCount:" + this.mWndGroupActivedCount);
            
            if (mGroupWndList != null)
            {
                if (this.mGroupWndList.Count > 0)
                {
                    for (int i = 0; i < this.mGroupWndList.Count; i++)
                    {
                        iWndInterface groupWnd = this.mGroupWndList[i];
                        if (groupWnd != null)
                        {
                            groupWnd._ManagerWndGroupActived(_wndMessage, this.mGroupID);
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                }
            }
            else
            {
            }
        }

        /// <summary>
        /// The counter is lowered before the windows are notified. Nothing here stops it from going
        /// below zero, which is why callers check IsActived first.
        /// </summary>
        public void Deactive(cWndManager.WNDACTIONMESSAGE _wndMessage)
        {
            this.mWndGroupActivedCount--;
			HayDebug.LogError("mWndGroupActivedCount:" + this.mWndGroupActivedCount);
			if (this.mGroupWndList != null)
            {
                if (this.mGroupWndList.Count > 0)
                {
                    for (int i = 0; i < this.mGroupWndList.Count; i++)
                    {
                        iWndInterface groupWnd = this.mGroupWndList[i];
                        if (groupWnd != null)
                        {
                            groupWnd._ManagerWndGroupDeactived(_wndMessage, this.mGroupID);
                        }
                        else
                        {
                        }
                    }
                }
                else
                {
                }
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Pool record for one window instance. mDiscarded false means the instance is handed out.
    /// mDiscardTime is a Time.realtimeSinceStartup reading, and mDesotryDelayTime holds either a
    /// delay in seconds or one of the two sentinels.
    /// </summary>
    private class WndPrefabRes
    {
        public bool mDiscarded;

        public UnityEngine.GameObject mUIWndGameObject;

        public float mDiscardTime = float.MinValue;

        /// <summary>
        /// The default equals the immediate sentinel, but every discard path overwrites it before
        /// the value is read.
        /// </summary>
        public float mDesotryDelayTime = float.MinValue;

        public string mWndPrefabName = string.Empty;
    }

    /// <summary>
    /// Reason codes passed to windows with activation and group calls, and used as the pending
    /// action mode for windows and groups. UNKOWNACTION is the initial group action mode.
    /// </summary>
    public enum WNDACTIONMESSAGE
    {
        OPEN_SUB_WND,
        TOP_WND_SWITCH,
        RESIDENT_WND_MODE,
        RETURN_PARENT_WND,
        SWITCH_PRIMARY_STATE,
        ADDWNDTOACIVEDGROUP,
        DELWNDFROMACTIVEDGROUP,
        DELWNDGROUPFROMSTACKINACTIVED,
        MOVIEENTER,
        MOVIEEXIT,
        REGTOGROUP,
        UNREGFROMGROUP,
        SHUTDOWNGROUP,
        UNKOWNACTION,
    }
}
