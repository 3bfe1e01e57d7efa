/*
 * Builds and sends one client-to-cell request per call. Every public method runs Begin, appends
 * its arguments with the serializer matching each parameter's declared type, then calls
 * entity.RPC.SendMessage(0), all before returning. The only state touched is entity.RPC and its
 * send stream, and nothing is kept between calls. The method number passed to Begin alone decides
 * which request the cell gets, while the argument bytes after the header are told apart only by
 * position and width. Unsigned parameters go through the UInt8/16/32/64 serializers and signed
 * ones through Int8/Int32, so changing a parameter's type changes the bytes sent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Sends the local player's requests to its cell on the server. Each request writes the entity call
/// tag, the method number (the same number the matching PlayerCommandInvoker.Cell_N_ handler sends),
/// the player ID and then its arguments in order; nothing here waits for an answer.
/// </summary>
public class PlayerCellInvoker
{
	// Clears the shared send stream and writes the header every request starts with.
	static void Begin(Player entity, ushort method)
	{
		// Begin must run before any argument is appended, because a reset afterwards would discard
		// those arguments. A null entity or a null RPC throws here, before anything is written.
		entity.RPC.ResetSendStream();
		// Only Begin writes this ushort tag, so it is identical for every request; the method
		// number after it is what tells requests apart.
		entity.RPC.OS.Append((ushort)60035);
		// The method number is written as a ushort; the largest number used in this class is 346,
		// well inside that range.
		entity.RPC.OS.Append(method);
		entity.RPC.OS.Append(entity.ID);
	}
	/// <summary>
	/// No arguments, so the message is exactly the header that Begin wrote.
	/// </summary>
	public static void BuyArenaCount(Player entity)
	{
		Begin(entity, 86);
		// SendMessage(0) is always the last step, with the same argument for every request, so a
		// message is never sent half-built.
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Every single-item shop purchase sends one UInt32 item model ID, and only the method number
	/// (here 124) selects the shop.
	/// </summary>
	public static void BuyArenaShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 124);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// This is the only shop purchase with a second field. opNum follows the item ID and both are
	/// UInt32, so a call with swapped arguments still compiles and sends the values reversed.
	/// </summary>
	public static void BuyBlackShopItem(Player entity, uint itemModelID, uint opNum)
	{
		Begin(entity, 133);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		UInt32Serializer.Append(entity.RPC.OS, opNum);
		entity.RPC.SendMessage(0);
	}
	public static void BuyBossShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 129);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyCraftShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 125);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// id goes out as one byte and num as a signed Int32, so a negative num is sent unchanged;
	/// nothing here checks it.
	/// </summary>
	public static void BuyExpShopItem(Player entity, Byte id, Int32 num)
	{
		Begin(entity, 69);
		UInt8Serializer.Append(entity.RPC.OS, id);
		Int32Serializer.Append(entity.RPC.OS, num);
		entity.RPC.SendMessage(0);
	}
	public static void BuyFactionShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 130);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyFairyMaidenBox(Player entity)
	{
		Begin(entity, 248);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// BuyTili, BuyZhenqi, BuyGold and BuyJingli use the consecutive numbers 98 to 101 and carry no
	/// arguments.
	/// </summary>
	public static void BuyGold(Player entity)
	{
		Begin(entity, 100);
		entity.RPC.SendMessage(0);
	}
	public static void BuyHeroShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 128);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyJingli(Player entity)
	{
		Begin(entity, 101);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Same single UInt32 layout as the other shop purchases; 123 is the lowest number of the
	/// purchase block 123 to 133.
	/// </summary>
	public static void BuyNormalShopItem(Player entity, uint arg0)
	{
		Begin(entity, 123);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void BuyRechargeShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 132);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyRoundFightShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 131);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuySwordShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 126);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyTili(Player entity)
	{
		Begin(entity, 98);
		entity.RPC.SendMessage(0);
	}
	public static void BuyWudaoShopItem(Player entity, uint itemModelID)
	{
		Begin(entity, 127);
		UInt32Serializer.Append(entity.RPC.OS, itemModelID);
		entity.RPC.SendMessage(0);
	}
	public static void BuyZhenqi(Player entity)
	{
		Begin(entity, 99);
		entity.RPC.SendMessage(0);
	}
	public static void ClearArenaCD(Player entity)
	{
		Begin(entity, 85);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Header only; GotoSpace (53) is the neighbouring request that carries a space ID.
	/// </summary>
	public static void ClearSpace(Player entity)
	{
		Begin(entity, 54);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// CombineServant, LevelUpServantOneLevel, LevelUpServantStar and SetMainSpaceShowServant all
	/// send this same single UInt32 layout and differ only by number.
	/// </summary>
	public static void CombineServant(Player entity, UInt32 servantID)
	{
		Begin(entity, 70);
		UInt32Serializer.Append(entity.RPC.OS, servantID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The item ID goes first as a UInt32, then composeType as one byte.
	/// </summary>
	public static void ComposeFairyMaiden(Player entity, uint itemID, byte composeType)
	{
		Begin(entity, 247);
		UInt32Serializer.Append(entity.RPC.OS, itemID);
		UInt8Serializer.Append(entity.RPC.OS, composeType);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// One UInt32 configID. Number 64 sits among UseItem64 (62), UseExpCard (63) and SaleItem (65).
	/// </summary>
	public static void ComposeItem(Player entity, UInt32 configID)
	{
		Begin(entity, 64);
		UInt32Serializer.Append(entity.RPC.OS, configID);
		entity.RPC.SendMessage(0);
	}
	public static void GotoSpace(Player entity, UInt32 spaceId)
	{
		Begin(entity, 53);
		UInt32Serializer.Append(entity.RPC.OS, spaceId);
		entity.RPC.SendMessage(0);
	}
	public static void LevelUpServantOneLevel(Player entity, UInt32 servantId)
	{
		Begin(entity, 73);
		UInt32Serializer.Append(entity.RPC.OS, servantId);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Takes a configID rather than a servant ID, but the layout is the same single UInt32.
	/// </summary>
	public static void LevelUpServantRank(Player entity, UInt32 configID)
	{
		Begin(entity, 66);
		UInt32Serializer.Append(entity.RPC.OS, configID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Unlike the other servant requests, the UInt16 spellId comes before servantId, so keep this
	/// order if the signature changes.
	/// </summary>
	public static void LevelUpServantSpell(Player entity, UInt16 spellId, UInt32 servantId)
	{
		Begin(entity, 71);
		UInt16Serializer.Append(entity.RPC.OS, spellId);
		UInt32Serializer.Append(entity.RPC.OS, servantId);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// servantId goes first, then the whole SkillLevelUpProperty list through its own list
	/// serializer; how a null list is written depends on that serializer.
	/// </summary>
	public static void LevelUpServantSpellOneKey(Player entity, UInt32 servantId, List<SkillLevelUpProperty> list)
	{
		Begin(entity, 72);
		UInt32Serializer.Append(entity.RPC.OS, servantId);
		SkillLevelUpPropertySerializer.Append(entity.RPC.OS, list);
		entity.RPC.SendMessage(0);
	}
	public static void LevelUpServantStar(Player entity, UInt32 heroID)
	{
		Begin(entity, 67);
		UInt32Serializer.Append(entity.RPC.OS, heroID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Carries only the hero ID list, written by the List&lt;UInt32&gt; overload of
	/// UInt32Serializer.Append.
	/// </summary>
	public static void ModSpaceFriendSkillList(Player entity, List<UInt32> heroIds)
	{
		Begin(entity, 56);
		UInt32Serializer.Append(entity.RPC.OS, heroIds);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// spaceId precedes the list, so its position stays fixed whatever the list length.
	/// </summary>
	public static void ModSpaceServantList(Player entity, UInt32 spaceId, List<UInt32> heroIds)
	{
		Begin(entity, 55);
		UInt32Serializer.Append(entity.RPC.OS, spaceId);
		UInt32Serializer.Append(entity.RPC.OS, heroIds);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The 64-bit uuid comes before the one-byte result.
	/// </summary>
	public static void OnClientNotifyFightExchangeResult(Player entity, ulong uuid, byte result)
	{
		Begin(entity, 262);
		UInt64Serializer.Append(entity.RPC.OS, uuid);
		UInt8Serializer.Append(entity.RPC.OS, result);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The whole BattleSpaceResult is written by its own serializer, so its field order is defined
	/// there and not here.
	/// </summary>
	public static void OnNotifyBattleSpaceResult(Player entity, BattleSpaceResult bsResult)
	{
		Begin(entity, 170);
		BattleSpaceResultSerializer.Append(entity.RPC.OS, bsResult);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Two UInt32 values with no distinguishing types, so only their position tells them apart.
	/// </summary>
	public static void OnReceiveActivityComplateValue(Player entity, uint arg0, uint arg1)
	{
		Begin(entity, 97);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		UInt32Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The enter, init, player-info and exit requests for the MSpace use numbers 211, 212, 214 and
	/// 215.
	/// </summary>
	public static void OnRequestEnterMSpace(Player entity, UInt32 dwMSpaceID)
	{
		Begin(entity, 211);
		UInt32Serializer.Append(entity.RPC.OS, dwMSpaceID);
		entity.RPC.SendMessage(0);
	}
	public static void OnRequestExitMSpace(Player entity)
	{
		Begin(entity, 215);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The gift code is written by StringSerializer exactly as passed; nothing here trims or checks
	/// it.
	/// </summary>
	public static void OnRequestGiftExchange(Player entity, string szGiftCode)
	{
		Begin(entity, 216);
		StringSerializer.Append(entity.RPC.OS, szGiftCode);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// stInitProp is serialized whole by MSpacePlayerPropertySerializer, so its layout lives there.
	/// </summary>
	public static void OnRequestMSpaceInit(Player entity, MSpacePlayerProperty stInitProp)
	{
		Begin(entity, 212);
		MSpacePlayerPropertySerializer.Append(entity.RPC.OS, stInitProp);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A bare list of 64-bit IDs through the list overload of UInt64Serializer.Append.
	/// </summary>
	public static void OnRequestMSpacePInfo(Player entity, List<UInt64> lstPInfo)
	{
		Begin(entity, 214);
		UInt64Serializer.Append(entity.RPC.OS, lstPInfo);
		entity.RPC.SendMessage(0);
	}
	public static void OnRequestReceiveWuDaoStageReward(Player entity)
	{
		Begin(entity, 258);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// wdsID then accumulateScore, both UInt32. Numbers 256 to 258 are the challenge, result and
	/// stage-reward requests of this group.
	/// </summary>
	public static void OnRequestWDSChallengeResult(Player entity, uint wdsID, uint accumulateScore)
	{
		Begin(entity, 257);
		UInt32Serializer.Append(entity.RPC.OS, wdsID);
		UInt32Serializer.Append(entity.RPC.OS, accumulateScore);
		entity.RPC.SendMessage(0);
	}
	public static void OnRequestWuDaoSiteChallenge(Player entity, uint wdsID)
	{
		Begin(entity, 256);
		UInt32Serializer.Append(entity.RPC.OS, wdsID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Four signed Int32 values, written in parameter order with pingLost last.
	/// </summary>
	public static void PingStat(Player entity, int _UNDONE_PARAM_pingMin, int _UNDONE_PARAM_pingMax, int _UNDONE_PARAM_pingAvg, int pingLost)
	{
		Begin(entity, 38);
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingMin);
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingMax);
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingAvg);
		Int32Serializer.Append(entity.RPC.OS, pingLost);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Agree (205) and refuse (204) share a single UInt64 applicant ID layout; only the number
	/// differs.
	/// </summary>
	public static void PlayerAgreeAddFriend(Player entity, UInt64 pApplyPlayerID)
	{
		Begin(entity, 205);
		UInt64Serializer.Append(entity.RPC.OS, pApplyPlayerID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReceiveAchieveTask(Player entity)
	{
		Begin(entity, 112);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Same UInt64-then-byte layout as PlayerRequestSendFriendTili, which uses 200 where this uses
	/// 201.
	/// </summary>
	public static void PlayerReceiveFriendTili(Player entity, ulong F_UID, byte type)
	{
		Begin(entity, 201);
		UInt64Serializer.Append(entity.RPC.OS, F_UID);
		UInt8Serializer.Append(entity.RPC.OS, type);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReceiveTaskReward(Player entity, uint arg0)
	{
		Begin(entity, 111);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRefuseAddFriend(Player entity, UInt64 pApplyPlayerID)
	{
		Begin(entity, 204);
		UInt64Serializer.Append(entity.RPC.OS, pApplyPlayerID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqCollect(Player entity)
	{
		Begin(entity, 243);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqDaTiResult(Player entity, UInt32 dwResult)
	{
		Begin(entity, 240);
		UInt32Serializer.Append(entity.RPC.OS, dwResult);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Layout is a UInt32 type, a UInt64 player ID, then one flag byte; whatever byte the caller
	/// passes is sent unchanged.
	/// </summary>
	public static void PlayerReqEnterStrongholdFight(Player entity, UInt32 dwType, UInt64 pPlayerID, byte btShowPlayerServrantFlag)
	{
		Begin(entity, 220);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		UInt8Serializer.Append(entity.RPC.OS, btShowPlayerServrantFlag);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The QiYu requests 238, 239, 244 and 245 carry no arguments; only
	/// PlayerRequestQiYuTaskComplete (246) adds a UInt32.
	/// </summary>
	public static void PlayerReqFinishQiYuTask(Player entity)
	{
		Begin(entity, 244);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqGetGetWenQuXingPrize(Player entity)
	{
		Begin(entity, 242);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqGetWenQuXingInfo(Player entity)
	{
		Begin(entity, 241);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Same leading UInt32 type and UInt64 player ID as PlayerReqEnterStrongholdFight, followed by
	/// two bytes: btFightResult, then byBoom.
	/// </summary>
	public static void PlayerReqHandleFightResult(Player entity, UInt32 dwType, UInt64 pPlayerID, byte btFightResult, byte byBoom)
	{
		Begin(entity, 223);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		UInt8Serializer.Append(entity.RPC.OS, btFightResult);
		UInt8Serializer.Append(entity.RPC.OS, byBoom);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqQiYuGuidePrize(Player entity)
	{
		Begin(entity, 245);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqQiYuTask(Player entity)
	{
		Begin(entity, 238);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqReadStrongholdLog(Player entity)
	{
		Begin(entity, 226);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerReqRefreshQiYuTask(Player entity)
	{
		Begin(entity, 239);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// dwType goes first, then the DefenseServantList written by its own serializer.
	/// </summary>
	public static void PlayerReqSetDefenseTeam(Player entity, UInt32 dwType, DefenseServantList pDefenseServantList)
	{
		Begin(entity, 222);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		DefenseServantListSerializer.Append(entity.RPC.OS, pDefenseServantList);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestAbandonStronghold(Player entity, UInt32 dwID)
	{
		Begin(entity, 227);
		UInt32Serializer.Append(entity.RPC.OS, dwID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// id and _id are both UInt32, so only their order distinguishes them;
	/// PlayerRequestDayConsumeReward (187) uses the same layout.
	/// </summary>
	public static void PlayerRequestAccumulateReward(Player entity, uint id, uint _id)
	{
		Begin(entity, 188);
		UInt32Serializer.Append(entity.RPC.OS, id);
		UInt32Serializer.Append(entity.RPC.OS, _id);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// sID defaults to 0 and is always written, so the message has the same size whether or not a
	/// caller passes it. guid here is a UInt64, while the actionGUID of requests 279 to 281 is a
	/// UInt32.
	/// </summary>
	public static void PlayerRequestActionConfig(Player entity, uint actionID, ulong guid, uint sID = 0)
	{
		Begin(entity, 277);
		UInt32Serializer.Append(entity.RPC.OS, actionID);
		UInt64Serializer.Append(entity.RPC.OS, guid);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Header only. Numbers 276 to 282 form the neighbouring block that ends with
	/// PlayerRequestSingleChargeReward.
	/// </summary>
	public static void PlayerRequestActionHeader(Player entity)
	{
		Begin(entity, 276);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// heroId is unsigned but groupId is a signed Int32, so a negative groupId is sent as is.
	/// </summary>
	public static void PlayerRequestActiveHeroFate(Player entity, UInt32 heroId, Int32 groupId)
	{
		Begin(entity, 75);
		UInt32Serializer.Append(entity.RPC.OS, heroId);
		Int32Serializer.Append(entity.RPC.OS, groupId);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestActiveSkill(Player entity, uint skillModelID)
	{
		Begin(entity, 147);
		UInt32Serializer.Append(entity.RPC.OS, skillModelID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestActivityDailyRecharge(Player entity)
	{
		Begin(entity, 196);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestActivityRankData(Player entity)
	{
		Begin(entity, 189);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Add (234) and remove (235) chat ban share a single UInt64 player ID.
	/// </summary>
	public static void PlayerRequestAddChatBanned(Player entity, UInt64 pPlayerID)
	{
		Begin(entity, 234);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Sends only the UInt64 ID; PlayerRequestFindFriend is the request that also carries a name
	/// string.
	/// </summary>
	public static void PlayerRequestAddFriend(Player entity, ulong UID)
	{
		Begin(entity, 199);
		UInt64Serializer.Append(entity.RPC.OS, UID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestAddStrongholdWalfare(Player entity, UInt32 dwNPCID)
	{
		Begin(entity, 229);
		UInt32Serializer.Append(entity.RPC.OS, dwNPCID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Most faction requests name their arguments index_0 and index_1. Here the first is a UInt64
	/// and the second one byte.
	/// </summary>
	public static void PlayerRequestAgreeFactionInvite(Player entity, UInt64 index_0, byte index_1)
	{
		Begin(entity, 313);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		UInt8Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestAgreeJoinFaction(Player entity, UInt64 index_0)
	{
		Begin(entity, 295);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Requests 147 to 151 all lead with one UInt32; 148 and 151 then add a byte.
	/// </summary>
	public static void PlayerRequestBreakNextSpecialSkill(Player entity, uint petID)
	{
		Begin(entity, 149);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Two UInt32 values, then a UInt64, all positional.
	/// </summary>
	public static void EnterActivitySpace(Player entity, uint arg0, uint arg1, ulong arg2)
	{
		Begin(entity, 95);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		UInt32Serializer.Append(entity.RPC.OS, arg1);
		UInt64Serializer.Append(entity.RPC.OS, arg2);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Requests numbered 89 to 97 name their arguments arg0, arg1 and so on, so only position and
	/// width carry meaning.
	/// </summary>
	public static void PlayerRequestBuyActivityEnterCount(Player entity, uint arg0)
	{
		Begin(entity, 89);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyFactionFightCount(Player entity)
	{
		Begin(entity, 324);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyFightBuff(Player entity, uint arg0)
	{
		Begin(entity, 103);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyGrowthPlan(Player entity)
	{
		Begin(entity, 176);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyHalfReward(Player entity, uint id)
	{
		Begin(entity, 181);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyHotItems(Player entity, uint arg0)
	{
		Begin(entity, 92);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// arg0 then arg1, both UInt32; PlayerRequestBuyHotItems (92) sends just one UInt32.
	/// </summary>
	public static void PlayerRequestBuyItems(Player entity, uint arg0, uint arg1)
	{
		Begin(entity, 91);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		UInt32Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyRoundFightCount(Player entity)
	{
		Begin(entity, 274);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// actionGUID is a UInt32 here, as in PlayerRequestTurnRankReward (280) and
	/// PlayerRequestExchangeItem (281).
	/// </summary>
	public static void PlayerRequestBuyTurnTimes(Player entity, uint actionGUID)
	{
		Begin(entity, 279);
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// packageType is one byte, while PlayerRequestBuyVipWeekPackage sends a UInt32 sID instead.
	/// </summary>
	public static void PlayerRequestBuyVipPackage(Player entity, byte packageType)
	{
		Begin(entity, 253);
		UInt8Serializer.Append(entity.RPC.OS, packageType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestBuyVipWeekPackage(Player entity, uint sID)
	{
		Begin(entity, 255);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestChargeList(Player entity, byte channel)
	{
		Begin(entity, 266);
		UInt8Serializer.Append(entity.RPC.OS, channel);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestCompensateReward(Player entity)
	{
		Begin(entity, 191);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Numbers 158 to 168 form the equipment block; this one sends a single UInt32 hid.
	/// </summary>
	public static void PlayerRequestComposeEquip(Player entity, uint hid)
	{
		Begin(entity, 166);
		UInt32Serializer.Append(entity.RPC.OS, hid);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Compose, star and upgrade magic use 338, 339 and 340, each with this same single UInt32.
	/// </summary>
	public static void PlayerRequestComposeMagic(Player entity, UInt32 param_Cell_338_PlayerRequestComposeMagic)
	{
		Begin(entity, 338);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_338_PlayerRequestComposeMagic);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The IDs travel as UInt64Property items through UInt64PropertySerializer, not as the bare
	/// UInt64 list that PlayerRequestMentalMelt sends, so the two list types cannot be swapped.
	/// </summary>
	public static void PlayerRequestComposeMental(Player entity, List<UInt64Property> mentalIDs)
	{
		Begin(entity, 139);
		UInt64PropertySerializer.Append(entity.RPC.OS, mentalIDs);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestComposeReward(Player entity)
	{
		Begin(entity, 250);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Cornucopia requests are data 343, draw 344, stage reward 345 and money 346; only draw and
	/// stage reward carry arguments.
	/// </summary>
	public static void PlayerRequestCornucopiaData(Player entity)
	{
		Begin(entity, 343);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Two single bytes, written in parameter order.
	/// </summary>
	public static void PlayerRequestCornucopiaDrawReward(Player entity, byte param_Cell_344_PlayerRequestCornucopiaDrawReward, byte param2_Cell_344_PlayerRequestCornucopiaDrawReward)
	{
		Begin(entity, 344);
		UInt8Serializer.Append(entity.RPC.OS, param_Cell_344_PlayerRequestCornucopiaDrawReward);
		UInt8Serializer.Append(entity.RPC.OS, param2_Cell_344_PlayerRequestCornucopiaDrawReward);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestCornucopiaMoney(Player entity)
	{
		Begin(entity, 346);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestCraftSweep(Player entity, byte arg0)
	{
		Begin(entity, 105);
		UInt8Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The string index_0 is written by StringSerializer as passed; PlayerRequestFindFaction (298)
	/// sends its string the same way.
	/// </summary>
	public static void PlayerRequestCreateFaction(Player entity, String index_0)
	{
		Begin(entity, 292);
		StringSerializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestDayConsumeReward(Player entity, uint id, uint _id)
	{
		Begin(entity, 187);
		UInt32Serializer.Append(entity.RPC.OS, id);
		UInt32Serializer.Append(entity.RPC.OS, _id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestDelFriend(Player entity, UInt64 pAcceptPlayerID)
	{
		Begin(entity, 206);
		UInt64Serializer.Append(entity.RPC.OS, pAcceptPlayerID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Header only; among faction requests numbered 292 to 329, this is one of the few with no
	/// arguments.
	/// </summary>
	public static void PlayerRequestDismissFaction(Player entity)
	{
		Begin(entity, 299);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestDoubleRewardData(Player entity)
	{
		Begin(entity, 190);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestEnterCraftFight(Player entity)
	{
		Begin(entity, 102);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Enter (320), prepare (319), leave-prepare (318) and space reward (325) each send the same
	/// single UInt32 index_0.
	/// </summary>
	public static void PlayerRequestEnterFactionSpace(Player entity, UInt32 index_0)
	{
		Begin(entity, 320);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestEnterHangSpace(Player entity)
	{
		Begin(entity, 109);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestEnterRoundFight(Player entity)
	{
		Begin(entity, 271);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// mapModelID as a UInt32, then flag as one byte.
	/// </summary>
	public static void PlayerRequestEnterStoreSpace(Player entity, uint mapModelID, byte flag)
	{
		Begin(entity, 152);
		UInt32Serializer.Append(entity.RPC.OS, mapModelID);
		UInt8Serializer.Append(entity.RPC.OS, flag);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestEnterSwordFightHero(Player entity)
	{
		Begin(entity, 334);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The list comes first and the type byte after it, the reverse of most requests, which lead
	/// with scalars.
	/// </summary>
	public static void PlayerRequestEquipMelt(Player entity, List<ulong> eqList, byte type)
	{
		Begin(entity, 167);
		UInt64Serializer.Append(entity.RPC.OS, eqList);
		UInt8Serializer.Append(entity.RPC.OS, type);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The order is the mentalType byte, the UInt32 petID, then the UInt64 mentalID.
	/// </summary>
	public static void PlayerRequestEquipMental(Player entity, byte mentalType, uint petID, ulong mentalID)
	{
		Begin(entity, 135);
		UInt8Serializer.Append(entity.RPC.OS, mentalType);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// newMentalID precedes oldMentalID and both are UInt64, so a swapped call compiles and sends
	/// the IDs reversed. PlayerRequestInheritExchangeEquip (160) has the same layout.
	/// </summary>
	public static void PlayerRequestExchangeEquip(Player entity, uint petID, ulong newMentalID, ulong oldMentalID)
	{
		Begin(entity, 159);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, newMentalID);
		UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Only the ConsumeItems list, written by ConsumeItemsSerializer.
	/// </summary>
	public static void PlayerRequestExchangeHeroChip(Player entity, List<ConsumeItems> items)
	{
		Begin(entity, 78);
		ConsumeItemsSerializer.Append(entity.RPC.OS, items);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestExchangeItem(Player entity, uint actionGUID)
	{
		Begin(entity, 281);
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Same layout as PlayerRequestExchangeEquip, but with a leading mentalType byte.
	/// </summary>
	public static void PlayerRequestExchangeMental(Player entity, byte mentalType, uint petID, ulong newMentalID, ulong oldMentalID)
	{
		Begin(entity, 136);
		UInt8Serializer.Append(entity.RPC.OS, mentalType);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, newMentalID);
		UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt64 index_0, like the faction-of-player (302) and member-list (303) requests.
	/// </summary>
	public static void PlayerRequestFactionApplyList(Player entity, UInt64 index_0)
	{
		Begin(entity, 304);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionContribution(Player entity)
	{
		Begin(entity, 328);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionDonateReward(Player entity, UInt32 index_0)
	{
		Begin(entity, 317);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionInviteList(Player entity)
	{
		Begin(entity, 314);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Two signed Int32 values in parameter order.
	/// </summary>
	public static void PlayerRequestFactionList(Player entity, int index_0, int index_1)
	{
		Begin(entity, 301);
		Int32Serializer.Append(entity.RPC.OS, index_0);
		Int32Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionMemberList(Player entity, UInt64 index_0)
	{
		Begin(entity, 303);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionOfPlayerID(Player entity, UInt64 index_0)
	{
		Begin(entity, 302);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFactionSpaceRankList(Player entity, UInt32 param_Cell_327_PlayerRequestFactionSpaceRankList)
	{
		Begin(entity, 327);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_327_PlayerRequestFactionSpaceRankList);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt32, then one byte.
	/// </summary>
	public static void PlayerRequestFactionTechDonate(Player entity, UInt32 index_0, byte index_1)
	{
		Begin(entity, 315);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		UInt8Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt32, then a signed Int32; ReqPkWorldBossResult (285) uses the same pair.
	/// </summary>
	public static void PlayerRequestFightFactionSpaceResult(Player entity, UInt32 index_0, int index_1)
	{
		Begin(entity, 321);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		Int32Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFindFaction(Player entity, String index_0)
	{
		Begin(entity, 298);
		StringSerializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Both the UInt64 ID and the name string are always written, so a caller searching by only one
	/// must still pass a value for the other.
	/// </summary>
	public static void PlayerRequestFindFriend(Player entity, UInt64 pGetPlayerID, string pName)
	{
		Begin(entity, 203);
		UInt64Serializer.Append(entity.RPC.OS, pGetPlayerID);
		StringSerializer.Append(entity.RPC.OS, pName);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestFirstRechargeReward(Player entity)
	{
		Begin(entity, 267);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestGetStrongholdOfPlayerID(Player entity, UInt64 pPlayerID)
	{
		Begin(entity, 228);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestGodLargessGlod(Player entity)
	{
		Begin(entity, 180);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestHangEventReward(Player entity)
	{
		Begin(entity, 110);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Two UInt32 hero IDs, with heroId before otherHeroId.
	/// </summary>
	public static void PlayerRequestHeroInherit(Player entity, UInt32 heroId, UInt32 otherHeroId)
	{
		Begin(entity, 76);
		UInt32Serializer.Append(entity.RPC.OS, heroId);
		UInt32Serializer.Append(entity.RPC.OS, otherHeroId);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The same two hero IDs as PlayerRequestHeroInherit, preceded by the proType byte.
	/// </summary>
	public static void PlayerRequestHeroPlant(Player entity, Byte proType, UInt32 heroId, UInt32 otherHeroId)
	{
		Begin(entity, 77);
		UInt8Serializer.Append(entity.RPC.OS, proType);
		UInt32Serializer.Append(entity.RPC.OS, heroId);
		UInt32Serializer.Append(entity.RPC.OS, otherHeroId);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestHongbao(Player entity, UInt32 param_Cell_332_PlayerRequestHongbao)
	{
		Begin(entity, 332);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_332_PlayerRequestHongbao);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestInheritExchangeEquip(Player entity, uint petID, ulong newMentalID, ulong oldMentalID)
	{
		Begin(entity, 160);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, newMentalID);
		UInt64Serializer.Append(entity.RPC.OS, oldMentalID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Invite (312), join (293), quit (306), kick (307) and reset master (311) each send one UInt64
	/// index_0.
	/// </summary>
	public static void PlayerRequestInviteTargetPlayer(Player entity, UInt64 index_0)
	{
		Begin(entity, 312);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestJoinFaction(Player entity, UInt64 index_0)
	{
		Begin(entity, 293);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestKickFaction(Player entity, UInt64 index_0)
	{
		Begin(entity, 307);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestLeaveFactionPrepare(Player entity, UInt32 index_0)
	{
		Begin(entity, 318);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt32 id, the same layout that PlayerRequestBuyHalfReward (181) sends.
	/// </summary>
	public static void PlayerRequestLeftHalfRewardCount(Player entity, uint id)
	{
		Begin(entity, 183);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestLevelReward(Player entity, uint level)
	{
		Begin(entity, 174);
		UInt32Serializer.Append(entity.RPC.OS, level);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// petID, then the needFilterResult byte; PlayerRequestLevelupTalent (151) has the same shape
	/// with autoUpgrade.
	/// </summary>
	public static void PlayerRequestLevelUpSpecialSkill(Player entity, uint petID, byte needFilterResult)
	{
		Begin(entity, 148);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt8Serializer.Append(entity.RPC.OS, needFilterResult);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestLevelupTalent(Player entity, uint petID, byte autoUpgrade)
	{
		Begin(entity, 151);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt8Serializer.Append(entity.RPC.OS, autoUpgrade);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// day as a UInt32, then type as one byte.
	/// </summary>
	public static void PlayerRequestLoginCompensateReward(Player entity, uint day, byte type)
	{
		Begin(entity, 192);
		UInt32Serializer.Append(entity.RPC.OS, day);
		UInt8Serializer.Append(entity.RPC.OS, type);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt64 mentalID, the same layout as PlayerRequestStrengthMental (138).
	/// </summary>
	public static void PlayerRequestMentalChange(Player entity, ulong mentalID)
	{
		Begin(entity, 145);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestMentalCollect(Player entity)
	{
		Begin(entity, 141);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A bare List&lt;UInt64&gt; written by the list overload of UInt64Serializer.Append.
	/// </summary>
	public static void PlayerRequestMentalMelt(Player entity, List<UInt64> mentalIDs)
	{
		Begin(entity, 142);
		UInt64Serializer.Append(entity.RPC.OS, mentalIDs);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestMentalScoreReward(Player entity, uint rewardNum)
	{
		Begin(entity, 144);
		UInt32Serializer.Append(entity.RPC.OS, rewardNum);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestNextShowFightList(Player entity)
	{
		Begin(entity, 107);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// serverSeed is a signed Int32, written before the UInt32 result list.
	/// </summary>
	public static void PlayerRequestNotifyRoundFightResult(Player entity, int serverSeed, List<uint> result)
	{
		Begin(entity, 272);
		Int32Serializer.Append(entity.RPC.OS, serverSeed);
		UInt32Serializer.Append(entity.RPC.OS, result);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// btChannel is one byte; the personal variant (233) sends no channel at all.
	/// </summary>
	public static void PlayerRequestOfflineChatMessage(Player entity, byte btChannel)
	{
		Begin(entity, 232);
		UInt8Serializer.Append(entity.RPC.OS, btChannel);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestOfflinePersonalChat(Player entity)
	{
		Begin(entity, 233);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestOneKeyJoinFaction(Player entity)
	{
		Begin(entity, 294);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// heroId as a UInt32, then the equipment IDs as a List&lt;ulong&gt;.
	/// </summary>
	public static void PlayerRequestOneKeyTakeOnEquip(Player entity, uint heroId, List<ulong> equid)
	{
		Begin(entity, 168);
		UInt32Serializer.Append(entity.RPC.OS, heroId);
		UInt64Serializer.Append(entity.RPC.OS, equid);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestOneKeyUpgrade(Player entity, uint petID)
	{
		Begin(entity, 150);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestOpenFactionCasinoCard(Player entity, byte index_0)
	{
		Begin(entity, 309);
		UInt8Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestOpenFactionWinCard(Player entity)
	{
		Begin(entity, 322);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt64 player ID, a signed Int32 open type, then a UInt32 index, in that order.
	/// </summary>
	public static void PlayerRequestOpenGiftItems(Player entity, UInt64 pPlayerID, Int32 nOpenType, UInt32 nIndex)
	{
		Begin(entity, 237);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		Int32Serializer.Append(entity.RPC.OS, nOpenType);
		UInt32Serializer.Append(entity.RPC.OS, nIndex);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestPrepareFactionSpace(Player entity, UInt32 index_0)
	{
		Begin(entity, 319);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestQiYuTaskComplete(Player entity, uint questSID)
	{
		Begin(entity, 246);
		UInt32Serializer.Append(entity.RPC.OS, questSID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestQuitFaction(Player entity, UInt64 index_0)
	{
		Begin(entity, 306);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRankTopList(Player entity, byte rankType)
	{
		Begin(entity, 171);
		UInt8Serializer.Append(entity.RPC.OS, rankType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveAllItems(Player entity)
	{
		Begin(entity, 94);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// arg0 is a signed Int32, unlike the UInt32 most other reward IDs in this class use.
	/// </summary>
	public static void PlayerRequestReceiveAreanTopReward(Player entity, int arg0)
	{
		Begin(entity, 82);
		Int32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// id as a UInt32, then type as a byte; ReceiveActivityReward (96) has the same shape.
	/// </summary>
	public static void PlayerRequestReceiveDailyReward(Player entity, uint id, byte type)
	{
		Begin(entity, 182);
		UInt32Serializer.Append(entity.RPC.OS, id);
		UInt8Serializer.Append(entity.RPC.OS, type);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveFactionSpaceReward(Player entity, UInt32 index_0)
	{
		Begin(entity, 325);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveFactionStageReward(Player entity, UInt32 param_Cell_326_PlayerRequestReceiveFactionStageReward)
	{
		Begin(entity, 326);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_326_PlayerRequestReceiveFactionStageReward);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Growth plan requests are buy 176, receive 177, receive count 178 and total count 186; only
	/// 177 and 178 send a UInt32 id.
	/// </summary>
	public static void PlayerRequestReceiveGrowthPlan(Player entity, uint id)
	{
		Begin(entity, 177);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveGrowthPlanCount(Player entity, uint id)
	{
		Begin(entity, 178);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveHangItems(Player entity)
	{
		Begin(entity, 108);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The byte comes first and the UInt64 second, the opposite of most requests, which put the
	/// wider ID first.
	/// </summary>
	public static void PlayerRequestReceiveItems(Player entity, byte arg0, ulong arg1)
	{
		Begin(entity, 93);
		UInt8Serializer.Append(entity.RPC.OS, arg0);
		UInt64Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt32 dwType; PlayerRequestReceiveOfflineStrongReward (217),
	/// PlayerRequestStrongholdGeneralOfType (218) and PlayerRequestStrongholdFightList (219) send
	/// the same layout.
	/// </summary>
	public static void PlayerRequestReceiveNowReward(Player entity, UInt32 dwType)
	{
		Begin(entity, 224);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveOfflineStrongReward(Player entity, UInt32 dwType)
	{
		Begin(entity, 217);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveOnlineReward(Player entity)
	{
		Begin(entity, 179);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveRechargeShopReward(Player entity, uint id)
	{
		Begin(entity, 194);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveScoreReward(Player entity, uint rewardID)
	{
		Begin(entity, 273);
		UInt32Serializer.Append(entity.RPC.OS, rewardID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReceiveVipDailyReward(Player entity)
	{
		Begin(entity, 254);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRechargeFestivalData(Player entity)
	{
		Begin(entity, 197);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// rid, then count, both signed Int32, so a negative count is sent unchanged.
	/// </summary>
	public static void PlayerRequestRechargeFestivalExchange(Player entity, int rid, int count)
	{
		Begin(entity, 198);
		Int32Serializer.Append(entity.RPC.OS, rid);
		Int32Serializer.Append(entity.RPC.OS, count);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRechargeShopData(Player entity)
	{
		Begin(entity, 193);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestReciveRechargeCardReward(Player entity, byte cardType)
	{
		Begin(entity, 269);
		UInt8Serializer.Append(entity.RPC.OS, cardType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRecommandFriend(Player entity)
	{
		Begin(entity, 202);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRefreshFightBuff(Player entity)
	{
		Begin(entity, 104);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRefreshFriendList(Player entity)
	{
		Begin(entity, 207);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRefreshRobList(Player entity)
	{
		Begin(entity, 140);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRefuseJoinFaction(Player entity, UInt64 index_0)
	{
		Begin(entity, 297);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRemoveChatBanned(Player entity, UInt64 pPlayerID)
	{
		Begin(entity, 235);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestResetCraftFight(Player entity)
	{
		Begin(entity, 106);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestResetFactionCasino(Player entity)
	{
		Begin(entity, 310);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestResetFactionMaster(Player entity, UInt64 index_0)
	{
		Begin(entity, 311);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestResetWudaoEnemies(Player entity)
	{
		Begin(entity, 260);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRoundFightRankUp(Player entity)
	{
		Begin(entity, 275);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestRoundFightSelfMessage(Player entity)
	{
		Begin(entity, 270);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The string goes out through StringSerializer; the push state is a separate one-byte request
	/// (331).
	/// </summary>
	public static void PlayerRequestSavePushClientID(Player entity, String param_Cell_330_PlayerRequestSavePushClientID)
	{
		Begin(entity, 330);
		StringSerializer.Append(entity.RPC.OS, param_Cell_330_PlayerRequestSavePushClientID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSendFriendTili(Player entity, ulong F_UID, byte type)
	{
		Begin(entity, 200);
		UInt64Serializer.Append(entity.RPC.OS, F_UID);
		UInt8Serializer.Append(entity.RPC.OS, type);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestServerStartTime(Player entity)
	{
		Begin(entity, 157);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt64, then one byte, the same shape as set position (308) and agree invite (313).
	/// </summary>
	public static void PlayerRequestSetFactionAutoAgree(Player entity, UInt64 index_0, byte index_1)
	{
		Begin(entity, 300);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		UInt8Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The notice is sent as a string; the strategy note (329) sends its string the same way.
	/// </summary>
	public static void PlayerRequestSetFactionNotice(Player entity, String index_0)
	{
		Begin(entity, 305);
		StringSerializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSetFactionPostion(Player entity, UInt64 index_0, byte index_1)
	{
		Begin(entity, 308);
		UInt64Serializer.Append(entity.RPC.OS, index_0);
		UInt8Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// UInt32 index_0 goes first, then the FactionSpaceEnemy list.
	/// </summary>
	public static void PlayerRequestSetFactionSpaceEnemies(Player entity, UInt32 index_0, List<FactionSpaceEnemy> index_1)
	{
		Begin(entity, 323);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		FactionSpaceEnemySerializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSetFactionStrategyNote(Player entity, String param_Cell_329_PlayerRequestSetFactionStrategyNote)
	{
		Begin(entity, 329);
		StringSerializer.Append(entity.RPC.OS, param_Cell_329_PlayerRequestSetFactionStrategyNote);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSetPushState(Player entity, byte param_Cell_331_PlayerRequestSetPushState)
	{
		Begin(entity, 331);
		UInt8Serializer.Append(entity.RPC.OS, param_Cell_331_PlayerRequestSetPushState);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSetTitleID(Player entity, uint titleID)
	{
		Begin(entity, 264);
		UInt32Serializer.Append(entity.RPC.OS, titleID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// energy goes first as an Int32. heroFightProperties and assistFightProperties use the same
	/// serializer, so only their order separates them; talentFightProperties follows as
	/// UInt32Property items.
	/// </summary>
	public static void PlayerRequestSetWudaoFigthData(Player entity, int energy, List<WudaoHeroProperty> heroFightProperties, List<WudaoHeroProperty> assistFightProperties, List<UInt32Property> talentFightProperties)
	{
		Begin(entity, 259);
		Int32Serializer.Append(entity.RPC.OS, energy);
		WudaoHeroPropertySerializer.Append(entity.RPC.OS, heroFightProperties);
		WudaoHeroPropertySerializer.Append(entity.RPC.OS, assistFightProperties);
		UInt32PropertySerializer.Append(entity.RPC.OS, talentFightProperties);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSingleChargeReward(Player entity, uint sID)
	{
		Begin(entity, 282);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// uid, then the ConsumeItems list; PlayerRequestUpgradeEquip (165) sends the same layout and
	/// differs only by number.
	/// </summary>
	public static void PlayerRequestStarEquip(Player entity, ulong uid, List<ConsumeItems> ciList)
	{
		Begin(entity, 164);
		UInt64Serializer.Append(entity.RPC.OS, uid);
		ConsumeItemsSerializer.Append(entity.RPC.OS, ciList);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStarMagic(Player entity, UInt32 param_Cell_339_PlayerRequestStarMagic)
	{
		Begin(entity, 339);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_339_PlayerRequestStarMagic);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// hid as a UInt32, then the EquipStrengthProperty list.
	/// </summary>
	public static void PlayerRequestStrengthAllEquip(Player entity, uint hid, List<EquipStrengthProperty> esp)
	{
		Begin(entity, 163);
		UInt32Serializer.Append(entity.RPC.OS, hid);
		EquipStrengthPropertySerializer.Append(entity.RPC.OS, esp);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// The equipPos byte comes before the UInt64 uid.
	/// </summary>
	public static void PlayerRequestStrengthEquip(Player entity, byte equipPos, ulong uid)
	{
		Begin(entity, 162);
		UInt8Serializer.Append(entity.RPC.OS, equipPos);
		UInt64Serializer.Append(entity.RPC.OS, uid);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStrengthMental(Player entity, ulong mentalID)
	{
		Begin(entity, 138);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStrongholdFightList(Player entity, UInt32 dwType)
	{
		Begin(entity, 219);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStrongholdGeneralOfType(Player entity, UInt32 dwType)
	{
		Begin(entity, 218);
		UInt32Serializer.Append(entity.RPC.OS, dwType);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStrongholdReward(Player entity)
	{
		Begin(entity, 230);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestStrongholdSimpleMessage(Player entity)
	{
		Begin(entity, 231);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSweepActivitySpace(Player entity, uint arg0)
	{
		Begin(entity, 90);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSwordFightHeroMessage(Player entity)
	{
		Begin(entity, 333);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Sword fight requests run 333 to 336: the result sends a byte, the reward a signed Int32, and
	/// the other two nothing.
	/// </summary>
	public static void PlayerRequestSwordFightResult(Player entity, byte param_Cell_335_PlayerRequestSwordFightResult)
	{
		Begin(entity, 335);
		UInt8Serializer.Append(entity.RPC.OS, param_Cell_335_PlayerRequestSwordFightResult);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestSwordFightReward(Player entity, Int32 param_Cell_336_PlayerRequestSwordFightReward)
	{
		Begin(entity, 336);
		Int32Serializer.Append(entity.RPC.OS, param_Cell_336_PlayerRequestSwordFightReward);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// petID as a UInt32, then mentalID as a UInt64; take-on equip (158) and take-off mental (137)
	/// share this layout.
	/// </summary>
	public static void PlayerRequestTakeOffEquip(Player entity, uint petID, ulong mentalID)
	{
		Begin(entity, 161);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTakeOffMental(Player entity, uint petID, ulong mentalID)
	{
		Begin(entity, 137);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTakeOnEquip(Player entity, uint petID, ulong mentalID)
	{
		Begin(entity, 158);
		UInt32Serializer.Append(entity.RPC.OS, petID);
		UInt64Serializer.Append(entity.RPC.OS, mentalID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt64 player ID, then pShowIDList as a UInt32 list.
	/// </summary>
	public static void PlayerRequestTargetPlayerDetailData(Player entity, UInt64 pPlayerID, List<UInt32> pShowIDList)
	{
		Begin(entity, 210);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		UInt32Serializer.Append(entity.RPC.OS, pShowIDList);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTargetPlayerSimpleData(Player entity, UInt64 pPlayerID)
	{
		Begin(entity, 209);
		UInt64Serializer.Append(entity.RPC.OS, pPlayerID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTargetReward(Player entity, uint id)
	{
		Begin(entity, 175);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTotalChargeReward(Player entity, uint id)
	{
		Begin(entity, 184);
		UInt32Serializer.Append(entity.RPC.OS, id);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTotalGrowthPlanCount(Player entity)
	{
		Begin(entity, 186);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTotalRechargeBuyCount(Player entity)
	{
		Begin(entity, 195);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestTurnRankReward(Player entity, uint actionGUID)
	{
		Begin(entity, 280);
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt32 sID, like PlayerRequestSingleChargeReward (282) and ReqPkWorldBoss (284).
	/// </summary>
	public static void PlayerRequestTurnable(Player entity, uint sID)
	{
		Begin(entity, 278);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestUpgradeDesignation(Player entity)
	{
		Begin(entity, 265);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestUpgradeEquip(Player entity, ulong uid, List<ConsumeItems> ciList)
	{
		Begin(entity, 165);
		UInt64Serializer.Append(entity.RPC.OS, uid);
		ConsumeItemsSerializer.Append(entity.RPC.OS, ciList);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestUpgradeMagic(Player entity, UInt32 param_Cell_340_PlayerRequestUpgradeMagic)
	{
		Begin(entity, 340);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_340_PlayerRequestUpgradeMagic);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequestWulinDetailID(Player entity)
	{
		Begin(entity, 291);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerRequsetNPCChatTask(Player entity, uint arg0)
	{
		Begin(entity, 113);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A single UInt32 index_0; PlayerRequestWulinDetailID (291) sends nothing.
	/// </summary>
	public static void PlayerWulinMasterScoreReward(Player entity, UInt32 index_0)
	{
		Begin(entity, 290);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void PlayerequestFeatureOpenReward(Player entity, UInt32 param_Cell_337_PlayerequestFeatureOpenReward)
	{
		Begin(entity, 337);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_337_PlayerequestFeatureOpenReward);
		entity.RPC.SendMessage(0);
	}
	public static void ReceiveActivityReward(Player entity, uint arg0, byte arg1)
	{
		Begin(entity, 96);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		UInt8Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Shop refreshes carry no arguments and run 114 to 122 in the same shop order as the purchases
	/// 123 to 131, so each purchase number is its refresh number plus 9.
	/// </summary>
	public static void RefreshArenaShop(Player entity)
	{
		Begin(entity, 115);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshBossShop(Player entity)
	{
		Begin(entity, 120);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshCraftShop(Player entity)
	{
		Begin(entity, 116);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshFactionShop(Player entity)
	{
		Begin(entity, 121);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshFairyMaidenBox(Player entity)
	{
		Begin(entity, 249);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshHeroShop(Player entity)
	{
		Begin(entity, 119);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshNormalShop(Player entity)
	{
		Begin(entity, 114);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshRoundFightShop(Player entity)
	{
		Begin(entity, 122);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshSwordShop(Player entity)
	{
		Begin(entity, 117);
		entity.RPC.SendMessage(0);
	}
	public static void RefreshWudaoShop(Player entity)
	{
		Begin(entity, 118);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt64, then a signed Int32; ReqArenaWorship (81) sends the identical layout, so only the
	/// number tells them apart.
	/// </summary>
	public static void ReqArenaBattle(Player entity, ulong arg0, int arg1)
	{
		Begin(entity, 80);
		UInt64Serializer.Append(entity.RPC.OS, arg0);
		Int32Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	public static void ReqArenaFightEnemyList(Player entity)
	{
		Begin(entity, 79);
		entity.RPC.SendMessage(0);
	}
	public static void ReqArenaPointReward(Player entity, uint arg0)
	{
		Begin(entity, 87);
		UInt32Serializer.Append(entity.RPC.OS, arg0);
		entity.RPC.SendMessage(0);
	}
	public static void ReqArenaRankTopList(Player entity)
	{
		Begin(entity, 84);
		entity.RPC.SendMessage(0);
	}
	public static void ReqArenaWorship(Player entity, ulong arg0, int arg1)
	{
		Begin(entity, 81);
		UInt64Serializer.Append(entity.RPC.OS, arg0);
		Int32Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// configID and mapID as UInt32, then box as one byte.
	/// </summary>
	public static void ReqChapterReward(Player entity, UInt32 configID, UInt32 mapID, Byte box)
	{
		Begin(entity, 58);
		UInt32Serializer.Append(entity.RPC.OS, configID);
		UInt32Serializer.Append(entity.RPC.OS, mapID);
		UInt8Serializer.Append(entity.RPC.OS, box);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// type is signed and written by Int8Serializer, between the UInt64 guid and the string.
	/// </summary>
	public static void ReqChat(Player entity, UInt64 guid, SByte type, string context)
	{
		Begin(entity, 68);
		UInt64Serializer.Append(entity.RPC.OS, guid);
		Int8Serializer.Append(entity.RPC.OS, type);
		StringSerializer.Append(entity.RPC.OS, context);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// World boss requests run 283 to 289. Their arguments are UInt32, except the signed second
	/// value of the result request.
	/// </summary>
	public static void ReqPkWorldBoss(Player entity, uint sID)
	{
		Begin(entity, 284);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
	}
	public static void ReqPkWorldBossResult(Player entity, UInt32 index_0, int index_1)
	{
		Begin(entity, 285);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		Int32Serializer.Append(entity.RPC.OS, index_1);
		entity.RPC.SendMessage(0);
	}
	public static void ReqWorldBossBuyCDTime(Player entity)
	{
		Begin(entity, 287);
		entity.RPC.SendMessage(0);
	}
	public static void ReqWorldBossData(Player entity)
	{
		Begin(entity, 283);
		entity.RPC.SendMessage(0);
	}
	public static void ReqWorldBossPlayerHarm(Player entity, UInt32 index_0)
	{
		Begin(entity, 286);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void ReqWorldBossRankInfo(Player entity)
	{
		Begin(entity, 288);
		entity.RPC.SendMessage(0);
	}
	public static void ReqWorldBossSweep(Player entity, UInt32 index_0)
	{
		Begin(entity, 289);
		UInt32Serializer.Append(entity.RPC.OS, index_0);
		entity.RPC.SendMessage(0);
	}
	public static void RequestReceiveCornucopiaStageReward(Player entity, UInt32 param_Cell_345_RequestReceiveCornucopiaStageReward)
	{
		Begin(entity, 345);
		UInt32Serializer.Append(entity.RPC.OS, param_Cell_345_RequestReceiveCornucopiaStageReward);
		entity.RPC.SendMessage(0);
	}
	public static void ResetEliteSpaceCount(Player entity, UInt32 mapID)
	{
		Begin(entity, 61);
		UInt32Serializer.Append(entity.RPC.OS, mapID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// num is a signed Int32 here, while UseExpCard sends its num as a UInt32.
	/// </summary>
	public static void SaleItem(Player entity, UInt64 itemID, Int32 num)
	{
		Begin(entity, 65);
		UInt64Serializer.Append(entity.RPC.OS, itemID);
		Int32Serializer.Append(entity.RPC.OS, num);
		entity.RPC.SendMessage(0);
	}
	public static void SetMainSpaceShowServant(Player entity, UInt32 heroId)
	{
		Begin(entity, 74);
		UInt32Serializer.Append(entity.RPC.OS, heroId);
		entity.RPC.SendMessage(0);
	}
	public static void SpaceFightAgain(Player entity, UInt32 fightID)
	{
		Begin(entity, 60);
		UInt32Serializer.Append(entity.RPC.OS, fightID);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// count is a UInt16, so its type caps it at 65535.
	/// </summary>
	public static void SweepBattleSpace(Player entity, UInt32 spaceConfigId, UInt16 count)
	{
		Begin(entity, 59);
		UInt32Serializer.Append(entity.RPC.OS, spaceConfigId);
		UInt16Serializer.Append(entity.RPC.OS, count);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// A UInt64 item ID, then num as a UInt32.
	/// </summary>
	public static void UseExpCard(Player entity, UInt64 itemID, UInt32 num)
	{
		Begin(entity, 63);
		UInt64Serializer.Append(entity.RPC.OS, itemID);
		UInt32Serializer.Append(entity.RPC.OS, num);
		entity.RPC.SendMessage(0);
	}
	/// <summary>
	/// Only the UInt64 item ID is sent; there is no count.
	/// </summary>
	public static void UseItem64(Player entity, UInt64 itemID)
	{
		Begin(entity, 62);
		UInt64Serializer.Append(entity.RPC.OS, itemID);
		entity.RPC.SendMessage(0);
	}
}
