using UnityEngine;
using System.Collections.Generic;
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>{
/// <summary>
/// The reward list starts as null and is filled by the serializer. The handler is only reached
/// after the list read succeeds and no input is left over.
/// </summary>
public static bool Client_99_OnResponePlayerAllEmailItems(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	// Anything left after the last field means the message does not match this layout. It is
	// rejected instead of being passed on with the extra data silently dropped.
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerAllEmailItems(arg0);
	return true;
}
/// <summary>
/// Two uints are read in order, and the handler takes them in that order.
/// </summary>
public static bool Client_100_OnResponeEnterMSpace(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeEnterMSpace(arg0, arg1);
	return true;
}
/// <summary>
/// This shares its handler name with Client_102, and the element type of arg0 picks the overload.
/// Keep the two element types distinct, or the calls become ambiguous.
/// </summary>
public static bool Client_101_OnNotifyMSpaceRTData(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<MSpacePlayerProperty> arg0 = null;
	if(!MSpacePlayerPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyMSpaceRTData(arg0);
	return true;
}
/// <summary>
/// This has the same entity method name as Client_101. The call goes to a different overload
/// because the argument is a list of MSpaceSwordsmanInfo instead of MSpacePlayerProperty. Changing
/// either list type changes which overload is called.
/// </summary>
public static bool Client_102_OnNotifyMSpaceRTData(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<MSpaceSwordsmanInfo> arg0 = null;
	if(!MSpaceSwordsmanInfoSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyMSpaceRTData(arg0);
	return true;
}
/// <summary>
/// This reads a list of ulong through the list overload of UInt64Serializer, not a single value.
/// </summary>
public static bool Client_103_OnNotifyExitMSpace(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ulong> arg0 = null;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyExitMSpace(arg0);
	return true;
}
public static bool Client_104_OnResponePlayerSuggestFriend(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<FriendRelationProperty> arg0 = null;
	if(!FriendRelationPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerSuggestFriend(arg0);
	return true;
}
public static bool Client_105_OnResponePlayerFindFriend(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<FindFriendProperty> arg0 = null;
	if(!FindFriendPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerFindFriend(arg0);
	return true;
}
/// <summary>
/// Servant list first, then the skill list. The same pair is read in this order by Client_112, and
/// a third time after a ulong in Client_144.
/// </summary>
public static bool Client_106_OnResponePlayerLookupHeroList(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ServantInPlayerProperty> arg0 = null;
	if(!ServantInPlayerPropertySerializer.Read(isteam,ref arg0)){return false;}
	// Struct-like values are set to their default before the serializer writes into them by ref.
	// Lists instead start as null.
	FriendSkillList arg1;
	arg1 = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerLookupHeroList(arg0, arg1);
	return true;
}
public static bool Client_107_OnResponePlayerSimplePlayerData(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	SimplePlayerProperty arg0;
	arg0 = default(SimplePlayerProperty);
	if(!SimplePlayerPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerSimplePlayerData(arg0);
	return true;
}
public static bool Client_108_OnResponeGiftBag(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<BattleDropProperty> arg0 = null;
	if(!BattleDropPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeGiftBag(arg0);
	return true;
}
public static bool Client_109_OnResponePlayerEnterStronghold(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	OfflineStrongHoldProperty arg0;
	arg0 = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerEnterStronghold(arg0);
	return true;
}
/// <summary>
/// Three fields in sequence: a general list, a stronghold list, then one ExtraStrongholdInfo value.
/// If the second list fails to read, the first is discarded along with the message.
/// </summary>
public static bool Client_110_OnResponePlayerStrongholdGeneralOfType(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<StrongholdGerneralProperty> arg0 = null;
	if(!StrongholdGerneralPropertySerializer.Read(isteam,ref arg0)){return false;}
	List<StrongholdProperty> arg1 = null;
	if(!StrongholdPropertySerializer.Read(isteam,ref arg1)){return false;}
	ExtraStrongholdInfo arg2;
	arg2 = default(ExtraStrongholdInfo);
	if(!ExtraStrongholdInfoSerializer.Read(isteam,ref arg2)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdGeneralOfType(arg0, arg1, arg2);
	return true;
}
public static bool Client_111_OnResponePlayerStrongholdFightList(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<StrongholdProperty> arg0 = null;
	if(!StrongholdPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdFightList(arg0);
	return true;
}
public static bool Client_112_OnResponePlayerEnterStrongholdSpace(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ServantInPlayerProperty> arg0 = null;
	if(!ServantInPlayerPropertySerializer.Read(isteam,ref arg0)){return false;}
	FriendSkillList arg1;
	arg1 = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerEnterStrongholdSpace(arg0, arg1);
	return true;
}
/// <summary>
/// A message with no fields is valid only when the stream is already empty. Any stray data makes it
/// fail instead of firing the notification.
/// </summary>
public static bool Client_113_OnResponePlayerSetDefenseOk(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerSetDefenseOk();
	return true;
}
/// <summary>
/// Two single bytes come before the reward list. Their order matters, because both use the same
/// serializer and a swap would not be detected.
/// </summary>
public static bool Client_114_OnResponePlayerHandleFightResult(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	byte arg1 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg1)){return false;}
	List<RewardItems> arg2 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg2)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerHandleFightResult(arg0, arg1, arg2);
	return true;
}
/// <summary>
/// A byte followed by a uint; five bytes are not assumed, only what the serializers consume. Both
/// must read, and nothing may remain.
/// </summary>
public static bool Client_115_OnNotifyStrongholdRobbed(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyStrongholdRobbed(arg0, arg1);
	return true;
}
public static bool Client_116_OnResponePlayerReceiveNowReward(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	OfflineStrongHoldProperty arg0;
	arg0 = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerReceiveNowReward(arg0);
	return true;
}
/// <summary>
/// A ulong precedes the servant list. Client_119 uses the same ulong-then-list shape with
/// strongholds.
/// </summary>
public static bool Client_117_OnResponePlayerReqGetOppnentServant(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	ulong arg0 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	List<ServantInPlayerProperty> arg1 = null;
	if(!ServantInPlayerPropertySerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerReqGetOppnentServant(arg0, arg1);
	return true;
}
public static bool Client_118_OnResponePlayerAbandonStronghold(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	OfflineStrongHoldProperty arg0;
	arg0 = default(OfflineStrongHoldProperty);
	if(!OfflineStrongHoldPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerAbandonStronghold(arg0);
	return true;
}
public static bool Client_119_OnResponePlayerGetStrongholdInfo(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	ulong arg0 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	List<StrongholdProperty> arg1 = null;
	if(!StrongholdPropertySerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerGetStrongholdInfo(arg0, arg1);
	return true;
}
/// <summary>
/// This reads a list of OfflineStrongHoldProperty. Client_109, Client_116 and Client_118 read a
/// single one.
/// </summary>
public static bool Client_120_OnResponePlayerStrongholdReward(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<OfflineStrongHoldProperty> arg0 = null;
	if(!OfflineStrongHoldPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdReward(arg0);
	return true;
}
/// <summary>
/// The three parts arrive in this order: simple messages, top-rank messages, then one master
/// message.
/// </summary>
public static bool Client_121_OnResponePlayerStrongholdSimpleMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<StrongholdSimpleMessage> arg0 = null;
	if(!StrongholdSimpleMessageSerializer.Read(isteam,ref arg0)){return false;}
	List<SwordTopRankMessage> arg1 = null;
	if(!SwordTopRankMessageSerializer.Read(isteam,ref arg1)){return false;}
	WulinMasterMessage arg2;
	arg2 = default(WulinMasterMessage);
	if(!WulinMasterMessageSerializer.Read(isteam,ref arg2)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdSimpleMessage(arg0, arg1, arg2);
	return true;
}
public static bool Client_122_OnResponePlayerStrongholdNewWalfare(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdNewWalfare(arg0);
	return true;
}
public static bool Client_123_OnResponePlayerStrongholdTimeReached(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdTimeReached(arg0);
	return true;
}
/// <summary>
/// This reads a single StrongholdProperty. Client_111 and Client_119 read a list of the same type,
/// so the singular and list forms must not be confused.
/// </summary>
public static bool Client_124_OnResponePlayerStrongholdChanged(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	StrongholdProperty arg0;
	arg0 = default(StrongholdProperty);
	if(!StrongholdPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerStrongholdChanged(arg0);
	return true;
}
public static bool Client_125_OnResponePlayerFightHeroMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerFightHeroMessage(arg0, arg1);
	return true;
}
/// <summary>
/// A byte comes before the chat list. Client_127 carries the chat list alone.
/// </summary>
public static bool Client_126_OnResponePlayerOfflineMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	List<ChatProperty> arg1 = null;
	if(!ChatPropertySerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerOfflineMessage(arg0, arg1);
	return true;
}
public static bool Client_127_OnResponePlayerOfflinePersonalMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ChatProperty> arg0 = null;
	if(!ChatPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerOfflinePersonalMessage(arg0);
	return true;
}
public static bool Client_128_OnResponePlayerChatBannedOk(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerChatBannedOk(arg0);
	return true;
}
/// <summary>
/// This message has no payload. The length check is the only validation, so a message carrying any
/// data is refused.
/// </summary>
public static bool Client_129_OnResponePlayerTeamFightRefreshOk(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerTeamFightRefreshOk();
	return true;
}
/// <summary>
/// This is a signed 32-bit value, unlike most counters here, which are unsigned. Negative values
/// reach the handler unchanged.
/// </summary>
public static bool Client_130_PlayerResponeGodLargessGlod(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	int arg0 = 0;
	if(!Int32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.PlayerResponeGodLargessGlod(arg0);
	return true;
}
public static bool Client_131_PlayerResponePlayerLeftHalfRewardCount(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	int arg0 = 0;
	if(!Int32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.PlayerResponePlayerLeftHalfRewardCount(arg0);
	return true;
}
public static bool Client_132_PlayerResponeTotalGrowthPlanCount(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	int arg0 = 0;
	if(!Int32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.PlayerResponeTotalGrowthPlanCount(arg0);
	return true;
}
public static bool Client_133_PlayerResponeTotalRechargeBuyCount(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	int arg0 = 0;
	if(!Int32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.PlayerResponeTotalRechargeBuyCount(arg0);
	return true;
}
public static bool Client_134_OnResponePlayerQiYuTask(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuTask(arg0);
	return true;
}
public static bool Client_135_OnResponePlayerRefreshQiYuTask(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerRefreshQiYuTask(arg0);
	return true;
}
/// <summary>
/// A uint precedes the reward list.
/// </summary>
public static bool Client_136_OnResponePlayerDaTiResult(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	uint arg0 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	List<RewardItems> arg1 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerDaTiResult(arg0, arg1);
	return true;
}
public static bool Client_137_OnResponePlayerGetWenQuXingInfo(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	ulong arg0 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerGetWenQuXingInfo(arg0);
	return true;
}
/// <summary>
/// This has no payload and is accepted only when the stream is empty.
/// </summary>
public static bool Client_138_OnResponePlayerGetWenQuXingPrize(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerGetWenQuXingPrize();
	return true;
}
public static bool Client_139_OnNotifyWenQuXingAppear(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	ulong arg0 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyWenQuXingAppear(arg0);
	return true;
}
/// <summary>
/// This has no payload. The disappear notice fires only for an empty message.
/// </summary>
public static bool Client_140_OnNotifyWenQuXingDisappear(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	if(isteam.RemainLength != 0){return false;}
	entity.OnNotifyWenQuXingDisappear();
	return true;
}
public static bool Client_141_OnResponePlayerFinishQiYuTask(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerFinishQiYuTask(arg0);
	return true;
}
public static bool Client_142_OnResponePlayerQiYuGuidePrize(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuGuidePrize(arg0);
	return true;
}
public static bool Client_143_OnResponePlayerQiYuNpcReward(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerQiYuNpcReward(arg0);
	return true;
}
/// <summary>
/// Three fields: a ulong, the servant list and the skill list. This is the Client_106 pair with a
/// leading ulong.
/// </summary>
public static bool Client_144_OnResponeWuDaoSiteChallenge(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	ulong arg0 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg0)){return false;}
	List<ServantInPlayerProperty> arg1 = null;
	if(!ServantInPlayerPropertySerializer.Read(isteam,ref arg1)){return false;}
	FriendSkillList arg2;
	arg2 = default(FriendSkillList);
	if(!FriendSkillListSerializer.Read(isteam,ref arg2)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeWuDaoSiteChallenge(arg0, arg1, arg2);
	return true;
}
public static bool Client_145_OnResponeGiftRewardItemList(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeGiftRewardItemList(arg0);
	return true;
}
public static bool Client_146_OnResponeWudaoScreenReward(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeWudaoScreenReward(arg0);
	return true;
}
public static bool Client_147_NotifyPersonalMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	NoticeMessage arg0;
	arg0 = default(NoticeMessage);
	if(!NoticeMessageSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.NotifyPersonalMessage(arg0);
	return true;
}
/// <summary>
/// This is a signed 64-bit value, passed through as read.
/// </summary>
public static bool Client_148_OnResponePlayerServerStartTime(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	long arg0 = 0;
	if(!Int64Serializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerServerStartTime(arg0);
	return true;
}
/// <summary>
/// Three strings in order, with no separators beyond what the string serializer reads. A missing
/// third string fails the whole message.
/// </summary>
public static bool Client_149_OnResponeChargeList(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	string arg0 = null;
	if(!StringSerializer.Read(isteam,ref arg0)){return false;}
	string arg1 = null;
	if(!StringSerializer.Read(isteam,ref arg1)){return false;}
	string arg2 = null;
	if(!StringSerializer.Read(isteam,ref arg2)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeChargeList(arg0, arg1, arg2);
	return true;
}
public static bool Client_150_OnResponePlayerRoundFightSelfMessage(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	RoundFightTargetMessage arg0;
	arg0 = default(RoundFightTargetMessage);
	if(!RoundFightTargetMessageSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightSelfMessage(arg0);
	return true;
}
public static bool Client_151_OnResponePlayerRoundFightResult(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<RewardItems> arg0 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightResult(arg0);
	return true;
}
/// <summary>
/// The servant list comes first, then one RoundFightTargetMessage. Client_150 carries that message
/// alone.
/// </summary>
public static bool Client_152_OnResponePlayerRoundFightHeroList(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ServantInPlayerProperty> arg0 = null;
	if(!ServantInPlayerPropertySerializer.Read(isteam,ref arg0)){return false;}
	RoundFightTargetMessage arg1;
	arg1 = default(RoundFightTargetMessage);
	if(!RoundFightTargetMessageSerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponePlayerRoundFightHeroList(arg0, arg1);
	return true;
}
public static bool Client_153_OnResponeActionHeader(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<ActionHeaderProperty> arg0 = null;
	if(!ActionHeaderPropertySerializer.Read(isteam,ref arg0)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeActionHeader(arg0);
	return true;
}
/// <summary>
/// The byte, uint and ulong lead this config message, as in Client_155 and Client_157, and only the
/// trailing payload differs. Keep the leading three in step across all three if the header changes.
/// </summary>
public static bool Client_154_OnResponeActionConfig(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	ulong arg2 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg2)){return false;}
	List<DayChargeRewardDataProperty> arg3 = null;
	if(!DayChargeRewardDataPropertySerializer.Read(isteam,ref arg3)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeActionConfig(arg0, arg1, arg2, arg3);
	return true;
}
/// <summary>
/// This has the same three leading fields as Client_154, followed by one TurntableDataProperty.
/// </summary>
public static bool Client_155_OnResponeTurnableConfig(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	ulong arg2 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg2)){return false;}
	TurntableDataProperty arg3;
	arg3 = default(TurntableDataProperty);
	if(!TurntableDataPropertySerializer.Read(isteam,ref arg3)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeTurnableConfig(arg0, arg1, arg2, arg3);
	return true;
}
/// <summary>
/// This reads a list of uint, through the list overload of UInt32Serializer, and then the reward
/// list.
/// </summary>
public static bool Client_156_OnResponeTurnable(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	List<uint> arg0 = null;
	if(!UInt32Serializer.Read(isteam,ref arg0)){return false;}
	List<RewardItems> arg1 = null;
	if(!RewardItemsSerializer.Read(isteam,ref arg1)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeTurnable(arg0, arg1);
	return true;
}
/// <summary>
/// The three leading fields come first, then one ActionHeaderProperty, then the exchange node list.
/// Client_153 reads ActionHeaderProperty as a list instead.
/// </summary>
public static bool Client_157_OnResponeExchangeConfig(Player entity,List<string> paramList){
	ViStringIStream isteam = new ViStringIStream();
	isteam.Init(paramList);
	byte arg0 = 0;
	if(!UInt8Serializer.Read(isteam,ref arg0)){return false;}
	uint arg1 = 0;
	if(!UInt32Serializer.Read(isteam,ref arg1)){return false;}
	ulong arg2 = 0;
	if(!UInt64Serializer.Read(isteam,ref arg2)){return false;}
	ActionHeaderProperty arg3;
	arg3 = default(ActionHeaderProperty);
	if(!ActionHeaderPropertySerializer.Read(isteam,ref arg3)){return false;}
	List<ExchangeNodeProperty> arg4 = null;
	if(!ExchangeNodePropertySerializer.Read(isteam,ref arg4)){return false;}
	if(isteam.RemainLength != 0){return false;}
	entity.OnResponeExchangeConfig(arg0, arg1, arg2, arg3, arg4);
	return true;
}
}
