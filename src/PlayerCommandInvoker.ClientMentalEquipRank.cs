/*
 * Decodes incoming commands for a Player entity and forwards each one to a Player method with a
 * similar name. Each static handler builds a fresh ViStringIStream from the given parameter list
 * and reads typed arguments through the matching serializers, in a fixed order. It then checks
 * that no input is left and calls the entity. A handler returns false, without calling the entity,
 * as soon as a read fails or any input remains after the last expected argument; it returns true
 * once the call has been made. The handlers share no state, since each builds its own stream and
 * keeps only locals, so they can run in any order.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Reads one unsigned 32-bit value as FollowID. The stream is built fresh from paramList for
    /// this call, so nothing carries over from an earlier command. If the read reports failure, the
    /// method returns false before the entity is touched.
    /// </summary>
    public static bool Client_32_OnResponePlayerArenaTopFollowID(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint FollowID = 0;
        if (!UInt32Serializer.Read(stream, ref FollowID))
        {
            return false;
        }
        // Rejects trailing input: even when FollowID decodes, any leftover parameters make the
        // whole command count as malformed. The caller then gets false and
        // OnResponePlayerArenaTopFollowID is never called.
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerArenaTopFollowID(FollowID );
        return true;
    }
    /// <summary>
    /// Has the same one-argument shape as the handler above but decodes a signed 32-bit integer. A
    /// negative log level therefore reaches SetLogLevel unchanged, because no range check is
    /// applied here.
    /// </summary>
    public static bool Client_33_SetLogLevel(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int logLevel = 0;
        if (!Int32Serializer.Read(stream, ref logLevel))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetLogLevel(logLevel );
        return true;
    }
    /// <summary>
    /// Client_34 and Client_35 both forward to entity.Test. C# picks the overload by argument
    /// count: one int here and two ints in the next handler.
    /// </summary>
    public static bool Client_34_Test(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iTest = 0;
        if (!Int32Serializer.Read(stream, ref iTest))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.Test(iTest );
        return true;
    }
    public static bool Client_35_Test(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iVal1 = 0;
        if (!Int32Serializer.Read(stream, ref iVal1))
        {
            return false;
        }
        // Order rule: iVal1 must come before iVal2 in the parameters. Both are ints, so if the
        // sender swaps them the command still decodes, but Test gets the values in each other's
        // roles.
        int iVal2 = 0;
        if (!Int32Serializer.Read(stream, ref iVal2))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.Test(iVal1, iVal2 );
        return true;
    }
    /// <summary>
    /// Takes no arguments, so the only check is that the stream is empty right after Init. Any
    /// parameter at all makes it return false without calling PrintPos.
    /// </summary>
    public static bool Client_36_PrintPos(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.PrintPos( );
        return true;
    }
    /// <summary>
    /// Uses the same zero-argument pattern as PrintPos: it succeeds only when the parameter list
    /// leaves nothing in the stream.
    /// </summary>
    public static bool Client_37_PingStat(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.PingStat( );
        return true;
    }
    /// <summary>
    /// Decodes four floats in the fixed order angle, height, fov, offset and passes them on in that
    /// order. For example, if the first three reads succeed and the fourth reports failure, the
    /// method returns false and the three decoded values are thrown away.
    /// </summary>
    public static bool Client_38_SetCamera(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        float angle = 0f;
        if (!FloatSerializer.Read(stream, ref angle))
        {
            return false;
        }
        float height = 0f;
        if (!FloatSerializer.Read(stream, ref height))
        {
            return false;
        }
        float fov = 0f;
        if (!FloatSerializer.Read(stream, ref fov))
        {
            return false;
        }
        float offset = 0f;
        if (!FloatSerializer.Read(stream, ref offset))
        {
            return false;
        }
        // Even after all four floats decode, any leftover input still returns false here. This is
        // how a fifth value sent by mistake gets rejected.
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetCamera(angle, height, fov, offset );
        return true;
    }
    /// <summary>
    /// Each of the next four handlers decodes a single float and forwards it to one camera setter.
    /// Their numbering does not follow SetCamera's argument order: SetCamera2 takes height,
    /// SetCamera3 takes offset and SetCamera4 takes fov. Match them by parameter name, not by
    /// position.
    /// </summary>
    public static bool Client_39_SetCamera1(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        float angle = 0f;
        if (!FloatSerializer.Read(stream, ref angle))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetCamera1(angle );
        return true;
    }
    public static bool Client_40_SetCamera2(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        float height = 0f;
        if (!FloatSerializer.Read(stream, ref height))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetCamera2(height );
        return true;
    }
    public static bool Client_41_SetCamera3(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        float offset = 0f;
        if (!FloatSerializer.Read(stream, ref offset))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetCamera3(offset );
        return true;
    }
    public static bool Client_42_SetCamera4(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        float fov = 0f;
        if (!FloatSerializer.Read(stream, ref fov))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.SetCamera4(fov );
        return true;
    }
    /// <summary>
    /// DisplayGrid, DisplayBlock and DisplayPath share one shape: one unsigned 32-bit value named
    /// value, forwarded unchanged. Nothing here limits it to 0 or 1.
    /// </summary>
    public static bool Client_43_DisplayGrid(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint value = 0;
        if (!UInt32Serializer.Read(stream, ref value))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.DisplayGrid(value );
        return true;
    }
    public static bool Client_44_DisplayBlock(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint value = 0;
        if (!UInt32Serializer.Read(stream, ref value))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.DisplayBlock(value );
        return true;
    }
    public static bool Client_45_DisplayPath(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint value = 0;
        if (!UInt32Serializer.Read(stream, ref value))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.DisplayPath(value );
        return true;
    }
    /// <summary>
    /// The scale is decoded as a signed 32-bit integer rather than a float, so the sender must
    /// supply a whole number. Zero or negative values pass through to TimeScale without any check.
    /// </summary>
    public static bool Client_46_TimeScale(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iScale = 0;
        if (!Int32Serializer.Read(stream, ref iScale))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.TimeScale(iScale );
        return true;
    }
    /// <summary>
    /// Reads five unsigned 32-bit values in the order level, level, exp, exp, item ID. Because all
    /// five share one type, a sender that reorders them still decodes without error. Only the read
    /// order here decides which value lands in which argument of OnUseExpCard.
    /// </summary>
    public static bool Client_47_OnUseExpCard(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint uiLevel1 = 0;
        if (!UInt32Serializer.Read(stream, ref uiLevel1))
        {
            return false;
        }
        uint uiLevel2 = 0;
        if (!UInt32Serializer.Read(stream, ref uiLevel2))
        {
            return false;
        }
        uint uiExp1 = 0;
        if (!UInt32Serializer.Read(stream, ref uiExp1))
        {
            return false;
        }
        uint uiExp2 = 0;
        if (!UInt32Serializer.Read(stream, ref uiExp2))
        {
            return false;
        }
        uint uiItemID = 0;
        if (!UInt32Serializer.Read(stream, ref uiItemID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnUseExpCard(uiLevel1, uiLevel2, uiExp1, uiExp2, uiItemID );
        return true;
    }
    public static bool Client_48_OnChat(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // The composite ChatProperty is decoded by its own serializer. The local starts at
        // default(ChatProperty) and is passed by ref so that serializer can fill it. The handler
        // forwards whatever the local holds after a successful read.
        ChatProperty kProperty = default(ChatProperty);
        if (!ChatPropertySerializer.Read(stream, ref kProperty))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnChat(kProperty );
        return true;
    }
    public static bool Client_49_OnPlayerBuyItems(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // The list starts as null and is passed by ref to the Int32Serializer overload that takes
        // a List<int>. The handler forwards the result to OnPlayerBuyItems without looking at its
        // count, so an empty list passes through as is.
        List<int> kPoolList = null;
        if (!Int32Serializer.Read(stream, ref kPoolList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnPlayerBuyItems(kPoolList );
        return true;
    }
    public static bool Client_50_OnResponePlayerHotReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        // RewardItemsSerializer is used here with a single RewardItems value. Later handlers call
        // its list overload instead; C# chooses between them by the type of the ref argument.
        RewardItems kRewardItems = default(RewardItems);
        if (!RewardItemsSerializer.Read(stream, ref kRewardItems))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerHotReward(kRewardItems );
        return true;
    }
    /// <summary>
    /// Takes no arguments: success depends only on the parameter list leaving the stream empty.
    /// </summary>
    public static bool Client_51_ResponePlayerBuyExpItem(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.ResponePlayerBuyExpItem( );
        return true;
    }
    /// <summary>
    /// Reads two arguments in order: a composite battle result, then one byte through
    /// UInt8Serializer. The byte is forwarded as a byte and not turned into a bool, so any value
    /// from 0 to 255 reaches OnActivityBattleResult.
    /// </summary>
    public static bool Client_52_OnActivityBattleResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        ActivityBattleResult Ret = default(ActivityBattleResult);
        if (!ActivityBattleResultSerializer.Read(stream, ref Ret))
        {
            return false;
        }
        byte IsSweepFight = 0;
        if (!UInt8Serializer.Read(stream, ref IsSweepFight))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnActivityBattleResult(Ret, IsSweepFight );
        return true;
    }
    /// <summary>
    /// Takes no arguments: any parameter makes it return false without calling
    /// OnResponeActivityBattleFinish.
    /// </summary>
    public static bool Client_53_OnResponeActivityBattleFinish(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeActivityBattleFinish( );
        return true;
    }
    /// <summary>
    /// Has the same layout as the activity battle handler: a composite result followed by one byte.
    /// The byte must come after the result, because the reads run strictly in sequence on one
    /// stream.
    /// </summary>
    public static bool Client_54_OnStoreSpaceFightResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        ClearSpaceResultProperty kClearSpaceResultProperty = default(ClearSpaceResultProperty);
        if (!ClearSpaceResultPropertySerializer.Read(stream, ref kClearSpaceResultProperty))
        {
            return false;
        }
        byte uiSweepFight = 0;
        if (!UInt8Serializer.Read(stream, ref uiSweepFight))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnStoreSpaceFightResult(kClearSpaceResultProperty, uiSweepFight );
        return true;
    }
    /// <summary>
    /// Decodes a single CraftBattleResult composite and forwards it. A failed read or any leftover
    /// input returns false.
    /// </summary>
    public static bool Client_55_OnResponePlayerFightResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        CraftBattleResult kCraftBattleResult = default(CraftBattleResult);
        if (!CraftBattleResultSerializer.Read(stream, ref kCraftBattleResult))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerFightResult(kCraftBattleResult );
        return true;
    }
    /// <summary>
    /// Reads a single unsigned 32-bit reward ID and forwards it unchanged, with no range check.
    /// </summary>
    public static bool Client_56_OnResponePlayerRewardItem(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint uiRewardID = 0;
        if (!UInt32Serializer.Read(stream, ref uiRewardID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerRewardItem(uiRewardID );
        return true;
    }
    /// <summary>
    /// Uses the list overload of RewardItemsSerializer, chosen by the List&lt;RewardItems&gt; ref
    /// parameter. The local starts as null, and the handler forwards whatever list the serializer
    /// leaves in it.
    /// </summary>
    public static bool Client_57_OnPlayerReceiveCraftItems(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        List<RewardItems> rewardItemList = null;
        if (!RewardItemsSerializer.Read(stream, ref rewardItemList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnPlayerReceiveCraftItems(rewardItemList );
        return true;
    }
    /// <summary>
    /// Client_58 and Client_60 decode the same HangRewardItem layout and differ only in the entity
    /// method they call. A change to that payload affects both handlers.
    /// </summary>
    public static bool Client_58_OnResponePlayerHangShowResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        HangRewardItem HangReward = default(HangRewardItem);
        if (!HangRewardItemSerializer.Read(stream, ref HangReward))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerHangShowResult(HangReward );
        return true;
    }
    /// <summary>
    /// Reads one unsigned 32-bit HangId and forwards it.
    /// </summary>
    public static bool Client_59_OnResponePlayerStartHang(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint HangId = 0;
        if (!UInt32Serializer.Read(stream, ref HangId))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerStartHang(HangId );
        return true;
    }
    public static bool Client_60_OnResponePlayerReveiveHangResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        HangRewardItem HangReward = default(HangRewardItem);
        if (!HangRewardItemSerializer.Read(stream, ref HangReward))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerReveiveHangResult(HangReward );
        return true;
    }
    /// <summary>
    /// Reads two arguments in order: an unsigned 32-bit SpaceID, then a list of signed ints through
    /// the Int32Serializer list overload. If the list read fails, the already decoded SpaceID is
    /// thrown away and the method returns false.
    /// </summary>
    public static bool Client_61_OnResponePalyerEnterHangShowSpace(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint SpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref SpaceID))
        {
            return false;
        }
        List<int> HangBattleSpace = null;
        if (!Int32Serializer.Read(stream, ref HangBattleSpace))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePalyerEnterHangShowSpace(SpaceID, HangBattleSpace );
        return true;
    }
    /// <summary>
    /// Reads a list of RewardItems through the list overload and forwards it. The local starts as
    /// null and is passed by ref.
    /// </summary>
    public static bool Client_62_OnResponePalyerReveiveEventReward(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        List<RewardItems> rewardItems = null;
        if (!RewardItemsSerializer.Read(stream, ref rewardItems))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePalyerReveiveEventReward(rewardItems );
        return true;
    }
    /// <summary>
    /// Reads one unsigned 32-bit task ID and forwards it to OnResponePlayerRewardTaskOK.
    /// </summary>
    public static bool Client_63_OnResponePlayerRewardTaskOK(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint uiTaskID = 0;
        if (!UInt32Serializer.Read(stream, ref uiTaskID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerRewardTaskOK(uiTaskID );
        return true;
    }
    /// <summary>
    /// Decodes a single NoticeMessage composite through its serializer and forwards it.
    /// </summary>
    public static bool Client_64_OnNotifyPlayerBroadMessage(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        NoticeMessage noticeMessage = default(NoticeMessage);
        if (!NoticeMessageSerializer.Read(stream, ref noticeMessage))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnNotifyPlayerBroadMessage(noticeMessage );
        return true;
    }
    /// <summary>
    /// Reads a byte slot ID followed by an unsigned 64-bit uiMentalID. Client_69 reads its
    /// uiMentalID as an unsigned 32-bit value, so the sender must use the width that each handler
    /// reads.
    /// </summary>
    public static bool Client_65_OnResponePlayerMentalInfo(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        byte uiSlotID = 0;
        if (!UInt8Serializer.Read(stream, ref uiSlotID))
        {
            return false;
        }
        ulong uiMentalID = 0;
        if (!UInt64Serializer.Read(stream, ref uiMentalID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerMentalInfo(uiSlotID, uiMentalID );
        return true;
    }
    /// <summary>
    /// Decodes a list of RobFightPlayer entries through the list overload of its serializer and
    /// forwards it.
    /// </summary>
    public static bool Client_66_OnResponePlayerMentalRobList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        List<RobFightPlayer> RobPlayerList = null;
        if (!RobFightPlayerSerializer.Read(stream, ref RobPlayerList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerMentalRobList(RobPlayerList );
        return true;
    }
    /// <summary>
    /// Reads three arguments in order: a 32-bit SpaceID, a list of ServantInPlayerProperty, and a
    /// FriendSkillList composite. A failure at any stage throws away what the earlier stages
    /// decoded, and OnResponeEnterMentalRobSpace is not called.
    /// </summary>
    public static bool Client_67_OnResponeEnterMentalRobSpace(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint SpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref SpaceID))
        {
            return false;
        }
        List<ServantInPlayerProperty> kEmemyServantList = null;
        if (!ServantInPlayerPropertySerializer.Read(stream, ref kEmemyServantList))
        {
            return false;
        }
        FriendSkillList kFriendSkillList = default(FriendSkillList);
        if (!FriendSkillListSerializer.Read(stream, ref kFriendSkillList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEnterMentalRobSpace(SpaceID, kEmemyServantList, kFriendSkillList );
        return true;
    }
    /// <summary>
    /// Decodes one RobFightResult composite and forwards it.
    /// </summary>
    public static bool Client_68_OnResponeMentalFightResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        RobFightResult kRobFightResult = default(RobFightResult);
        if (!RobFightResultSerializer.Read(stream, ref kRobFightResult))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeMentalFightResult(kRobFightResult );
        return true;
    }
    /// <summary>
    /// Reads one unsigned 32-bit uiMentalID and forwards it to OnResponeMentalComposeSuccess.
    /// </summary>
    public static bool Client_69_OnResponeMentalComposeSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint uiMentalID = 0;
        if (!UInt32Serializer.Read(stream, ref uiMentalID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeMentalComposeSuccess(uiMentalID );
        return true;
    }
    /// <summary>
    /// Reads AddLevel as an unsigned 32-bit value; the equipment handler Client_75 uses the same
    /// layout.
    /// </summary>
    public static bool Client_70_OnResponeMentalStrengthSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint AddLevel = 0;
        if (!UInt32Serializer.Read(stream, ref AddLevel))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeMentalStrengthSuccess(AddLevel );
        return true;
    }
    /// <summary>
    /// Takes no arguments: it succeeds only on an empty parameter list.
    /// </summary>
    public static bool Client_71_OnResponeMentalMeltSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeMentalMeltSuccess( );
        return true;
    }
    /// <summary>
    /// Decodes a list of RewardItems through the list overload and forwards it.
    /// </summary>
    public static bool Client_72_OnResponeMentalCollectResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        List<RewardItems> RewardItemsList = null;
        if (!RewardItemsSerializer.Read(stream, ref RewardItemsList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeMentalCollectResult(RewardItemsList );
        return true;
    }
    /// <summary>
    /// Reads one unsigned 64-bit value as uiEquip; this is wider than the 32-bit IDs in the
    /// neighbouring equipment handlers.
    /// </summary>
    public static bool Client_73_OnResponePlayerEquipInfo(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        ulong uiEquip = 0;
        if (!UInt64Serializer.Read(stream, ref uiEquip))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerEquipInfo(uiEquip );
        return true;
    }
    /// <summary>
    /// Reads one unsigned 32-bit template ID and forwards it.
    /// </summary>
    public static bool Client_74_OnResponeEquipComposeSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint uiTemplateID = 0;
        if (!UInt32Serializer.Read(stream, ref uiTemplateID))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEquipComposeSuccess(uiTemplateID );
        return true;
    }
    /// <summary>
    /// Reads AddLevel as an unsigned 32-bit value, just as Client_70 does, and forwards it to
    /// OnResponeEquipStrengthSuccess.
    /// </summary>
    public static bool Client_75_OnResponeEquipStrengthSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint AddLevel = 0;
        if (!UInt32Serializer.Read(stream, ref AddLevel))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEquipStrengthSuccess(AddLevel );
        return true;
    }
    /// <summary>
    /// Reads NewStar as an unsigned 32-bit value and forwards it unchanged.
    /// </summary>
    public static bool Client_76_OnResponeEquipStarSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint NewStar = 0;
        if (!UInt32Serializer.Read(stream, ref NewStar))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEquipStarSuccess(NewStar );
        return true;
    }
    /// <summary>
    /// Reads NewUpgrade as an unsigned 32-bit value and forwards it unchanged.
    /// </summary>
    public static bool Client_77_OnResponeEquipUpgradeSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        uint NewUpgrade = 0;
        if (!UInt32Serializer.Read(stream, ref NewUpgrade))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEquipUpgradeSuccess(NewUpgrade );
        return true;
    }
    /// <summary>
    /// Takes no arguments: any parameter makes it return false without calling
    /// OnResponeEquipMeltSuccess.
    /// </summary>
    public static bool Client_78_OnResponeEquipMeltSuccess(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponeEquipMeltSuccess( );
        return true;
    }
    /// <summary>
    /// Takes no arguments: it succeeds only when the parameter list leaves the stream empty.
    /// </summary>
    public static bool Client_79_OnResponePlayerOneKeyEquipOk(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerOneKeyEquipOk( );
        return true;
    }
    /// <summary>
    /// Most rank-list handlers from here on share a two-part layout. First comes a signed 32-bit
    /// rank value, then a list of a rank-specific property type read by that type's own serializer.
    /// The int must come first; if the list read fails, the decoded rank value is thrown away and
    /// false is returned.
    /// </summary>
    public static bool Client_80_OnResponePlayerLevelRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<LevelRankProperty> kList = null;
        if (!LevelRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerLevelRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout as the level rank handler: an int rank value, then a list of SpaceRankProperty.
    /// </summary>
    public static bool Client_81_OnResponePlayerSpaceRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<SpaceRankProperty> kList = null;
        if (!SpaceRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerSpaceRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of TotalFightRankProperty.
    /// </summary>
    public static bool Client_82_OnResponePlayerTotalFightRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<TotalFightRankProperty> kList = null;
        if (!TotalFightRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerTotalFightRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of SingleFightRankProperty.
    /// </summary>
    public static bool Client_83_OnResponePlayerSingleFightRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<SingleFightRankProperty> kList = null;
        if (!SingleFightRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerSingleFightRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of CraftRankProperty.
    /// </summary>
    public static bool Client_84_OnResponePlayerCraftRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<CraftRankProperty> kList = null;
        if (!CraftRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerCraftRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of PopularRankProperty.
    /// </summary>
    public static bool Client_85_OnResponePlayerPopularRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<PopularRankProperty> kList = null;
        if (!PopularRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerPopularRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of RoundFightRankProperty.
    /// </summary>
    public static bool Client_86_OnResponePlayerRoundFightRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<RoundFightRankProperty> kList = null;
        if (!RoundFightRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerRoundFightRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of WudaoFightRankProperty.
    /// </summary>
    public static bool Client_87_OnResponePlayerWudaoFightRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<WudaoFightRankProperty> kList = null;
        if (!WudaoFightRankPropertySerializer.Read(stream, ref kList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerWudaoFightRankList(iRankValue, kList );
        return true;
    }
    /// <summary>
    /// Same layout under different local names: RankValue, then a list of TurntableRankProperty.
    /// </summary>
    public static bool Client_88_OnResponePlayerTurntableRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int RankValue = 0;
        if (!Int32Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        List<TurntableRankProperty> TurntableRankPropertyList = null;
        if (!TurntableRankPropertySerializer.Read(stream, ref TurntableRankPropertyList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerTurntableRankList(RankValue, TurntableRankPropertyList );
        return true;
    }
    /// <summary>
    /// Same layout: RankValue, then a list of WulinDetailRankProperty.
    /// </summary>
    public static bool Client_89_OnResponePlayerWulinDetailRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int RankValue = 0;
        if (!Int32Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        List<WulinDetailRankProperty> WulinDetailRankPropertyList = null;
        if (!WulinDetailRankPropertySerializer.Read(stream, ref WulinDetailRankPropertyList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerWulinDetailRankList(RankValue, WulinDetailRankPropertyList );
        return true;
    }
    /// <summary>
    /// Same layout: RankValue, then a list of WulinMasterRankProperty.
    /// </summary>
    public static bool Client_90_OnResponePlayerWulinMasterRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int RankValue = 0;
        if (!Int32Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        List<WulinMasterRankProperty> WulinMasterRankPropertyList = null;
        if (!WulinMasterRankPropertySerializer.Read(stream, ref WulinMasterRankPropertyList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerWulinMasterRankList(RankValue, WulinMasterRankPropertyList );
        return true;
    }
    /// <summary>
    /// Same layout: an int rank value, then a list of FactionRankProperty.
    /// </summary>
    public static bool Client_91_OnResponePlayerFactionRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int iRankValue = 0;
        if (!Int32Serializer.Read(stream, ref iRankValue))
        {
            return false;
        }
        List<FactionRankProperty> FactionPropertyList = null;
        if (!FactionRankPropertySerializer.Read(stream, ref FactionPropertyList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerFactionRankList(iRankValue, FactionPropertyList );
        return true;
    }
    /// <summary>
    /// Differs from the neighbouring rank handlers: RankValue is a byte read through
    /// UInt8Serializer, followed by two signed 32-bit ints, TechLevel and TechExp, in that order.
    /// </summary>
    public static bool Client_92_OnResponePlayerFactionDonateResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        byte RankValue = 0;
        if (!UInt8Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        int TechLevel = 0;
        if (!Int32Serializer.Read(stream, ref TechLevel))
        {
            return false;
        }
        int TechExp = 0;
        if (!Int32Serializer.Read(stream, ref TechExp))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerFactionDonateResult(RankValue, TechLevel, TechExp );
        return true;
    }
    /// <summary>
    /// Returns to the rank-list layout: an int RankValue, then a list of FactionScoreRankProperty.
    /// </summary>
    public static bool Client_93_OnResponePlayerFactionSpaceRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int RankValue = 0;
        if (!Int32Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        List<FactionScoreRankProperty> FactionScoreRankList = null;
        if (!FactionScoreRankPropertySerializer.Read(stream, ref FactionScoreRankList))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerFactionSpaceRankList(RankValue, FactionScoreRankList );
        return true;
    }
    /// <summary>
    /// Same layout: an int RankValue, then a list of RechargeRankProperty.
    /// </summary>
    public static bool Client_94_OnResponePlayerRechargeRankList(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        int RankValue = 0;
        if (!Int32Serializer.Read(stream, ref RankValue))
        {
            return false;
        }
        List<RechargeRankProperty> rechargeRankProperty = null;
        if (!RechargeRankPropertySerializer.Read(stream, ref rechargeRankProperty))
        {
            return false;
        }
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerRechargeRankList(RankValue, rechargeRankProperty );
        return true;
    }
    /// <summary>
    /// Takes no arguments: it succeeds only on an empty parameter list.
    /// </summary>
    public static bool Client_95_OnResponePlayerFactionTimeRefresh(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnResponePlayerFactionTimeRefresh( );
        return true;
    }
    /// <summary>
    /// Takes no arguments: any parameter makes it return false without calling OnRobotLoginEnd.
    /// </summary>
    public static bool Client_96_OnRobotLoginEnd(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnRobotLoginEnd( );
        return true;
    }
    /// <summary>
    /// Takes no arguments: any parameter makes it return false without calling
    /// OnRobotCreateDataEnd.
    /// </summary>
    public static bool Client_97_OnRobotCreateDataEnd(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnRobotCreateDataEnd( );
        return true;
    }
    /// <summary>
    /// Puts the list first and the int after it, the reverse of the rank lists: a list of
    /// ClearSpaceResultProperty, then FreeRefreshCount. The list read uses the list overload of the
    /// serializer that Client_54 uses for a single value.
    /// </summary>
    public static bool Client_98_OnCraftSweepResult(Player entity, List<string> paramList)
    {
        ViStringIStream stream = new ViStringIStream();
        stream.Init(paramList);
        List<ClearSpaceResultProperty> kClearSpaceResultList = null;
        if (!ClearSpaceResultPropertySerializer.Read(stream, ref kClearSpaceResultList))
        {
            return false;
        }
        int FreeRefreshCount = 0;
        if (!Int32Serializer.Read(stream, ref FreeRefreshCount))
        {
            return false;
        }
        // Rejects the command if anything remains after FreeRefreshCount, even when both arguments
        // decoded.
        if (stream.RemainLength != 0)
        {
            return false;
        }
        entity.OnCraftSweepResult(kClearSpaceResultList, FreeRefreshCount );
        return true;
    }
}
