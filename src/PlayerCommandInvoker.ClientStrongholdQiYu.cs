/*
 * Decodes incoming messages for a Player: each static method turns a list of strings into typed
 * values and passes them to one Player method of matching name. Every method takes the same path:
 * build a fresh ViStringIStream over paramList, read each field in a fixed order with a
 * type-specific serializer, and return false as soon as any read fails. It returns false again if
 * anything is left unread. Only when every field has been read and the stream is empty does it
 * call the Player handler and return true, and no state is shared between calls.
 */
using UnityEngine;
using System.Collections.Generic;
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>{
/// <summary>
/// Reads a single list of RewardItems and nothing else. On a failed read or leftover data the
/// method returns false and OnResponePlayerAllEmailItems is never called, so the Player gets either
/// the whole decoded list or no call at all.
/// </summary>
public static bool Client_99_OnResponePlayerAllEmailItems(Player entity,List<string> paramList){
	// A new stream per call keeps the read position of one message from carrying into the next;
	// Init binds it to paramList before any read.
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	// Starts as null and is passed by ref so the serializer can assign the decoded list to this
	// variable.
	List<RewardItems> kRewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref kRewardItemsList)){return false;}
	// Rejects any payload with unread data, so a message carrying one field more than this method
	// reads is refused rather than handled in part.
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerAllEmailItems(kRewardItemsList);
	return true;
}
/// <summary>
/// Two uint fields are read by position only, so the reader cannot tell them apart: the first value
/// becomes spaceID and the second IsAllow. Example: a payload with exactly two encoded uints passes
/// both reads and leaves RemainLength at 0, so OnResponeEnterMSpace runs and true is returned. A
/// third value would leave RemainLength nonzero, and the method returns false without calling the
/// handler.
/// </summary>
public static bool Client_100_OnResponeEnterMSpace(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint spaceID = 0;
	if(!UInt32Serializer.Read(stream,ref spaceID)){return false;}
	uint IsAllow = 0;
	if(!UInt32Serializer.Read(stream,ref IsAllow)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeEnterMSpace(spaceID, IsAllow);
	return true;
}
/// <summary>
/// This shares its handler name with Client_102, and the element type of playerList picks the overload.
/// Keep the two element types distinct, or the calls become ambiguous.
/// </summary>
public static bool Client_101_OnNotifyMSpaceRTData(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<MSpacePlayerProperty> playerList = null;
	// Passing a List<MSpacePlayerProperty> by ref selects the list form of the serializer's Read.
	if(!MSpacePlayerPropertySerializer.Read(stream,ref playerList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyMSpaceRTData(playerList);
	return true;
}
/// <summary>
/// Same shape as Client_101 apart from element type and serializer. Because C# requires a ref
/// argument to match the parameter type exactly, changing playerList's type without also changing
/// the serializer stops this from compiling.
/// </summary>
public static bool Client_102_OnNotifyMSpaceRTData(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<MSpaceSwordsmanInfo> playerList = null;
	if(!MSpaceSwordsmanInfoSerializer.Read(stream,ref playerList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyMSpaceRTData(playerList);
	return true;
}
/// <summary>
/// UInt64Serializer.Read takes a List&lt;ulong&gt; here and so reads a list, while Client_117,
/// Client_119 and Client_144 call it with a single ulong.
/// </summary>
public static bool Client_103_OnNotifyExitMSpace(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ulong> list = null;
	if(!UInt64Serializer.Read(stream,ref list)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyExitMSpace(list);
	return true;
}
/// <summary>
/// One FriendRelationProperty list is the whole payload; a failed read or trailing data returns
/// false before OnResponePlayerSuggestFriend runs.
/// </summary>
public static bool Client_104_OnResponePlayerSuggestFriend(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<FriendRelationProperty> SuggestFriendList = null;
	if(!FriendRelationPropertySerializer.Read(stream,ref SuggestFriendList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerSuggestFriend(SuggestFriendList);
	return true;
}
/// <summary>
/// Same single-list shape as Client_104, with FindFriendProperty elements and its own serializer.
/// </summary>
public static bool Client_105_OnResponePlayerFindFriend(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<FindFriendProperty> FindFriendList = null;
	if(!FindFriendPropertySerializer.Read(stream,ref FindFriendList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerFindFriend(FindFriendList);
	return true;
}
/// <summary>
/// Reads a hero list and then a FriendSkillList. The skill data is decoded only from what remains
/// after the hero list, so the two must arrive in this order. Client_112 reads the same pair, and
/// Client_144 reads it after a leading ulong.
/// </summary>
public static bool Client_106_OnResponePlayerLookupHeroList(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ServantInPlayerProperty> heroList = null;
	if(!ServantInPlayerPropertySerializer.Read(stream,ref heroList)){return false;}
	FriendSkillList kFriendSkillList;
	// C# requires a ref argument to be definitely assigned, so the variable gets its type's
	// default before the serializer reads into it.
	kFriendSkillList = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(stream,ref kFriendSkillList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerLookupHeroList(heroList, kFriendSkillList);
	return true;
}
/// <summary>
/// Decodes one SimplePlayerProperty value and forwards it only if nothing follows it in the stream.
/// </summary>
public static bool Client_107_OnResponePlayerSimplePlayerData(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	SimplePlayerProperty kSimplePlayerProperty;
	kSimplePlayerProperty = default(SimplePlayerProperty);
	if(!SimplePlayerPropertySerializer.Read(stream,ref kSimplePlayerProperty)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerSimplePlayerData(kSimplePlayerProperty);
	return true;
}
/// <summary>
/// The gift reward list is decoded with BattleDropProperty elements, not the RewardItems used by
/// most reward messages here.
/// </summary>
public static bool Client_108_OnResponeGiftBag(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<BattleDropProperty> GiftRewardList = null;
	if(!BattleDropPropertySerializer.Read(stream,ref GiftRewardList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeGiftBag(GiftRewardList);
	return true;
}
/// <summary>
/// Decodes one OfflineStrongHoldProperty. Client_116 and Client_118 use the same single-value
/// shape, and Client_120 reads a list of it through the serializer's list form.
/// </summary>
public static bool Client_109_OnResponePlayerEnterStronghold(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	OfflineStrongHoldProperty Prize;
	Prize = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(stream,ref Prize)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerEnterStronghold(Prize);
	return true;
}
/// <summary>
/// Three fields are read in order: a general list, a stronghold list, then one ExtraStrongholdInfo.
/// If any of them fails, values already decoded are dropped and false is returned, so
/// OnResponePlayerStrongholdGeneralOfType receives all three or is not called.
/// </summary>
public static bool Client_110_OnResponePlayerStrongholdGeneralOfType(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<StrongholdGerneralProperty> StrongholdGerneralPropertyList = null;
	if(!StrongholdGerneralPropertySerializer.Read(stream,ref StrongholdGerneralPropertyList)){return false;}
	List<StrongholdProperty> StrongholdPropertyList = null;
	if(!StrongholdPropertySerializer.Read(stream,ref StrongholdPropertyList)){return false;}
	ExtraStrongholdInfo extraStrongholdInfo;
	extraStrongholdInfo = default(ExtraStrongholdInfo);
	if(!ExtraStrongholdInfoSerializer.Read(stream,ref extraStrongholdInfo)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdGeneralOfType(StrongholdGerneralPropertyList, StrongholdPropertyList, extraStrongholdInfo);
	return true;
}
/// <summary>
/// A single StrongholdProperty list is the whole payload, decoded by the same list reader that
/// Client_110 and Client_119 use.
/// </summary>
public static bool Client_111_OnResponePlayerStrongholdFightList(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<StrongholdProperty> StrongholdPropertyList = null;
	if(!StrongholdPropertySerializer.Read(stream,ref StrongholdPropertyList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdFightList(StrongholdPropertyList);
	return true;
}
/// <summary>
/// Same servant-list-then-FriendSkillList layout as Client_106, forwarded to a different Player
/// method.
/// </summary>
public static bool Client_112_OnResponePlayerEnterStrongholdSpace(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ServantInPlayerProperty> oppoServantList = null;
	if(!ServantInPlayerPropertySerializer.Read(stream,ref oppoServantList)){return false;}
	FriendSkillList kFriendSkillList;
	kFriendSkillList = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(stream,ref kFriendSkillList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerEnterStrongholdSpace(oppoServantList, kFriendSkillList);
	return true;
}
/// <summary>
/// No fields are read, so only a stream with nothing remaining after Init is accepted. Any content
/// makes the method return false without calling OnResponePlayerSetDefenseOk. Client_129,
/// Client_138 and Client_140 follow the same rule.
/// </summary>
public static bool Client_113_OnResponePlayerSetDefenseOk(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerSetDefenseOk();
	return true;
}
/// <summary>
/// RobType and Success are both bytes read one after the other, so only their position tells them
/// apart: the first byte is RobType and the second Success. The reward list is read only after
/// both.
/// </summary>
public static bool Client_114_OnResponePlayerHandleFightResult(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte RobType = 0;
	if(!UInt8Serializer.Read(stream,ref RobType)){return false;}
	byte Success = 0;
	if(!UInt8Serializer.Read(stream,ref Success)){return false;}
	List<RewardItems> kRewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref kRewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerHandleFightResult(RobType, Success, kRewardItemsList);
	return true;
}
/// <summary>
/// A byte and then a uint; each read consumes its own type's encoding, so reordering the fields
/// would misalign every later read.
/// </summary>
public static bool Client_115_OnNotifyStrongholdRobbed(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte RobType = 0;
	if(!UInt8Serializer.Read(stream,ref RobType)){return false;}
	uint uiStrongholdID = 0;
	if(!UInt32Serializer.Read(stream,ref uiStrongholdID)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyStrongholdRobbed(RobType, uiStrongholdID);
	return true;
}
/// <summary>
/// Same single OfflineStrongHoldProperty payload as Client_109, forwarded to the reward handler.
/// </summary>
public static bool Client_116_OnResponePlayerReceiveNowReward(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	OfflineStrongHoldProperty Prize;
	Prize = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(stream,ref Prize)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerReceiveNowReward(Prize);
	return true;
}
/// <summary>
/// An opponent's ulong id comes first, then that opponent's servant list; both go to the handler
/// together.
/// </summary>
public static bool Client_117_OnResponePlayerReqGetOppnentServant(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	ulong PlayerID = 0;
	if(!UInt64Serializer.Read(stream,ref PlayerID)){return false;}
	List<ServantInPlayerProperty> ServantList = null;
	if(!ServantInPlayerPropertySerializer.Read(stream,ref ServantList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerReqGetOppnentServant(PlayerID, ServantList);
	return true;
}
/// <summary>
/// Reads one OfflineStrongHoldProperty named Reward; as in every method here, it is dropped if the
/// stream is not empty afterwards.
/// </summary>
public static bool Client_118_OnResponePlayerAbandonStronghold(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	OfflineStrongHoldProperty Reward;
	Reward = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(stream,ref Reward)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerAbandonStronghold(Reward);
	return true;
}
/// <summary>
/// A ulong player id followed by that player's StrongholdProperty list.
/// </summary>
public static bool Client_119_OnResponePlayerGetStrongholdInfo(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	ulong uiPlayerID = 0;
	if(!UInt64Serializer.Read(stream,ref uiPlayerID)){return false;}
	List<StrongholdProperty> listProperty = null;
	if(!StrongholdPropertySerializer.Read(stream,ref listProperty)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerGetStrongholdInfo(uiPlayerID, listProperty);
	return true;
}
/// <summary>
/// The list form of OfflineStrongHoldPropertySerializer.Read is chosen here by the
/// List&lt;OfflineStrongHoldProperty&gt; argument.
/// </summary>
public static bool Client_120_OnResponePlayerStrongholdReward(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<OfflineStrongHoldProperty> StrongholdRewardList = null;
	if(!OfflineStrongHoldPropertySerializer.Read(stream,ref StrongholdRewardList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdReward(StrongholdRewardList);
	return true;
}
/// <summary>
/// Two lists and then one WulinMasterMessage are read in that order. A failure in the last read
/// still discards both lists already decoded.
/// </summary>
public static bool Client_121_OnResponePlayerStrongholdSimpleMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<StrongholdSimpleMessage> StrongholdSimpleMessageList = null;
	if(!StrongholdSimpleMessageSerializer.Read(stream,ref StrongholdSimpleMessageList)){return false;}
	List<SwordTopRankMessage> SwordTopRankMessageList = null;
	if(!SwordTopRankMessageSerializer.Read(stream,ref SwordTopRankMessageList)){return false;}
	WulinMasterMessage kWulinMasterMessage;
	kWulinMasterMessage = default(WulinMasterMessage);
	if(!WulinMasterMessageSerializer.Read(stream,ref kWulinMasterMessage)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdSimpleMessage(StrongholdSimpleMessageList, SwordTopRankMessageList, kWulinMasterMessage);
	return true;
}
/// <summary>
/// One byte is the whole payload; zero bytes or two bytes make the method return false.
/// </summary>
public static bool Client_122_OnResponePlayerStrongholdNewWalfare(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte StrongholdType = 0;
	if(!UInt8Serializer.Read(stream,ref StrongholdType)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdNewWalfare(StrongholdType);
	return true;
}
/// <summary>
/// One uint id and nothing more.
/// </summary>
public static bool Client_123_OnResponePlayerStrongholdTimeReached(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint uiID = 0;
	if(!UInt32Serializer.Read(stream,ref uiID)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdTimeReached(uiID);
	return true;
}
/// <summary>
/// Uses the single-value form of StrongholdPropertySerializer.Read, unlike the list reads in
/// Client_110, Client_111 and Client_119.
/// </summary>
public static bool Client_124_OnResponePlayerStrongholdChanged(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	StrongholdProperty kStrongholdProperty;
	kStrongholdProperty = default(StrongholdProperty);
	if(!StrongholdPropertySerializer.Read(stream,ref kStrongholdProperty)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdChanged(kStrongholdProperty);
	return true;
}
/// <summary>
/// Two uint ids read by position: uiFightID first, then uiFightHeroID.
/// </summary>
public static bool Client_125_OnResponePlayerFightHeroMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint uiFightID = 0;
	if(!UInt32Serializer.Read(stream,ref uiFightID)){return false;}
	uint uiFightHeroID = 0;
	if(!UInt32Serializer.Read(stream,ref uiFightHeroID)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerFightHeroMessage(uiFightID, uiFightHeroID);
	return true;
}
/// <summary>
/// A leading chat-type byte comes before the ChatProperty list; Client_127 reads the same list
/// without it.
/// </summary>
public static bool Client_126_OnResponePlayerOfflineMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte uiChatType = 0;
	if(!UInt8Serializer.Read(stream,ref uiChatType)){return false;}
	List<ChatProperty> kChatPropertyList = null;
	if(!ChatPropertySerializer.Read(stream,ref kChatPropertyList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerOfflineMessage(uiChatType, kChatPropertyList);
	return true;
}
/// <summary>
/// Only the ChatProperty list; no type byte precedes it.
/// </summary>
public static bool Client_127_OnResponePlayerOfflinePersonalMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ChatProperty> kChatPropertyList = null;
	if(!ChatPropertySerializer.Read(stream,ref kChatPropertyList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerOfflinePersonalMessage(kChatPropertyList);
	return true;
}
/// <summary>
/// A single byte is decoded and passed to OnResponePlayerChatBannedOk.
/// </summary>
public static bool Client_128_OnResponePlayerChatBannedOk(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte uiBannedType = 0;
	if(!UInt8Serializer.Read(stream,ref uiBannedType)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerChatBannedOk(uiBannedType);
	return true;
}
/// <summary>
/// No fields; only an empty stream is accepted.
/// </summary>
public static bool Client_129_OnResponePlayerTeamFightRefreshOk(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerTeamFightRefreshOk();
	return true;
}
/// <summary>
/// Reads a signed int with Int32Serializer, unlike the uint readers used elsewhere. Client_131 to
/// Client_133 share this one-int shape.
/// </summary>
public static bool Client_130_PlayerResponeGodLargessGlod(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	int YuanBao = 0;
	if(!Int32Serializer.Read(stream,ref YuanBao)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.PlayerResponeGodLargessGlod(YuanBao);
	return true;
}
/// <summary>
/// Single int payload passed unchanged to PlayerResponePlayerLeftHalfRewardCount.
/// </summary>
public static bool Client_131_PlayerResponePlayerLeftHalfRewardCount(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	int LeftCount = 0;
	if(!Int32Serializer.Read(stream,ref LeftCount)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.PlayerResponePlayerLeftHalfRewardCount(LeftCount);
	return true;
}
/// <summary>
/// Single int payload passed unchanged to PlayerResponeTotalGrowthPlanCount.
/// </summary>
public static bool Client_132_PlayerResponeTotalGrowthPlanCount(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	int TotalPlanCount = 0;
	if(!Int32Serializer.Read(stream,ref TotalPlanCount)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.PlayerResponeTotalGrowthPlanCount(TotalPlanCount);
	return true;
}
/// <summary>
/// Single int payload passed unchanged to PlayerResponeTotalRechargeBuyCount.
/// </summary>
public static bool Client_133_PlayerResponeTotalRechargeBuyCount(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	int RechargeBuyCount = 0;
	if(!Int32Serializer.Read(stream,ref RechargeBuyCount)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.PlayerResponeTotalRechargeBuyCount(RechargeBuyCount);
	return true;
}
/// <summary>
/// One uint template id; Client_135 has the identical payload and differs only in the handler it
/// calls.
/// </summary>
public static bool Client_134_OnResponePlayerQiYuTask(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint uiTemplateID = 0;
	if(!UInt32Serializer.Read(stream,ref uiTemplateID)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuTask(uiTemplateID);
	return true;
}
public static bool Client_135_OnResponePlayerRefreshQiYuTask(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint uiTemplateID = 0;
	if(!UInt32Serializer.Read(stream,ref uiTemplateID)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerRefreshQiYuTask(uiTemplateID);
	return true;
}
/// <summary>
/// A uint count is read before the reward list, so the list is decoded only from what follows that
/// count.
/// </summary>
public static bool Client_136_OnResponePlayerDaTiResult(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	uint uiCorrectCount = 0;
	if(!UInt32Serializer.Read(stream,ref uiCorrectCount)){return false;}
	List<RewardItems> listReward = null;
	if(!RewardItemsSerializer.Read(stream,ref listReward)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerDaTiResult(uiCorrectCount, listReward);
	return true;
}
/// <summary>
/// One ulong; Client_139 reads the same shape and forwards it to a different handler.
/// </summary>
public static bool Client_137_OnResponePlayerGetWenQuXingInfo(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	ulong uiTime = 0;
	if(!UInt64Serializer.Read(stream,ref uiTime)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerGetWenQuXingInfo(uiTime);
	return true;
}
/// <summary>
/// No fields; any payload content makes it return false.
/// </summary>
public static bool Client_138_OnResponePlayerGetWenQuXingPrize(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerGetWenQuXingPrize();
	return true;
}
/// <summary>
/// Decodes one ulong and passes it to OnNotifyWenQuXingAppear.
/// </summary>
public static bool Client_139_OnNotifyWenQuXingAppear(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	ulong uiTime = 0;
	if(!UInt64Serializer.Read(stream,ref uiTime)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyWenQuXingAppear(uiTime);
	return true;
}
/// <summary>
/// No fields; only an empty stream reaches OnNotifyWenQuXingDisappear.
/// </summary>
public static bool Client_140_OnNotifyWenQuXingDisappear(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	if(stream.RemainLength != 0){return false;}
	entity.OnNotifyWenQuXingDisappear();
	return true;
}
/// <summary>
/// A RewardItems list alone, the same shape as Client_142, Client_143, Client_145, Client_146 and
/// Client_151.
/// </summary>
public static bool Client_141_OnResponePlayerFinishQiYuTask(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> RewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref RewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerFinishQiYuTask(RewardItemsList);
	return true;
}
public static bool Client_142_OnResponePlayerQiYuGuidePrize(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> RewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref RewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuGuidePrize(RewardItemsList);
	return true;
}
public static bool Client_143_OnResponePlayerQiYuNpcReward(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> RewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref RewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuNpcReward(RewardItemsList);
	return true;
}
/// <summary>
/// Three reads in order: a ulong target id, a servant list, then a FriendSkillList. The last two
/// match the pair in Client_106 and Client_112, placed after the id.
/// </summary>
public static bool Client_144_OnResponeWuDaoSiteChallenge(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	ulong TargetID = 0;
	if(!UInt64Serializer.Read(stream,ref TargetID)){return false;}
	List<ServantInPlayerProperty> OppRobotHeroList = null;
	if(!ServantInPlayerPropertySerializer.Read(stream,ref OppRobotHeroList)){return false;}
	FriendSkillList kFriendSkillList;
	kFriendSkillList = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(stream,ref kFriendSkillList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeWuDaoSiteChallenge(TargetID, OppRobotHeroList, kFriendSkillList);
	return true;
}
public static bool Client_145_OnResponeGiftRewardItemList(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> rewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref rewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeGiftRewardItemList(rewardItemsList);
	return true;
}
public static bool Client_146_OnResponeWudaoScreenReward(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> RewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref RewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeWudaoScreenReward(RewardItemsList);
	return true;
}
/// <summary>
/// Decodes one NoticeMessage and forwards it only when the stream is empty afterwards.
/// </summary>
public static bool Client_147_NotifyPersonalMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	NoticeMessage noticeMessage;
	noticeMessage = default(NoticeMessage);
	if(!NoticeMessageSerializer.Read(stream,ref noticeMessage)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.NotifyPersonalMessage(noticeMessage);
	return true;
}
/// <summary>
/// Reads a signed 64-bit value with Int64Serializer and passes it as a long.
/// </summary>
public static bool Client_148_OnResponePlayerServerStartTime(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	long iServerTime = 0;
	if(!Int64Serializer.Read(stream,ref iServerTime)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerServerStartTime(iServerTime);
	return true;
}
/// <summary>
/// Three strings read by position, each starting as null and assigned through ref: ChargeURL first,
/// ChargeOrderID second, OrderURL third. Because all three share a type, the reader cannot detect
/// values that arrive out of order.
/// </summary>
public static bool Client_149_OnResponeChargeList(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	string ChargeURL = null;
	if(!StringSerializer.Read(stream,ref ChargeURL)){return false;}
	string ChargeOrderID = null;
	if(!StringSerializer.Read(stream,ref ChargeOrderID)){return false;}
	string OrderURL = null;
	if(!StringSerializer.Read(stream,ref OrderURL)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeChargeList(ChargeURL, ChargeOrderID, OrderURL);
	return true;
}
/// <summary>
/// One RoundFightTargetMessage; Client_152 reads the same type after a servant list.
/// </summary>
public static bool Client_150_OnResponePlayerRoundFightSelfMessage(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	RoundFightTargetMessage kRoundFightTargetMessage;
	kRoundFightTargetMessage = default(RoundFightTargetMessage);
	if(!RoundFightTargetMessageSerializer.Read(stream,ref kRoundFightTargetMessage)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightSelfMessage(kRoundFightTargetMessage);
	return true;
}
public static bool Client_151_OnResponePlayerRoundFightResult(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<RewardItems> kRewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref kRewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightResult(kRewardItemsList);
	return true;
}
/// <summary>
/// The servant list comes first and the target message second; both must succeed before
/// OnResponePlayerRoundFightHeroList runs.
/// </summary>
public static bool Client_152_OnResponePlayerRoundFightHeroList(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ServantInPlayerProperty> kPlayerServantVector = null;
	if(!ServantInPlayerPropertySerializer.Read(stream,ref kPlayerServantVector)){return false;}
	RoundFightTargetMessage kRoundFightTargetMessage;
	kRoundFightTargetMessage = default(RoundFightTargetMessage);
	if(!RoundFightTargetMessageSerializer.Read(stream,ref kRoundFightTargetMessage)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightHeroList(kPlayerServantVector, kRoundFightTargetMessage);
	return true;
}
/// <summary>
/// The list form of ActionHeaderPropertySerializer.Read, while Client_157 reads a single header.
/// </summary>
public static bool Client_153_OnResponeActionHeader(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<ActionHeaderProperty> list = null;
	if(!ActionHeaderPropertySerializer.Read(stream,ref list)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeActionHeader(list);
	return true;
}
/// <summary>
/// Begins with a byte, a uint and a ulong, the same three-field prefix as Client_155 and
/// Client_157, and then reads a DayChargeRewardDataProperty list.
/// </summary>
public static bool Client_154_OnResponeActionConfig(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte isEnd = 0;
	if(!UInt8Serializer.Read(stream,ref isEnd)){return false;}
	uint actionType = 0;
	if(!UInt32Serializer.Read(stream,ref actionType)){return false;}
	ulong timeStamp = 0;
	if(!UInt64Serializer.Read(stream,ref timeStamp)){return false;}
	List<DayChargeRewardDataProperty> list = null;
	if(!DayChargeRewardDataPropertySerializer.Read(stream,ref list)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeActionConfig(isEnd, actionType, timeStamp, list);
	return true;
}
/// <summary>
/// Same byte, uint and ulong prefix, followed by one TurntableDataProperty value.
/// </summary>
public static bool Client_155_OnResponeTurnableConfig(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte IsEnd = 0;
	if(!UInt8Serializer.Read(stream,ref IsEnd)){return false;}
	uint ActionType = 0;
	if(!UInt32Serializer.Read(stream,ref ActionType)){return false;}
	ulong TimeStamp = 0;
	if(!UInt64Serializer.Read(stream,ref TimeStamp)){return false;}
	TurntableDataProperty TurntableDataConifg;
	TurntableDataConifg = default(TurntableDataProperty);
	if(!TurntableDataPropertySerializer.Read(stream,ref TurntableDataConifg)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeTurnableConfig(IsEnd, ActionType, TimeStamp, TurntableDataConifg);
	return true;
}
/// <summary>
/// The List&lt;uint&gt; argument selects the list form of UInt32Serializer.Read; the reward list is
/// read only after it.
/// </summary>
public static bool Client_156_OnResponeTurnable(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	List<uint> DropIndexList = null;
	if(!UInt32Serializer.Read(stream,ref DropIndexList)){return false;}
	List<RewardItems> RewardItemsList = null;
	if(!RewardItemsSerializer.Read(stream,ref RewardItemsList)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeTurnable(DropIndexList, RewardItemsList);
	return true;
}
/// <summary>
/// Five reads: the shared byte, uint and ulong prefix, one ActionHeaderProperty, then an
/// ExchangeNodeProperty list. If any fails, the values already read are discarded and
/// OnResponeExchangeConfig is not called.
/// </summary>
public static bool Client_157_OnResponeExchangeConfig(Player entity,List<string> paramList){
	ViStringIStream stream = new ViStringIStream();
	stream.Init(paramList);
	byte isEnd = 0;
	if(!UInt8Serializer.Read(stream,ref isEnd)){return false;}
	uint actionType = 0;
	if(!UInt32Serializer.Read(stream,ref actionType)){return false;}
	ulong timeStamp = 0;
	if(!UInt64Serializer.Read(stream,ref timeStamp)){return false;}
	ActionHeaderProperty header;
	header = default(ActionHeaderProperty);
	if(!ActionHeaderPropertySerializer.Read(stream,ref header)){return false;}
	List<ExchangeNodeProperty> list = null;
	if(!ExchangeNodePropertySerializer.Read(stream,ref list)){return false;}
	if(stream.RemainLength != 0){return false;}
	entity.OnResponeExchangeConfig(isEnd, actionType, timeStamp, header, list);
	return true;
}
}
