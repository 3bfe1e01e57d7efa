/*
 * Turns numbered remote calls for one player into typed method calls on a Player object. Start
 * builds or reuses the Player, passes it the property and in-view data from the stream, and
 * registers it with the entity manager. End tears it down and clears the reference. Between the
 * two, property updates are forwarded by channel, and OnMessage maps each function index to a
 * private handler. Each handler reads that call's arguments from the stream in a fixed order, may
 * log a warning, then calls the matching Player method. Every handler and ID() dereference the
 * shared _entity field, so Start must run first.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Overrides the lifecycle, property and message hooks of ViRPCExecer. Any function index that has
/// no case in OnMessage is handed to the base implementation together with the unread stream.
/// </summary>
public class PlayerClientExecer : ViRPCExecer
{
    /// <summary>
    /// Shared instance handed out by Create. It is static, so every caller of Create gets the same
    /// object and therefore sees the same _entity.
    /// </summary>
    static PlayerClientExecer sPlayerClientExecer;
    /// <summary>
    /// The Player this executor drives. It is null before the first Start and after End, and Start
    /// replaces it when the incoming ID differs from the current one.
    /// </summary>
    protected Player _entity;

    /// <summary>
    /// The constructor is public, so instances can also be created directly. Those instances are
    /// separate from the one that Create keeps.
    /// </summary>
    public PlayerClientExecer() { }

    /// <summary>
    /// Returns the shared instance and constructs it only on the first call. Later calls return
    /// that same object, even after End has cleared its entity; a later Start then fills the entity
    /// again.
    /// </summary>
    public static PlayerClientExecer Create()
    {
        if (PlayerClientExecer.sPlayerClientExecer == null)
        {
            PlayerClientExecer.sPlayerClientExecer = new PlayerClientExecer();
        }

        return PlayerClientExecer.sPlayerClientExecer;
    }

    /// <summary>
    /// Reports the current Player's ID, so it is only meaningful between Start and End. With
    /// _entity null, the member access throws NullReferenceException.
    /// </summary>
    public override ulong ID()
	{
        return _entity.ID;
    }

	/// <summary>
	/// Exposes the Player through its ViRPCEntity base type. Unlike ID(), reading this when no
	/// entity is active yields null instead of throwing.
	/// </summary>
	public override ViRPCEntity Entity { get { return _entity; } }

	/// <summary>
	/// Only assigns the field. Start calls it right after constructing a Player, and because it is
	/// protected, derived classes can use it to install their own Player.
	/// </summary>
	protected void SetEntity(Player entity)
	{
        _entity = entity;
    }

    /// <summary>
    /// Brings the player into view. The current Player is reused if its ID matches; otherwise a new
    /// one is built and enabled. Property data and in-view data are then handed over from IS. For
    /// example, if Start(42, ...) arrives while the Player already has ID 42, construction and
    /// Enable are skipped, and only the property, registration and in-view steps run again.
    /// </summary>
    public override void Start(ulong ID, ViEntityManager entityManager, ushort channelMask, ViIStream IS)
	{
        // A null field and a mismatched ID both lead to a fresh Player. The previous object is
        // replaced here, and this method does not call End on it.
        if (_entity == null || _entity.ID != ID)
        {
            _entity = new Player();
            SetEntity(_entity);
            // Enable runs only for a newly built Player, and it receives the ID the caller
            // supplied.
            _entity.Enable(ID);
        }

        // StartProperty and StartInViewData both receive the same stream IS, and channelMask goes
        // to the property step unchanged. Their order decides which part of the stream each one
        // sees, so the two calls must stay in this sequence.
        _entity.StartProperty(channelMask, IS);
        // The Player is registered under the caller's ID after its properties are set and before
        // in-view data is applied. A reused Player is registered again on each Start.
        entityManager.AddEntity(ID, _entity);
        _entity.StartInViewData(IS);
    }

	/// <summary>
	/// Opens a property update for one channel. The channel byte goes to the Player unchanged, and
	/// this class adds no checks of its own between the start, update and end calls.
	/// </summary>
	public override void OnPropertyUpdateStart(byte channel)
	{
        _entity.OnPropertyUpdateStart(channel);
    }

    /// <summary>
    /// Passes the stream on with the channel. Whatever the Player consumes here is taken from the
    /// same IS that the caller supplied for this update.
    /// </summary>
    public override void OnPropertyUpdate(byte channel, ViIStream IS)
	{
        _entity.OnPropertyUpdate(channel, IS);
    }
    
    /// <summary>
    /// Closes the update begun by OnPropertyUpdateStart for the same channel. Like the other two
    /// forwarders, it throws NullReferenceException when no entity is active.
    /// </summary>
    public override void OnPropertyUpdateEnd(byte channel)
	{
        _entity.OnPropertyUpdateEnd(channel);
    }

    /// <summary>
    /// Runs the teardown in a fixed order: leave the space, end properties, remove the Player from
    /// the manager, then clear the field. Calling End before any Start, or twice in a row, throws
    /// because _entity is null on the first dereference.
    /// </summary>
    public override void End(ViEntityManager entityManager)
	{
        _entity.OnLeaveSpace();
        _entity.EndProperty();
        // The manager is given the Player object itself here, while Start registered it together
        // with an ID.
        entityManager.DelEntity(_entity);
        // Clearing the field means the next Start takes the null branch and builds a new Player,
        // even if it carries the same ID as before.
        _entity = null;
    }

    /// <summary>
    /// Routes a call by its function index. funcIdx is cast to PlayerClientMethod, and each case
    /// calls the handler that carries the same number; for example, index 13 reaches _13_AddNPC.
    /// OnMessage reads nothing from IS itself. Each handler consumes exactly the arguments of its
    /// own call.
    /// </summary>
    public override void OnMessage(ushort funcIdx, ViIStream IS)
    {
        // A value with no matching enum member does not match any case and reaches the default
        // branch.
        switch ((PlayerClientMethod) funcIdx)
        {
            // Index 0 and index 18 both lead to an OnEnterSpace handler. They read different
            // arguments, though, so each reaches a different Player overload.
            case PlayerClientMethod.METHOD_0_OnEnterSpace:
                _0_OnEnterSpace(IS);
                break;
            case PlayerClientMethod.METHOD_1_OnExitSpace:
                _1_OnExitSpace(IS);
                break;
            // Indices 2 to 5 form two pairs. Indices 2 and 3 carry a list of door IDs, while 4 and
            // 5 carry a single ID, and each reaches the matching Player overload.
            case PlayerClientMethod.METHOD_2_OnAddBlockDoor:
                _2_OnAddBlockDoor(IS);
                break;
            case PlayerClientMethod.METHOD_3_OnDelBlockDoor:
                _3_OnDelBlockDoor(IS);
                break;
            case PlayerClientMethod.METHOD_4_OnAddBlockDoor:
                _4_OnAddBlockDoor(IS);
                break;
            case PlayerClientMethod.METHOD_5_OnDelBlockDoor:
                _5_OnDelBlockDoor(IS);
                break;
            case PlayerClientMethod.METHOD_6_StartMovie:
                _6_StartMovie(IS);
                break;
            case PlayerClientMethod.METHOD_7_EndMovie:
                _7_EndMovie(IS);
                break;
            case PlayerClientMethod.METHOD_8_ActiveAreaTrigger:
                _8_ActiveAreaTrigger(IS);
                break;
            case PlayerClientMethod.METHOD_9_DeactiveAreaTrigger:
                _9_DeactiveAreaTrigger(IS);
                break;
            case PlayerClientMethod.METHOD_10_UpdateNPCFocus:
                _10_UpdateNPCFocus(IS);
                break;
            case PlayerClientMethod.METHOD_11_OnDash:
                _11_OnDash(IS);
                break;
            case PlayerClientMethod.METHOD_12_OnAddGroupNPC:
                _12_OnAddGroupNPC(IS);
                break;
            // The three AddNPC indices differ only in how many unsigned 32-bit values they read:
            // one, two or three.
            case PlayerClientMethod.METHOD_13_AddNPC:
                _13_AddNPC(IS);
                break;
            case PlayerClientMethod.METHOD_14_AddNPC:
                _14_AddNPC(IS);
                break;
            case PlayerClientMethod.METHOD_15_AddNPC:
                _15_AddNPC(IS);
                break;
            case PlayerClientMethod.METHOD_16_OnAddNPC:
                _16_OnAddNPC(IS);
                break;
            case PlayerClientMethod.METHOD_17_OnLootItem:
                _17_OnLootItem(IS);
                break;
            case PlayerClientMethod.METHOD_18_OnEnterSpace:
                _18_OnEnterSpace(IS);
                break;
            case PlayerClientMethod.METHOD_19_OnEnterArenaSpace:
                _19_OnEnterArenaSpace(IS);
                break;
            case PlayerClientMethod.METHOD_20_OnEnterBattleSpace:
                _20_OnEnterBattleSpace(IS);
                break;
            case PlayerClientMethod.METHOD_21_OnEnterActivitySpace:
                _21_OnEnterActivitySpace(IS);
                break;
            case PlayerClientMethod.METHOD_22_OnArenaBattle:
                _22_OnArenaBattle(IS);
                break;
            case PlayerClientMethod.METHOD_23_DoOwnSpell:
                _23_DoOwnSpell(IS);
                break;
            case PlayerClientMethod.METHOD_24_OnClearSpace:
                _24_OnClearSpace(IS);
                break;
            case PlayerClientMethod.METHOD_25_OnSpaceSweepResult:
                _25_OnSpaceSweepResult(IS);
                break;
            case PlayerClientMethod.METHOD_26_AddBuff:
                _26_AddBuff(IS);
                break;
            case PlayerClientMethod.METHOD_27_ModValue:
                _27_ModValue(IS);
                break;
            case PlayerClientMethod.METHOD_28_SetValue:
                _28_SetValue(IS);
                break;
            case PlayerClientMethod.METHOD_29_OnResponePlayerArenaFightList:
                _29_OnResponePlayerArenaFightList(IS);
                break;
            case PlayerClientMethod.METHOD_30_OnUpdateArenaRankInfo:
                _30_OnUpdateArenaRankInfo(IS);
                break;
            case PlayerClientMethod.METHOD_31_OnArenaBattleResult:
                _31_OnArenaBattleResult(IS);
                break;
            case PlayerClientMethod.METHOD_32_OnResponePlayerArenaTopFollowID:
                _32_OnResponePlayerArenaTopFollowID(IS);
                break;
            case PlayerClientMethod.METHOD_33_SetLogLevel:
                _33_SetLogLevel(IS);
                break;
            // Both Test indices reach Player.Test. Index 34 passes one Int32 and index 35 passes
            // two, which picks the overload.
            case PlayerClientMethod.METHOD_34_Test:
                _34_Test(IS);
                break;
            case PlayerClientMethod.METHOD_35_Test:
                _35_Test(IS);
                break;
            case PlayerClientMethod.METHOD_36_PrintPos:
                _36_PrintPos(IS);
                break;
            case PlayerClientMethod.METHOD_37_PingStat:
                _37_PingStat(IS);
                break;
            case PlayerClientMethod.METHOD_38_SetCamera:
                _38_SetCamera(IS);
                break;
            case PlayerClientMethod.METHOD_39_SetCamera1:
                _39_SetCamera1(IS);
                break;
            case PlayerClientMethod.METHOD_40_SetCamera2:
                _40_SetCamera2(IS);
                break;
            case PlayerClientMethod.METHOD_41_SetCamera3:
                _41_SetCamera3(IS);
                break;
            case PlayerClientMethod.METHOD_42_SetCamera4:
                _42_SetCamera4(IS);
                break;
            case PlayerClientMethod.METHOD_43_DisplayGrid:
                _43_DisplayGrid(IS);
                break;
            case PlayerClientMethod.METHOD_44_DisplayBlock:
                _44_DisplayBlock(IS);
                break;
            case PlayerClientMethod.METHOD_45_DisplayPath:
                _45_DisplayPath(IS);
                break;
            case PlayerClientMethod.METHOD_46_TimeScale:
                _46_TimeScale(IS);
                break;
            case PlayerClientMethod.METHOD_47_OnUseExpCard:
                _47_OnUseExpCard(IS);
                break;
            case PlayerClientMethod.METHOD_48_OnChat:
                _48_OnChat(IS);
                break;
            case PlayerClientMethod.METHOD_49_OnPlayerBuyItems:
                _49_OnPlayerBuyItems(IS);
                break;
            case PlayerClientMethod.METHOD_50_OnResponePlayerHotReward:
                _50_OnResponePlayerHotReward(IS);
                break;
            case PlayerClientMethod.METHOD_51_ResponePlayerBuyExpItem:
                _51_ResponePlayerBuyExpItem(IS);
                break;
            case PlayerClientMethod.METHOD_52_OnActivityBattleResult:
                _52_OnActivityBattleResult(IS);
                break;
            case PlayerClientMethod.METHOD_53_OnResponeActivityBattleFinish:
                _53_OnResponeActivityBattleFinish(IS);
                break;
            case PlayerClientMethod.METHOD_54_OnStoreSpaceFightResult:
                _54_OnStoreSpaceFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_55_OnResponePlayerFightResult:
                _55_OnResponePlayerFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_56_OnResponePlayerRewardItem:
                _56_OnResponePlayerRewardItem(IS);
                break;
            case PlayerClientMethod.METHOD_57_OnPlayerReceiveCraftItems:
                _57_OnPlayerReceiveCraftItems(IS);
                break;
            case PlayerClientMethod.METHOD_58_OnResponePlayerHangShowResult:
                _58_OnResponePlayerHangShowResult(IS);
                break;
            case PlayerClientMethod.METHOD_59_OnResponePlayerStartHang:
                _59_OnResponePlayerStartHang(IS);
                break;
            case PlayerClientMethod.METHOD_60_OnResponePlayerReveiveHangResult:
                _60_OnResponePlayerReveiveHangResult(IS);
                break;
            case PlayerClientMethod.METHOD_61_OnResponePalyerEnterHangShowSpace:
                _61_OnResponePalyerEnterHangShowSpace(IS);
                break;
            case PlayerClientMethod.METHOD_62_OnResponePalyerReveiveEventReward:
                _62_OnResponePalyerReveiveEventReward(IS);
                break;
            case PlayerClientMethod.METHOD_63_OnResponePlayerRewardTaskOK:
                _63_OnResponePlayerRewardTaskOK(IS);
                break;
            case PlayerClientMethod.METHOD_64_OnNotifyPlayerBroadMessage:
                _64_OnNotifyPlayerBroadMessage(IS);
                break;
            case PlayerClientMethod.METHOD_65_OnResponePlayerMentalInfo:
                _65_OnResponePlayerMentalInfo(IS);
                break;
            case PlayerClientMethod.METHOD_66_OnResponePlayerMentalRobList:
                _66_OnResponePlayerMentalRobList(IS);
                break;
            case PlayerClientMethod.METHOD_67_OnResponeEnterMentalRobSpace:
                _67_OnResponeEnterMentalRobSpace(IS);
                break;
            case PlayerClientMethod.METHOD_68_OnResponeMentalFightResult:
                _68_OnResponeMentalFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_69_OnResponeMentalComposeSuccess:
                _69_OnResponeMentalComposeSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_70_OnResponeMentalStrengthSuccess:
                _70_OnResponeMentalStrengthSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_71_OnResponeMentalMeltSuccess:
                _71_OnResponeMentalMeltSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_72_OnResponeMentalCollectResult:
                _72_OnResponeMentalCollectResult(IS);
                break;
            case PlayerClientMethod.METHOD_73_OnResponePlayerEquipInfo:
                _73_OnResponePlayerEquipInfo(IS);
                break;
            case PlayerClientMethod.METHOD_74_OnResponeEquipComposeSuccess:
                _74_OnResponeEquipComposeSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_75_OnResponeEquipStrengthSuccess:
                _75_OnResponeEquipStrengthSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_76_OnResponeEquipStarSuccess:
                _76_OnResponeEquipStarSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_77_OnResponeEquipUpgradeSuccess:
                _77_OnResponeEquipUpgradeSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_78_OnResponeEquipMeltSuccess:
                _78_OnResponeEquipMeltSuccess(IS);
                break;
            case PlayerClientMethod.METHOD_79_OnResponePlayerOneKeyEquipOk:
                _79_OnResponePlayerOneKeyEquipOk(IS);
                break;
            case PlayerClientMethod.METHOD_80_OnResponePlayerLevelRankList:
                _80_OnResponePlayerLevelRankList(IS);
                break;
            case PlayerClientMethod.METHOD_81_OnResponePlayerSpaceRankList:
                _81_OnResponePlayerSpaceRankList(IS);
                break;
            case PlayerClientMethod.METHOD_82_OnResponePlayerTotalFightRankList:
                _82_OnResponePlayerTotalFightRankList(IS);
                break;
            case PlayerClientMethod.METHOD_83_OnResponePlayerSingleFightRankList:
                _83_OnResponePlayerSingleFightRankList(IS);
                break;
            case PlayerClientMethod.METHOD_84_OnResponePlayerCraftRankList:
                _84_OnResponePlayerCraftRankList(IS);
                break;
            case PlayerClientMethod.METHOD_85_OnResponePlayerPopularRankList:
                _85_OnResponePlayerPopularRankList(IS);
                break;
            case PlayerClientMethod.METHOD_86_OnResponePlayerRoundFightRankList:
                _86_OnResponePlayerRoundFightRankList(IS);
                break;
            case PlayerClientMethod.METHOD_87_OnResponePlayerWudaoFightRankList:
                _87_OnResponePlayerWudaoFightRankList(IS);
                break;
            case PlayerClientMethod.METHOD_88_OnResponePlayerTurntableRankList:
                _88_OnResponePlayerTurntableRankList(IS);
                break;
            case PlayerClientMethod.METHOD_89_OnResponePlayerWulinDetailRankList:
                _89_OnResponePlayerWulinDetailRankList(IS);
                break;
            case PlayerClientMethod.METHOD_90_OnResponePlayerWulinMasterRankList:
                _90_OnResponePlayerWulinMasterRankList(IS);
                break;
            case PlayerClientMethod.METHOD_91_OnResponePlayerFactionRankList:
                _91_OnResponePlayerFactionRankList(IS);
                break;
            case PlayerClientMethod.METHOD_92_OnResponePlayerFactionDonateResult:
                _92_OnResponePlayerFactionDonateResult(IS);
                break;
            case PlayerClientMethod.METHOD_93_OnResponePlayerFactionSpaceRankList:
                _93_OnResponePlayerFactionSpaceRankList(IS);
                break;
            case PlayerClientMethod.METHOD_94_OnResponePlayerRechargeRankList:
                _94_OnResponePlayerRechargeRankList(IS);
                break;
            case PlayerClientMethod.METHOD_95_OnResponePlayerFactionTimeRefresh:
                _95_OnResponePlayerFactionTimeRefresh(IS);
                break;
            case PlayerClientMethod.METHOD_96_OnRobotLoginEnd:
                _96_OnRobotLoginEnd(IS);
                break;
            case PlayerClientMethod.METHOD_97_OnRobotCreateDataEnd:
                _97_OnRobotCreateDataEnd(IS);
                break;
            case PlayerClientMethod.METHOD_98_OnCraftSweepResult:
                _98_OnCraftSweepResult(IS);
                break;
            case PlayerClientMethod.METHOD_99_OnResponePlayerAllEmailItems:
                _99_OnResponePlayerAllEmailItems(IS);
                break;
            case PlayerClientMethod.METHOD_100_OnResponeEnterMSpace:
                _100_OnResponeEnterMSpace(IS);
                break;
            case PlayerClientMethod.METHOD_101_OnNotifyMSpaceRTData:
                _101_OnNotifyMSpaceRTData(IS);
                break;
            // Indices 101 and 102 share a handler name but read lists of different element types.
            // That picks a different Player overload for each.
            case PlayerClientMethod.METHOD_102_OnNotifyMSpaceRTData:
                _102_OnNotifyMSpaceRTData(IS);
                break;
            case PlayerClientMethod.METHOD_103_OnNotifyExitMSpace:
                _103_OnNotifyExitMSpace(IS);
                break;
            case PlayerClientMethod.METHOD_104_OnResponePlayerSuggestFriend:
                _104_OnResponePlayerSuggestFriend(IS);
                break;
            case PlayerClientMethod.METHOD_105_OnResponePlayerFindFriend:
                _105_OnResponePlayerFindFriend(IS);
                break;
            case PlayerClientMethod.METHOD_106_OnResponePlayerLookupHeroList:
                _106_OnResponePlayerLookupHeroList(IS);
                break;
            case PlayerClientMethod.METHOD_107_OnResponePlayerSimplePlayerData:
                _107_OnResponePlayerSimplePlayerData(IS);
                break;
            case PlayerClientMethod.METHOD_108_OnResponeGiftBag:
                _108_OnResponeGiftBag(IS);
                break;
            case PlayerClientMethod.METHOD_109_OnResponePlayerEnterStronghold:
                _109_OnResponePlayerEnterStronghold(IS);
                break;
            case PlayerClientMethod.METHOD_110_OnResponePlayerStrongholdGeneralOfType:
                _110_OnResponePlayerStrongholdGeneralOfType(IS);
                break;
            case PlayerClientMethod.METHOD_111_OnResponePlayerStrongholdFightList:
                _111_OnResponePlayerStrongholdFightList(IS);
                break;
            case PlayerClientMethod.METHOD_112_OnResponePlayerEnterStrongholdSpace:
                _112_OnResponePlayerEnterStrongholdSpace(IS);
                break;
            case PlayerClientMethod.METHOD_113_OnResponePlayerSetDefenseOk:
                _113_OnResponePlayerSetDefenseOk(IS);
                break;
            case PlayerClientMethod.METHOD_114_OnResponePlayerHandleFightResult:
                _114_OnResponePlayerHandleFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_115_OnNotifyStrongholdRobbed:
                _115_OnNotifyStrongholdRobbed(IS);
                break;
            case PlayerClientMethod.METHOD_116_OnResponePlayerReceiveNowReward:
                _116_OnResponePlayerReceiveNowReward(IS);
                break;
            case PlayerClientMethod.METHOD_117_OnResponePlayerReqGetOppnentServant:
                _117_OnResponePlayerReqGetOppnentServant(IS);
                break;
            case PlayerClientMethod.METHOD_118_OnResponePlayerAbandonStronghold:
                _118_OnResponePlayerAbandonStronghold(IS);
                break;
            case PlayerClientMethod.METHOD_119_OnResponePlayerGetStrongholdInfo:
                _119_OnResponePlayerGetStrongholdInfo(IS);
                break;
            case PlayerClientMethod.METHOD_120_OnResponePlayerStrongholdReward:
                _120_OnResponePlayerStrongholdReward(IS);
                break;
            case PlayerClientMethod.METHOD_121_OnResponePlayerStrongholdSimpleMessage:
                _121_OnResponePlayerStrongholdSimpleMessage(IS);
                break;
            case PlayerClientMethod.METHOD_122_OnResponePlayerStrongholdNewWalfare:
                _122_OnResponePlayerStrongholdNewWalfare(IS);
                break;
            case PlayerClientMethod.METHOD_123_OnResponePlayerStrongholdTimeReached:
                _123_OnResponePlayerStrongholdTimeReached(IS);
                break;
            case PlayerClientMethod.METHOD_124_OnResponePlayerStrongholdChanged:
                _124_OnResponePlayerStrongholdChanged(IS);
                break;
            case PlayerClientMethod.METHOD_125_OnResponePlayerFightHeroMessage:
                _125_OnResponePlayerFightHeroMessage(IS);
                break;
            case PlayerClientMethod.METHOD_126_OnResponePlayerOfflineMessage:
                _126_OnResponePlayerOfflineMessage(IS);
                break;
            case PlayerClientMethod.METHOD_127_OnResponePlayerOfflinePersonalMessage:
                _127_OnResponePlayerOfflinePersonalMessage(IS);
                break;
            case PlayerClientMethod.METHOD_128_OnResponePlayerChatBannedOk:
                _128_OnResponePlayerChatBannedOk(IS);
                break;
            case PlayerClientMethod.METHOD_129_OnResponePlayerTeamFightRefreshOk:
                _129_OnResponePlayerTeamFightRefreshOk(IS);
                break;
            case PlayerClientMethod.METHOD_130_PlayerResponeGodLargessGlod:
                _130_PlayerResponeGodLargessGlod(IS);
                break;
            case PlayerClientMethod.METHOD_131_PlayerResponePlayerLeftHalfRewardCount:
                _131_PlayerResponePlayerLeftHalfRewardCount(IS);
                break;
            case PlayerClientMethod.METHOD_132_PlayerResponeTotalGrowthPlanCount:
                _132_PlayerResponeTotalGrowthPlanCount(IS);
                break;
            case PlayerClientMethod.METHOD_133_PlayerResponeTotalRechargeBuyCount:
                _133_PlayerResponeTotalRechargeBuyCount(IS);
                break;
            case PlayerClientMethod.METHOD_134_OnResponePlayerQiYuTask:
                _134_OnResponePlayerQiYuTask(IS);
                break;
            case PlayerClientMethod.METHOD_135_OnResponePlayerRefreshQiYuTask:
                _135_OnResponePlayerRefreshQiYuTask(IS);
                break;
            case PlayerClientMethod.METHOD_136_OnResponePlayerDaTiResult:
                _136_OnResponePlayerDaTiResult(IS);
                break;
            case PlayerClientMethod.METHOD_137_OnResponePlayerGetWenQuXingInfo:
                _137_OnResponePlayerGetWenQuXingInfo(IS);
                break;
            case PlayerClientMethod.METHOD_138_OnResponePlayerGetWenQuXingPrize:
                _138_OnResponePlayerGetWenQuXingPrize(IS);
                break;
            case PlayerClientMethod.METHOD_139_OnNotifyWenQuXingAppear:
                _139_OnNotifyWenQuXingAppear(IS);
                break;
            case PlayerClientMethod.METHOD_140_OnNotifyWenQuXingDisappear:
                _140_OnNotifyWenQuXingDisappear(IS);
                break;
            case PlayerClientMethod.METHOD_141_OnResponePlayerFinishQiYuTask:
                _141_OnResponePlayerFinishQiYuTask(IS);
                break;
            case PlayerClientMethod.METHOD_142_OnResponePlayerQiYuGuidePrize:
                _142_OnResponePlayerQiYuGuidePrize(IS);
                break;
            case PlayerClientMethod.METHOD_143_OnResponePlayerQiYuNpcReward:
                _143_OnResponePlayerQiYuNpcReward(IS);
                break;
            case PlayerClientMethod.METHOD_144_OnResponeWuDaoSiteChallenge:
                _144_OnResponeWuDaoSiteChallenge(IS);
                break;
            case PlayerClientMethod.METHOD_145_OnResponeGiftRewardItemList:
                _145_OnResponeGiftRewardItemList(IS);
                break;
            case PlayerClientMethod.METHOD_146_OnResponeWudaoScreenReward:
                _146_OnResponeWudaoScreenReward(IS);
                break;
            case PlayerClientMethod.METHOD_147_NotifyPersonalMessage:
                _147_NotifyPersonalMessage(IS);
                break;
            case PlayerClientMethod.METHOD_148_OnResponePlayerServerStartTime:
                _148_OnResponePlayerServerStartTime(IS);
                break;
            case PlayerClientMethod.METHOD_149_OnResponeChargeList:
                _149_OnResponeChargeList(IS);
                break;
            case PlayerClientMethod.METHOD_150_OnResponePlayerRoundFightSelfMessage:
                _150_OnResponePlayerRoundFightSelfMessage(IS);
                break;
            case PlayerClientMethod.METHOD_151_OnResponePlayerRoundFightResult:
                _151_OnResponePlayerRoundFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_152_OnResponePlayerRoundFightHeroList:
                _152_OnResponePlayerRoundFightHeroList(IS);
                break;
            case PlayerClientMethod.METHOD_153_OnResponeActionHeader:
                _153_OnResponeActionHeader(IS);
                break;
            case PlayerClientMethod.METHOD_154_OnResponeActionConfig:
                _154_OnResponeActionConfig(IS);
                break;
            case PlayerClientMethod.METHOD_155_OnResponeTurnableConfig:
                _155_OnResponeTurnableConfig(IS);
                break;
            case PlayerClientMethod.METHOD_156_OnResponeTurnable:
                _156_OnResponeTurnable(IS);
                break;
            case PlayerClientMethod.METHOD_157_OnResponeExchangeConfig:
                _157_OnResponeExchangeConfig(IS);
                break;
            case PlayerClientMethod.METHOD_158_OnResponeSingleChargeRewardConfig:
                _158_OnResponeSingleChargeRewardConfig(IS);
                break;
            case PlayerClientMethod.METHOD_159_OnResponeDayConsumeRewardConfig:
                _159_OnResponeDayConsumeRewardConfig(IS);
                break;
            case PlayerClientMethod.METHOD_160_OnResponeAccumulateActionConfig:
                _160_OnResponeAccumulateActionConfig(IS);
                break;
            case PlayerClientMethod.METHOD_161_OnResponeLevelLimitChargeGiftConfig:
                _161_OnResponeLevelLimitChargeGiftConfig(IS);
                break;
            case PlayerClientMethod.METHOD_162_OnResponePlayerActivityRankData:
                _162_OnResponePlayerActivityRankData(IS);
                break;
            case PlayerClientMethod.METHOD_163_OnResponePlayerDoubleRewardData:
                _163_OnResponePlayerDoubleRewardData(IS);
                break;
            case PlayerClientMethod.METHOD_164_OnResponePlayerRechargeShopData:
                _164_OnResponePlayerRechargeShopData(IS);
                break;
            case PlayerClientMethod.METHOD_165_OnResponePlayerActivityDailyRecharge:
                _165_OnResponePlayerActivityDailyRecharge(IS);
                break;
            case PlayerClientMethod.METHOD_166_OnResponePlayerRechargeFestivalData:
                _166_OnResponePlayerRechargeFestivalData(IS);
                break;
            case PlayerClientMethod.METHOD_167_OnResWorldBossData:
                _167_OnResWorldBossData(IS);
                break;
            case PlayerClientMethod.METHOD_168_OnResPkWorldBoss:
                _168_OnResPkWorldBoss(IS);
                break;
            case PlayerClientMethod.METHOD_169_OnResPkWorldBossResult:
                _169_OnResPkWorldBossResult(IS);
                break;
            case PlayerClientMethod.METHOD_170_OnResWorldBossBuyCDTime:
                _170_OnResWorldBossBuyCDTime(IS);
                break;
            case PlayerClientMethod.METHOD_171_NotifyWorldBossHarmMessage:
                _171_NotifyWorldBossHarmMessage(IS);
                break;
            case PlayerClientMethod.METHOD_172_NotifyWBossExploitRankMessage:
                _172_NotifyWBossExploitRankMessage(IS);
                break;
            case PlayerClientMethod.METHOD_173_NotifyWBossOnceMaxHarmRankMessage:
                _173_NotifyWBossOnceMaxHarmRankMessage(IS);
                break;
            case PlayerClientMethod.METHOD_174_OnResWBossExploitRankList:
                _174_OnResWBossExploitRankList(IS);
                break;
            case PlayerClientMethod.METHOD_175_OnResWBossOnceMaxHarmRankList:
                _175_OnResWBossOnceMaxHarmRankList(IS);
                break;
            case PlayerClientMethod.METHOD_176_OnResponeWulinDetailID:
                _176_OnResponeWulinDetailID(IS);
                break;
            case PlayerClientMethod.METHOD_177_OnResponePlayerFindFaction:
                _177_OnResponePlayerFindFaction(IS);
                break;
            case PlayerClientMethod.METHOD_178_OnResponePlayerFactionList:
                _178_OnResponePlayerFactionList(IS);
                break;
            case PlayerClientMethod.METHOD_179_OnResponePlayerFactionOfPlayerID:
                _179_OnResponePlayerFactionOfPlayerID(IS);
                break;
            case PlayerClientMethod.METHOD_180_OnResponePlayerFactionMemberList:
                _180_OnResponePlayerFactionMemberList(IS);
                break;
            case PlayerClientMethod.METHOD_181_OnResponePlayerFactionApplyList:
                _181_OnResponePlayerFactionApplyList(IS);
                break;
            case PlayerClientMethod.METHOD_182_OnResponePlayerFactionInviteList:
                _182_OnResponePlayerFactionInviteList(IS);
                break;
            case PlayerClientMethod.METHOD_183_OnResponePlayerFactionTodayDonate:
                _183_OnResponePlayerFactionTodayDonate(IS);
                break;
            case PlayerClientMethod.METHOD_184_OnResponePlayerFactionOk:
                _184_OnResponePlayerFactionOk(IS);
                break;
            case PlayerClientMethod.METHOD_185_OnResponePlayerFactionAgreeOk:
                _185_OnResponePlayerFactionAgreeOk(IS);
                break;
            case PlayerClientMethod.METHOD_186_OnResponePlayerFactionSpaceEnemies:
                _186_OnResponePlayerFactionSpaceEnemies(IS);
                break;
            case PlayerClientMethod.METHOD_187_OnResponePlayerFactionSpaceRankList:
                _187_OnResponePlayerFactionSpaceRankList(IS);
                break;
            case PlayerClientMethod.METHOD_188_OnResponePlayerFactionContribution:
                _188_OnResponePlayerFactionContribution(IS);
                break;
            case PlayerClientMethod.METHOD_189_OnResponePlayerFactionFightError:
                _189_OnResponePlayerFactionFightError(IS);
                break;
            case PlayerClientMethod.METHOD_190_OnResponeExchangeHeroChipOk:
                _190_OnResponeExchangeHeroChipOk(IS);
                break;
            case PlayerClientMethod.METHOD_191_OnResponeHongbao:
                _191_OnResponeHongbao(IS);
                break;
            case PlayerClientMethod.METHOD_192_OnResponeSwordFightHeroMessage:
                _192_OnResponeSwordFightHeroMessage(IS);
                break;
            case PlayerClientMethod.METHOD_193_OnResponeEnterSwordFightHero:
                _193_OnResponeEnterSwordFightHero(IS);
                break;
            case PlayerClientMethod.METHOD_194_OnResponeSwordFightResult:
                _194_OnResponeSwordFightResult(IS);
                break;
            case PlayerClientMethod.METHOD_195_OnResponePlayerSwordFightHeroCountMax:
                _195_OnResponePlayerSwordFightHeroCountMax(IS);
                break;
            case PlayerClientMethod.METHOD_196_OnResponePlayerSwordFightReward:
                _196_OnResponePlayerSwordFightReward(IS);
                break;
            case PlayerClientMethod.METHOD_197_OnResponeExecLuaScriptResult:
                _197_OnResponeExecLuaScriptResult(IS);
                break;
            case PlayerClientMethod.METHOD_198_SendTalingData:
                _198_SendTalingData(IS);
                break;
            case PlayerClientMethod.METHOD_199_OnResponePlayerCornucopiaData:
                _199_OnResponePlayerCornucopiaData(IS);
                break;
            case PlayerClientMethod.METHOD_200_OnResponePlayerCornucopiaMoney:
                _200_OnResponePlayerCornucopiaMoney(IS);
                break;
            case PlayerClientMethod.METHOD_201_OnResponePlayerCornucopiaRankList:
                _201_OnResponePlayerCornucopiaRankList(IS);
                break;
            // Indices not listed above go to the base class with the stream still unread, so the
            // base implementation is responsible for consuming any arguments they carry.
            default:
                base.OnMessage(funcIdx, IS);
                break;
        }
    }

    /// <summary>
    /// Reads a UInt32 space ID, a position vector and an Int32 model ID, in that order. Only the
    /// space ID appears in the log text.
    /// </summary>
    void _0_OnEnterSpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        ViVector3 pos = new ViVector3();
        // The vector is passed by ref, so the entity receives whatever value the serializer leaves
        // in pos.
        ViVector3Serializer.Read(IS, ref pos);
        System.Int32 modelId;
        Int32Serializer.Read(IS, out modelId);

        // Logging requires exact equality with SERVANT, so any other level, higher or lower, skips
        // it. The entity call below runs either way.
        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnEnterSpace: " + spaceID.ToString());
        }
        
        // The Player is called only after every argument has been read, so it always receives
        // fully decoded values and never sees a partly read call.
        _entity.OnEnterSpace(spaceID, pos, modelId);
    }
    
    /// <summary>
    /// Takes a single UInt32 argument. The warning includes it as decimal text, so space 12 logs as
    /// OnExitSpace: 12.
    /// </summary>
    void _1_OnExitSpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnExitSpace: " + spaceID.ToString());
        }
        
        _entity.OnExitSpace(spaceID);
    }
    
    /// <summary>
    /// List variant of adding blocked doors. The out overload of Int32Serializer produces a whole
    /// list, and passing a List picks the Player overload that takes many door IDs.
    /// </summary>
    void _2_OnAddBlockDoor(ViIStream IS)
    {
        List<System.Int32> blockDoorIDs = new List<System.Int32>();
        // Because the argument is out, the variable holds the list the serializer assigned by the
        // time Read returns, and that list is what the entity receives.
        Int32Serializer.Read(IS, out blockDoorIDs);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnAddBlockDoor");
        }
        
        _entity.OnAddBlockDoor(blockDoorIDs);
    }
    
    /// <summary>
    /// Same list read and log gate as the list add handler, but the list goes to OnDelBlockDoor
    /// instead.
    /// </summary>
    void _3_OnDelBlockDoor(ViIStream IS)
    {
        List<System.Int32> blockDoorIDs = new List<System.Int32>();
        Int32Serializer.Read(IS, out blockDoorIDs);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnDelBlockDoor");
        }
        
        _entity.OnDelBlockDoor(blockDoorIDs);
    }
    
    /// <summary>
    /// Single-ID variant of adding a blocked door. Its warning text is identical to the list
    /// variant's, so the log alone cannot tell the two apart.
    /// </summary>
    void _4_OnAddBlockDoor(ViIStream IS)
    {
        System.Int32 blockDoorID;
        Int32Serializer.Read(IS, out blockDoorID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnAddBlockDoor");
        }
        
        _entity.OnAddBlockDoor(blockDoorID);
    }
    
    /// <summary>
    /// Single-ID removal. It pairs with the single-ID add handler in the same way that the two list
    /// handlers pair with each other.
    /// </summary>
    void _5_OnDelBlockDoor(ViIStream IS)
    {
        System.Int32 blockDoorID;
        Int32Serializer.Read(IS, out blockDoorID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnDelBlockDoor");
        }
        
        _entity.OnDelBlockDoor(blockDoorID);
    }
    
    /// <summary>
    /// Reads one UInt32 movie ID, logs it with its value, and starts that movie on the entity.
    /// </summary>
    void _6_StartMovie(ViIStream IS)
    {
        System.UInt32 movieId;
        UInt32Serializer.Read(IS, out movieId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("StartMovie: " + movieId.ToString());
        }
        
        _entity.StartMovie(movieId);
    }
    
    /// <summary>
    /// Consumes nothing from IS. The stream parameter is there only because OnMessage calls every
    /// handler with the same signature.
    /// </summary>
    void _7_EndMovie(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("EndMovie");
        }
        
        _entity.EndMovie();
    }
    
    /// <summary>
    /// Reads one UInt32 trigger ID. The deactivate handler that follows reads the same single field
    /// and logs it the same way.
    /// </summary>
    void _8_ActiveAreaTrigger(ViIStream IS)
    {
        System.UInt32 triggerId;
        UInt32Serializer.Read(IS, out triggerId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("ActiveAreaTrigger: " + triggerId.ToString());
        }
        
        _entity.ActiveAreaTrigger(triggerId);
    }
    
    /// <summary>
    /// Counterpart of the activate handler. Its only difference is the Player method it calls.
    /// </summary>
    void _9_DeactiveAreaTrigger(ViIStream IS)
    {
        System.UInt32 triggerId;
        UInt32Serializer.Read(IS, out triggerId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("DeactiveAreaTrigger: " + triggerId.ToString());
        }
        
        _entity.DeactiveAreaTrigger(triggerId);
    }
    
    /// <summary>
    /// Reads two UInt64 IDs, NPC first and then target. Both have the same type, so only the order
    /// on the wire tells them apart; swapping the reads would still parse but would exchange the
    /// roles.
    /// </summary>
    void _10_UpdateNPCFocus(ViIStream IS)
    {
        System.UInt64 npcID;
        UInt64Serializer.Read(IS, out npcID);
        System.UInt64 targetID;
        UInt64Serializer.Read(IS, out targetID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("UpdateNPCFocus");
        }
        
        _entity.UpdateNPCFocus(npcID, targetID);
    }
    
    /// <summary>
    /// Reads a position vector, then a single-precision float speed. The vector uses the ref
    /// overload, the float uses out.
    /// </summary>
    void _11_OnDash(ViIStream IS)
    {
        ViVector3 pos = new ViVector3();
        ViVector3Serializer.Read(IS, ref pos);
        System.Single speed;
        FloatSerializer.Read(IS, out speed);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnDash");
        }
        
        _entity.OnDash(pos, speed);
    }

    /// <summary>
    /// Reads the group ID as a signed Int32, followed by a destination vector. The AddNPC handlers,
    /// by contrast, read group IDs as unsigned UInt32.
    /// </summary>
    void _12_OnAddGroupNPC(ViIStream IS)
    {
        System.Int32 npcGroupID;
        Int32Serializer.Read(IS, out npcGroupID);
        ViVector3 dest = new ViVector3();
        ViVector3Serializer.Read(IS, ref dest);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnAddGroupNPC");
        }
        
        _entity.OnAddGroupNPC(npcGroupID, dest);
    }
    
    /// <summary>
    /// One-argument form of AddNPC. It reads only an NPC ID and logs it.
    /// </summary>
    void _13_AddNPC(ViIStream IS)
    {
        System.UInt32 npcID;
        UInt32Serializer.Read(IS, out npcID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("AddNPC: " + npcID.ToString());
        }
        
        _entity.AddNPC(npcID);
    }
    
    /// <summary>
    /// Reads the group ID and then the NPC ID, and the log joins them with a comma. For example,
    /// group 3 and NPC 7 log as AddNPC: 3, 7.
    /// </summary>
    void _14_AddNPC(ViIStream IS)
    {
        System.UInt32 npcGroupID;
        UInt32Serializer.Read(IS, out npcGroupID);
        System.UInt32 npcID;
        UInt32Serializer.Read(IS, out npcID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("AddNPC: " + npcGroupID.ToString() + ", " + npcID.ToString());
        }
        
        _entity.AddNPC(npcGroupID, npcID);
    }
    
    /// <summary>
    /// Puts a space ID in front of the two values read by the two-argument variant. That gives
    /// three UInt32 reads, in space, group, NPC order.
    /// </summary>
    void _15_AddNPC(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        System.UInt32 npcGroupID;
        UInt32Serializer.Read(IS, out npcGroupID);
        System.UInt32 npcID;
        UInt32Serializer.Read(IS, out npcID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             // With space 1, group 3 and NPC 7, the warning reads AddNPC: 1, 3, 7. This follows
             // the same order as the reads.
             Hay.ViLog.LogWarning("AddNPC: " + spaceID.ToString() + ", " + npcGroupID.ToString() + ", " + npcID.ToString());
        }
        
        _entity.AddNPC(spaceID, npcGroupID, npcID);
    }
    
    /// <summary>
    /// Reads a space ID, then a list of NPC property records. Handlers 18 and 20 read the same
    /// layout and differ only in the Player method they call.
    /// </summary>
    void _16_OnAddNPC(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        List<SpaceNPCProperty> npcPropertys = new List<SpaceNPCProperty>();
        SpaceNPCPropertySerializer.Read(IS, out npcPropertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnAddNPC");
        }
        
        _entity.OnAddNPC(spaceID, npcPropertys);
    }
    
    /// <summary>
    /// Reads the NPC ID, then a list of reward item records, and passes both on. The list comes
    /// from the out overload of RewardItemsSerializer.
    /// </summary>
    void _17_OnLootItem(ViIStream IS)
    {
        System.UInt32 npcId;
        UInt32Serializer.Read(IS, out npcId);
        List<RewardItems> items = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out items);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnLootItem");
        }
        
        _entity.OnLootItem(npcId, items);
    }
    
    /// <summary>
    /// Same space-plus-NPC-list layout as handler 16. Passing a list here, instead of the position
    /// and model of handler 0, picks the other OnEnterSpace overload.
    /// </summary>
    void _18_OnEnterSpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        List<SpaceNPCProperty> npcPropertys = new List<SpaceNPCProperty>();
        SpaceNPCPropertySerializer.Read(IS, out npcPropertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnEnterSpace");
        }
        
        _entity.OnEnterSpace(spaceID, npcPropertys);
    }
    
    /// <summary>
    /// Reads a target ID, the target's hero list and a single skill list. Handler 67 reads the same
    /// three parts, and handler 144 reads them with a 64-bit target.
    /// </summary>
    void _19_OnEnterArenaSpace(ViIStream IS)
    {
        System.UInt32 targetId;
        UInt32Serializer.Read(IS, out targetId);
        List<ServantInPlayerProperty> targetHero = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out targetHero);
        FriendSkillList targetServantSkill = new FriendSkillList();
        // The skill list is read as one value through the ref overload, unlike the hero list
        // before it, which uses the out list overload.
        FriendSkillListSerializer.Read(IS, ref targetServantSkill);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnEnterArenaSpace");
        }
        
        _entity.OnEnterArenaSpace(targetId, targetHero, targetServantSkill);
    }
    
    /// <summary>
    /// Same layout as handlers 16 and 18, with the data delivered to OnEnterBattleSpace.
    /// </summary>
    void _20_OnEnterBattleSpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        List<SpaceNPCProperty> npcPropertys = new List<SpaceNPCProperty>();
        SpaceNPCPropertySerializer.Read(IS, out npcPropertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnEnterBattleSpace");
        }
        
        _entity.OnEnterBattleSpace(spaceID, npcPropertys);
    }
    
    /// <summary>
    /// Reads two lists after the space ID, NPC properties first and then heroes. Both use out, so
    /// each variable ends up holding the list the serializer produced.
    /// </summary>
    void _21_OnEnterActivitySpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        List<SpaceNPCProperty> npcPropertys = new List<SpaceNPCProperty>();
        SpaceNPCPropertySerializer.Read(IS, out npcPropertys);
        List<ServantInPlayerProperty> heros = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out heros);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnEnterActivitySpace");
        }
        
        _entity.OnEnterActivitySpace(spaceID, npcPropertys, heros);
    }
    
    /// <summary>
    /// Reads a single UInt32 space ID. The log line carries only the handler name, not the ID.
    /// </summary>
    void _22_OnArenaBattle(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnArenaBattle");
        }
        
        _entity.OnArenaBattle(spaceID);
    }
    
    /// <summary>
    /// Reads the spell ID as a signed Int32 and passes it on unchanged.
    /// </summary>
    void _23_DoOwnSpell(ViIStream IS)
    {
        System.Int32 spellid;
        Int32Serializer.Read(IS, out spellid);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("DoOwnSpell");
        }
        
        _entity.DoOwnSpell(spellid);
    }
    
    /// <summary>
    /// Reads one ClearSpaceResultProperty through the ref overload. Handler 25 uses the out
    /// overload of the same serializer to read a list instead.
    /// </summary>
    void _24_OnClearSpace(ViIStream IS)
    {
        ClearSpaceResultProperty result = new ClearSpaceResultProperty();
        ClearSpaceResultPropertySerializer.Read(IS, ref result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnClearSpace");
        }
        
        _entity.OnClearSpace(result);
    }
    
    /// <summary>
    /// Reads the hero level, then a list of drops, then a list of clear results. The three reads
    /// must stay in this order to line up with the stream.
    /// </summary>
    void _25_OnSpaceSweepResult(ViIStream IS)
    {
        System.UInt32 heroLevel;
        UInt32Serializer.Read(IS, out heroLevel);
        List<RewardItems> dropPorppertys = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out dropPorppertys);
        List<ClearSpaceResultProperty> results = new List<ClearSpaceResultProperty>();
        ClearSpaceResultPropertySerializer.Read(IS, out results);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnSpaceSweepResult");
        }
        
        _entity.OnSpaceSweepResult(heroLevel, dropPorppertys, results);
    }
    
    /// <summary>
    /// Reads the caster ID and then the buff ID, both UInt32. Since they share a type, their order
    /// is the only thing that separates them.
    /// </summary>
    void _26_AddBuff(ViIStream IS)
    {
        System.UInt32 casterId;
        UInt32Serializer.Read(IS, out casterId);
        System.UInt32 buffId;
        UInt32Serializer.Read(IS, out buffId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("AddBuff");
        }
        
        _entity.AddBuff(casterId, buffId);
    }
    
    /// <summary>
    /// Reads propType, casterId and a signed value. Handler 28 reads the identical layout and
    /// differs only in calling SetValue instead of ModValue.
    /// </summary>
    void _27_ModValue(ViIStream IS)
    {
        System.UInt32 propType;
        UInt32Serializer.Read(IS, out propType);
        System.UInt32 casterId;
        UInt32Serializer.Read(IS, out casterId);
        System.Int32 value;
        // The value is signed, so negative amounts pass through, while the two IDs before it are
        // unsigned.
        Int32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("ModValue");
        }
        
        _entity.ModValue(propType, casterId, value);
    }
    
    /// <summary>
    /// Uses the same three fields as ModValue, in the same order, but hands them to SetValue.
    /// </summary>
    void _28_SetValue(ViIStream IS)
    {
        System.UInt32 propType;
        UInt32Serializer.Read(IS, out propType);
        System.UInt32 casterId;
        UInt32Serializer.Read(IS, out casterId);
        System.Int32 value;
        Int32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetValue");
        }
        
        _entity.SetValue(propType, casterId, value);
    }
    
    /// <summary>
    /// Reads one list of arena rank records. Handler 30 reads the identical list type and reaches a
    /// different Player method.
    /// </summary>
    void _29_OnResponePlayerArenaFightList(ViIStream IS)
    {
        List<ArenaRankProperty> infos = new List<ArenaRankProperty>();
        ArenaRankPropertySerializer.Read(IS, out infos);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerArenaFightList");
        }
        
        _entity.OnResponePlayerArenaFightList(infos);
    }
    
    /// <summary>
    /// Same list read as handler 29, delivered to OnUpdateArenaRankInfo.
    /// </summary>
    void _30_OnUpdateArenaRankInfo(ViIStream IS)
    {
        List<ArenaRankProperty> infos = new List<ArenaRankProperty>();
        ArenaRankPropertySerializer.Read(IS, out infos);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnUpdateArenaRankInfo");
        }
        
        _entity.OnUpdateArenaRankInfo(infos);
    }
    
    /// <summary>
    /// Reads one ArenaBattleResultProperty through the ref overload and forwards it.
    /// </summary>
    void _31_OnArenaBattleResult(ViIStream IS)
    {
        ArenaBattleResultProperty battleResult = new ArenaBattleResultProperty();
        ArenaBattleResultPropertySerializer.Read(IS, ref battleResult);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnArenaBattleResult");
        }
        
        _entity.OnArenaBattleResult(battleResult);
    }
    
    /// <summary>
    /// Reads one UInt32 ID and forwards it. The warning names the call but not the ID.
    /// </summary>
    void _32_OnResponePlayerArenaTopFollowID(ViIStream IS)
    {
        System.UInt32 id;
        UInt32Serializer.Read(IS, out id);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerArenaTopFollowID");
        }
        
        _entity.OnResponePlayerArenaTopFollowID(id);
    }
    
    /// <summary>
    /// Reads a log level as Int32 and hands it to the entity. The gate in this handler is checked
    /// before that call, so its warning follows the level in force when the message arrived.
    /// </summary>
    void _33_SetLogLevel(ViIStream IS)
    {
        System.Int32 logLevel;
        Int32Serializer.Read(IS, out logLevel);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetLogLevel");
        }
        
        _entity.SetLogLevel(logLevel);
    }
    
    /// <summary>
    /// One-argument Test. It reads a single Int32, and the argument count picks the Player
    /// overload.
    /// </summary>
    void _34_Test(ViIStream IS)
    {
        System.Int32 arg1;
        Int32Serializer.Read(IS, out arg1);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("Test");
        }
        
        _entity.Test(arg1);
    }
    
    /// <summary>
    /// Two-argument Test that reads two Int32 values in order. Its warning text is the same as the
    /// one-argument form's.
    /// </summary>
    void _35_Test(ViIStream IS)
    {
        System.Int32 arg1;
        Int32Serializer.Read(IS, out arg1);
        System.Int32 arg2;
        Int32Serializer.Read(IS, out arg2);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("Test");
        }
        
        _entity.Test(arg1, arg2);
    }
    
    /// <summary>
    /// Takes no arguments. The call goes to the entity with nothing read from IS.
    /// </summary>
    void _36_PrintPos(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PrintPos");
        }
        
        _entity.PrintPos();
    }
    
    /// <summary>
    /// Also takes no arguments. Only the log gate runs before the entity call.
    /// </summary>
    void _37_PingStat(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PingStat");
        }
        
        _entity.PingStat();
    }
    
    /// <summary>
    /// Reads four single-precision floats as arg1 to arg4 and passes them in the same positions.
    /// </summary>
    void _38_SetCamera(ViIStream IS)
    {
        System.Single arg1;
        FloatSerializer.Read(IS, out arg1);
        System.Single arg2;
        FloatSerializer.Read(IS, out arg2);
        System.Single arg3;
        FloatSerializer.Read(IS, out arg3);
        System.Single arg4;
        FloatSerializer.Read(IS, out arg4);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetCamera");
        }
        
        _entity.SetCamera(arg1, arg2, arg3, arg4);
    }
    
    /// <summary>
    /// The numbered camera handlers 39 to 42 each read one float and differ only in which SetCamera
    /// method they call.
    /// </summary>
    void _39_SetCamera1(ViIStream IS)
    {
        System.Single arg1;
        FloatSerializer.Read(IS, out arg1);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetCamera1");
        }
        
        _entity.SetCamera1(arg1);
    }
    
    /// <summary>
    /// One float goes to SetCamera2. The layout is identical to that of the neighbouring numbered
    /// camera handlers.
    /// </summary>
    void _40_SetCamera2(ViIStream IS)
    {
        System.Single arg1;
        FloatSerializer.Read(IS, out arg1);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetCamera2");
        }
        
        _entity.SetCamera2(arg1);
    }
    
    /// <summary>
    /// One float goes to SetCamera3.
    /// </summary>
    void _41_SetCamera3(ViIStream IS)
    {
        System.Single arg1;
        FloatSerializer.Read(IS, out arg1);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetCamera3");
        }
        
        _entity.SetCamera3(arg1);
    }
    
    /// <summary>
    /// One float goes to SetCamera4.
    /// </summary>
    void _42_SetCamera4(ViIStream IS)
    {
        System.Single arg1;
        FloatSerializer.Read(IS, out arg1);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SetCamera4");
        }
        
        _entity.SetCamera4(arg1);
    }
    
    /// <summary>
    /// Reads one UInt32 value. DisplayBlock and DisplayPath read the same single field.
    /// </summary>
    void _43_DisplayGrid(ViIStream IS)
    {
        System.UInt32 value;
        UInt32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("DisplayGrid");
        }
        
        _entity.DisplayGrid(value);
    }
    
    /// <summary>
    /// Reads one UInt32 value for DisplayBlock.
    /// </summary>
    void _44_DisplayBlock(ViIStream IS)
    {
        System.UInt32 value;
        UInt32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("DisplayBlock");
        }
        
        _entity.DisplayBlock(value);
    }
    
    /// <summary>
    /// Reads one UInt32 value for DisplayPath.
    /// </summary>
    void _45_DisplayPath(ViIStream IS)
    {
        System.UInt32 value;
        UInt32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("DisplayPath");
        }
        
        _entity.DisplayPath(value);
    }
    
    /// <summary>
    /// The time scale arrives as a signed Int32, not a float, so only whole values can be sent.
    /// </summary>
    void _46_TimeScale(ViIStream IS)
    {
        System.Int32 value;
        Int32Serializer.Read(IS, out value);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("TimeScale");
        }
        
        _entity.TimeScale(value);
    }
    
    /// <summary>
    /// Reads five UInt32 values in a fixed order: hero, item, current level, current exp, added
    /// exp. All share one type, so a change in order on either side would go unnoticed by the
    /// reads.
    /// </summary>
    void _47_OnUseExpCard(ViIStream IS)
    {
        System.UInt32 heroID;
        UInt32Serializer.Read(IS, out heroID);
        System.UInt32 itemId;
        UInt32Serializer.Read(IS, out itemId);
        System.UInt32 curLevel;
        UInt32Serializer.Read(IS, out curLevel);
        System.UInt32 curExp;
        UInt32Serializer.Read(IS, out curExp);
        System.UInt32 addExp;
        UInt32Serializer.Read(IS, out addExp);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnUseExpCard");
        }
        
        _entity.OnUseExpCard(heroID, itemId, curLevel, curExp, addExp);
    }
    
    /// <summary>
    /// Reads one ChatProperty by ref. Handlers 126 and 127 read lists of the same type.
    /// </summary>
    void _48_OnChat(ViIStream IS)
    {
        ChatProperty message = new ChatProperty();
        ChatPropertySerializer.Read(IS, ref message);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnChat");
        }
        
        _entity.OnChat(message);
    }
    
    /// <summary>
    /// Reads the reward as a list of Int32 values, not as reward item records.
    /// </summary>
    void _49_OnPlayerBuyItems(ViIStream IS)
    {
        List<System.Int32> reward = new List<System.Int32>();
        Int32Serializer.Read(IS, out reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnPlayerBuyItems");
        }
        
        _entity.OnPlayerBuyItems(reward);
    }
    
    /// <summary>
    /// Reads a single RewardItems value through the ref overload, unlike the many handlers that
    /// read RewardItems lists through out.
    /// </summary>
    void _50_OnResponePlayerHotReward(ViIStream IS)
    {
        RewardItems reward = new RewardItems();
        RewardItemsSerializer.Read(IS, ref reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerHotReward");
        }
        
        _entity.OnResponePlayerHotReward(reward);
    }
    
    /// <summary>
    /// Takes no arguments and reads nothing from IS.
    /// </summary>
    void _51_ResponePlayerBuyExpItem(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("ResponePlayerBuyExpItem");
        }
        
        _entity.ResponePlayerBuyExpItem();
    }
    
    /// <summary>
    /// Reads a structured result first and then a star count. The star count is an unsigned byte,
    /// so its range is 0 to 255.
    /// </summary>
    void _52_OnActivityBattleResult(ViIStream IS)
    {
        ActivityBattleResult result = new ActivityBattleResult();
        ActivityBattleResultSerializer.Read(IS, ref result);
        System.Byte starCount;
        UInt8Serializer.Read(IS, out starCount);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnActivityBattleResult");
        }
        
        _entity.OnActivityBattleResult(result, starCount);
    }
    
    /// <summary>
    /// Takes no arguments. Only the log gate runs before the call.
    /// </summary>
    void _53_OnResponeActivityBattleFinish(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeActivityBattleFinish");
        }
        
        _entity.OnResponeActivityBattleFinish();
    }
    
    /// <summary>
    /// Reads a clear-space result and then a byte star count. This is the same pair of types as
    /// handler 52, apart from the result record.
    /// </summary>
    void _54_OnStoreSpaceFightResult(ViIStream IS)
    {
        ClearSpaceResultProperty result = new ClearSpaceResultProperty();
        ClearSpaceResultPropertySerializer.Read(IS, ref result);
        System.Byte starCount;
        UInt8Serializer.Read(IS, out starCount);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnStoreSpaceFightResult");
        }
        
        _entity.OnStoreSpaceFightResult(result, starCount);
    }
    
    /// <summary>
    /// Reads one CraftBattleResult by ref and forwards it.
    /// </summary>
    void _55_OnResponePlayerFightResult(ViIStream IS)
    {
        CraftBattleResult result = new CraftBattleResult();
        CraftBattleResultSerializer.Read(IS, ref result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFightResult");
        }
        
        _entity.OnResponePlayerFightResult(result);
    }
    
    /// <summary>
    /// Reads a UInt32 status and passes it through. This handler does not check the value itself.
    /// </summary>
    void _56_OnResponePlayerRewardItem(ViIStream IS)
    {
        System.UInt32 status;
        UInt32Serializer.Read(IS, out status);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRewardItem");
        }
        
        _entity.OnResponePlayerRewardItem(status);
    }
    
    /// <summary>
    /// Reads a list of reward items and forwards it as received.
    /// </summary>
    void _57_OnPlayerReceiveCraftItems(ViIStream IS)
    {
        List<RewardItems> reward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnPlayerReceiveCraftItems");
        }
        
        _entity.OnPlayerReceiveCraftItems(reward);
    }
    
    /// <summary>
    /// Reads one HangRewardItem by ref. Handler 60 reads the same type.
    /// </summary>
    void _58_OnResponePlayerHangShowResult(ViIStream IS)
    {
        HangRewardItem result = new HangRewardItem();
        HangRewardItemSerializer.Read(IS, ref result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerHangShowResult");
        }
        
        _entity.OnResponePlayerHangShowResult(result);
    }
    
    /// <summary>
    /// Reads a UInt32 status. It follows the same single-status pattern as handlers 56 and 63.
    /// </summary>
    void _59_OnResponePlayerStartHang(ViIStream IS)
    {
        System.UInt32 status;
        UInt32Serializer.Read(IS, out status);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStartHang");
        }
        
        _entity.OnResponePlayerStartHang(status);
    }
    
    /// <summary>
    /// Reads the same HangRewardItem layout as handler 58 but calls a different Player method.
    /// </summary>
    void _60_OnResponePlayerReveiveHangResult(ViIStream IS)
    {
        HangRewardItem result = new HangRewardItem();
        HangRewardItemSerializer.Read(IS, ref result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerReveiveHangResult");
        }
        
        _entity.OnResponePlayerReveiveHangResult(result);
    }
    
    /// <summary>
    /// Reads a UInt32 space ID, then a list of NPC IDs as signed Int32 values.
    /// </summary>
    void _61_OnResponePalyerEnterHangShowSpace(ViIStream IS)
    {
        System.UInt32 spaceId;
        UInt32Serializer.Read(IS, out spaceId);
        List<System.Int32> npcIds = new List<System.Int32>();
        Int32Serializer.Read(IS, out npcIds);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePalyerEnterHangShowSpace");
        }
        
        _entity.OnResponePalyerEnterHangShowSpace(spaceId, npcIds);
    }
    
    /// <summary>
    /// Reads one reward item list and forwards it.
    /// </summary>
    void _62_OnResponePalyerReveiveEventReward(ViIStream IS)
    {
        List<RewardItems> reward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePalyerReveiveEventReward");
        }
        
        _entity.OnResponePalyerReveiveEventReward(reward);
    }
    
    /// <summary>
    /// Reads a single UInt32 status and forwards it.
    /// </summary>
    void _63_OnResponePlayerRewardTaskOK(ViIStream IS)
    {
        System.UInt32 status;
        UInt32Serializer.Read(IS, out status);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRewardTaskOK");
        }
        
        _entity.OnResponePlayerRewardTaskOK(status);
    }
    
    /// <summary>
    /// Reads one NoticeMessage by ref. Handler 147 reads the same type for a different Player
    /// method.
    /// </summary>
    void _64_OnNotifyPlayerBroadMessage(ViIStream IS)
    {
        NoticeMessage message = new NoticeMessage();
        NoticeMessageSerializer.Read(IS, ref message);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyPlayerBroadMessage");
        }
        
        _entity.OnNotifyPlayerBroadMessage(message);
    }
    
    /// <summary>
    /// Reads a byte count, limited to 0 to 255, and then a UInt64. They are passed in the same
    /// order.
    /// </summary>
    void _65_OnResponePlayerMentalInfo(ViIStream IS)
    {
        System.Byte count;
        UInt8Serializer.Read(IS, out count);
        System.UInt64 embededs;
        UInt64Serializer.Read(IS, out embededs);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerMentalInfo");
        }
        
        _entity.OnResponePlayerMentalInfo(count, embededs);
    }
    
    /// <summary>
    /// Reads a list of RobFightPlayer records through the out overload.
    /// </summary>
    void _66_OnResponePlayerMentalRobList(ViIStream IS)
    {
        List<RobFightPlayer> targets = new List<RobFightPlayer>();
        RobFightPlayerSerializer.Read(IS, out targets);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerMentalRobList");
        }
        
        _entity.OnResponePlayerMentalRobList(targets);
    }
    
    /// <summary>
    /// Same three-part layout as handler 19: a UInt32 target, the hero list, then the skill list.
    /// </summary>
    void _67_OnResponeEnterMentalRobSpace(ViIStream IS)
    {
        System.UInt32 targetId;
        UInt32Serializer.Read(IS, out targetId);
        List<ServantInPlayerProperty> targetHero = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out targetHero);
        FriendSkillList targetServantSkill = new FriendSkillList();
        FriendSkillListSerializer.Read(IS, ref targetServantSkill);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEnterMentalRobSpace");
        }
        
        _entity.OnResponeEnterMentalRobSpace(targetId, targetHero, targetServantSkill);
    }
    
    /// <summary>
    /// Reads one RobFightResult by ref.
    /// </summary>
    void _68_OnResponeMentalFightResult(ViIStream IS)
    {
        RobFightResult result = new RobFightResult();
        RobFightResultSerializer.Read(IS, ref result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeMentalFightResult");
        }
        
        _entity.OnResponeMentalFightResult(result);
    }
    
    /// <summary>
    /// Reads one UInt32 item value. Handler 70 reads the same single field.
    /// </summary>
    void _69_OnResponeMentalComposeSuccess(ViIStream IS)
    {
        System.UInt32 mentolItem;
        UInt32Serializer.Read(IS, out mentolItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeMentalComposeSuccess");
        }
        
        _entity.OnResponeMentalComposeSuccess(mentolItem);
    }
    
    /// <summary>
    /// Reads the same single UInt32 as handler 69, delivered to the strength method.
    /// </summary>
    void _70_OnResponeMentalStrengthSuccess(ViIStream IS)
    {
        System.UInt32 mentolItem;
        UInt32Serializer.Read(IS, out mentolItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeMentalStrengthSuccess");
        }
        
        _entity.OnResponeMentalStrengthSuccess(mentolItem);
    }
    
    /// <summary>
    /// Takes no arguments. The entity call carries no data.
    /// </summary>
    void _71_OnResponeMentalMeltSuccess(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeMentalMeltSuccess");
        }
        
        _entity.OnResponeMentalMeltSuccess();
    }
    
    /// <summary>
    /// Reads a reward item list and forwards it.
    /// </summary>
    void _72_OnResponeMentalCollectResult(ViIStream IS)
    {
        List<RewardItems> reward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeMentalCollectResult");
        }
        
        _entity.OnResponeMentalCollectResult(reward);
    }
    
    /// <summary>
    /// The equip ID here is UInt64, while the equip result handlers that follow read their item as
    /// UInt32.
    /// </summary>
    void _73_OnResponePlayerEquipInfo(ViIStream IS)
    {
        System.UInt64 equipId;
        UInt64Serializer.Read(IS, out equipId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerEquipInfo");
        }
        
        _entity.OnResponePlayerEquipInfo(equipId);
    }
    
    /// <summary>
    /// Reads one UInt32 equip item. Handlers 75 to 77 share this exact layout.
    /// </summary>
    void _74_OnResponeEquipComposeSuccess(ViIStream IS)
    {
        System.UInt32 equipItem;
        UInt32Serializer.Read(IS, out equipItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEquipComposeSuccess");
        }
        
        _entity.OnResponeEquipComposeSuccess(equipItem);
    }
    
    /// <summary>
    /// Same single UInt32 as handler 74, passed to the strength method.
    /// </summary>
    void _75_OnResponeEquipStrengthSuccess(ViIStream IS)
    {
        System.UInt32 equipItem;
        UInt32Serializer.Read(IS, out equipItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEquipStrengthSuccess");
        }
        
        _entity.OnResponeEquipStrengthSuccess(equipItem);
    }
    
    /// <summary>
    /// Same single UInt32, passed to the star method.
    /// </summary>
    void _76_OnResponeEquipStarSuccess(ViIStream IS)
    {
        System.UInt32 equipItem;
        UInt32Serializer.Read(IS, out equipItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEquipStarSuccess");
        }
        
        _entity.OnResponeEquipStarSuccess(equipItem);
    }
    
    /// <summary>
    /// Same single UInt32, passed to the upgrade method.
    /// </summary>
    void _77_OnResponeEquipUpgradeSuccess(ViIStream IS)
    {
        System.UInt32 equipItem;
        UInt32Serializer.Read(IS, out equipItem);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEquipUpgradeSuccess");
        }
        
        _entity.OnResponeEquipUpgradeSuccess(equipItem);
    }
    
    /// <summary>
    /// Takes no arguments, like the mental melt handler.
    /// </summary>
    void _78_OnResponeEquipMeltSuccess(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEquipMeltSuccess");
        }
        
        _entity.OnResponeEquipMeltSuccess();
    }
    
    /// <summary>
    /// Takes no arguments. Nothing is read before the entity call.
    /// </summary>
    void _79_OnResponePlayerOneKeyEquipOk(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerOneKeyEquipOk");
        }
        
        _entity.OnResponePlayerOneKeyEquipOk();
    }
    
    /// <summary>
    /// Reads a signed selfRank first and then the rank entries. The same two-step layout repeats
    /// across the rank list handlers, with only the element type changing.
    /// </summary>
    void _80_OnResponePlayerLevelRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<LevelRankProperty> ranks = new List<LevelRankProperty>();
        LevelRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerLevelRankList");
        }
        
        _entity.OnResponePlayerLevelRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of SpaceRankProperty records.
    /// </summary>
    void _81_OnResponePlayerSpaceRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<SpaceRankProperty> ranks = new List<SpaceRankProperty>();
        SpaceRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSpaceRankList");
        }
        
        _entity.OnResponePlayerSpaceRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of TotalFightRankProperty records.
    /// </summary>
    void _82_OnResponePlayerTotalFightRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<TotalFightRankProperty> ranks = new List<TotalFightRankProperty>();
        TotalFightRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerTotalFightRankList");
        }
        
        _entity.OnResponePlayerTotalFightRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of SingleFightRankProperty records.
    /// </summary>
    void _83_OnResponePlayerSingleFightRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<SingleFightRankProperty> ranks = new List<SingleFightRankProperty>();
        SingleFightRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSingleFightRankList");
        }
        
        _entity.OnResponePlayerSingleFightRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of CraftRankProperty records.
    /// </summary>
    void _84_OnResponePlayerCraftRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<CraftRankProperty> ranks = new List<CraftRankProperty>();
        CraftRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerCraftRankList");
        }
        
        _entity.OnResponePlayerCraftRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of PopularRankProperty records.
    /// </summary>
    void _85_OnResponePlayerPopularRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<PopularRankProperty> ranks = new List<PopularRankProperty>();
        PopularRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerPopularRankList");
        }
        
        _entity.OnResponePlayerPopularRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of RoundFightRankProperty records.
    /// </summary>
    void _86_OnResponePlayerRoundFightRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<RoundFightRankProperty> ranks = new List<RoundFightRankProperty>();
        RoundFightRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRoundFightRankList");
        }
        
        _entity.OnResponePlayerRoundFightRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a selfRank and a list of WudaoFightRankProperty records.
    /// </summary>
    void _87_OnResponePlayerWudaoFightRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<WudaoFightRankProperty> ranks = new List<WudaoFightRankProperty>();
        WudaoFightRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerWudaoFightRankList");
        }
        
        _entity.OnResponePlayerWudaoFightRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a selfRank and a list of TurntableRankProperty records.
    /// </summary>
    void _88_OnResponePlayerTurntableRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<TurntableRankProperty> ranks = new List<TurntableRankProperty>();
        TurntableRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerTurntableRankList");
        }
        
        _entity.OnResponePlayerTurntableRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a selfRank and a list of WulinDetailRankProperty records.
    /// </summary>
    void _89_OnResponePlayerWulinDetailRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<WulinDetailRankProperty> ranks = new List<WulinDetailRankProperty>();
        WulinDetailRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerWulinDetailRankList");
        }
        
        _entity.OnResponePlayerWulinDetailRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a selfRank and a list of WulinMasterRankProperty records.
    /// </summary>
    void _90_OnResponePlayerWulinMasterRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<WulinMasterRankProperty> ranks = new List<WulinMasterRankProperty>();
        WulinMasterRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerWulinMasterRankList");
        }
        
        _entity.OnResponePlayerWulinMasterRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a selfRank and a list of FactionRankProperty records. Handler 178 reads the same
    /// element type as its first list.
    /// </summary>
    void _91_OnResponePlayerFactionRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<FactionRankProperty> ranks = new List<FactionRankProperty>();
        FactionRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionRankList");
        }
        
        _entity.OnResponePlayerFactionRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a byte status, then two signed Int32 totals, monthly first and then daily, in that
    /// order.
    /// </summary>
    void _92_OnResponePlayerFactionDonateResult(ViIStream IS)
    {
        System.Byte status;
        UInt8Serializer.Read(IS, out status);
        System.Int32 monthdonate;
        Int32Serializer.Read(IS, out monthdonate);
        System.Int32 todaydonate;
        Int32Serializer.Read(IS, out todaydonate);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionDonateResult");
        }
        
        _entity.OnResponePlayerFactionDonateResult(status, monthdonate, todaydonate);
    }
    
    /// <summary>
    /// The element type here is FactionScoreRankProperty. Handler 187, despite a similar name,
    /// reads a UInt32 index and FactionSpaceRankProperty records.
    /// </summary>
    void _93_OnResponePlayerFactionSpaceRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<FactionScoreRankProperty> ranks = new List<FactionScoreRankProperty>();
        FactionScoreRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionSpaceRankList");
        }
        
        _entity.OnResponePlayerFactionSpaceRankList(selfRank, ranks);
    }

    /// <summary>
    /// Reads a selfRank and a list of RechargeRankProperty records.
    /// </summary>
    void _94_OnResponePlayerRechargeRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<RechargeRankProperty> ranks = new List<RechargeRankProperty>();
        RechargeRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRechargeRankList");
        }
        
        _entity.OnResponePlayerRechargeRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _95_OnResponePlayerFactionTimeRefresh(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionTimeRefresh");
        }
        
        _entity.OnResponePlayerFactionTimeRefresh();
    }
    
    /// <summary>
    /// Takes no arguments. Handler 97 follows the same empty shape.
    /// </summary>
    void _96_OnRobotLoginEnd(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnRobotLoginEnd");
        }
        
        _entity.OnRobotLoginEnd();
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _97_OnRobotCreateDataEnd(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnRobotCreateDataEnd");
        }
        
        _entity.OnRobotCreateDataEnd();
    }
    
    /// <summary>
    /// The list comes first and the Int32 sweep count comes after it. That reverses the count-first
    /// order used by the rank handlers, so the two reads must not be swapped.
    /// </summary>
    void _98_OnCraftSweepResult(ViIStream IS)
    {
        List<ClearSpaceResultProperty> result = new List<ClearSpaceResultProperty>();
        ClearSpaceResultPropertySerializer.Read(IS, out result);
        System.Int32 sweepTimes;
        Int32Serializer.Read(IS, out sweepTimes);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnCraftSweepResult");
        }
        
        _entity.OnCraftSweepResult(result, sweepTimes);
    }
    
    /// <summary>
    /// Reads a list of reward item records and forwards it.
    /// </summary>
    void _99_OnResponePlayerAllEmailItems(ViIStream IS)
    {
        List<RewardItems> itemPropertys = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out itemPropertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerAllEmailItems");
        }
        
        _entity.OnResponePlayerAllEmailItems(itemPropertys);
    }
    
    /// <summary>
    /// Reads a UInt32 space ID and then a UInt32 player ID.
    /// </summary>
    void _100_OnResponeEnterMSpace(ViIStream IS)
    {
        System.UInt32 spaceID;
        UInt32Serializer.Read(IS, out spaceID);
        System.UInt32 playerId;
        UInt32Serializer.Read(IS, out playerId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEnterMSpace");
        }
        
        _entity.OnResponeEnterMSpace(spaceID, playerId);
    }
    
    /// <summary>
    /// Reads a list of MSpacePlayerProperty records. That element type picks one of the two
    /// OnNotifyMSpaceRTData overloads.
    /// </summary>
    void _101_OnNotifyMSpaceRTData(ViIStream IS)
    {
        List<MSpacePlayerProperty> players = new List<MSpacePlayerProperty>();
        MSpacePlayerPropertySerializer.Read(IS, out players);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyMSpaceRTData");
        }
        
        _entity.OnNotifyMSpaceRTData(players);
    }
    
    /// <summary>
    /// Reads a list of MSpaceSwordsmanInfo records. The other element type picks the second
    /// overload of the same Player method.
    /// </summary>
    void _102_OnNotifyMSpaceRTData(ViIStream IS)
    {
        List<MSpaceSwordsmanInfo> swordsmans = new List<MSpaceSwordsmanInfo>();
        MSpaceSwordsmanInfoSerializer.Read(IS, out swordsmans);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyMSpaceRTData");
        }
        
        _entity.OnNotifyMSpaceRTData(swordsmans);
    }
    
    /// <summary>
    /// Reads a list of UInt64 values and passes it whole.
    /// </summary>
    void _103_OnNotifyExitMSpace(ViIStream IS)
    {
        List<System.UInt64> players = new List<System.UInt64>();
        UInt64Serializer.Read(IS, out players);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyExitMSpace");
        }
        
        _entity.OnNotifyExitMSpace(players);
    }
    
    /// <summary>
    /// Reads a list of FriendRelationProperty records.
    /// </summary>
    void _104_OnResponePlayerSuggestFriend(ViIStream IS)
    {
        List<FriendRelationProperty> friends = new List<FriendRelationProperty>();
        FriendRelationPropertySerializer.Read(IS, out friends);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSuggestFriend");
        }
        
        _entity.OnResponePlayerSuggestFriend(friends);
    }
    
    /// <summary>
    /// Reads a list of FindFriendProperty records. This is a different element type from the
    /// suggested-friend handler above.
    /// </summary>
    void _105_OnResponePlayerFindFriend(ViIStream IS)
    {
        List<FindFriendProperty> friends = new List<FindFriendProperty>();
        FindFriendPropertySerializer.Read(IS, out friends);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFindFriend");
        }
        
        _entity.OnResponePlayerFindFriend(friends);
    }
    
    /// <summary>
    /// Reads a hero list and then a skill list, without the leading target ID that handlers 19 and
    /// 67 read.
    /// </summary>
    void _106_OnResponePlayerLookupHeroList(ViIStream IS)
    {
        List<ServantInPlayerProperty> heroList = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out heroList);
        FriendSkillList heroSkillList = new FriendSkillList();
        FriendSkillListSerializer.Read(IS, ref heroSkillList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerLookupHeroList");
        }
        
        _entity.OnResponePlayerLookupHeroList(heroList, heroSkillList);
    }
    
    /// <summary>
    /// Reads one SimplePlayerProperty by ref and forwards it.
    /// </summary>
    void _107_OnResponePlayerSimplePlayerData(ViIStream IS)
    {
        SimplePlayerProperty _simplePlayer = new SimplePlayerProperty();
        SimplePlayerPropertySerializer.Read(IS, ref _simplePlayer);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSimplePlayerData");
        }
        
        _entity.OnResponePlayerSimplePlayerData(_simplePlayer);
    }
    
    /// <summary>
    /// Reads a list of BattleDropProperty records.
    /// </summary>
    void _108_OnResponeGiftBag(ViIStream IS)
    {
        List<BattleDropProperty> dropItems = new List<BattleDropProperty>();
        BattleDropPropertySerializer.Read(IS, out dropItems);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeGiftBag");
        }
        
        _entity.OnResponeGiftBag(dropItems);
    }
    
    /// <summary>
    /// Reads one OfflineStrongHoldProperty by ref. Handlers 116 and 118 read the same single type,
    /// and handler 120 reads a list of it.
    /// </summary>
    void _109_OnResponePlayerEnterStronghold(ViIStream IS)
    {
        OfflineStrongHoldProperty property = new OfflineStrongHoldProperty();
        OfflineStrongHoldPropertySerializer.Read(IS, ref property);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerEnterStronghold");
        }
        
        _entity.OnResponePlayerEnterStronghold(property);
    }
    
    /// <summary>
    /// Reads three parts in order: general records, player stronghold records, then one
    /// ExtraStrongholdInfo by ref.
    /// </summary>
    void _110_OnResponePlayerStrongholdGeneralOfType(ViIStream IS)
    {
        List<StrongholdGerneralProperty> generalArray = new List<StrongholdGerneralProperty>();
        StrongholdGerneralPropertySerializer.Read(IS, out generalArray);
        List<StrongholdProperty> playerArray = new List<StrongholdProperty>();
        StrongholdPropertySerializer.Read(IS, out playerArray);
        ExtraStrongholdInfo extraInfo = new ExtraStrongholdInfo();
        ExtraStrongholdInfoSerializer.Read(IS, ref extraInfo);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdGeneralOfType");
        }
        
        _entity.OnResponePlayerStrongholdGeneralOfType(generalArray, playerArray, extraInfo);
    }
    
    /// <summary>
    /// Reads one list of StrongholdProperty records. Handler 124 reads a single StrongholdProperty
    /// by ref.
    /// </summary>
    void _111_OnResponePlayerStrongholdFightList(ViIStream IS)
    {
        List<StrongholdProperty> playerArray = new List<StrongholdProperty>();
        StrongholdPropertySerializer.Read(IS, out playerArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdFightList");
        }
        
        _entity.OnResponePlayerStrongholdFightList(playerArray);
    }
    
    /// <summary>
    /// Reads the hero list and the skill list only. There is no target ID in front of them.
    /// </summary>
    void _112_OnResponePlayerEnterStrongholdSpace(ViIStream IS)
    {
        List<ServantInPlayerProperty> targetHero = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out targetHero);
        FriendSkillList targetServantSkill = new FriendSkillList();
        FriendSkillListSerializer.Read(IS, ref targetServantSkill);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerEnterStrongholdSpace");
        }
        
        _entity.OnResponePlayerEnterStrongholdSpace(targetHero, targetServantSkill);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _113_OnResponePlayerSetDefenseOk(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSetDefenseOk");
        }
        
        _entity.OnResponePlayerSetDefenseOk();
    }
    
    /// <summary>
    /// Reads two unsigned bytes, a hero count and a star count, each limited to 0 to 255, then a
    /// reward list.
    /// </summary>
    void _114_OnResponePlayerHandleFightResult(ViIStream IS)
    {
        System.Byte recoverHeroCount;
        UInt8Serializer.Read(IS, out recoverHeroCount);
        System.Byte starCount;
        UInt8Serializer.Read(IS, out starCount);
        List<RewardItems> rewardItems = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewardItems);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerHandleFightResult");
        }
        
        _entity.OnResponePlayerHandleFightResult(recoverHeroCount, starCount, rewardItems);
    }
    
    /// <summary>
    /// Reads a byte reason and then a UInt32 index, in that order.
    /// </summary>
    void _115_OnNotifyStrongholdRobbed(ViIStream IS)
    {
        System.Byte reason;
        UInt8Serializer.Read(IS, out reason);
        System.UInt32 index;
        UInt32Serializer.Read(IS, out index);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyStrongholdRobbed");
        }
        
        _entity.OnNotifyStrongholdRobbed(reason, index);
    }
    
    /// <summary>
    /// Reads the same single OfflineStrongHoldProperty as handler 109.
    /// </summary>
    void _116_OnResponePlayerReceiveNowReward(ViIStream IS)
    {
        OfflineStrongHoldProperty nowReward = new OfflineStrongHoldProperty();
        OfflineStrongHoldPropertySerializer.Read(IS, ref nowReward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerReceiveNowReward");
        }
        
        _entity.OnResponePlayerReceiveNowReward(nowReward);
    }
    
    /// <summary>
    /// Reads a UInt64 player ID, then that player's hero list.
    /// </summary>
    void _117_OnResponePlayerReqGetOppnentServant(ViIStream IS)
    {
        System.UInt64 playerID;
        UInt64Serializer.Read(IS, out playerID);
        List<ServantInPlayerProperty> playerServantArray = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out playerServantArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerReqGetOppnentServant");
        }
        
        _entity.OnResponePlayerReqGetOppnentServant(playerID, playerServantArray);
    }
    
    /// <summary>
    /// Reads one OfflineStrongHoldProperty by ref and delivers it to
    /// OnResponePlayerAbandonStronghold.
    /// </summary>
    void _118_OnResponePlayerAbandonStronghold(ViIStream IS)
    {
        OfflineStrongHoldProperty reward = new OfflineStrongHoldProperty();
        OfflineStrongHoldPropertySerializer.Read(IS, ref reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerAbandonStronghold");
        }
        
        _entity.OnResponePlayerAbandonStronghold(reward);
    }
    
    /// <summary>
    /// Reads a UInt64 player ID and then a list of StrongholdProperty records.
    /// </summary>
    void _119_OnResponePlayerGetStrongholdInfo(ViIStream IS)
    {
        System.UInt64 playerID;
        UInt64Serializer.Read(IS, out playerID);
        List<StrongholdProperty> StrongArray = new List<StrongholdProperty>();
        StrongholdPropertySerializer.Read(IS, out StrongArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerGetStrongholdInfo");
        }
        
        _entity.OnResponePlayerGetStrongholdInfo(playerID, StrongArray);
    }
    
    /// <summary>
    /// Reads a list of the OfflineStrongHoldProperty type through out, where handlers 109, 116 and
    /// 118 read one by ref.
    /// </summary>
    void _120_OnResponePlayerStrongholdReward(ViIStream IS)
    {
        List<OfflineStrongHoldProperty> rewardArray = new List<OfflineStrongHoldProperty>();
        OfflineStrongHoldPropertySerializer.Read(IS, out rewardArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdReward");
        }
        
        _entity.OnResponePlayerStrongholdReward(rewardArray);
    }
    
    /// <summary>
    /// Reads two lists and then one WulinMasterMessage by ref, all in a fixed sequence.
    /// </summary>
    void _121_OnResponePlayerStrongholdSimpleMessage(ViIStream IS)
    {
        List<StrongholdSimpleMessage> messageArray = new List<StrongholdSimpleMessage>();
        StrongholdSimpleMessageSerializer.Read(IS, out messageArray);
        List<SwordTopRankMessage> swordMessageArray = new List<SwordTopRankMessage>();
        SwordTopRankMessageSerializer.Read(IS, out swordMessageArray);
        WulinMasterMessage wulinTopMessage = new WulinMasterMessage();
        WulinMasterMessageSerializer.Read(IS, ref wulinTopMessage);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdSimpleMessage");
        }
        
        _entity.OnResponePlayerStrongholdSimpleMessage(messageArray, swordMessageArray, wulinTopMessage);
    }
    
    /// <summary>
    /// Reads one unsigned byte and forwards it unchanged.
    /// </summary>
    void _122_OnResponePlayerStrongholdNewWalfare(ViIStream IS)
    {
        System.Byte newWalfare;
        UInt8Serializer.Read(IS, out newWalfare);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdNewWalfare");
        }
        
        _entity.OnResponePlayerStrongholdNewWalfare(newWalfare);
    }
    
    /// <summary>
    /// Reads one UInt32 time value and forwards it. This handler does not check or convert it.
    /// </summary>
    void _123_OnResponePlayerStrongholdTimeReached(ViIStream IS)
    {
        System.UInt32 pastTime;
        UInt32Serializer.Read(IS, out pastTime);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdTimeReached");
        }
        
        _entity.OnResponePlayerStrongholdTimeReached(pastTime);
    }
    
    /// <summary>
    /// Reads one StrongholdProperty by ref, as opposed to the list read by handlers 110, 111 and
    /// 119.
    /// </summary>
    void _124_OnResponePlayerStrongholdChanged(ViIStream IS)
    {
        StrongholdProperty stronghold = new StrongholdProperty();
        StrongholdPropertySerializer.Read(IS, ref stronghold);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerStrongholdChanged");
        }
        
        _entity.OnResponePlayerStrongholdChanged(stronghold);
    }
    
    /// <summary>
    /// Reads the maximum first and then the current count, both UInt32.
    /// </summary>
    void _125_OnResponePlayerFightHeroMessage(ViIStream IS)
    {
        System.UInt32 heroMaxCount;
        UInt32Serializer.Read(IS, out heroMaxCount);
        System.UInt32 heroCount;
        UInt32Serializer.Read(IS, out heroCount);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFightHeroMessage");
        }
        
        _entity.OnResponePlayerFightHeroMessage(heroMaxCount, heroCount);
    }
    
    /// <summary>
    /// Reads a byte channel ID, then a list of chat records for that channel.
    /// </summary>
    void _126_OnResponePlayerOfflineMessage(ViIStream IS)
    {
        System.Byte channelID;
        UInt8Serializer.Read(IS, out channelID);
        List<ChatProperty> messageArray = new List<ChatProperty>();
        ChatPropertySerializer.Read(IS, out messageArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerOfflineMessage");
        }
        
        _entity.OnResponePlayerOfflineMessage(channelID, messageArray);
    }
    
    /// <summary>
    /// Reads only a chat record list, with no leading channel byte.
    /// </summary>
    void _127_OnResponePlayerOfflinePersonalMessage(ViIStream IS)
    {
        List<ChatProperty> messageArray = new List<ChatProperty>();
        ChatPropertySerializer.Read(IS, out messageArray);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerOfflinePersonalMessage");
        }
        
        _entity.OnResponePlayerOfflinePersonalMessage(messageArray);
    }
    
    /// <summary>
    /// Reads the minutes as an unsigned byte, so at most 255 can be sent.
    /// </summary>
    void _128_OnResponePlayerChatBannedOk(ViIStream IS)
    {
        System.Byte minutes;
        UInt8Serializer.Read(IS, out minutes);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerChatBannedOk");
        }
        
        _entity.OnResponePlayerChatBannedOk(minutes);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _129_OnResponePlayerTeamFightRefreshOk(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerTeamFightRefreshOk");
        }
        
        _entity.OnResponePlayerTeamFightRefreshOk();
    }
    
    /// <summary>
    /// Reads one signed Int32 amount.
    /// </summary>
    void _130_PlayerResponeGodLargessGlod(ViIStream IS)
    {
        System.Int32 glod;
        Int32Serializer.Read(IS, out glod);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PlayerResponeGodLargessGlod");
        }
        
        _entity.PlayerResponeGodLargessGlod(glod);
    }
    
    /// <summary>
    /// Reads one signed Int32 count. Handlers 132 and 133 share this layout.
    /// </summary>
    void _131_PlayerResponePlayerLeftHalfRewardCount(ViIStream IS)
    {
        System.Int32 count;
        Int32Serializer.Read(IS, out count);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PlayerResponePlayerLeftHalfRewardCount");
        }
        
        _entity.PlayerResponePlayerLeftHalfRewardCount(count);
    }
    
    /// <summary>
    /// Reads one Int32 count for a different Player method.
    /// </summary>
    void _132_PlayerResponeTotalGrowthPlanCount(ViIStream IS)
    {
        System.Int32 count;
        Int32Serializer.Read(IS, out count);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PlayerResponeTotalGrowthPlanCount");
        }
        
        _entity.PlayerResponeTotalGrowthPlanCount(count);
    }
    
    /// <summary>
    /// Reads one Int32 count for a different Player method.
    /// </summary>
    void _133_PlayerResponeTotalRechargeBuyCount(ViIStream IS)
    {
        System.Int32 count;
        Int32Serializer.Read(IS, out count);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("PlayerResponeTotalRechargeBuyCount");
        }
        
        _entity.PlayerResponeTotalRechargeBuyCount(count);
    }
    
    /// <summary>
    /// Reads one UInt32 task ID. Handlers 135 and 136 also begin with this field.
    /// </summary>
    void _134_OnResponePlayerQiYuTask(ViIStream IS)
    {
        System.UInt32 nTaskID;
        UInt32Serializer.Read(IS, out nTaskID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerQiYuTask");
        }
        
        _entity.OnResponePlayerQiYuTask(nTaskID);
    }
    
    /// <summary>
    /// Reads the same single task ID as handler 134.
    /// </summary>
    void _135_OnResponePlayerRefreshQiYuTask(ViIStream IS)
    {
        System.UInt32 nTaskID;
        UInt32Serializer.Read(IS, out nTaskID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRefreshQiYuTask");
        }
        
        _entity.OnResponePlayerRefreshQiYuTask(nTaskID);
    }
    
    /// <summary>
    /// Reads a task ID, then a reward item list.
    /// </summary>
    void _136_OnResponePlayerDaTiResult(ViIStream IS)
    {
        System.UInt32 nTaskID;
        UInt32Serializer.Read(IS, out nTaskID);
        List<RewardItems> ItemReward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out ItemReward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerDaTiResult");
        }
        
        _entity.OnResponePlayerDaTiResult(nTaskID, ItemReward);
    }
    
    /// <summary>
    /// Reads one UInt64 ID. Handler 139 reads the same field.
    /// </summary>
    void _137_OnResponePlayerGetWenQuXingInfo(ViIStream IS)
    {
        System.UInt64 nTargetFacID;
        UInt64Serializer.Read(IS, out nTargetFacID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerGetWenQuXingInfo");
        }
        
        _entity.OnResponePlayerGetWenQuXingInfo(nTargetFacID);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _138_OnResponePlayerGetWenQuXingPrize(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerGetWenQuXingPrize");
        }
        
        _entity.OnResponePlayerGetWenQuXingPrize();
    }
    
    /// <summary>
    /// Reads the same UInt64 as handler 137 but calls a different Player method.
    /// </summary>
    void _139_OnNotifyWenQuXingAppear(ViIStream IS)
    {
        System.UInt64 nTargetFacID;
        UInt64Serializer.Read(IS, out nTargetFacID);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyWenQuXingAppear");
        }
        
        _entity.OnNotifyWenQuXingAppear(nTargetFacID);
    }
    
    /// <summary>
    /// Takes no arguments. It pairs with handler 139, which carries an ID.
    /// </summary>
    void _140_OnNotifyWenQuXingDisappear(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnNotifyWenQuXingDisappear");
        }
        
        _entity.OnNotifyWenQuXingDisappear();
    }
    
    /// <summary>
    /// Reads one reward item list.
    /// </summary>
    void _141_OnResponePlayerFinishQiYuTask(ViIStream IS)
    {
        List<RewardItems> ItemReward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out ItemReward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFinishQiYuTask");
        }
        
        _entity.OnResponePlayerFinishQiYuTask(ItemReward);
    }
    
    /// <summary>
    /// Reads one reward item list. Handlers 143, 145 and 146 share this layout.
    /// </summary>
    void _142_OnResponePlayerQiYuGuidePrize(ViIStream IS)
    {
        List<RewardItems> rewaedList = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewaedList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerQiYuGuidePrize");
        }
        
        _entity.OnResponePlayerQiYuGuidePrize(rewaedList);
    }
    
    /// <summary>
    /// Reads a reward item list for OnResponePlayerQiYuNpcReward.
    /// </summary>
    void _143_OnResponePlayerQiYuNpcReward(ViIStream IS)
    {
        List<RewardItems> rewaedList = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewaedList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerQiYuNpcReward");
        }
        
        _entity.OnResponePlayerQiYuNpcReward(rewaedList);
    }
    
    /// <summary>
    /// The target here is UInt64, whereas handlers 19 and 67 read a UInt32 target in front of the
    /// same hero and skill lists.
    /// </summary>
    void _144_OnResponeWuDaoSiteChallenge(ViIStream IS)
    {
        System.UInt64 target;
        UInt64Serializer.Read(IS, out target);
        List<ServantInPlayerProperty> targetHero = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out targetHero);
        FriendSkillList targetServantSkill = new FriendSkillList();
        FriendSkillListSerializer.Read(IS, ref targetServantSkill);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeWuDaoSiteChallenge");
        }
        
        _entity.OnResponeWuDaoSiteChallenge(target, targetHero, targetServantSkill);
    }
    
    /// <summary>
    /// Reads a reward item list for OnResponeGiftRewardItemList.
    /// </summary>
    void _145_OnResponeGiftRewardItemList(ViIStream IS)
    {
        List<RewardItems> rewaedList = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewaedList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeGiftRewardItemList");
        }
        
        _entity.OnResponeGiftRewardItemList(rewaedList);
    }
    
    /// <summary>
    /// Reads a reward item list for OnResponeWudaoScreenReward.
    /// </summary>
    void _146_OnResponeWudaoScreenReward(ViIStream IS)
    {
        List<RewardItems> rewaedList = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewaedList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeWudaoScreenReward");
        }
        
        _entity.OnResponeWudaoScreenReward(rewaedList);
    }
    
    /// <summary>
    /// Reads one NoticeMessage, the same type as handler 64.
    /// </summary>
    void _147_NotifyPersonalMessage(ViIStream IS)
    {
        NoticeMessage message = new NoticeMessage();
        NoticeMessageSerializer.Read(IS, ref message);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("NotifyPersonalMessage");
        }
        
        _entity.NotifyPersonalMessage(message);
    }
    
    /// <summary>
    /// Reads a signed 64-bit time value and passes it on unconverted.
    /// </summary>
    void _148_OnResponePlayerServerStartTime(ViIStream IS)
    {
        System.Int64 time;
        Int64Serializer.Read(IS, out time);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerServerStartTime");
        }
        
        _entity.OnResponePlayerServerStartTime(time);
    }
    
    /// <summary>
    /// Reads three strings in order: product list, order ID, signature. The warning includes none
    /// of them.
    /// </summary>
    void _149_OnResponeChargeList(ViIStream IS)
    {
        System.String productList;
        StringSerializer.Read(IS, out productList);
        System.String orderId;
        StringSerializer.Read(IS, out orderId);
        System.String signature;
        StringSerializer.Read(IS, out signature);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeChargeList");
        }
        
        _entity.OnResponeChargeList(productList, orderId, signature);
    }
    
    /// <summary>
    /// Reads one RoundFightTargetMessage by ref. Handler 152 reads the same type after a hero list.
    /// </summary>
    void _150_OnResponePlayerRoundFightSelfMessage(ViIStream IS)
    {
        RoundFightTargetMessage message = new RoundFightTargetMessage();
        RoundFightTargetMessageSerializer.Read(IS, ref message);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRoundFightSelfMessage");
        }
        
        _entity.OnResponePlayerRoundFightSelfMessage(message);
    }
    
    /// <summary>
    /// Reads a reward item list.
    /// </summary>
    void _151_OnResponePlayerRoundFightResult(ViIStream IS)
    {
        List<RewardItems> reward = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRoundFightResult");
        }
        
        _entity.OnResponePlayerRoundFightResult(reward);
    }
    
    /// <summary>
    /// Reads the hero list first and then one RoundFightTargetMessage.
    /// </summary>
    void _152_OnResponePlayerRoundFightHeroList(ViIStream IS)
    {
        List<ServantInPlayerProperty> heroList = new List<ServantInPlayerProperty>();
        ServantInPlayerPropertySerializer.Read(IS, out heroList);
        RoundFightTargetMessage message = new RoundFightTargetMessage();
        RoundFightTargetMessageSerializer.Read(IS, ref message);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRoundFightHeroList");
        }
        
        _entity.OnResponePlayerRoundFightHeroList(heroList, message);
    }
    
    /// <summary>
    /// Reads a list of ActionHeaderProperty records. Handlers 157 and 158 read one of them by ref.
    /// </summary>
    void _153_OnResponeActionHeader(ViIStream IS)
    {
        List<ActionHeaderProperty> _propertys = new List<ActionHeaderProperty>();
        ActionHeaderPropertySerializer.Read(IS, out _propertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeActionHeader");
        }
        
        _entity.OnResponeActionHeader(_propertys);
    }
    
    /// <summary>
    /// Reads the shared activity prefix: a byte type, a UInt32 ID and a UInt64 end tick. Then it
    /// reads a list of reward data. Handlers 155 and 157 to 161 start with the same three fields.
    /// </summary>
    void _154_OnResponeActionConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        List<DayChargeRewardDataProperty> rewardDatas = new List<DayChargeRewardDataProperty>();
        DayChargeRewardDataPropertySerializer.Read(IS, out rewardDatas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeActionConfig");
        }
        
        _entity.OnResponeActionConfig(actionType, actionId, endTick, rewardDatas);
    }
    
    /// <summary>
    /// The same three-field prefix is followed by one TurntableDataProperty by ref.
    /// </summary>
    void _155_OnResponeTurnableConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        TurntableDataProperty turntable = new TurntableDataProperty();
        TurntableDataPropertySerializer.Read(IS, ref turntable);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeTurnableConfig");
        }
        
        _entity.OnResponeTurnableConfig(actionType, actionId, endTick, turntable);
    }
    
    /// <summary>
    /// Reads a list of UInt32 positions, then a reward item list. The two lists are passed
    /// separately.
    /// </summary>
    void _156_OnResponeTurnable(ViIStream IS)
    {
        List<System.UInt32> lootPoss = new List<System.UInt32>();
        UInt32Serializer.Read(IS, out lootPoss);
        List<RewardItems> rewaedList = new List<RewardItems>();
        RewardItemsSerializer.Read(IS, out rewaedList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeTurnable");
        }
        
        _entity.OnResponeTurnable(lootPoss, rewaedList);
    }
    
    /// <summary>
    /// After the activity prefix, reads one header by ref and then a list of exchange nodes, making
    /// five arguments in total.
    /// </summary>
    void _157_OnResponeExchangeConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        ActionHeaderProperty exchange = new ActionHeaderProperty();
        ActionHeaderPropertySerializer.Read(IS, ref exchange);
        List<ExchangeNodeProperty> datas = new List<ExchangeNodeProperty>();
        ExchangeNodePropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeExchangeConfig");
        }
        
        _entity.OnResponeExchangeConfig(actionType, actionId, endTick, exchange, datas);
    }
    
    /// <summary>
    /// Same shape as handler 157, but the final list holds SingleChargeRewardProperty records.
    /// </summary>
    void _158_OnResponeSingleChargeRewardConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        ActionHeaderProperty singleChargeReward = new ActionHeaderProperty();
        ActionHeaderPropertySerializer.Read(IS, ref singleChargeReward);
        List<SingleChargeRewardProperty> datas = new List<SingleChargeRewardProperty>();
        SingleChargeRewardPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeSingleChargeRewardConfig");
        }
        
        _entity.OnResponeSingleChargeRewardConfig(actionType, actionId, endTick, singleChargeReward, datas);
    }
    
    /// <summary>
    /// Reads the activity prefix, then a list of DayConsumeRewardDataProperty records.
    /// </summary>
    void _159_OnResponeDayConsumeRewardConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        List<DayConsumeRewardDataProperty> rewardDatas = new List<DayConsumeRewardDataProperty>();
        DayConsumeRewardDataPropertySerializer.Read(IS, out rewardDatas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeDayConsumeRewardConfig");
        }
        
        _entity.OnResponeDayConsumeRewardConfig(actionType, actionId, endTick, rewardDatas);
    }
    
    /// <summary>
    /// Reads an extra UInt32 between the activity prefix and the reward list, so it reads one field
    /// more than its siblings.
    /// </summary>
    void _160_OnResponeAccumulateActionConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        System.UInt32 cunsume;
        UInt32Serializer.Read(IS, out cunsume);
        List<AccumulateRewardDataProperty> acculRewards = new List<AccumulateRewardDataProperty>();
        AccumulateRewardDataPropertySerializer.Read(IS, out acculRewards);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeAccumulateActionConfig");
        }
        
        _entity.OnResponeAccumulateActionConfig(actionType, actionId, endTick, cunsume, acculRewards);
    }
    
    /// <summary>
    /// Reads the activity prefix, then a list of LevelLimitChargeGiftDataProperty records.
    /// </summary>
    void _161_OnResponeLevelLimitChargeGiftConfig(ViIStream IS)
    {
        System.Byte actionType;
        UInt8Serializer.Read(IS, out actionType);
        System.UInt32 actionId;
        UInt32Serializer.Read(IS, out actionId);
        System.UInt64 endTick;
        UInt64Serializer.Read(IS, out endTick);
        List<LevelLimitChargeGiftDataProperty> acculRewards = new List<LevelLimitChargeGiftDataProperty>();
        LevelLimitChargeGiftDataPropertySerializer.Read(IS, out acculRewards);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeLevelLimitChargeGiftConfig");
        }
        
        _entity.OnResponeLevelLimitChargeGiftConfig(actionType, actionId, endTick, acculRewards);
    }
    
    /// <summary>
    /// Reads one list of ActicityRankProperty records.
    /// </summary>
    void _162_OnResponePlayerActivityRankData(ViIStream IS)
    {
        List<ActicityRankProperty> datas = new List<ActicityRankProperty>();
        ActicityRankPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerActivityRankData");
        }
        
        _entity.OnResponePlayerActivityRankData(datas);
    }
    
    /// <summary>
    /// Reads one list of DoubleRewardProperty records.
    /// </summary>
    void _163_OnResponePlayerDoubleRewardData(ViIStream IS)
    {
        List<DoubleRewardProperty> datas = new List<DoubleRewardProperty>();
        DoubleRewardPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerDoubleRewardData");
        }
        
        _entity.OnResponePlayerDoubleRewardData(datas);
    }
    
    /// <summary>
    /// Reads one list of RechargeShopProperty records.
    /// </summary>
    void _164_OnResponePlayerRechargeShopData(ViIStream IS)
    {
        List<RechargeShopProperty> datas = new List<RechargeShopProperty>();
        RechargeShopPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRechargeShopData");
        }
        
        _entity.OnResponePlayerRechargeShopData(datas);
    }
    
    /// <summary>
    /// Reads one DailyRechargeProperty by ref and then a list of DaliyRechargeLevel records.
    /// </summary>
    void _165_OnResponePlayerActivityDailyRecharge(ViIStream IS)
    {
        DailyRechargeProperty actProperty = new DailyRechargeProperty();
        DailyRechargePropertySerializer.Read(IS, ref actProperty);
        List<DaliyRechargeLevel> actLevels = new List<DaliyRechargeLevel>();
        DaliyRechargeLevelSerializer.Read(IS, out actLevels);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerActivityDailyRecharge");
        }
        
        _entity.OnResponePlayerActivityDailyRecharge(actProperty, actLevels);
    }
    
    /// <summary>
    /// Reads one list of RechargeFestivalProperty records.
    /// </summary>
    void _166_OnResponePlayerRechargeFestivalData(ViIStream IS)
    {
        List<RechargeFestivalProperty> datas = new List<RechargeFestivalProperty>();
        RechargeFestivalPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerRechargeFestivalData");
        }
        
        _entity.OnResponePlayerRechargeFestivalData(datas);
    }
    
    /// <summary>
    /// Reads five fields in order: UInt32 ID, string name, UInt32 type, UInt64 time, UInt32 cost.
    /// </summary>
    void _167_OnResWorldBossData(ViIStream IS)
    {
        System.UInt32 bossId;
        UInt32Serializer.Read(IS, out bossId);
        System.String bossName;
        StringSerializer.Read(IS, out bossName);
        System.UInt32 bossType;
        UInt32Serializer.Read(IS, out bossType);
        System.UInt64 cdTime;
        UInt64Serializer.Read(IS, out cdTime);
        System.UInt32 cdCost;
        UInt32Serializer.Read(IS, out cdCost);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResWorldBossData");
        }
        
        _entity.OnResWorldBossData(bossId, bossName, bossType, cdTime, cdCost);
    }
    
    /// <summary>
    /// The boss ID here is UInt64, while handler 167 reads a boss ID as UInt32. The space ID comes
    /// first.
    /// </summary>
    void _168_OnResPkWorldBoss(ViIStream IS)
    {
        System.UInt32 spaceId;
        UInt32Serializer.Read(IS, out spaceId);
        System.UInt64 bossId;
        UInt64Serializer.Read(IS, out bossId);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResPkWorldBoss");
        }
        
        _entity.OnResPkWorldBoss(spaceId, bossId);
    }
    
    /// <summary>
    /// The added amount is signed Int32, while the total and the reset count are unsigned.
    /// </summary>
    void _169_OnResPkWorldBossResult(ViIStream IS)
    {
        System.UInt32 vicId;
        UInt32Serializer.Read(IS, out vicId);
        System.Int32 addExploit;
        Int32Serializer.Read(IS, out addExploit);
        System.UInt32 exploitTotal;
        UInt32Serializer.Read(IS, out exploitTotal);
        System.UInt32 resetCount;
        UInt32Serializer.Read(IS, out resetCount);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResPkWorldBossResult");
        }
        
        _entity.OnResPkWorldBossResult(vicId, addExploit, exploitTotal, resetCount);
    }
    
    /// <summary>
    /// Reads one unsigned byte result.
    /// </summary>
    void _170_OnResWorldBossBuyCDTime(ViIStream IS)
    {
        System.Byte result;
        UInt8Serializer.Read(IS, out result);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResWorldBossBuyCDTime");
        }
        
        _entity.OnResWorldBossBuyCDTime(result);
    }
    
    /// <summary>
    /// Reads a tick and a total, then a list of strings and a list of UInt64 values as two separate
    /// reads. This handler passes both lists on as they are and does not compare their lengths.
    /// </summary>
    void _171_NotifyWorldBossHarmMessage(ViIStream IS)
    {
        System.UInt32 startTick;
        UInt32Serializer.Read(IS, out startTick);
        System.UInt64 totalHarm;
        UInt64Serializer.Read(IS, out totalHarm);
        List<System.String> vicList = new List<System.String>();
        StringSerializer.Read(IS, out vicList);
        List<System.UInt64> onceHarmList = new List<System.UInt64>();
        UInt64Serializer.Read(IS, out onceHarmList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("NotifyWorldBossHarmMessage");
        }
        
        _entity.NotifyWorldBossHarmMessage(startTick, totalHarm, vicList, onceHarmList);
    }
    
    /// <summary>
    /// selfRank is read as UInt32 here, unlike the Int32 selfRank of the rank-list handlers, and a
    /// UInt64 value sits between it and the list.
    /// </summary>
    void _172_NotifyWBossExploitRankMessage(ViIStream IS)
    {
        System.UInt32 selfRank;
        UInt32Serializer.Read(IS, out selfRank);
        System.UInt64 selfExploit;
        UInt64Serializer.Read(IS, out selfExploit);
        List<WBossExploitRankProperty> rankList = new List<WBossExploitRankProperty>();
        WBossExploitRankPropertySerializer.Read(IS, out rankList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("NotifyWBossExploitRankMessage");
        }
        
        _entity.NotifyWBossExploitRankMessage(selfRank, selfExploit, rankList);
    }
    
    /// <summary>
    /// Same layout as handler 172: a UInt32 rank, a UInt64 value, then the rank list.
    /// </summary>
    void _173_NotifyWBossOnceMaxHarmRankMessage(ViIStream IS)
    {
        System.UInt32 selfRank;
        UInt32Serializer.Read(IS, out selfRank);
        System.UInt64 highestHarm;
        UInt64Serializer.Read(IS, out highestHarm);
        List<WBossOnceMaxHarmRankProperty> rankList = new List<WBossOnceMaxHarmRankProperty>();
        WBossOnceMaxHarmRankPropertySerializer.Read(IS, out rankList);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("NotifyWBossOnceMaxHarmRankMessage");
        }
        
        _entity.NotifyWBossOnceMaxHarmRankMessage(selfRank, highestHarm, rankList);
    }
    
    /// <summary>
    /// Reads a signed selfRank and the same element type as handler 172, but without the middle
    /// UInt64.
    /// </summary>
    void _174_OnResWBossExploitRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<WBossExploitRankProperty> ranks = new List<WBossExploitRankProperty>();
        WBossExploitRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResWBossExploitRankList");
        }
        
        _entity.OnResWBossExploitRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a signed selfRank and a list of WBossOnceMaxHarmRankProperty records.
    /// </summary>
    void _175_OnResWBossOnceMaxHarmRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<WBossOnceMaxHarmRankProperty> ranks = new List<WBossOnceMaxHarmRankProperty>();
        WBossOnceMaxHarmRankPropertySerializer.Read(IS, out ranks);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResWBossOnceMaxHarmRankList");
        }
        
        _entity.OnResWBossOnceMaxHarmRankList(selfRank, ranks);
    }
    
    /// <summary>
    /// Reads a byte status and then a signed 64-bit step.
    /// </summary>
    void _176_OnResponeWulinDetailID(ViIStream IS)
    {
        System.Byte status;
        UInt8Serializer.Read(IS, out status);
        System.Int64 step;
        Int64Serializer.Read(IS, out step);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeWulinDetailID");
        }
        
        _entity.OnResponeWulinDetailID(status, step);
    }
    
    /// <summary>
    /// Reads a list of FactionProperty records, then a list of FactionApplyProperty records.
    /// </summary>
    void _177_OnResponePlayerFindFaction(ViIStream IS)
    {
        List<FactionProperty> factions = new List<FactionProperty>();
        FactionPropertySerializer.Read(IS, out factions);
        List<FactionApplyProperty> applys = new List<FactionApplyProperty>();
        FactionApplyPropertySerializer.Read(IS, out applys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFindFaction");
        }
        
        _entity.OnResponePlayerFindFaction(factions, applys);
    }
    
    /// <summary>
    /// Like handler 177, but its first list is FactionRankProperty records.
    /// </summary>
    void _178_OnResponePlayerFactionList(ViIStream IS)
    {
        List<FactionRankProperty> factions = new List<FactionRankProperty>();
        FactionRankPropertySerializer.Read(IS, out factions);
        List<FactionApplyProperty> applys = new List<FactionApplyProperty>();
        FactionApplyPropertySerializer.Read(IS, out applys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionList");
        }
        
        _entity.OnResponePlayerFactionList(factions, applys);
    }
    
    /// <summary>
    /// Reads one FactionProperty by ref.
    /// </summary>
    void _179_OnResponePlayerFactionOfPlayerID(ViIStream IS)
    {
        FactionProperty faction = new FactionProperty();
        FactionPropertySerializer.Read(IS, ref faction);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionOfPlayerID");
        }
        
        _entity.OnResponePlayerFactionOfPlayerID(faction);
    }
    
    /// <summary>
    /// Reads a list of FactionMemberProperty records.
    /// </summary>
    void _180_OnResponePlayerFactionMemberList(ViIStream IS)
    {
        List<FactionMemberProperty> members = new List<FactionMemberProperty>();
        FactionMemberPropertySerializer.Read(IS, out members);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionMemberList");
        }
        
        _entity.OnResponePlayerFactionMemberList(members);
    }
    
    /// <summary>
    /// Reads a list of FactionApplyProperty records on their own.
    /// </summary>
    void _181_OnResponePlayerFactionApplyList(ViIStream IS)
    {
        List<FactionApplyProperty> applys = new List<FactionApplyProperty>();
        FactionApplyPropertySerializer.Read(IS, out applys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionApplyList");
        }
        
        _entity.OnResponePlayerFactionApplyList(applys);
    }
    
    /// <summary>
    /// Reads a list of PlayerFactionInvite records.
    /// </summary>
    void _182_OnResponePlayerFactionInviteList(ViIStream IS)
    {
        List<PlayerFactionInvite> factions = new List<PlayerFactionInvite>();
        PlayerFactionInviteSerializer.Read(IS, out factions);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionInviteList");
        }
        
        _entity.OnResponePlayerFactionInviteList(factions);
    }
    
    /// <summary>
    /// Reads one signed Int32, the same type as the daily total in handler 92.
    /// </summary>
    void _183_OnResponePlayerFactionTodayDonate(ViIStream IS)
    {
        System.Int32 todaydonate;
        Int32Serializer.Read(IS, out todaydonate);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionTodayDonate");
        }
        
        _entity.OnResponePlayerFactionTodayDonate(todaydonate);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _184_OnResponePlayerFactionOk(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionOk");
        }
        
        _entity.OnResponePlayerFactionOk();
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _185_OnResponePlayerFactionAgreeOk(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionAgreeOk");
        }
        
        _entity.OnResponePlayerFactionAgreeOk();
    }
    
    /// <summary>
    /// Reads a UInt32 index first, then the FactionSpaceEnemy list.
    /// </summary>
    void _186_OnResponePlayerFactionSpaceEnemies(ViIStream IS)
    {
        System.UInt32 CraftOpenIndex;
        UInt32Serializer.Read(IS, out CraftOpenIndex);
        List<FactionSpaceEnemy> enemies = new List<FactionSpaceEnemy>();
        FactionSpaceEnemySerializer.Read(IS, out enemies);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionSpaceEnemies");
        }
        
        _entity.OnResponePlayerFactionSpaceEnemies(CraftOpenIndex, enemies);
    }
    
    /// <summary>
    /// Reads a UInt32 index and then a FactionSpaceRankProperty list, with no selfRank field.
    /// </summary>
    void _187_OnResponePlayerFactionSpaceRankList(ViIStream IS)
    {
        System.UInt32 CraftOpenIndex;
        UInt32Serializer.Read(IS, out CraftOpenIndex);
        List<FactionSpaceRankProperty> infos = new List<FactionSpaceRankProperty>();
        FactionSpaceRankPropertySerializer.Read(IS, out infos);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionSpaceRankList");
        }
        
        _entity.OnResponePlayerFactionSpaceRankList(CraftOpenIndex, infos);
    }
    
    /// <summary>
    /// Reads one signed Int32 contribution.
    /// </summary>
    void _188_OnResponePlayerFactionContribution(ViIStream IS)
    {
        System.Int32 contribution;
        Int32Serializer.Read(IS, out contribution);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionContribution");
        }
        
        _entity.OnResponePlayerFactionContribution(contribution);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _189_OnResponePlayerFactionFightError(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerFactionFightError");
        }
        
        _entity.OnResponePlayerFactionFightError();
    }
    
    /// <summary>
    /// Reads one signed Int32 and forwards it.
    /// </summary>
    void _190_OnResponeExchangeHeroChipOk(ViIStream IS)
    {
        System.Int32 chip;
        Int32Serializer.Read(IS, out chip);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeExchangeHeroChipOk");
        }
        
        _entity.OnResponeExchangeHeroChipOk(chip);
    }
    
    /// <summary>
    /// Reads three signed Int32 values in order: red, gold, diamond.
    /// </summary>
    void _191_OnResponeHongbao(ViIStream IS)
    {
        System.Int32 red;
        Int32Serializer.Read(IS, out red);
        System.Int32 gold;
        Int32Serializer.Read(IS, out gold);
        System.Int32 diamond;
        Int32Serializer.Read(IS, out diamond);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeHongbao");
        }
        
        _entity.OnResponeHongbao(red, gold, diamond);
    }
    
    /// <summary>
    /// Reads two UInt32 values and then a signed 64-bit remaining time.
    /// </summary>
    void _192_OnResponeSwordFightHeroMessage(ViIStream IS)
    {
        System.UInt32 winCount;
        UInt32Serializer.Read(IS, out winCount);
        System.UInt32 maxRound;
        UInt32Serializer.Read(IS, out maxRound);
        System.Int64 remainMs;
        Int64Serializer.Read(IS, out remainMs);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeSwordFightHeroMessage");
        }
        
        _entity.OnResponeSwordFightHeroMessage(winCount, maxRound, remainMs);
    }
    
    /// <summary>
    /// Reads a single ServantInPlayerProperty by ref, rather than the list that other handlers read
    /// through out.
    /// </summary>
    void _193_OnResponeEnterSwordFightHero(ViIStream IS)
    {
        ServantInPlayerProperty target = new ServantInPlayerProperty();
        ServantInPlayerPropertySerializer.Read(IS, ref target);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeEnterSwordFightHero");
        }
        
        _entity.OnResponeEnterSwordFightHero(target);
    }
    
    /// <summary>
    /// Reads one byte status.
    /// </summary>
    void _194_OnResponeSwordFightResult(ViIStream IS)
    {
        System.Byte status;
        UInt8Serializer.Read(IS, out status);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeSwordFightResult");
        }
        
        _entity.OnResponeSwordFightResult(status);
    }
    
    /// <summary>
    /// Takes no arguments.
    /// </summary>
    void _195_OnResponePlayerSwordFightHeroCountMax(ViIStream IS)
    {

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSwordFightHeroCountMax");
        }
        
        _entity.OnResponePlayerSwordFightHeroCountMax();
    }
    
    /// <summary>
    /// Reads a single RewardItems by ref, like handler 50.
    /// </summary>
    void _196_OnResponePlayerSwordFightReward(ViIStream IS)
    {
        RewardItems reward = new RewardItems();
        RewardItemsSerializer.Read(IS, ref reward);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerSwordFightReward");
        }
        
        _entity.OnResponePlayerSwordFightReward(reward);
    }
    
    /// <summary>
    /// Reads a UInt16 error number and then a string, in that order.
    /// </summary>
    void _197_OnResponeExecLuaScriptResult(ViIStream IS)
    {
        System.UInt16 errno;
        UInt16Serializer.Read(IS, out errno);
        System.String stackFrame;
        StringSerializer.Read(IS, out stackFrame);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponeExecLuaScriptResult");
        }
        
        _entity.OnResponeExecLuaScriptResult(errno, stackFrame);
    }
    
    /// <summary>
    /// Reads a string key and then four UInt32 values. The values are passed in the order they are
    /// read.
    /// </summary>
    void _198_SendTalingData(ViIStream IS)
    {
        System.String key;
        StringSerializer.Read(IS, out key);
        System.UInt32 value1;
        UInt32Serializer.Read(IS, out value1);
        System.UInt32 value2;
        UInt32Serializer.Read(IS, out value2);
        System.UInt32 value3;
        UInt32Serializer.Read(IS, out value3);
        System.UInt32 value4;
        UInt32Serializer.Read(IS, out value4);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("SendTalingData");
        }
        
        _entity.SendTalingData(key, value1, value2, value3, value4);
    }
    
    /// <summary>
    /// Reads one list of CornucopiaDataProperty records.
    /// </summary>
    void _199_OnResponePlayerCornucopiaData(ViIStream IS)
    {
        List<CornucopiaDataProperty> datas = new List<CornucopiaDataProperty>();
        CornucopiaDataPropertySerializer.Read(IS, out datas);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerCornucopiaData");
        }
        
        _entity.OnResponePlayerCornucopiaData(datas);
    }
    
    /// <summary>
    /// Reads one signed Int32 amount.
    /// </summary>
    void _200_OnResponePlayerCornucopiaMoney(ViIStream IS)
    {
        System.Int32 money;
        Int32Serializer.Read(IS, out money);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerCornucopiaMoney");
        }
        
        _entity.OnResponePlayerCornucopiaMoney(money);
    }
    
    /// <summary>
    /// Reads a signed selfRank and then a list of CornucopiaRankProperty records, the same pattern
    /// as the rank-list handlers.
    /// </summary>
    void _201_OnResponePlayerCornucopiaRankList(ViIStream IS)
    {
        System.Int32 selfRank;
        Int32Serializer.Read(IS, out selfRank);
        List<CornucopiaRankProperty> propertys = new List<CornucopiaRankProperty>();
        CornucopiaRankPropertySerializer.Read(IS, out propertys);

        if (ViDebuger.LogLevel == ViLogLevel.SERVANT)
        {
             Hay.ViLog.LogWarning("OnResponePlayerCornucopiaRankList");
        }
        
        _entity.OnResponePlayerCornucopiaRankList(selfRank, propertys);
    }
}
