/*
 * Converts text parameter lists into outgoing RPC messages for a Player entity, with one static
 * method for each numbered call from 162 to 201. Each method wraps the strings in a
 * ViStringIStream and reads the typed arguments in a fixed order through the matching serializer.
 * If any read fails, or input remains after the last read, it returns false. Only when every read
 * succeeds does it reset the entity's RPC send stream, write the ushort 60035, the call number and
 * the entity ID, append the arguments in the order they were read, and send. The entity's RPC send
 * stream is the only state the methods share.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Parses a byte and a ulong and forwards them as call 162. For example, input yielding
    /// equipPos 3 and uid 1001 produces 60035, 162, entity.ID, 3, 1001 on the send stream.
    /// </summary>
    public static bool Cell_162_PlayerRequestStrengthEquip(Player entity, List<string> paramList)
    {
        // A fresh stream per call means a failed parse in an earlier call cannot leave a read
        // position behind for this one.
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        byte equipPos = 0;
        // Read order must match the order the caller supplies values in; swapping these two reads
        // would parse the uid text as a byte.
        if( !UInt8Serializer.Read( iStream, ref equipPos ) )
            {return false;}
        ulong uid = 0ul;
        if( !UInt64Serializer.Read( iStream, ref uid ) )
            {return false;}
        // Rejects input that carries more values than this call takes, so a mistyped command is
        // not sent with some values silently dropped.
        if( iStream.RemainLength != 0 )
            {return false;}
        // All validation happens before this line, so a false return leaves the send stream
        // exactly as the previous call left it. Resetting here keeps bytes from an earlier message
        // out of this one.
        entity.RPC.ResetSendStream();
        // Written first by each method in this file, before the call number; the receiver sees the
        // same leading value for calls 162 to 201.
        entity.RPC.OS.Append( (ushort)60035 );
        // The call number matches the number in the method name; changing it would route the
        // message to a different remote handler.
        ushort rmiUID = 162;
        entity.RPC.OS.Append( rmiUID );
        // The sending entity's ID follows the call number, so the arguments always start after
        // these three header values.
        entity.RPC.OS.Append( entity.ID );
        UInt8Serializer.Append( entity.RPC.OS, equipPos );
        // Append order matches read order; the receiving side decodes positionally, so reordering
        // these appends would break the message.
        UInt64Serializer.Append( entity.RPC.OS, uid );
        // True is returned only after SendMessage is called; the method does not report whether
        // the send itself succeeded.
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards a uint followed by a list of EquipStrengthProperty values as call 163.
    /// </summary>
    public static bool Cell_163_PlayerRequestStrengthAllEquip(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint hid = 0u;
        if( !UInt32Serializer.Read( iStream, ref hid ) )
            {return false;}
        List<EquipStrengthProperty> esp;
        // The list starts as null and is filled by the serializer through ref; on a failed read
        // the method returns before the list is used.
        esp = null;
        if( !EquipStrengthPropertySerializer.Read( iStream, ref esp ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 163;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, hid );
        // The list is appended with the same serializer that read it, so its element count and
        // encoding round-trip unchanged.
        EquipStrengthPropertySerializer.Append( entity.RPC.OS, esp );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards a ulong uid and a ConsumeItems list as call 164; its argument layout is identical
    /// to call 165, so only the call number distinguishes them.
    /// </summary>
    public static bool Cell_164_PlayerRequestStarEquip(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        ulong uid = 0ul;
        if( !UInt64Serializer.Read( iStream, ref uid ) )
            {return false;}
        List<ConsumeItems> ciList;
        ciList = null;
        // If the list read fails, the uid already parsed is discarded and nothing is sent.
        if( !ConsumeItemsSerializer.Read( iStream, ref ciList ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 164;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt64Serializer.Append( entity.RPC.OS, uid );
        ConsumeItemsSerializer.Append( entity.RPC.OS, ciList );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Same uid plus ConsumeItems layout as call 164, sent with call number 165.
    /// </summary>
    public static bool Cell_165_PlayerRequestUpgradeEquip(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        ulong uid = 0ul;
        if( !UInt64Serializer.Read( iStream, ref uid ) )
            {return false;}
        List<ConsumeItems> ciList;
        ciList = null;
        if( !ConsumeItemsSerializer.Read( iStream, ref ciList ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 165;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt64Serializer.Append( entity.RPC.OS, uid );
        ConsumeItemsSerializer.Append( entity.RPC.OS, ciList );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards a single uint as call 166; a second value in the input makes the RemainLength check
    /// fail.
    /// </summary>
    public static bool Cell_166_PlayerRequestComposeEquip(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint hid = 0u;
        if( !UInt32Serializer.Read( iStream, ref hid ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 166;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, hid );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a list of ulongs followed by a byte and forwards them as call 167. Here the list comes
    /// first, unlike call 168, where the scalar precedes the list.
    /// </summary>
    public static bool Cell_167_PlayerRequestEquipMelt(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        List<ulong> eqList;
        eqList = null;
        // The ulong serializer's list overload is used here; it fills eqList through ref, starting
        // from null.
        if( !UInt64Serializer.Read( iStream, ref eqList ) )
            {return false;}
        byte type = 0;
        if( !UInt8Serializer.Read( iStream, ref type ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 167;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        // The list is written before the byte, mirroring the read order above.
        UInt64Serializer.Append( entity.RPC.OS, eqList );
        UInt8Serializer.Append( entity.RPC.OS, type );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a uint heroId followed by a ulong list and forwards them as call 168.
    /// </summary>
    public static bool Cell_168_PlayerRequestOneKeyTakeOnEquip(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint heroId = 0u;
        if( !UInt32Serializer.Read( iStream, ref heroId ) )
            {return false;}
        List<ulong> equid;
        equid = null;
        // A failure here returns false even though heroId was already read, so partial input never
        // produces a message.
        if( !UInt64Serializer.Read( iStream, ref equid ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 168;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, heroId );
        UInt64Serializer.Append( entity.RPC.OS, equid );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads one string and forwards it as call 169.
    /// </summary>
    public static bool Cell_169_PlayerRequestSendNotice(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        // Starts null and is assigned by StringSerializer.Read; the method returns false before
        // use if that read fails.
        string noticeID = null;
        if( !StringSerializer.Read( iStream, ref noticeID ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 169;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        StringSerializer.Append( entity.RPC.OS, noticeID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a BattleSpaceResult and forwards it as call 170.
    /// </summary>
    public static bool Cell_170_OnNotifyBattleSpaceResult(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        BattleSpaceResult bsResult;
        // Unlike the list reads, which start from null, this value is constructed before Read and
        // passed by ref to be filled.
        bsResult = new BattleSpaceResult();
        if( !BattleSpaceResultSerializer.Read( iStream, ref bsResult ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 170;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        BattleSpaceResultSerializer.Append( entity.RPC.OS, bsResult );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards a single byte as call 171.
    /// </summary>
    public static bool Cell_171_PlayerRequestRankTopList(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        byte rankType = 0;
        if( !UInt8Serializer.Read( iStream, ref rankType ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 171;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt8Serializer.Append( entity.RPC.OS, rankType );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards one uint flag as call 172; call 173 has the same layout.
    /// </summary>
    public static bool Cell_172_FreshSign(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint flag = 0u;
        if( !UInt32Serializer.Read( iStream, ref flag ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 172;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, flag );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Same single-uint layout as call 172, sent as call 173.
    /// </summary>
    public static bool Cell_173_PlayerRequestSevenDayLogin(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint flag = 0u;
        if( !UInt32Serializer.Read( iStream, ref flag ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 173;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, flag );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards one uint as call 174; the value is passed through without any range check in this
    /// method.
    /// </summary>
    public static bool Cell_174_PlayerRequestLevelReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint level = 0u;
        if( !UInt32Serializer.Read( iStream, ref level ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 174;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, level );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Forwards one uint id as call 175; calls 177, 178, 181, 183, 184, 185 and 194 use this same
    /// single-uint layout.
    /// </summary>
    public static bool Cell_175_PlayerRequestTargetReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 175;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Takes no arguments and sends only the three header values as call 176.
    /// </summary>
    public static bool Cell_176_PlayerRequestBuyGrowthPlan(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        // With nothing to read, this check is the only validation: any leftover input rejects the
        // call.
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 176;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 177.
    /// </summary>
    public static bool Cell_177_PlayerRequestReceiveGrowthPlan(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 177;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 178.
    /// </summary>
    public static bool Cell_178_PlayerRequestReceiveGrowthPlanCount(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 178;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 179; only the header is written before sending.
    /// </summary>
    public static bool Cell_179_PlayerRequestReceiveOnlineReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 179;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 180, with the same header-only message as call 179.
    /// </summary>
    public static bool Cell_180_PlayerRequestGodLargessGlod(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 180;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 181.
    /// </summary>
    public static bool Cell_181_PlayerRequestBuyHalfReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 181;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a uint and then a byte and forwards them as call 182; calls 192, 200 and 201 also pair
    /// a value with a trailing byte.
    /// </summary>
    public static bool Cell_182_PlayerRequestReceiveDailyReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        byte type = 0;
        if( !UInt8Serializer.Read( iStream, ref type ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 182;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        UInt8Serializer.Append( entity.RPC.OS, type );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 183.
    /// </summary>
    public static bool Cell_183_PlayerRequestLeftHalfRewardCount(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 183;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 184.
    /// </summary>
    public static bool Cell_184_PlayerRequestTotalChargeReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 184;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 185.
    /// </summary>
    public static bool Cell_185_PlayerRequestTotalConsumeReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 185;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 186.
    /// </summary>
    public static bool Cell_186_PlayerRequestTotalGrowthPlanCount(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 186;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads two uints, id then _id, and forwards them as call 187. For example, input yielding 5
    /// and 9 appends 5 and then 9, so swapping the input values swaps their meaning on the
    /// receiving side.
    /// </summary>
    public static bool Cell_187_PlayerRequestDayConsumeReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        uint _id = 0u;
        if( !UInt32Serializer.Read( iStream, ref _id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 187;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        UInt32Serializer.Append( entity.RPC.OS, _id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Same two-uint layout as call 187, sent as call 188.
    /// </summary>
    public static bool Cell_188_PlayerRequestAccumulateReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        uint _id = 0u;
        if( !UInt32Serializer.Read( iStream, ref _id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 188;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        UInt32Serializer.Append( entity.RPC.OS, _id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 189.
    /// </summary>
    public static bool Cell_189_PlayerRequestActivityRankData(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 189;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 190.
    /// </summary>
    public static bool Cell_190_PlayerRequestDoubleRewardData(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 190;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 191.
    /// </summary>
    public static bool Cell_191_PlayerRequestCompensateReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 191;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a uint day followed by a byte and forwards them as call 192.
    /// </summary>
    public static bool Cell_192_PlayerRequestLoginCompensateReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint day = 0u;
        if( !UInt32Serializer.Read( iStream, ref day ) )
            {return false;}
        byte type = 0;
        if( !UInt8Serializer.Read( iStream, ref type ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 192;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, day );
        UInt8Serializer.Append( entity.RPC.OS, type );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 193.
    /// </summary>
    public static bool Cell_193_PlayerRequestRechargeShopData(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 193;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Single uint id, sent as call 194.
    /// </summary>
    public static bool Cell_194_PlayerRequestReceiveRechargeShopReward(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        uint id = 0u;
        if( !UInt32Serializer.Read( iStream, ref id ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 194;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt32Serializer.Append( entity.RPC.OS, id );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 195.
    /// </summary>
    public static bool Cell_195_PlayerRequestTotalRechargeBuyCount(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 195;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 196.
    /// </summary>
    public static bool Cell_196_PlayerRequestActivityDailyRecharge(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 196;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Argument-free call 197.
    /// </summary>
    public static bool Cell_197_PlayerRequestRechargeFestivalData(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 197;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads two signed ints, rid then count, and forwards them as call 198. This is the only call
    /// in this file that uses Int32Serializer, so negative values parse and are sent as they are.
    /// </summary>
    public static bool Cell_198_PlayerRequestRechargeFestivalExchange(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        int rid = 0;
        if( !Int32Serializer.Read( iStream, ref rid ) )
            {return false;}
        // No check on count follows, so zero or a negative count is forwarded unchanged.
        int count = 0;
        if( !Int32Serializer.Read( iStream, ref count ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 198;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        Int32Serializer.Append( entity.RPC.OS, rid );
        Int32Serializer.Append( entity.RPC.OS, count );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads one ulong and forwards it as call 199; the local named UID is distinct from rmiUID,
    /// which holds the call number.
    /// </summary>
    public static bool Cell_199_PlayerRequestAddFriend(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        ulong UID = 0ul;
        if( !UInt64Serializer.Read( iStream, ref UID ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 199;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt64Serializer.Append( entity.RPC.OS, UID );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Reads a ulong followed by a byte and forwards them as call 200; call 201 shares this exact
    /// layout.
    /// </summary>
    public static bool Cell_200_PlayerRequestSendFriendTili(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        ulong F_UID = 0ul;
        if( !UInt64Serializer.Read( iStream, ref F_UID ) )
            {return false;}
        byte type = 0;
        if( !UInt8Serializer.Read( iStream, ref type ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 200;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt64Serializer.Append( entity.RPC.OS, F_UID );
        UInt8Serializer.Append( entity.RPC.OS, type );
        entity.RPC.SendMessage( 0 );
        return true;
    }
    /// <summary>
    /// Same ulong plus byte layout as call 200, sent as call 201; only the call number tells the
    /// two apart on the wire.
    /// </summary>
    public static bool Cell_201_PlayerReceiveFriendTili(Player entity, List<string> paramList)
    {
        ViStringIStream iStream = new ViStringIStream();
        iStream.Init( paramList );
        ulong F_UID = 0ul;
        if( !UInt64Serializer.Read( iStream, ref F_UID ) )
            {return false;}
        byte type = 0;
        if( !UInt8Serializer.Read( iStream, ref type ) )
            {return false;}
        if( iStream.RemainLength != 0 )
            {return false;}
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append( (ushort)60035 );
        ushort rmiUID = 201;
        entity.RPC.OS.Append( rmiUID );
        entity.RPC.OS.Append( entity.ID );
        UInt64Serializer.Append( entity.RPC.OS, F_UID );
        UInt8Serializer.Append( entity.RPC.OS, type );
        entity.RPC.SendMessage( 0 );
        return true;
    }
}
