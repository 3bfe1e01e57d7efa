/*
 * Builds the command table for the Player entity. A single static Start call first hands a general
 * executor to the non-generic ViEntityCommandInvoker. It then binds a long run of command strings
 * to static handler methods through the inherited AddFunc. Keys beginning with a dot go to methods
 * named Cell_, and keys beginning with a slash go to methods named Client_. Each handler name
 * carries a running index from zero and then the key text. Nothing is dispatched here, and entries
 * added through AddFunc become available only once Start has run. Some keys are passed more than
 * once, each time with a different handler.
 */
using UnityEngine;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Start is static, so every handler named below must also be static: a bare method group for
	/// an instance method cannot be turned into a delegate inside a static method. Start takes no
	/// arguments and returns nothing. Its whole effect is the Register call and the AddFunc calls.
	/// Running it again repeats all of them, and what that does depends on how Register and AddFunc
	/// handle an entry they already hold.
	/// </summary>
	public static void Start()
	{
		// Exec is wrapped in the non-generic ViEntityCommandInvoker.DeleExec, not in the
		// ViEntityCommandInvoker<Player>.DeleExec used for every other handler here. Its signature
		// therefore has to match that other delegate type. This call comes before the AddFunc
		// calls, so the executor is handed over before any key is added. Changing Exec's
		// parameters breaks this line at compile time rather than at dispatch.
		ViEntityCommandInvoker.Register(new ViEntityCommandInvoker.DeleExec(Exec));
		// The dot block starts here. Each call passes a key with its leading dot and a Cell_
		// handler whose index counts up from zero in the order of these calls, followed by the key
		// text without the dot. Searching for either the key or the handler name therefore finds
		// its partner. Adding a new entry in the middle leaves earlier indices alone but breaks
		// the running sequence, so new Cell_ names are usually appended after the last index.
		AddFunc(".KillNpc", new ViEntityCommandInvoker<Player>.DeleExec(Cell_0_KillNpc));

		AddFunc(".KillServant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_1_KillServant));

		AddFunc(".OpenSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_2_OpenSpace));

		AddFunc(".OpenAllSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_3_OpenAllSpace));

		AddFunc(".OpenSpaceToChapter", new ViEntityCommandInvoker<Player>.DeleExec(Cell_4_OpenSpaceToChapter));

		// The ".AddItem" text is passed again by the next call with a different handler,
		// Cell_6_AddItem. The key strings are identical, so any difference between the two
		// registrations lies in the handlers alone. Which one a lookup reaches, or whether both
		// are kept, is decided inside AddFunc. Removing or reordering either call can change which
		// handler runs for this key.
		AddFunc(".AddItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_5_AddItem));

		AddFunc(".AddItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_6_AddItem));

		AddFunc(".DelItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_7_DelItem));

		// The ".DelItem" key repeats here with Cell_8_DelItem, after Cell_7_DelItem was bound to
		// the identical string in the previous call. As with ".AddItem" just above, the outcome
		// for this repeated key rests on how AddFunc treats a second entry with an equal key. Keep
		// both calls together when editing, so the pair stays easy to spot.
		AddFunc(".DelItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_8_DelItem));

		// The key here, and those that follow, carry the text Mod or Set together with a name such
		// as YuanBao, JinBi or ArenaPoint. In this block the GM prefix appears only on this first
		// key. The other keys in the block start directly with Mod. Keys are matched as whole
		// strings, so ".ModJinBi" and ".GMModJinBi" would be two separate keys.
		AddFunc(".GMModYuanBao", new ViEntityCommandInvoker<Player>.DeleExec(Cell_9_GMModYuanBao));

		AddFunc(".ModJinBi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_10_ModJinBi));

		AddFunc(".ModArenaPoint", new ViEntityCommandInvoker<Player>.DeleExec(Cell_11_ModArenaPoint));

		AddFunc(".ModHonour", new ViEntityCommandInvoker<Player>.DeleExec(Cell_12_ModHonour));

		AddFunc(".ModXianYu", new ViEntityCommandInvoker<Player>.DeleExec(Cell_13_ModXianYu));

		AddFunc(".ModJingLi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_14_ModJingLi));

		AddFunc(".ModZhenQi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_15_ModZhenQi));

		AddFunc(".ModFriendPoint", new ViEntityCommandInvoker<Player>.DeleExec(Cell_16_ModFriendPoint));

		// The four keys from here on share the ModServant text and differ only in the trailing
		// word: Rank, Star, Exp and Level. Their handlers keep the same trailing word after the
		// index. The Set counterpart ".SetServantStar" further down is a separate string with its
		// own handler, Cell_34, so the Mod and Set versions never share a registration.
		AddFunc(".ModServantRank", new ViEntityCommandInvoker<Player>.DeleExec(Cell_17_ModServantRank));

		AddFunc(".ModServantStar", new ViEntityCommandInvoker<Player>.DeleExec(Cell_18_ModServantStar));

		AddFunc(".ModServantExp", new ViEntityCommandInvoker<Player>.DeleExec(Cell_19_ModServantExp));

		AddFunc(".ModServantLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_20_ModServantLevel));

		AddFunc(".ModFriendLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_21_ModFriendLevel));

		AddFunc(".ModTili", new ViEntityCommandInvoker<Player>.DeleExec(Cell_22_ModTili));

		AddFunc(".ModQiyuPoint", new ViEntityCommandInvoker<Player>.DeleExec(Cell_23_ModQiyuPoint));

		AddFunc(".ModReputation", new ViEntityCommandInvoker<Player>.DeleExec(Cell_24_ModReputation));

		AddFunc(".ModCraftScore", new ViEntityCommandInvoker<Player>.DeleExec(Cell_25_ModCraftScore));

		AddFunc(".ModVipExp", new ViEntityCommandInvoker<Player>.DeleExec(Cell_26_ModVipExp));

		AddFunc(".ModWudaoValue", new ViEntityCommandInvoker<Player>.DeleExec(Cell_27_ModWudaoValue));

		// ".SetTeamLevel" and ".ModTeamLevel" form a Set and Mod pair for the same name, bound to
		// consecutive handlers Cell_28 and Cell_29. The Set keys that follow (JinBi, XianYu,
		// JingLi, ArenaPointReward, ServantStar and Tili) each have a matching Mod key earlier in
		// the list. The one exception is ArenaPointReward: the Mod block has ".ModArenaPoint", but
		// no key with the full ArenaPointReward text.
		AddFunc(".SetTeamLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_28_SetTeamLevel));

		AddFunc(".ModTeamLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_29_ModTeamLevel));

		AddFunc(".SetJinBi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_30_SetJinBi));

		AddFunc(".SetXianYu", new ViEntityCommandInvoker<Player>.DeleExec(Cell_31_SetXianYu));

		AddFunc(".SetJingLi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_32_SetJingLi));

		AddFunc(".SetArenaPointReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_33_SetArenaPointReward));

		AddFunc(".SetServantStar", new ViEntityCommandInvoker<Player>.DeleExec(Cell_34_SetServantStar));

		AddFunc(".SetTili", new ViEntityCommandInvoker<Player>.DeleExec(Cell_35_SetTili));

		AddFunc(".AddServant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_36_AddServant));

		// ".Shut" and ".PingStat" are dot-form keys. "/PingStat" is registered near the end of the
		// slash block with Client_37_PingStat. The two strings differ in their first character, so
		// they are distinct arguments to AddFunc and are bound to separate handlers.
		AddFunc(".Shut", new ViEntityCommandInvoker<Player>.DeleExec(Cell_37_Shut));

		AddFunc(".PingStat", new ViEntityCommandInvoker<Player>.DeleExec(Cell_38_PingStat));

		AddFunc(".Test", new ViEntityCommandInvoker<Player>.DeleExec(Cell_39_Test));

		// ".Test" is passed three times in a row, to Cell_39, Cell_40 and Cell_41. All three calls
		// hand AddFunc the same string, so which handler or handlers a ".Test" command reaches is
		// decided by AddFunc's handling of repeated keys. The slash block has a similar pair under
		// "/Test", which is a different string from ".Test".
		AddFunc(".Test", new ViEntityCommandInvoker<Player>.DeleExec(Cell_40_Test));

		AddFunc(".Test", new ViEntityCommandInvoker<Player>.DeleExec(Cell_41_Test));

		AddFunc(".PlayerSendEmailTest", new ViEntityCommandInvoker<Player>.DeleExec(Cell_42_PlayerSendEmailTest));

		// ".RobotTestAddData" pairs by name with the slash keys "/OnRobotLoginEnd" and
		// "/OnRobotCreateDataEnd" much further down. The only link visible here is the shared
		// Robot text; no call in Start ties these registrations to each other.
		AddFunc(".RobotTestAddData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_43_RobotTestAddData));

		// The keys from here to ".GMSetArenaRank" all begin with the GM text right after the dot.
		// Their handlers run from Cell_44 to Cell_52 without gaps. The earlier ".GMModYuanBao"
		// also carries the prefix but sits apart, among the Mod keys.
		AddFunc(".GMAddEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_44_GMAddEquip));

		AddFunc(".GMAddRankEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_45_GMAddRankEquip));

		AddFunc(".GMAddRankMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_46_GMAddRankMental));

		AddFunc(".GMAddAllHero", new ViEntityCommandInvoker<Player>.DeleExec(Cell_47_GMAddAllHero));

		AddFunc(".GMSetFriendShipLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_48_GMSetFriendShipLevel));

		AddFunc(".GMSuperAccount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_49_GMSuperAccount));

		AddFunc(".GMResetCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_50_GMResetCount));

		AddFunc(".GMResetArenaRobot", new ViEntityCommandInvoker<Player>.DeleExec(Cell_51_GMResetArenaRobot));

		AddFunc(".GMSetArenaRank", new ViEntityCommandInvoker<Player>.DeleExec(Cell_52_GMSetArenaRank));

		// The keys from here to ".ResetEliteSpaceCount" mostly carry the Space text: GotoSpace,
		// ClearSpace, EnterSpace, the two ModSpace lists and SweepBattleSpace. ".ReqChapterReward"
		// sits among them. The earlier ".OpenSpace", ".OpenAllSpace" and ".OpenSpaceToChapter"
		// near the top also contain Space but are registered apart, with the low indices Cell_2 to
		// Cell_4.
		AddFunc(".GotoSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_53_GotoSpace));

		AddFunc(".ClearSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_54_ClearSpace));

		AddFunc(".ModSpaceServantList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_55_ModSpaceServantList));

		AddFunc(".ModSpaceFriendSkillList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_56_ModSpaceFriendSkillList));

		AddFunc(".EnterSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_57_EnterSpace));

		AddFunc(".ReqChapterReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_58_ReqChapterReward));

		AddFunc(".SweepBattleSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_59_SweepBattleSpace));

		AddFunc(".SpaceFightAgain", new ViEntityCommandInvoker<Player>.DeleExec(Cell_60_SpaceFightAgain));

		AddFunc(".ResetEliteSpaceCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_61_ResetEliteSpaceCount));

		// ".UseItem64" keeps the digits as part of the key, so the registered string ends in 64. A
		// command written without those digits is a different string. The following ".UseExpCard"
		// has a slash-side name match, "/OnUseExpCard", registered with Client_47.
		AddFunc(".UseItem64", new ViEntityCommandInvoker<Player>.DeleExec(Cell_62_UseItem64));

		AddFunc(".UseExpCard", new ViEntityCommandInvoker<Player>.DeleExec(Cell_63_UseExpCard));

		AddFunc(".ComposeItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_64_ComposeItem));

		AddFunc(".SaleItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_65_SaleItem));

		// The keys from here to ".LevelUpServantOneLevel" mostly start with LevelUpServant and
		// differ in the trailing word: Rank, Star, Spell, SpellOneKey and OneLevel. ".ReqChat",
		// ".BuyExpShopItem" and ".CombineServant" are interleaved among them, so a name search is
		// more reliable than position for finding one of these entries.
		AddFunc(".LevelUpServantRank", new ViEntityCommandInvoker<Player>.DeleExec(Cell_66_LevelUpServantRank));

		AddFunc(".LevelUpServantStar", new ViEntityCommandInvoker<Player>.DeleExec(Cell_67_LevelUpServantStar));

		AddFunc(".ReqChat", new ViEntityCommandInvoker<Player>.DeleExec(Cell_68_ReqChat));

		AddFunc(".BuyExpShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_69_BuyExpShopItem));

		AddFunc(".CombineServant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_70_CombineServant));

		AddFunc(".LevelUpServantSpell", new ViEntityCommandInvoker<Player>.DeleExec(Cell_71_LevelUpServantSpell));

		AddFunc(".LevelUpServantSpellOneKey", new ViEntityCommandInvoker<Player>.DeleExec(Cell_72_LevelUpServantSpellOneKey));

		AddFunc(".LevelUpServantOneLevel", new ViEntityCommandInvoker<Player>.DeleExec(Cell_73_LevelUpServantOneLevel));

		AddFunc(".SetMainSpaceShowServant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_74_SetMainSpaceShowServant));

		// The four keys starting here share the PlayerRequest prefix followed by a Hero name:
		// ActiveHeroFate, HeroInherit, HeroPlant and ExchangeHeroChip. Only the last has an
		// obvious slash partner by name, "/OnResponeExchangeHeroChipOk". The slash key keeps the
		// spelling Respone exactly as written.
		AddFunc(".PlayerRequestActiveHeroFate", new ViEntityCommandInvoker<Player>.DeleExec(Cell_75_PlayerRequestActiveHeroFate));

		AddFunc(".PlayerRequestHeroInherit", new ViEntityCommandInvoker<Player>.DeleExec(Cell_76_PlayerRequestHeroInherit));

		AddFunc(".PlayerRequestHeroPlant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_77_PlayerRequestHeroPlant));

		AddFunc(".PlayerRequestExchangeHeroChip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_78_PlayerRequestExchangeHeroChip));

		// The keys from here to ".ReqArenaPointReward" all contain Arena, and two of them also
		// carry the PlayerRequest prefix. The key ".PlayerRequestReceiveAreanTopReward" spells
		// Arean as written, and its handler name repeats that spelling. Any sender must match the
		// text letter for letter for the string to be equal.
		AddFunc(".ReqArenaFightEnemyList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_79_ReqArenaFightEnemyList));

		AddFunc(".ReqArenaBattle", new ViEntityCommandInvoker<Player>.DeleExec(Cell_80_ReqArenaBattle));

		AddFunc(".ReqArenaWorship", new ViEntityCommandInvoker<Player>.DeleExec(Cell_81_ReqArenaWorship));

		AddFunc(".PlayerRequestReceiveAreanTopReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_82_PlayerRequestReceiveAreanTopReward));

		AddFunc(".PlayerRequestArenaTopFollowID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_83_PlayerRequestArenaTopFollowID));

		AddFunc(".ReqArenaRankTopList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_84_ReqArenaRankTopList));

		AddFunc(".ClearArenaCD", new ViEntityCommandInvoker<Player>.DeleExec(Cell_85_ClearArenaCD));

		AddFunc(".BuyArenaCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_86_BuyArenaCount));

		AddFunc(".ReqArenaPointReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_87_ReqArenaPointReward));

		// From here the keys move to the PlayerRequest prefix for assist and activity names. Line
		// spacing between calls varies through the list, for example the call just below directly
		// follows this one. The spacing has no effect on what is registered.
		AddFunc(".PlayerRequestRefreshAssistList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_88_PlayerRequestRefreshAssistList));

		AddFunc(".PlayerRequestBuyActivityEnterCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_89_PlayerRequestBuyActivityEnterCount));

		AddFunc(".PlayerRequestSweepActivitySpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_90_PlayerRequestSweepActivitySpace));
		AddFunc(".PlayerRequestBuyItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_91_PlayerRequestBuyItems));

		AddFunc(".PlayerRequestBuyHotItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_92_PlayerRequestBuyHotItems));

		AddFunc(".PlayerRequestReceiveItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_93_PlayerRequestReceiveItems));

		AddFunc(".PlayerRequestReceiveAllItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_94_PlayerRequestReceiveAllItems));

		// ".EnterActivitySpace" and ".ReceiveActivityReward" drop the PlayerRequest prefix, while
		// ".OnReceiveActivityComplateValue" starts with On. The spelling Complate is kept exactly
		// in both the key and the handler name, Cell_97. On the slash side,
		// "/OnEnterActivitySpace" and "/OnActivityBattleResult" share the Activity text.
		AddFunc(".EnterActivitySpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_95_EnterActivitySpace));

		AddFunc(".ReceiveActivityReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_96_ReceiveActivityReward));

		AddFunc(".OnReceiveActivityComplateValue", new ViEntityCommandInvoker<Player>.DeleExec(Cell_97_OnReceiveActivityComplateValue));

		// The four Buy keys here name Tili, Zhenqi, Gold and Jingli, with handlers Cell_98 to
		// Cell_101. Case is kept exactly as written, so ".BuyZhenqi" and the earlier ".ModZhenQi"
		// differ in one capital letter as well as in the verb.
		AddFunc(".BuyTili", new ViEntityCommandInvoker<Player>.DeleExec(Cell_98_BuyTili));

		AddFunc(".BuyZhenqi", new ViEntityCommandInvoker<Player>.DeleExec(Cell_99_BuyZhenqi));

		AddFunc(".BuyGold", new ViEntityCommandInvoker<Player>.DeleExec(Cell_100_BuyGold));

		AddFunc(".BuyJingli", new ViEntityCommandInvoker<Player>.DeleExec(Cell_101_BuyJingli));

		// The keys from here to ".PlayerRequestNextShowFightList" share the PlayerRequest prefix,
		// and most carry Craft or FightBuff. On the slash side, "/OnPlayerReceiveCraftItems",
		// "/OnCraftSweepResult" and "/OnResponePlayerCraftRankList" share the Craft text.
		AddFunc(".PlayerRequestEnterCraftFight", new ViEntityCommandInvoker<Player>.DeleExec(Cell_102_PlayerRequestEnterCraftFight));

		AddFunc(".PlayerRequestBuyFightBuff", new ViEntityCommandInvoker<Player>.DeleExec(Cell_103_PlayerRequestBuyFightBuff));

		AddFunc(".PlayerRequestRefreshFightBuff", new ViEntityCommandInvoker<Player>.DeleExec(Cell_104_PlayerRequestRefreshFightBuff));

		AddFunc(".PlayerRequestCraftSweep", new ViEntityCommandInvoker<Player>.DeleExec(Cell_105_PlayerRequestCraftSweep));

		AddFunc(".PlayerRequestResetCraftFight", new ViEntityCommandInvoker<Player>.DeleExec(Cell_106_PlayerRequestResetCraftFight));

		AddFunc(".PlayerRequestNextShowFightList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_107_PlayerRequestNextShowFightList));

		// The three Hang keys here pair by name with the slash keys that carry Hang, including
		// "/OnResponePlayerStartHang" and "/OnResponePalyerEnterHangShowSpace". The Palyer and
		// Reveive spellings in those slash keys are kept letter for letter in their handler names.
		AddFunc(".PlayerRequestReceiveHangItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_108_PlayerRequestReceiveHangItems));

		AddFunc(".PlayerRequestEnterHangSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_109_PlayerRequestEnterHangSpace));

		AddFunc(".PlayerRequestHangEventReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_110_PlayerRequestHangEventReward));

		// Two keys here begin PlayerReceive instead of PlayerRequest, and the third is spelled
		// PlayerRequset. Each handler name repeats its key text exactly, so a search for the
		// PlayerRequest prefix alone will not find ".PlayerRequsetNPCChatTask" or its handler,
		// Cell_113.
		AddFunc(".PlayerReceiveTaskReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_111_PlayerReceiveTaskReward));

		AddFunc(".PlayerReceiveAchieveTask", new ViEntityCommandInvoker<Player>.DeleExec(Cell_112_PlayerReceiveAchieveTask));

		AddFunc(".PlayerRequsetNPCChatTask", new ViEntityCommandInvoker<Player>.DeleExec(Cell_113_PlayerRequsetNPCChatTask));

		// Nine Refresh...Shop keys are registered here in the order Normal, Arena, Craft, Sword,
		// Wudao, Hero, Boss, Faction, RoundFight. The Buy...ShopItem block that follows uses the
		// same order for its first nine keys.
		AddFunc(".RefreshNormalShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_114_RefreshNormalShop));

		AddFunc(".RefreshArenaShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_115_RefreshArenaShop));

		AddFunc(".RefreshCraftShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_116_RefreshCraftShop));

		AddFunc(".RefreshSwordShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_117_RefreshSwordShop));

		AddFunc(".RefreshWudaoShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_118_RefreshWudaoShop));

		AddFunc(".RefreshHeroShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_119_RefreshHeroShop));

		AddFunc(".RefreshBossShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_120_RefreshBossShop));

		AddFunc(".RefreshFactionShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_121_RefreshFactionShop));

		AddFunc(".RefreshRoundFightShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_122_RefreshRoundFightShop));

		// The Buy...ShopItem keys repeat the shop order of the Refresh block just above and then
		// add Recharge and Black at the end. Those two have no Refresh key in this table. Their
		// handlers run from Cell_123 to Cell_133, so each Buy index is exactly nine more than its
		// Refresh partner: Normal 114 becomes 123, and RoundFight 122 becomes 131.
		AddFunc(".BuyNormalShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_123_BuyNormalShopItem));

		AddFunc(".BuyArenaShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_124_BuyArenaShopItem));

		AddFunc(".BuyCraftShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_125_BuyCraftShopItem));

		AddFunc(".BuySwordShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_126_BuySwordShopItem));

		AddFunc(".BuyWudaoShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_127_BuyWudaoShopItem));

		AddFunc(".BuyHeroShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_128_BuyHeroShopItem));

		AddFunc(".BuyBossShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_129_BuyBossShopItem));

		AddFunc(".BuyFactionShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_130_BuyFactionShopItem));

		AddFunc(".BuyRoundFightShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_131_BuyRoundFightShopItem));

		AddFunc(".BuyRechargeShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_132_BuyRechargeShopItem));

		AddFunc(".BuyBlackShopItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_133_BuyBlackShopItem));

		// The keys from here to ".PlayerRequestMentalChange" carry Mental, starting with the
		// GM-prefixed ".GMAddMental". The earlier ".GMAddRankMental" also contains Mental but sits
		// in the GM block above. ".PlayerRequestRefreshRobList" is the only key in this stretch
		// without Mental in its text.
		AddFunc(".GMAddMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_134_GMAddMental));

		AddFunc(".PlayerRequestEquipMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_135_PlayerRequestEquipMental));

		AddFunc(".PlayerRequestExchangeMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_136_PlayerRequestExchangeMental));

		AddFunc(".PlayerRequestTakeOffMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_137_PlayerRequestTakeOffMental));

		AddFunc(".PlayerRequestStrengthMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_138_PlayerRequestStrengthMental));

		AddFunc(".PlayerRequestComposeMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_139_PlayerRequestComposeMental));

		AddFunc(".PlayerRequestRefreshRobList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_140_PlayerRequestRefreshRobList));

		AddFunc(".PlayerRequestMentalCollect", new ViEntityCommandInvoker<Player>.DeleExec(Cell_141_PlayerRequestMentalCollect));

		AddFunc(".PlayerRequestMentalMelt", new ViEntityCommandInvoker<Player>.DeleExec(Cell_142_PlayerRequestMentalMelt));

		AddFunc(".PlayerRequestStrengthAllMental", new ViEntityCommandInvoker<Player>.DeleExec(Cell_143_PlayerRequestStrengthAllMental));

		AddFunc(".PlayerRequestMentalScoreReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_144_PlayerRequestMentalScoreReward));

		AddFunc(".PlayerRequestMentalChange", new ViEntityCommandInvoker<Player>.DeleExec(Cell_145_PlayerRequestMentalChange));
		// ".PlayerRequestEnterMarketShop" follows the Mental keys directly, with no blank line
		// between the calls, and uses the next index, Cell_146. Its position does not tie it to
		// the Mental keys: only the key string and the handler passed with it are registered.
		AddFunc(".PlayerRequestEnterMarketShop", new ViEntityCommandInvoker<Player>.DeleExec(Cell_146_PlayerRequestEnterMarketShop));

		// The five keys from here cover Skill, SpecialSkill, OneKeyUpgrade and Talent names.
		// ".PlayerRequestLevelupTalent" writes Levelup with a lower-case u, unlike the LevelUp
		// spelling used elsewhere in this table. The key and handler keep that case exactly.
		AddFunc(".PlayerRequestActiveSkill", new ViEntityCommandInvoker<Player>.DeleExec(Cell_147_PlayerRequestActiveSkill));

		AddFunc(".PlayerRequestLevelUpSpecialSkill", new ViEntityCommandInvoker<Player>.DeleExec(Cell_148_PlayerRequestLevelUpSpecialSkill));

		AddFunc(".PlayerRequestBreakNextSpecialSkill", new ViEntityCommandInvoker<Player>.DeleExec(Cell_149_PlayerRequestBreakNextSpecialSkill));

		AddFunc(".PlayerRequestOneKeyUpgrade", new ViEntityCommandInvoker<Player>.DeleExec(Cell_150_PlayerRequestOneKeyUpgrade));

		AddFunc(".PlayerRequestLevelupTalent", new ViEntityCommandInvoker<Player>.DeleExec(Cell_151_PlayerRequestLevelupTalent));

		// The Store, MonthSign and Sign reward keys run from Cell_152 to Cell_156. The key
		// ".PlayerRequestReceiveSignRewrad" is spelled Rewrad in both the string and the handler,
		// and ".FreshSign" appears further down, apart from these keys.
		AddFunc(".PlayerRequestEnterStoreSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_152_PlayerRequestEnterStoreSpace));

		AddFunc(".PlayerRequestSweepStoreSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_153_PlayerRequestSweepStoreSpace));

		AddFunc(".PlayerRequestMonthSign", new ViEntityCommandInvoker<Player>.DeleExec(Cell_154_PlayerRequestMonthSign));

		AddFunc(".PlayerRequestMonthReSign", new ViEntityCommandInvoker<Player>.DeleExec(Cell_155_PlayerRequestMonthReSign));

		AddFunc(".PlayerRequestReceiveSignRewrad", new ViEntityCommandInvoker<Player>.DeleExec(Cell_156_PlayerRequestReceiveSignRewrad));

		// ".PlayerRequestServerStartTime" has a slash partner by name,
		// "/OnResponePlayerServerStartTime", registered with Client_148. The table itself only
		// holds the two strings and their handlers; any link between a request key and its
		// response key lies in the handlers.
		AddFunc(".PlayerRequestServerStartTime", new ViEntityCommandInvoker<Player>.DeleExec(Cell_157_PlayerRequestServerStartTime));

		// The keys from here to ".PlayerRequestOneKeyTakeOnEquip" all contain Equip and run from
		// Cell_158 to Cell_168. The slash side has a matching run from "/OnResponePlayerEquipInfo"
		// to "/OnResponePlayerOneKeyEquipOk" with Client_73 to Client_79.
		AddFunc(".PlayerRequestTakeOnEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_158_PlayerRequestTakeOnEquip));

		AddFunc(".PlayerRequestExchangeEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_159_PlayerRequestExchangeEquip));

		AddFunc(".PlayerRequestInheritExchangeEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_160_PlayerRequestInheritExchangeEquip));

		AddFunc(".PlayerRequestTakeOffEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_161_PlayerRequestTakeOffEquip));

		AddFunc(".PlayerRequestStrengthEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_162_PlayerRequestStrengthEquip));

		AddFunc(".PlayerRequestStrengthAllEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_163_PlayerRequestStrengthAllEquip));

		AddFunc(".PlayerRequestStarEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_164_PlayerRequestStarEquip));

		AddFunc(".PlayerRequestUpgradeEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_165_PlayerRequestUpgradeEquip));

		AddFunc(".PlayerRequestComposeEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_166_PlayerRequestComposeEquip));

		AddFunc(".PlayerRequestEquipMelt", new ViEntityCommandInvoker<Player>.DeleExec(Cell_167_PlayerRequestEquipMelt));

		AddFunc(".PlayerRequestOneKeyTakeOnEquip", new ViEntityCommandInvoker<Player>.DeleExec(Cell_168_PlayerRequestOneKeyTakeOnEquip));

		AddFunc(".PlayerRequestSendNotice", new ViEntityCommandInvoker<Player>.DeleExec(Cell_169_PlayerRequestSendNotice));

		// ".OnNotifyBattleSpaceResult" uses the On prefix inside the dot block, so the leading
		// character, not the On wording, decides whether a key is a dot or slash key. The
		// following ".PlayerRequestRankTopList" pairs by name with the many
		// "/OnResponePlayer...RankList" keys further down.
		AddFunc(".OnNotifyBattleSpaceResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_170_OnNotifyBattleSpaceResult));

		AddFunc(".PlayerRequestRankTopList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_171_PlayerRequestRankTopList));

		// The keys from ".FreshSign" to ".PlayerRequestReceiveGrowthPlanCount" cover Sign,
		// SevenDayLogin, Level, Target and GrowthPlan names. GrowthPlan appears in three keys here
		// and again in ".PlayerRequestTotalGrowthPlanCount" further down, which pairs by name with
		// "/PlayerResponeTotalGrowthPlanCount".
		AddFunc(".FreshSign", new ViEntityCommandInvoker<Player>.DeleExec(Cell_172_FreshSign));

		AddFunc(".PlayerRequestSevenDayLogin", new ViEntityCommandInvoker<Player>.DeleExec(Cell_173_PlayerRequestSevenDayLogin));

		AddFunc(".PlayerRequestLevelReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_174_PlayerRequestLevelReward));

		AddFunc(".PlayerRequestTargetReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_175_PlayerRequestTargetReward));

		AddFunc(".PlayerRequestBuyGrowthPlan", new ViEntityCommandInvoker<Player>.DeleExec(Cell_176_PlayerRequestBuyGrowthPlan));

		AddFunc(".PlayerRequestReceiveGrowthPlan", new ViEntityCommandInvoker<Player>.DeleExec(Cell_177_PlayerRequestReceiveGrowthPlan));

		AddFunc(".PlayerRequestReceiveGrowthPlanCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_178_PlayerRequestReceiveGrowthPlanCount));

		AddFunc(".PlayerRequestReceiveOnlineReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_179_PlayerRequestReceiveOnlineReward));

		// The Glod spelling in ".PlayerRequestGodLargessGlod" is kept in both the key and the
		// handler, and in the slash key "/PlayerResponeGodLargessGlod". Any code that searches for
		// these entries by text must use that spelling.
		AddFunc(".PlayerRequestGodLargessGlod", new ViEntityCommandInvoker<Player>.DeleExec(Cell_180_PlayerRequestGodLargessGlod));

		AddFunc(".PlayerRequestBuyHalfReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_181_PlayerRequestBuyHalfReward));

		AddFunc(".PlayerRequestReceiveDailyReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_182_PlayerRequestReceiveDailyReward));
		// ".PlayerRequestLeftHalfRewardCount" comes right after the daily reward key, with no
		// blank line between the calls. Its slash partner by name is
		// "/PlayerResponePlayerLeftHalfRewardCount", one of the few slash keys that begin with
		// Player rather than On.
		AddFunc(".PlayerRequestLeftHalfRewardCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_183_PlayerRequestLeftHalfRewardCount));

		AddFunc(".PlayerRequestTotalChargeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_184_PlayerRequestTotalChargeReward));

		AddFunc(".PlayerRequestTotalConsumeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_185_PlayerRequestTotalConsumeReward));

		AddFunc(".PlayerRequestTotalGrowthPlanCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_186_PlayerRequestTotalGrowthPlanCount));

		AddFunc(".PlayerRequestDayConsumeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_187_PlayerRequestDayConsumeReward));

		AddFunc(".PlayerRequestAccumulateReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_188_PlayerRequestAccumulateReward));

		// The keys from here to ".PlayerRequestActivityDailyRecharge" carry activity, compensation
		// and recharge names. Several have slash partners by name among the
		// "/OnResponePlayer...Data" keys, for example ActivityRankData, DoubleRewardData and
		// RechargeShopData.
		AddFunc(".PlayerRequestActivityRankData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_189_PlayerRequestActivityRankData));

		AddFunc(".PlayerRequestDoubleRewardData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_190_PlayerRequestDoubleRewardData));

		AddFunc(".PlayerRequestCompensateReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_191_PlayerRequestCompensateReward));

		AddFunc(".PlayerRequestLoginCompensateReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_192_PlayerRequestLoginCompensateReward));

		AddFunc(".PlayerRequestRechargeShopData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_193_PlayerRequestRechargeShopData));

		AddFunc(".PlayerRequestReceiveRechargeShopReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_194_PlayerRequestReceiveRechargeShopReward));

		AddFunc(".PlayerRequestTotalRechargeBuyCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_195_PlayerRequestTotalRechargeBuyCount));
		AddFunc(".PlayerRequestActivityDailyRecharge", new ViEntityCommandInvoker<Player>.DeleExec(Cell_196_PlayerRequestActivityDailyRecharge));

		AddFunc(".PlayerRequestRechargeFestivalData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_197_PlayerRequestRechargeFestivalData));

		AddFunc(".PlayerRequestRechargeFestivalExchange", new ViEntityCommandInvoker<Player>.DeleExec(Cell_198_PlayerRequestRechargeFestivalExchange));

		// The friend keys from here to ".PlayerRequestRefreshFriendApplyList" include two that
		// begin PlayerRefuse and PlayerAgree rather than PlayerRequest, and one spelled Recommand.
		// Each string and handler keeps its wording exactly, with indices Cell_199 to Cell_208.
		AddFunc(".PlayerRequestAddFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_199_PlayerRequestAddFriend));

		AddFunc(".PlayerRequestSendFriendTili", new ViEntityCommandInvoker<Player>.DeleExec(Cell_200_PlayerRequestSendFriendTili));

		AddFunc(".PlayerReceiveFriendTili", new ViEntityCommandInvoker<Player>.DeleExec(Cell_201_PlayerReceiveFriendTili));

		AddFunc(".PlayerRequestRecommandFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_202_PlayerRequestRecommandFriend));

		AddFunc(".PlayerRequestFindFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_203_PlayerRequestFindFriend));

		AddFunc(".PlayerRefuseAddFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_204_PlayerRefuseAddFriend));
		AddFunc(".PlayerAgreeAddFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_205_PlayerAgreeAddFriend));

		AddFunc(".PlayerRequestDelFriend", new ViEntityCommandInvoker<Player>.DeleExec(Cell_206_PlayerRequestDelFriend));

		AddFunc(".PlayerRequestRefreshFriendList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_207_PlayerRequestRefreshFriendList));

		AddFunc(".PlayerRequestRefreshFriendApplyList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_208_PlayerRequestRefreshFriendApplyList));

		AddFunc(".PlayerRequestTargetPlayerSimpleData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_209_PlayerRequestTargetPlayerSimpleData));

		AddFunc(".PlayerRequestTargetPlayerDetailData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_210_PlayerRequestTargetPlayerDetailData));

		// The five keys with MSpace in their text begin with On although they are dot keys. Their
		// slash counterparts by name are "/OnResponeEnterMSpace", the two "/OnNotifyMSpaceRTData"
		// registrations and "/OnNotifyExitMSpace".
		AddFunc(".OnRequestEnterMSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_211_OnRequestEnterMSpace));

		AddFunc(".OnRequestMSpaceInit", new ViEntityCommandInvoker<Player>.DeleExec(Cell_212_OnRequestMSpaceInit));

		AddFunc(".OnRequestMSpaceRTData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_213_OnRequestMSpaceRTData));

		AddFunc(".OnRequestMSpacePInfo", new ViEntityCommandInvoker<Player>.DeleExec(Cell_214_OnRequestMSpacePInfo));

		AddFunc(".OnRequestExitMSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_215_OnRequestExitMSpace));

		AddFunc(".OnRequestGiftExchange", new ViEntityCommandInvoker<Player>.DeleExec(Cell_216_OnRequestGiftExchange));

		// The Stronghold keys from here to ".PlayerRequestStrongholdSimpleMessage" mix the
		// PlayerRequest and PlayerReq prefixes, with spellings such as Oppnent and Walfare kept
		// exactly. The slash block has a long matching run of "/OnResponePlayer...Stronghold..."
		// keys from Client_109 to Client_124.
		AddFunc(".PlayerRequestReceiveOfflineStrongReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_217_PlayerRequestReceiveOfflineStrongReward));

		AddFunc(".PlayerRequestStrongholdGeneralOfType", new ViEntityCommandInvoker<Player>.DeleExec(Cell_218_PlayerRequestStrongholdGeneralOfType));

		AddFunc(".PlayerRequestStrongholdFightList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_219_PlayerRequestStrongholdFightList));

		AddFunc(".PlayerReqEnterStrongholdFight", new ViEntityCommandInvoker<Player>.DeleExec(Cell_220_PlayerReqEnterStrongholdFight));

		AddFunc(".PlayerRequestGetAllStrongDefenseList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_221_PlayerRequestGetAllStrongDefenseList));

		AddFunc(".PlayerReqSetDefenseTeam", new ViEntityCommandInvoker<Player>.DeleExec(Cell_222_PlayerReqSetDefenseTeam));

		AddFunc(".PlayerReqHandleFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_223_PlayerReqHandleFightResult));

		AddFunc(".PlayerRequestReceiveNowReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_224_PlayerRequestReceiveNowReward));

		AddFunc(".PlayerReqGetOppnentServant", new ViEntityCommandInvoker<Player>.DeleExec(Cell_225_PlayerReqGetOppnentServant));

		AddFunc(".PlayerReqReadStrongholdLog", new ViEntityCommandInvoker<Player>.DeleExec(Cell_226_PlayerReqReadStrongholdLog));

		AddFunc(".PlayerRequestAbandonStronghold", new ViEntityCommandInvoker<Player>.DeleExec(Cell_227_PlayerRequestAbandonStronghold));

		AddFunc(".PlayerRequestGetStrongholdOfPlayerID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_228_PlayerRequestGetStrongholdOfPlayerID));

		AddFunc(".PlayerRequestAddStrongholdWalfare", new ViEntityCommandInvoker<Player>.DeleExec(Cell_229_PlayerRequestAddStrongholdWalfare));

		AddFunc(".PlayerRequestStrongholdReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_230_PlayerRequestStrongholdReward));

		AddFunc(".PlayerRequestStrongholdSimpleMessage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_231_PlayerRequestStrongholdSimpleMessage));

		// The chat keys cover offline messages and the banned list. The slash keys
		// "/OnResponePlayerOfflineMessage", "/OnResponePlayerOfflinePersonalMessage" and
		// "/OnResponePlayerChatBannedOk" share their wording.
		AddFunc(".PlayerRequestOfflineChatMessage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_232_PlayerRequestOfflineChatMessage));

		AddFunc(".PlayerRequestOfflinePersonalChat", new ViEntityCommandInvoker<Player>.DeleExec(Cell_233_PlayerRequestOfflinePersonalChat));

		AddFunc(".PlayerRequestAddChatBanned", new ViEntityCommandInvoker<Player>.DeleExec(Cell_234_PlayerRequestAddChatBanned));

		AddFunc(".PlayerRequestRemoveChatBanned", new ViEntityCommandInvoker<Player>.DeleExec(Cell_235_PlayerRequestRemoveChatBanned));

		AddFunc(".PlayerRequestRefreshChatBannedList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_236_PlayerRequestRefreshChatBannedList));

		AddFunc(".PlayerRequestOpenGiftItems", new ViEntityCommandInvoker<Player>.DeleExec(Cell_237_PlayerRequestOpenGiftItems));

		// The keys from here to ".PlayerRequestQiYuTaskComplete" mostly use the PlayerReq prefix
		// and carry QiYu, DaTi or WenQuXing names. ".PlayerReqGetGetWenQuXingPrize" contains
		// GetGet as written, while its slash partner by name, "/OnResponePlayerGetWenQuXingPrize",
		// has a single Get.
		AddFunc(".PlayerReqQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Cell_238_PlayerReqQiYuTask));

		AddFunc(".PlayerReqRefreshQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Cell_239_PlayerReqRefreshQiYuTask));

		AddFunc(".PlayerReqDaTiResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_240_PlayerReqDaTiResult));

		AddFunc(".PlayerReqGetWenQuXingInfo", new ViEntityCommandInvoker<Player>.DeleExec(Cell_241_PlayerReqGetWenQuXingInfo));

		AddFunc(".PlayerReqGetGetWenQuXingPrize", new ViEntityCommandInvoker<Player>.DeleExec(Cell_242_PlayerReqGetGetWenQuXingPrize));

		AddFunc(".PlayerReqCollect", new ViEntityCommandInvoker<Player>.DeleExec(Cell_243_PlayerReqCollect));

		AddFunc(".PlayerReqFinishQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Cell_244_PlayerReqFinishQiYuTask));

		AddFunc(".PlayerReqQiYuGuidePrize", new ViEntityCommandInvoker<Player>.DeleExec(Cell_245_PlayerReqQiYuGuidePrize));

		AddFunc(".PlayerRequestQiYuTaskComplete", new ViEntityCommandInvoker<Player>.DeleExec(Cell_246_PlayerRequestQiYuTaskComplete));

		// The FairyMaiden keys run from Cell_247 to Cell_251. The middle one,
		// ".PlayerRequestComposeReward", lacks the FairyMaiden text. Its grouping comes only from
		// where the call is placed.
		AddFunc(".ComposeFairyMaiden", new ViEntityCommandInvoker<Player>.DeleExec(Cell_247_ComposeFairyMaiden));

		AddFunc(".BuyFairyMaidenBox", new ViEntityCommandInvoker<Player>.DeleExec(Cell_248_BuyFairyMaidenBox));

		AddFunc(".RefreshFairyMaidenBox", new ViEntityCommandInvoker<Player>.DeleExec(Cell_249_RefreshFairyMaidenBox));

		AddFunc(".PlayerRequestComposeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_250_PlayerRequestComposeReward));

		AddFunc(".PlayerRequestInitFairyMaiden", new ViEntityCommandInvoker<Player>.DeleExec(Cell_251_PlayerRequestInitFairyMaiden));

		// The recharge and VIP keys run from Cell_252 to Cell_255. Like every dot key here, they
		// are plain strings, and the table holds only the text and the handler for each.
		AddFunc(".PlayerRequestRecharge", new ViEntityCommandInvoker<Player>.DeleExec(Cell_252_PlayerRequestRecharge));

		AddFunc(".PlayerRequestBuyVipPackage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_253_PlayerRequestBuyVipPackage));

		AddFunc(".PlayerRequestReceiveVipDailyReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_254_PlayerRequestReceiveVipDailyReward));

		AddFunc(".PlayerRequestBuyVipWeekPackage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_255_PlayerRequestBuyVipWeekPackage));

		// The WuDao keys mix the On and PlayerRequest prefixes and the spellings WuDao and Wudao.
		// ".PlayerRequestSetWudaoFigthData" keeps Figth as written. Keys that differ only in
		// letter case are still different strings.
		AddFunc(".OnRequestWuDaoSiteChallenge", new ViEntityCommandInvoker<Player>.DeleExec(Cell_256_OnRequestWuDaoSiteChallenge));

		AddFunc(".OnRequestWDSChallengeResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_257_OnRequestWDSChallengeResult));

		AddFunc(".OnRequestReceiveWuDaoStageReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_258_OnRequestReceiveWuDaoStageReward));

		AddFunc(".PlayerRequestSetWudaoFigthData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_259_PlayerRequestSetWudaoFigthData));

		AddFunc(".PlayerRequestResetWudaoEnemies", new ViEntityCommandInvoker<Player>.DeleExec(Cell_260_PlayerRequestResetWudaoEnemies));

		AddFunc(".OnRequestReceiveWuDaoWeekReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_261_OnRequestReceiveWuDaoWeekReward));

		// Two keys here begin OnClientNotify, yet they are dot keys bound to Cell_ handlers. The
		// Client word in a key does not make it a slash key. Only the leading character and the
		// handler prefix separate the two blocks.
		AddFunc(".OnClientNotifyFightExchangeResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_262_OnClientNotifyFightExchangeResult));

		AddFunc(".OnClientNotifyDisplayerFightWin", new ViEntityCommandInvoker<Player>.DeleExec(Cell_263_OnClientNotifyDisplayerFightWin));

		AddFunc(".PlayerRequestSetTitleID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_264_PlayerRequestSetTitleID));

		AddFunc(".PlayerRequestUpgradeDesignation", new ViEntityCommandInvoker<Player>.DeleExec(Cell_265_PlayerRequestUpgradeDesignation));

		// The charge keys run from Cell_266 to Cell_269, and
		// ".PlayerRequestReciveRechargeCardReward" keeps the Recive spelling.
		// ".PlayerRequestChargeList" pairs by name with "/OnResponeChargeList".
		AddFunc(".PlayerRequestChargeList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_266_PlayerRequestChargeList));

		AddFunc(".PlayerRequestFirstRechargeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_267_PlayerRequestFirstRechargeReward));

		AddFunc(".PlayerRequestBuyRechargeCard", new ViEntityCommandInvoker<Player>.DeleExec(Cell_268_PlayerRequestBuyRechargeCard));

		AddFunc(".PlayerRequestReciveRechargeCardReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_269_PlayerRequestReciveRechargeCardReward));

		// The RoundFight keys run from Cell_270 to Cell_275. ".PlayerRequestReceiveScoreReward"
		// sits among them without the RoundFight text. The slash side has
		// "/OnResponePlayerRoundFightSelfMessage", "/OnResponePlayerRoundFightResult" and
		// "/OnResponePlayerRoundFightHeroList".
		AddFunc(".PlayerRequestRoundFightSelfMessage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_270_PlayerRequestRoundFightSelfMessage));

		AddFunc(".PlayerRequestEnterRoundFight", new ViEntityCommandInvoker<Player>.DeleExec(Cell_271_PlayerRequestEnterRoundFight));

		AddFunc(".PlayerRequestNotifyRoundFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_272_PlayerRequestNotifyRoundFightResult));

		AddFunc(".PlayerRequestReceiveScoreReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_273_PlayerRequestReceiveScoreReward));

		AddFunc(".PlayerRequestBuyRoundFightCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_274_PlayerRequestBuyRoundFightCount));

		AddFunc(".PlayerRequestRoundFightRankUp", new ViEntityCommandInvoker<Player>.DeleExec(Cell_275_PlayerRequestRoundFightRankUp));

		// The Action, Turnable, ExchangeItem and SingleChargeReward keys run from Cell_276 to
		// Cell_282. The key spelling Turnable differs from the Turntable spelling in
		// "/OnResponePlayerTurntableRankList". Both are kept as written, so they are unrelated
		// strings.
		AddFunc(".PlayerRequestActionHeader", new ViEntityCommandInvoker<Player>.DeleExec(Cell_276_PlayerRequestActionHeader));

		AddFunc(".PlayerRequestActionConfig", new ViEntityCommandInvoker<Player>.DeleExec(Cell_277_PlayerRequestActionConfig));

		AddFunc(".PlayerRequestTurnable", new ViEntityCommandInvoker<Player>.DeleExec(Cell_278_PlayerRequestTurnable));

		AddFunc(".PlayerRequestBuyTurnTimes", new ViEntityCommandInvoker<Player>.DeleExec(Cell_279_PlayerRequestBuyTurnTimes));

		AddFunc(".PlayerRequestTurnRankReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_280_PlayerRequestTurnRankReward));

		AddFunc(".PlayerRequestExchangeItem", new ViEntityCommandInvoker<Player>.DeleExec(Cell_281_PlayerRequestExchangeItem));

		AddFunc(".PlayerRequestSingleChargeReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_282_PlayerRequestSingleChargeReward));

		// The world boss keys all begin Req rather than PlayerRequest and run from Cell_283 to
		// Cell_289. On the slash side, several world boss keys use the shorter OnRes prefix, such
		// as "/OnResWorldBossData".
		AddFunc(".ReqWorldBossData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_283_ReqWorldBossData));

		AddFunc(".ReqPkWorldBoss", new ViEntityCommandInvoker<Player>.DeleExec(Cell_284_ReqPkWorldBoss));

		AddFunc(".ReqPkWorldBossResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_285_ReqPkWorldBossResult));

		AddFunc(".ReqWorldBossPlayerHarm", new ViEntityCommandInvoker<Player>.DeleExec(Cell_286_ReqWorldBossPlayerHarm));

		AddFunc(".ReqWorldBossBuyCDTime", new ViEntityCommandInvoker<Player>.DeleExec(Cell_287_ReqWorldBossBuyCDTime));

		AddFunc(".ReqWorldBossRankInfo", new ViEntityCommandInvoker<Player>.DeleExec(Cell_288_ReqWorldBossRankInfo));

		AddFunc(".ReqWorldBossSweep", new ViEntityCommandInvoker<Player>.DeleExec(Cell_289_ReqWorldBossSweep));

		AddFunc(".PlayerWulinMasterScoreReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_290_PlayerWulinMasterScoreReward));

		AddFunc(".PlayerRequestWulinDetailID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_291_PlayerRequestWulinDetailID));

		// The Faction keys run from ".PlayerRequestCreateFaction" to
		// ".PlayerRequestSetFactionStrategyNote", handlers Cell_292 to Cell_329, with spellings
		// such as Postion kept exactly. This is the longest run in the dot block that shares one
		// name.
		AddFunc(".PlayerRequestCreateFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_292_PlayerRequestCreateFaction));

		AddFunc(".PlayerRequestJoinFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_293_PlayerRequestJoinFaction));

		AddFunc(".PlayerRequestOneKeyJoinFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_294_PlayerRequestOneKeyJoinFaction));

		AddFunc(".PlayerRequestAgreeJoinFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_295_PlayerRequestAgreeJoinFaction));

		AddFunc(".PlayerRequestOneKeyAgreeJoinFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_296_PlayerRequestOneKeyAgreeJoinFaction));

		AddFunc(".PlayerRequestRefuseJoinFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_297_PlayerRequestRefuseJoinFaction));

		AddFunc(".PlayerRequestFindFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_298_PlayerRequestFindFaction));

		AddFunc(".PlayerRequestDismissFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_299_PlayerRequestDismissFaction));

		AddFunc(".PlayerRequestSetFactionAutoAgree", new ViEntityCommandInvoker<Player>.DeleExec(Cell_300_PlayerRequestSetFactionAutoAgree));

		AddFunc(".PlayerRequestFactionList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_301_PlayerRequestFactionList));

		AddFunc(".PlayerRequestFactionOfPlayerID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_302_PlayerRequestFactionOfPlayerID));

		AddFunc(".PlayerRequestFactionMemberList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_303_PlayerRequestFactionMemberList));

		AddFunc(".PlayerRequestFactionApplyList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_304_PlayerRequestFactionApplyList));

		AddFunc(".PlayerRequestSetFactionNotice", new ViEntityCommandInvoker<Player>.DeleExec(Cell_305_PlayerRequestSetFactionNotice));

		AddFunc(".PlayerRequestQuitFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_306_PlayerRequestQuitFaction));

		AddFunc(".PlayerRequestKickFaction", new ViEntityCommandInvoker<Player>.DeleExec(Cell_307_PlayerRequestKickFaction));

		AddFunc(".PlayerRequestSetFactionPostion", new ViEntityCommandInvoker<Player>.DeleExec(Cell_308_PlayerRequestSetFactionPostion));

		AddFunc(".PlayerRequestOpenFactionCasinoCard", new ViEntityCommandInvoker<Player>.DeleExec(Cell_309_PlayerRequestOpenFactionCasinoCard));

		AddFunc(".PlayerRequestResetFactionCasino", new ViEntityCommandInvoker<Player>.DeleExec(Cell_310_PlayerRequestResetFactionCasino));

		AddFunc(".PlayerRequestResetFactionMaster", new ViEntityCommandInvoker<Player>.DeleExec(Cell_311_PlayerRequestResetFactionMaster));

		AddFunc(".PlayerRequestInviteTargetPlayer", new ViEntityCommandInvoker<Player>.DeleExec(Cell_312_PlayerRequestInviteTargetPlayer));

		AddFunc(".PlayerRequestAgreeFactionInvite", new ViEntityCommandInvoker<Player>.DeleExec(Cell_313_PlayerRequestAgreeFactionInvite));

		AddFunc(".PlayerRequestFactionInviteList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_314_PlayerRequestFactionInviteList));

		AddFunc(".PlayerRequestFactionTechDonate", new ViEntityCommandInvoker<Player>.DeleExec(Cell_315_PlayerRequestFactionTechDonate));

		AddFunc(".PlayerRequestTodayFactionDonate", new ViEntityCommandInvoker<Player>.DeleExec(Cell_316_PlayerRequestTodayFactionDonate));

		AddFunc(".PlayerRequestFactionDonateReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_317_PlayerRequestFactionDonateReward));

		AddFunc(".PlayerRequestLeaveFactionPrepare", new ViEntityCommandInvoker<Player>.DeleExec(Cell_318_PlayerRequestLeaveFactionPrepare));

		AddFunc(".PlayerRequestPrepareFactionSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_319_PlayerRequestPrepareFactionSpace));

		AddFunc(".PlayerRequestEnterFactionSpace", new ViEntityCommandInvoker<Player>.DeleExec(Cell_320_PlayerRequestEnterFactionSpace));

		AddFunc(".PlayerRequestFightFactionSpaceResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_321_PlayerRequestFightFactionSpaceResult));

		AddFunc(".PlayerRequestOpenFactionWinCard", new ViEntityCommandInvoker<Player>.DeleExec(Cell_322_PlayerRequestOpenFactionWinCard));

		AddFunc(".PlayerRequestSetFactionSpaceEnemies", new ViEntityCommandInvoker<Player>.DeleExec(Cell_323_PlayerRequestSetFactionSpaceEnemies));

		AddFunc(".PlayerRequestBuyFactionFightCount", new ViEntityCommandInvoker<Player>.DeleExec(Cell_324_PlayerRequestBuyFactionFightCount));

		AddFunc(".PlayerRequestReceiveFactionSpaceReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_325_PlayerRequestReceiveFactionSpaceReward));

		AddFunc(".PlayerRequestReceiveFactionStageReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_326_PlayerRequestReceiveFactionStageReward));

		AddFunc(".PlayerRequestFactionSpaceRankList", new ViEntityCommandInvoker<Player>.DeleExec(Cell_327_PlayerRequestFactionSpaceRankList));

		AddFunc(".PlayerRequestFactionContribution", new ViEntityCommandInvoker<Player>.DeleExec(Cell_328_PlayerRequestFactionContribution));

		AddFunc(".PlayerRequestSetFactionStrategyNote", new ViEntityCommandInvoker<Player>.DeleExec(Cell_329_PlayerRequestSetFactionStrategyNote));

		// The push keys, ".PlayerRequestHongbao", the four SwordFight keys,
		// ".PlayerequestFeatureOpenReward" (spelled Playerequest) and the three Magic keys run
		// from Cell_330 to Cell_340.
		AddFunc(".PlayerRequestSavePushClientID", new ViEntityCommandInvoker<Player>.DeleExec(Cell_330_PlayerRequestSavePushClientID));

		AddFunc(".PlayerRequestSetPushState", new ViEntityCommandInvoker<Player>.DeleExec(Cell_331_PlayerRequestSetPushState));

		AddFunc(".PlayerRequestHongbao", new ViEntityCommandInvoker<Player>.DeleExec(Cell_332_PlayerRequestHongbao));

		AddFunc(".PlayerRequestSwordFightHeroMessage", new ViEntityCommandInvoker<Player>.DeleExec(Cell_333_PlayerRequestSwordFightHeroMessage));

		AddFunc(".PlayerRequestEnterSwordFightHero", new ViEntityCommandInvoker<Player>.DeleExec(Cell_334_PlayerRequestEnterSwordFightHero));

		AddFunc(".PlayerRequestSwordFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Cell_335_PlayerRequestSwordFightResult));

		AddFunc(".PlayerRequestSwordFightReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_336_PlayerRequestSwordFightReward));

		AddFunc(".PlayerequestFeatureOpenReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_337_PlayerequestFeatureOpenReward));

		AddFunc(".PlayerRequestComposeMagic", new ViEntityCommandInvoker<Player>.DeleExec(Cell_338_PlayerRequestComposeMagic));

		AddFunc(".PlayerRequestStarMagic", new ViEntityCommandInvoker<Player>.DeleExec(Cell_339_PlayerRequestStarMagic));

		AddFunc(".PlayerRequestUpgradeMagic", new ViEntityCommandInvoker<Player>.DeleExec(Cell_340_PlayerRequestUpgradeMagic));

		AddFunc(".PlayerRequestWeChatShareReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_341_PlayerRequestWeChatShareReward));

		// ".PlayerRequestExecLuaScript" pairs by name with the slash key
		// "/OnResponeExecLuaScriptResult". The four Cornucopia keys that follow end the dot block
		// at Cell_346. One of them, ".RequestReceiveCornucopiaStageReward", starts with Request
		// and has no Player before it.
		AddFunc(".PlayerRequestExecLuaScript", new ViEntityCommandInvoker<Player>.DeleExec(Cell_342_PlayerRequestExecLuaScript));

		AddFunc(".PlayerRequestCornucopiaData", new ViEntityCommandInvoker<Player>.DeleExec(Cell_343_PlayerRequestCornucopiaData));

		AddFunc(".PlayerRequestCornucopiaDrawReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_344_PlayerRequestCornucopiaDrawReward));

		AddFunc(".RequestReceiveCornucopiaStageReward", new ViEntityCommandInvoker<Player>.DeleExec(Cell_345_RequestReceiveCornucopiaStageReward));

		AddFunc(".PlayerRequestCornucopiaMoney", new ViEntityCommandInvoker<Player>.DeleExec(Cell_346_PlayerRequestCornucopiaMoney));



		// The slash block starts here, and its Client_ index restarts at zero. The Cell_ and
		// Client_ sequences are therefore counted separately, and Cell_0 and Client_0 are
		// unrelated. The two blank lines before this call only separate the blocks visually.
		AddFunc("/OnEnterSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_0_OnEnterSpace));

		AddFunc("/OnExitSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_1_OnExitSpace));

		AddFunc("/OnAddBlockDoor", new ViEntityCommandInvoker<Player>.DeleExec(Client_2_OnAddBlockDoor));

		AddFunc("/OnDelBlockDoor", new ViEntityCommandInvoker<Player>.DeleExec(Client_3_OnDelBlockDoor));

		// "/OnAddBlockDoor" and, in the next call, "/OnDelBlockDoor" repeat keys already
		// registered just above, now with Client_4 and Client_5. Which handler a lookup of each
		// key reaches follows from how AddFunc treats repeated keys.
		AddFunc("/OnAddBlockDoor", new ViEntityCommandInvoker<Player>.DeleExec(Client_4_OnAddBlockDoor));

		AddFunc("/OnDelBlockDoor", new ViEntityCommandInvoker<Player>.DeleExec(Client_5_OnDelBlockDoor));

		// The keys from here to "/OnAddGroupNPC" cover Movie, AreaTrigger, NPCFocus and Dash
		// names. Each is a plain slash key with one handler, Client_6 to Client_12.
		AddFunc("/StartMovie", new ViEntityCommandInvoker<Player>.DeleExec(Client_6_StartMovie));

		AddFunc("/EndMovie", new ViEntityCommandInvoker<Player>.DeleExec(Client_7_EndMovie));

		AddFunc("/ActiveAreaTrigger", new ViEntityCommandInvoker<Player>.DeleExec(Client_8_ActiveAreaTrigger));

		AddFunc("/DeactiveAreaTrigger", new ViEntityCommandInvoker<Player>.DeleExec(Client_9_DeactiveAreaTrigger));

		AddFunc("/UpdateNPCFocus", new ViEntityCommandInvoker<Player>.DeleExec(Client_10_UpdateNPCFocus));

		AddFunc("/OnDash", new ViEntityCommandInvoker<Player>.DeleExec(Client_11_OnDash));

		AddFunc("/OnAddGroupNPC", new ViEntityCommandInvoker<Player>.DeleExec(Client_12_OnAddGroupNPC));

		AddFunc("/AddNPC", new ViEntityCommandInvoker<Player>.DeleExec(Client_13_AddNPC));

		// "/AddNPC" is passed three times in a row, to Client_13, Client_14 and Client_15.
		// "/OnAddNPC" follows as a different string. The handling of the three identical keys is
		// decided by AddFunc, just as for ".Test" in the dot block.
		AddFunc("/AddNPC", new ViEntityCommandInvoker<Player>.DeleExec(Client_14_AddNPC));

		AddFunc("/AddNPC", new ViEntityCommandInvoker<Player>.DeleExec(Client_15_AddNPC));

		AddFunc("/OnAddNPC", new ViEntityCommandInvoker<Player>.DeleExec(Client_16_OnAddNPC));

		AddFunc("/OnLootItem", new ViEntityCommandInvoker<Player>.DeleExec(Client_17_OnLootItem));

		// "/OnEnterSpace" repeats the first key of the slash block, now with Client_18 instead of
		// Client_0. Its position follows "/OnLootItem", not the earlier registration. The two
		// entries share only the key string.
		AddFunc("/OnEnterSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_18_OnEnterSpace));

		AddFunc("/OnEnterArenaSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_19_OnEnterArenaSpace));

		AddFunc("/OnEnterBattleSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_20_OnEnterBattleSpace));

		AddFunc("/OnEnterActivitySpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_21_OnEnterActivitySpace));

		AddFunc("/OnArenaBattle", new ViEntityCommandInvoker<Player>.DeleExec(Client_22_OnArenaBattle));

		AddFunc("/DoOwnSpell", new ViEntityCommandInvoker<Player>.DeleExec(Client_23_DoOwnSpell));

		AddFunc("/OnClearSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_24_OnClearSpace));

		AddFunc("/OnSpaceSweepResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_25_OnSpaceSweepResult));

		AddFunc("/AddBuff", new ViEntityCommandInvoker<Player>.DeleExec(Client_26_AddBuff));

		// "/ModValue" and "/SetValue" are slash keys, separate from the dot-side ".Mod..." and
		// ".Set..." keys near the top. They differ in their leading character and carry no name
		// after Mod or Set.
		AddFunc("/ModValue", new ViEntityCommandInvoker<Player>.DeleExec(Client_27_ModValue));

		AddFunc("/SetValue", new ViEntityCommandInvoker<Player>.DeleExec(Client_28_SetValue));

		AddFunc("/OnResponePlayerArenaFightList", new ViEntityCommandInvoker<Player>.DeleExec(Client_29_OnResponePlayerArenaFightList));

		AddFunc("/OnUpdateArenaRankInfo", new ViEntityCommandInvoker<Player>.DeleExec(Client_30_OnUpdateArenaRankInfo));

		AddFunc("/OnArenaBattleResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_31_OnArenaBattleResult));

		AddFunc("/OnResponePlayerArenaTopFollowID", new ViEntityCommandInvoker<Player>.DeleExec(Client_32_OnResponePlayerArenaTopFollowID));

		// The keys from "/SetLogLevel" to "/TimeScale" cover logging, two "/Test" registrations,
		// position printing, "/PingStat", five camera keys and grid, block and path display.
		// "/SetCamera" and "/SetCamera1" through "/SetCamera4" are five distinct strings, each
		// with its own handler.
		AddFunc("/SetLogLevel", new ViEntityCommandInvoker<Player>.DeleExec(Client_33_SetLogLevel));

		AddFunc("/Test", new ViEntityCommandInvoker<Player>.DeleExec(Client_34_Test));

		AddFunc("/Test", new ViEntityCommandInvoker<Player>.DeleExec(Client_35_Test));

		AddFunc("/PrintPos", new ViEntityCommandInvoker<Player>.DeleExec(Client_36_PrintPos));

		AddFunc("/PingStat", new ViEntityCommandInvoker<Player>.DeleExec(Client_37_PingStat));

		AddFunc("/SetCamera", new ViEntityCommandInvoker<Player>.DeleExec(Client_38_SetCamera));

		AddFunc("/SetCamera1", new ViEntityCommandInvoker<Player>.DeleExec(Client_39_SetCamera1));

		AddFunc("/SetCamera2", new ViEntityCommandInvoker<Player>.DeleExec(Client_40_SetCamera2));

		AddFunc("/SetCamera3", new ViEntityCommandInvoker<Player>.DeleExec(Client_41_SetCamera3));

		AddFunc("/SetCamera4", new ViEntityCommandInvoker<Player>.DeleExec(Client_42_SetCamera4));

		AddFunc("/DisplayGrid", new ViEntityCommandInvoker<Player>.DeleExec(Client_43_DisplayGrid));

		AddFunc("/DisplayBlock", new ViEntityCommandInvoker<Player>.DeleExec(Client_44_DisplayBlock));

		AddFunc("/DisplayPath", new ViEntityCommandInvoker<Player>.DeleExec(Client_45_DisplayPath));

		AddFunc("/TimeScale", new ViEntityCommandInvoker<Player>.DeleExec(Client_46_TimeScale));

		AddFunc("/OnUseExpCard", new ViEntityCommandInvoker<Player>.DeleExec(Client_47_OnUseExpCard));

		// The keys from "/OnChat" to "/OnNotifyPlayerBroadMessage" are response and notify keys
		// for chat, buying, activity, fight, reward, hang and task names. They mostly begin with
		// OnRespone or OnResponePlayer, spelled as written.
		AddFunc("/OnChat", new ViEntityCommandInvoker<Player>.DeleExec(Client_48_OnChat));

		AddFunc("/OnPlayerBuyItems", new ViEntityCommandInvoker<Player>.DeleExec(Client_49_OnPlayerBuyItems));

		AddFunc("/OnResponePlayerHotReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_50_OnResponePlayerHotReward));

		AddFunc("/ResponePlayerBuyExpItem", new ViEntityCommandInvoker<Player>.DeleExec(Client_51_ResponePlayerBuyExpItem));

		AddFunc("/OnActivityBattleResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_52_OnActivityBattleResult));

		AddFunc("/OnResponeActivityBattleFinish", new ViEntityCommandInvoker<Player>.DeleExec(Client_53_OnResponeActivityBattleFinish));

		AddFunc("/OnStoreSpaceFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_54_OnStoreSpaceFightResult));

		AddFunc("/OnResponePlayerFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_55_OnResponePlayerFightResult));

		AddFunc("/OnResponePlayerRewardItem", new ViEntityCommandInvoker<Player>.DeleExec(Client_56_OnResponePlayerRewardItem));

		AddFunc("/OnPlayerReceiveCraftItems", new ViEntityCommandInvoker<Player>.DeleExec(Client_57_OnPlayerReceiveCraftItems));

		AddFunc("/OnResponePlayerHangShowResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_58_OnResponePlayerHangShowResult));

		AddFunc("/OnResponePlayerStartHang", new ViEntityCommandInvoker<Player>.DeleExec(Client_59_OnResponePlayerStartHang));

		AddFunc("/OnResponePlayerReveiveHangResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_60_OnResponePlayerReveiveHangResult));

		AddFunc("/OnResponePalyerEnterHangShowSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_61_OnResponePalyerEnterHangShowSpace));

		AddFunc("/OnResponePalyerReveiveEventReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_62_OnResponePalyerReveiveEventReward));

		AddFunc("/OnResponePlayerRewardTaskOK", new ViEntityCommandInvoker<Player>.DeleExec(Client_63_OnResponePlayerRewardTaskOK));

		AddFunc("/OnNotifyPlayerBroadMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_64_OnNotifyPlayerBroadMessage));

		// The Mental response keys run from Client_65 to Client_72, and the Equip response keys
		// from Client_73 to Client_79. Each pairs by name with a PlayerRequest...Mental or
		// PlayerRequest...Equip key in the dot block.
		AddFunc("/OnResponePlayerMentalInfo", new ViEntityCommandInvoker<Player>.DeleExec(Client_65_OnResponePlayerMentalInfo));

		AddFunc("/OnResponePlayerMentalRobList", new ViEntityCommandInvoker<Player>.DeleExec(Client_66_OnResponePlayerMentalRobList));

		AddFunc("/OnResponeEnterMentalRobSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_67_OnResponeEnterMentalRobSpace));

		AddFunc("/OnResponeMentalFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_68_OnResponeMentalFightResult));

		AddFunc("/OnResponeMentalComposeSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_69_OnResponeMentalComposeSuccess));

		AddFunc("/OnResponeMentalStrengthSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_70_OnResponeMentalStrengthSuccess));

		AddFunc("/OnResponeMentalMeltSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_71_OnResponeMentalMeltSuccess));

		AddFunc("/OnResponeMentalCollectResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_72_OnResponeMentalCollectResult));

		AddFunc("/OnResponePlayerEquipInfo", new ViEntityCommandInvoker<Player>.DeleExec(Client_73_OnResponePlayerEquipInfo));

		AddFunc("/OnResponeEquipComposeSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_74_OnResponeEquipComposeSuccess));

		AddFunc("/OnResponeEquipStrengthSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_75_OnResponeEquipStrengthSuccess));

		AddFunc("/OnResponeEquipStarSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_76_OnResponeEquipStarSuccess));

		AddFunc("/OnResponeEquipUpgradeSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_77_OnResponeEquipUpgradeSuccess));

		AddFunc("/OnResponeEquipMeltSuccess", new ViEntityCommandInvoker<Player>.DeleExec(Client_78_OnResponeEquipMeltSuccess));

		AddFunc("/OnResponePlayerOneKeyEquipOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_79_OnResponePlayerOneKeyEquipOk));

		// The rank list keys from here to "/OnResponePlayerRechargeRankList" each end in RankList,
		// apart from the two Faction keys with Donate and TimeRefresh in their place. These
		// strings are distinct, so each has its own handler.
		AddFunc("/OnResponePlayerLevelRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_80_OnResponePlayerLevelRankList));

		AddFunc("/OnResponePlayerSpaceRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_81_OnResponePlayerSpaceRankList));

		AddFunc("/OnResponePlayerTotalFightRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_82_OnResponePlayerTotalFightRankList));

		AddFunc("/OnResponePlayerSingleFightRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_83_OnResponePlayerSingleFightRankList));

		AddFunc("/OnResponePlayerCraftRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_84_OnResponePlayerCraftRankList));

		AddFunc("/OnResponePlayerPopularRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_85_OnResponePlayerPopularRankList));

		AddFunc("/OnResponePlayerRoundFightRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_86_OnResponePlayerRoundFightRankList));

		AddFunc("/OnResponePlayerWudaoFightRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_87_OnResponePlayerWudaoFightRankList));

		AddFunc("/OnResponePlayerTurntableRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_88_OnResponePlayerTurntableRankList));

		AddFunc("/OnResponePlayerWulinDetailRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_89_OnResponePlayerWulinDetailRankList));

		AddFunc("/OnResponePlayerWulinMasterRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_90_OnResponePlayerWulinMasterRankList));

		AddFunc("/OnResponePlayerFactionRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_91_OnResponePlayerFactionRankList));

		AddFunc("/OnResponePlayerFactionDonateResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_92_OnResponePlayerFactionDonateResult));

		AddFunc("/OnResponePlayerFactionSpaceRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_93_OnResponePlayerFactionSpaceRankList));

		AddFunc("/OnResponePlayerRechargeRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_94_OnResponePlayerRechargeRankList));

		AddFunc("/OnResponePlayerFactionTimeRefresh", new ViEntityCommandInvoker<Player>.DeleExec(Client_95_OnResponePlayerFactionTimeRefresh));

		// The robot, craft sweep and email response keys run from Client_96 to Client_99.
		// "/OnResponePlayerAllEmailItems" relates by name to ".PlayerSendEmailTest" only through
		// the Email text.
		AddFunc("/OnRobotLoginEnd", new ViEntityCommandInvoker<Player>.DeleExec(Client_96_OnRobotLoginEnd));

		AddFunc("/OnRobotCreateDataEnd", new ViEntityCommandInvoker<Player>.DeleExec(Client_97_OnRobotCreateDataEnd));

		AddFunc("/OnCraftSweepResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_98_OnCraftSweepResult));

		AddFunc("/OnResponePlayerAllEmailItems", new ViEntityCommandInvoker<Player>.DeleExec(Client_99_OnResponePlayerAllEmailItems));

		AddFunc("/OnResponeEnterMSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_100_OnResponeEnterMSpace));

		AddFunc("/OnNotifyMSpaceRTData", new ViEntityCommandInvoker<Player>.DeleExec(Client_101_OnNotifyMSpaceRTData));

		// "/OnNotifyMSpaceRTData" is passed again with Client_102, right after Client_101 was
		// registered under the same string. The result follows the rule AddFunc applies to
		// repeated keys.
		AddFunc("/OnNotifyMSpaceRTData", new ViEntityCommandInvoker<Player>.DeleExec(Client_102_OnNotifyMSpaceRTData));

		AddFunc("/OnNotifyExitMSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_103_OnNotifyExitMSpace));

		// The friend, hero list, simple player data and gift bag responses run from Client_104 to
		// Client_108. "/OnResponePlayerLookupHeroList" comes right after the friend key with no
		// blank line between them.
		AddFunc("/OnResponePlayerSuggestFriend", new ViEntityCommandInvoker<Player>.DeleExec(Client_104_OnResponePlayerSuggestFriend));

		AddFunc("/OnResponePlayerFindFriend", new ViEntityCommandInvoker<Player>.DeleExec(Client_105_OnResponePlayerFindFriend));
		AddFunc("/OnResponePlayerLookupHeroList", new ViEntityCommandInvoker<Player>.DeleExec(Client_106_OnResponePlayerLookupHeroList));

		AddFunc("/OnResponePlayerSimplePlayerData", new ViEntityCommandInvoker<Player>.DeleExec(Client_107_OnResponePlayerSimplePlayerData));

		AddFunc("/OnResponeGiftBag", new ViEntityCommandInvoker<Player>.DeleExec(Client_108_OnResponeGiftBag));

		AddFunc("/OnResponePlayerEnterStronghold", new ViEntityCommandInvoker<Player>.DeleExec(Client_109_OnResponePlayerEnterStronghold));

		AddFunc("/OnResponePlayerStrongholdGeneralOfType", new ViEntityCommandInvoker<Player>.DeleExec(Client_110_OnResponePlayerStrongholdGeneralOfType));

		AddFunc("/OnResponePlayerStrongholdFightList", new ViEntityCommandInvoker<Player>.DeleExec(Client_111_OnResponePlayerStrongholdFightList));

		AddFunc("/OnResponePlayerEnterStrongholdSpace", new ViEntityCommandInvoker<Player>.DeleExec(Client_112_OnResponePlayerEnterStrongholdSpace));

		AddFunc("/OnResponePlayerSetDefenseOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_113_OnResponePlayerSetDefenseOk));

		AddFunc("/OnResponePlayerHandleFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_114_OnResponePlayerHandleFightResult));

		AddFunc("/OnNotifyStrongholdRobbed", new ViEntityCommandInvoker<Player>.DeleExec(Client_115_OnNotifyStrongholdRobbed));

		AddFunc("/OnResponePlayerReceiveNowReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_116_OnResponePlayerReceiveNowReward));

		AddFunc("/OnResponePlayerReqGetOppnentServant", new ViEntityCommandInvoker<Player>.DeleExec(Client_117_OnResponePlayerReqGetOppnentServant));

		AddFunc("/OnResponePlayerAbandonStronghold", new ViEntityCommandInvoker<Player>.DeleExec(Client_118_OnResponePlayerAbandonStronghold));

		AddFunc("/OnResponePlayerGetStrongholdInfo", new ViEntityCommandInvoker<Player>.DeleExec(Client_119_OnResponePlayerGetStrongholdInfo));

		AddFunc("/OnResponePlayerStrongholdReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_120_OnResponePlayerStrongholdReward));

		AddFunc("/OnResponePlayerStrongholdSimpleMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_121_OnResponePlayerStrongholdSimpleMessage));

		AddFunc("/OnResponePlayerStrongholdNewWalfare", new ViEntityCommandInvoker<Player>.DeleExec(Client_122_OnResponePlayerStrongholdNewWalfare));

		AddFunc("/OnResponePlayerStrongholdTimeReached", new ViEntityCommandInvoker<Player>.DeleExec(Client_123_OnResponePlayerStrongholdTimeReached));

		AddFunc("/OnResponePlayerStrongholdChanged", new ViEntityCommandInvoker<Player>.DeleExec(Client_124_OnResponePlayerStrongholdChanged));

		// The message, chat banned and team fight responses run from Client_125 to Client_129. The
		// four keys that follow begin with PlayerRespone rather than On. Those four keys pair by
		// name with dot keys such as ".PlayerRequestGodLargessGlod".
		AddFunc("/OnResponePlayerFightHeroMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_125_OnResponePlayerFightHeroMessage));

		AddFunc("/OnResponePlayerOfflineMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_126_OnResponePlayerOfflineMessage));

		AddFunc("/OnResponePlayerOfflinePersonalMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_127_OnResponePlayerOfflinePersonalMessage));

		AddFunc("/OnResponePlayerChatBannedOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_128_OnResponePlayerChatBannedOk));

		AddFunc("/OnResponePlayerTeamFightRefreshOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_129_OnResponePlayerTeamFightRefreshOk));

		AddFunc("/PlayerResponeGodLargessGlod", new ViEntityCommandInvoker<Player>.DeleExec(Client_130_PlayerResponeGodLargessGlod));

		AddFunc("/PlayerResponePlayerLeftHalfRewardCount", new ViEntityCommandInvoker<Player>.DeleExec(Client_131_PlayerResponePlayerLeftHalfRewardCount));

		AddFunc("/PlayerResponeTotalGrowthPlanCount", new ViEntityCommandInvoker<Player>.DeleExec(Client_132_PlayerResponeTotalGrowthPlanCount));

		AddFunc("/PlayerResponeTotalRechargeBuyCount", new ViEntityCommandInvoker<Player>.DeleExec(Client_133_PlayerResponeTotalRechargeBuyCount));

		// The QiYu, DaTi and WenQuXing response and notify keys run from Client_134 to Client_143.
		// "/OnNotifyWenQuXingAppear" and "/OnNotifyWenQuXingDisappear" have no request key of
		// similar text in the dot block.
		AddFunc("/OnResponePlayerQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Client_134_OnResponePlayerQiYuTask));

		AddFunc("/OnResponePlayerRefreshQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Client_135_OnResponePlayerRefreshQiYuTask));

		AddFunc("/OnResponePlayerDaTiResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_136_OnResponePlayerDaTiResult));

		AddFunc("/OnResponePlayerGetWenQuXingInfo", new ViEntityCommandInvoker<Player>.DeleExec(Client_137_OnResponePlayerGetWenQuXingInfo));

		AddFunc("/OnResponePlayerGetWenQuXingPrize", new ViEntityCommandInvoker<Player>.DeleExec(Client_138_OnResponePlayerGetWenQuXingPrize));

		AddFunc("/OnNotifyWenQuXingAppear", new ViEntityCommandInvoker<Player>.DeleExec(Client_139_OnNotifyWenQuXingAppear));

		AddFunc("/OnNotifyWenQuXingDisappear", new ViEntityCommandInvoker<Player>.DeleExec(Client_140_OnNotifyWenQuXingDisappear));

		AddFunc("/OnResponePlayerFinishQiYuTask", new ViEntityCommandInvoker<Player>.DeleExec(Client_141_OnResponePlayerFinishQiYuTask));

		AddFunc("/OnResponePlayerQiYuGuidePrize", new ViEntityCommandInvoker<Player>.DeleExec(Client_142_OnResponePlayerQiYuGuidePrize));

		AddFunc("/OnResponePlayerQiYuNpcReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_143_OnResponePlayerQiYuNpcReward));

		// The WuDao, gift, personal message, server start time and charge list responses run from
		// Client_144 to Client_149. "/NotifyPersonalMessage" begins without On, unlike most keys
		// in this block.
		AddFunc("/OnResponeWuDaoSiteChallenge", new ViEntityCommandInvoker<Player>.DeleExec(Client_144_OnResponeWuDaoSiteChallenge));

		AddFunc("/OnResponeGiftRewardItemList", new ViEntityCommandInvoker<Player>.DeleExec(Client_145_OnResponeGiftRewardItemList));

		AddFunc("/OnResponeWudaoScreenReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_146_OnResponeWudaoScreenReward));

		AddFunc("/NotifyPersonalMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_147_NotifyPersonalMessage));

		AddFunc("/OnResponePlayerServerStartTime", new ViEntityCommandInvoker<Player>.DeleExec(Client_148_OnResponePlayerServerStartTime));

		AddFunc("/OnResponeChargeList", new ViEntityCommandInvoker<Player>.DeleExec(Client_149_OnResponeChargeList));

		AddFunc("/OnResponePlayerRoundFightSelfMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_150_OnResponePlayerRoundFightSelfMessage));

		AddFunc("/OnResponePlayerRoundFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_151_OnResponePlayerRoundFightResult));

		AddFunc("/OnResponePlayerRoundFightHeroList", new ViEntityCommandInvoker<Player>.DeleExec(Client_152_OnResponePlayerRoundFightHeroList));

		// The Action, Turnable, Exchange, charge, consume and accumulate config responses run from
		// Client_153 to Client_161, followed by the activity and recharge data responses up to
		// Client_166. Each key is spelled exactly as registered.
		AddFunc("/OnResponeActionHeader", new ViEntityCommandInvoker<Player>.DeleExec(Client_153_OnResponeActionHeader));

		AddFunc("/OnResponeActionConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_154_OnResponeActionConfig));

		AddFunc("/OnResponeTurnableConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_155_OnResponeTurnableConfig));

		AddFunc("/OnResponeTurnable", new ViEntityCommandInvoker<Player>.DeleExec(Client_156_OnResponeTurnable));

		AddFunc("/OnResponeExchangeConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_157_OnResponeExchangeConfig));

		AddFunc("/OnResponeSingleChargeRewardConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_158_OnResponeSingleChargeRewardConfig));

		AddFunc("/OnResponeDayConsumeRewardConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_159_OnResponeDayConsumeRewardConfig));

		AddFunc("/OnResponeAccumulateActionConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_160_OnResponeAccumulateActionConfig));

		AddFunc("/OnResponeLevelLimitChargeGiftConfig", new ViEntityCommandInvoker<Player>.DeleExec(Client_161_OnResponeLevelLimitChargeGiftConfig));

		AddFunc("/OnResponePlayerActivityRankData", new ViEntityCommandInvoker<Player>.DeleExec(Client_162_OnResponePlayerActivityRankData));

		AddFunc("/OnResponePlayerDoubleRewardData", new ViEntityCommandInvoker<Player>.DeleExec(Client_163_OnResponePlayerDoubleRewardData));

		AddFunc("/OnResponePlayerRechargeShopData", new ViEntityCommandInvoker<Player>.DeleExec(Client_164_OnResponePlayerRechargeShopData));

		AddFunc("/OnResponePlayerActivityDailyRecharge", new ViEntityCommandInvoker<Player>.DeleExec(Client_165_OnResponePlayerActivityDailyRecharge));

		AddFunc("/OnResponePlayerRechargeFestivalData", new ViEntityCommandInvoker<Player>.DeleExec(Client_166_OnResponePlayerRechargeFestivalData));

		// The world boss keys mix the OnRes and Notify prefixes and the spellings WorldBoss and
		// WBoss, with Client_167 to Client_175. "/NotifyWBossExploitRankMessage" and
		// "/OnResWBossExploitRankList" are separate keys with separate handlers.
		AddFunc("/OnResWorldBossData", new ViEntityCommandInvoker<Player>.DeleExec(Client_167_OnResWorldBossData));

		AddFunc("/OnResPkWorldBoss", new ViEntityCommandInvoker<Player>.DeleExec(Client_168_OnResPkWorldBoss));

		AddFunc("/OnResPkWorldBossResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_169_OnResPkWorldBossResult));

		AddFunc("/OnResWorldBossBuyCDTime", new ViEntityCommandInvoker<Player>.DeleExec(Client_170_OnResWorldBossBuyCDTime));

		AddFunc("/NotifyWorldBossHarmMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_171_NotifyWorldBossHarmMessage));

		AddFunc("/NotifyWBossExploitRankMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_172_NotifyWBossExploitRankMessage));

		AddFunc("/NotifyWBossOnceMaxHarmRankMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_173_NotifyWBossOnceMaxHarmRankMessage));

		AddFunc("/OnResWBossExploitRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_174_OnResWBossExploitRankList));

		AddFunc("/OnResWBossOnceMaxHarmRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_175_OnResWBossOnceMaxHarmRankList));

		AddFunc("/OnResponeWulinDetailID", new ViEntityCommandInvoker<Player>.DeleExec(Client_176_OnResponeWulinDetailID));

		// The Faction response keys run from Client_177 to Client_189 and pair by name with the
		// PlayerRequest...Faction keys in the dot block. "/OnResponePlayerFactionFightError" has
		// no request key with Error in its text.
		AddFunc("/OnResponePlayerFindFaction", new ViEntityCommandInvoker<Player>.DeleExec(Client_177_OnResponePlayerFindFaction));

		AddFunc("/OnResponePlayerFactionList", new ViEntityCommandInvoker<Player>.DeleExec(Client_178_OnResponePlayerFactionList));

		AddFunc("/OnResponePlayerFactionOfPlayerID", new ViEntityCommandInvoker<Player>.DeleExec(Client_179_OnResponePlayerFactionOfPlayerID));

		AddFunc("/OnResponePlayerFactionMemberList", new ViEntityCommandInvoker<Player>.DeleExec(Client_180_OnResponePlayerFactionMemberList));

		AddFunc("/OnResponePlayerFactionApplyList", new ViEntityCommandInvoker<Player>.DeleExec(Client_181_OnResponePlayerFactionApplyList));

		AddFunc("/OnResponePlayerFactionInviteList", new ViEntityCommandInvoker<Player>.DeleExec(Client_182_OnResponePlayerFactionInviteList));

		AddFunc("/OnResponePlayerFactionTodayDonate", new ViEntityCommandInvoker<Player>.DeleExec(Client_183_OnResponePlayerFactionTodayDonate));

		AddFunc("/OnResponePlayerFactionOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_184_OnResponePlayerFactionOk));

		AddFunc("/OnResponePlayerFactionAgreeOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_185_OnResponePlayerFactionAgreeOk));

		AddFunc("/OnResponePlayerFactionSpaceEnemies", new ViEntityCommandInvoker<Player>.DeleExec(Client_186_OnResponePlayerFactionSpaceEnemies));

		AddFunc("/OnResponePlayerFactionSpaceRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_187_OnResponePlayerFactionSpaceRankList));

		AddFunc("/OnResponePlayerFactionContribution", new ViEntityCommandInvoker<Player>.DeleExec(Client_188_OnResponePlayerFactionContribution));

		AddFunc("/OnResponePlayerFactionFightError", new ViEntityCommandInvoker<Player>.DeleExec(Client_189_OnResponePlayerFactionFightError));

		AddFunc("/OnResponeExchangeHeroChipOk", new ViEntityCommandInvoker<Player>.DeleExec(Client_190_OnResponeExchangeHeroChipOk));

		AddFunc("/OnResponeHongbao", new ViEntityCommandInvoker<Player>.DeleExec(Client_191_OnResponeHongbao));

		// The SwordFight responses run from Client_192 to Client_196.
		// "/OnResponePlayerSwordFightHeroCountMax" has no dot key containing CountMax.
		AddFunc("/OnResponeSwordFightHeroMessage", new ViEntityCommandInvoker<Player>.DeleExec(Client_192_OnResponeSwordFightHeroMessage));

		AddFunc("/OnResponeEnterSwordFightHero", new ViEntityCommandInvoker<Player>.DeleExec(Client_193_OnResponeEnterSwordFightHero));

		AddFunc("/OnResponeSwordFightResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_194_OnResponeSwordFightResult));

		AddFunc("/OnResponePlayerSwordFightHeroCountMax", new ViEntityCommandInvoker<Player>.DeleExec(Client_195_OnResponePlayerSwordFightHeroCountMax));

		AddFunc("/OnResponePlayerSwordFightReward", new ViEntityCommandInvoker<Player>.DeleExec(Client_196_OnResponePlayerSwordFightReward));

		AddFunc("/OnResponeExecLuaScriptResult", new ViEntityCommandInvoker<Player>.DeleExec(Client_197_OnResponeExecLuaScriptResult));

		// "/SendTalingData" keeps the Taling spelling in both the key and Client_198. The three
		// Cornucopia responses that follow close the slash block at Client_201, and after them
		// Start returns.
		AddFunc("/SendTalingData", new ViEntityCommandInvoker<Player>.DeleExec(Client_198_SendTalingData));

		AddFunc("/OnResponePlayerCornucopiaData", new ViEntityCommandInvoker<Player>.DeleExec(Client_199_OnResponePlayerCornucopiaData));

		AddFunc("/OnResponePlayerCornucopiaMoney", new ViEntityCommandInvoker<Player>.DeleExec(Client_200_OnResponePlayerCornucopiaMoney));

		AddFunc("/OnResponePlayerCornucopiaRankList", new ViEntityCommandInvoker<Player>.DeleExec(Client_201_OnResponePlayerCornucopiaRankList));


	}


};
