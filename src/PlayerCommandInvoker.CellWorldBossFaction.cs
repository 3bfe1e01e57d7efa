/*
 * Converts console-style string arguments into binary requests and sends them through the player's
 * RPC channel, one static method per server cell from 285 to 325. Each method wraps paramList in a
 * fresh ViStringIStream and reads typed values with the matching serializer. It rejects the
 * command if any read fails or input is left over, and only then touches entity.RPC. The send
 * stream behind entity.RPC.OS is shared by every method for that player, so each call clears it,
 * writes a fixed header and the arguments, and sends it. The methods keep no state of their own
 * between calls.
 */
using System;
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    /// <summary>
    /// Turns the typed arguments in paramList into one request for server cell 285 and sends it. It
    /// returns false, and sends nothing, when an argument is missing, cannot be parsed as its type,
    /// or is left over. Every method in this class follows this same layout, so the notes here
    /// apply to all of them.
    /// </summary>
    public static bool Cell_285_ReqPkWorldBossResult(Player entity, List<String> paramList)
    {
        // A new reader is made on every call, so a read position left by an earlier or failed
        // command never carries into this one.
        var stream = new ViStringIStream();
        // Init binds the reader to paramList before the first Read. Every later Read and the
        // RemainLength check work against this same list.
        stream.Init(paramList);
        // The zero is only a starting value. A failed read returns before any send, so this zero
        // never reaches the wire.
        UInt32 bossConfigID = 0;
        // Arguments are read in the order they are written on the wire. A failed read returns
        // before ResetSendStream, so the send stream is never touched for a bad command.
        if (!UInt32Serializer.Read(stream, ref bossConfigID))
            return false;
        // Declared with var from the literal 0, so this is an Int32, matching Int32Serializer. A
        // negative number is a valid value here, unlike the UInt32 before it.
        var damageHP = 0;
        // Example: arguments "7" and "150" give bossConfigID 7 and damageHP 150. With the single
        // argument "7", this read has nothing left to consume, and the command fails here.
        if (!Int32Serializer.Read(stream, ref damageHP))
            return false;
        // Trailing input is rejected, not ignored. A command with one argument too many fails
        // instead of being sent with the extra value silently dropped. With no arguments,
        // RemainLength is zero at once.
        if(stream.RemainLength != 0)
        {
            // No byte has been written to entity.RPC.OS at this point, so returning leaves nothing
            // to undo.
            return false;
        }
        // This branch is empty, so the log level has no effect on what is sent.
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        // The send stream is cleared before anything is appended. Without this, bytes from an
        // earlier request would lead this one and shift every field the server reads.
        entity.RPC.ResetSendStream();
        // Every method in this class writes 60035 first. The cell index that follows is what tells
        // these requests apart.
        entity.RPC.OS.Append((ushort)60035);
        // This value must match the number in the method name. The server dispatches on it, so a
        // wrong value routes the arguments to a different handler.
        UInt16 cellIndex = 285;
        // The typed UInt16 local fixes which Append overload is chosen. Passing the bare literal
        // would pass an int, and a different overload could be picked.
        entity.RPC.OS.Append(cellIndex);
        // The sender's entity ID always goes after the cell index and before any arguments. Every
        // method keeps this header order.
        entity.RPC.OS.Append(entity.ID);
                        
        // Arguments are appended in the same order and with the same serializer they were read
        // with. Changing the type or the order here without changing the server breaks the layout.
        UInt32Serializer.Append(entity.RPC.OS, bossConfigID);
        // For the example "7" and "150", the stream now holds 60035, 285, the entity ID, 7 and
        // 150, in that order.
        Int32Serializer.Append(entity.RPC.OS, damageHP);
        // The message is only sent after the header and all arguments are in the stream. Returning
        // true means it was handed to SendMessage.
        entity.RPC.SendMessage();
        // Every path that returns false comes before ResetSendStream, so true is the only result
        // that follows a write.
        return true;
    }

    /// <summary>
    /// Sends one UInt32 to cell 286. The argument "3" produces the header with 286 followed by 3.
    /// Zero arguments or two arguments both return false.
    /// </summary>
    public static bool Cell_286_ReqWorldBossPlayerHarm(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 damageIndex = 0;
        // The only argument is read as UInt32, the same type it is appended with below.
        if (!UInt32Serializer.Read(stream, ref damageIndex))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 286;
        entity.RPC.OS.Append(cellIndex);
        // The width of this field follows the type of entity.ID, not anything chosen in this
        // method.
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, damageIndex);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 287. An empty paramList is the input this method expects
    /// and accepts.
    /// </summary>
    public static bool Cell_287_ReqWorldBossBuyCDTime(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        // This request takes no arguments, so any typed argument makes the command fail.
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        // With no arguments, the message holds only the header: 60035, the cell index and the
        // entity ID.
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 287;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // No argument append sits between the header and SendMessage. The whole message is the
        // three header fields.
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 288. Its body matches Cell_287 except for the cell
    /// index.
    /// </summary>
    public static bool Cell_288_ReqWorldBossRankInfo(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        // 288 is the only value that separates this request from the one built by Cell_287.
        UInt16 cellIndex = 288;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32 to cell 289. It reads the same first field as Cell_285 but nothing after
    /// it. So "5" "100" passes in Cell_285 and fails the RemainLength check here.
    /// </summary>
    public static bool Cell_289_ReqWorldBossSweep(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 bossConfigID = 0;
        if (!UInt32Serializer.Read(stream, ref bossConfigID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 289;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The message ends after this single four-byte-typed value. No damage field is appended,
        // unlike cell 285.
        UInt32Serializer.Append(entity.RPC.OS, bossConfigID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32, read as rewardID, to cell 290. It has the same shape as Cell_317, and only
    /// the cell index differs.
    /// </summary>
    public static bool Cell_290_PlayerWulinMasterScoreReward(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 rewardID = 0;
        if (!UInt32Serializer.Read(stream, ref rewardID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 290;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, rewardID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 291. Any argument returns false before the send stream
    /// is reset.
    /// </summary>
    public static bool Cell_291_PlayerRequestWulinDetailID(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 291;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one string to cell 292. StringSerializer.Read decides how much of paramList makes up
    /// one string. Whatever it leaves behind makes RemainLength nonzero and fails the command.
    /// </summary>
    public static bool Cell_292_PlayerRequestCreateFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        // Starts as null and is only sent after StringSerializer.Read succeeds, so a failed read
        // never reaches Append.
        String factionName = null;
        if (!StringSerializer.Read(stream, ref factionName))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 292;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The string is written with StringSerializer, the same type that parsed it. The server
        // has to read this field with the matching string layout.
        StringSerializer.Append(entity.RPC.OS, factionName);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64 to cell 293. Whether a given text parses is decided by
    /// UInt64Serializer.Read. A false result stops the command before anything is written.
    /// </summary>
    public static bool Cell_293_PlayerRequestJoinFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        // Read as a 64-bit unsigned value. A negative or fractional argument fails the read, and
        // the command is rejected.
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 293;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // This is a 64-bit field, where the world boss requests use 32-bit ones. Changing it to
        // UInt32 here would shift the layout the server reads.
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 294. Its body matches the other no-argument cells except
    /// for the index.
    /// </summary>
    public static bool Cell_294_PlayerRequestOneKeyJoinFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 294;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as playerID, to cell 295. Cell_297 builds the same bytes apart from
    /// the cell index. So the server can tell these two requests apart by the index alone.
    /// </summary>
    public static bool Cell_295_PlayerRequestAgreeJoinFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 playerID = 0;
        if (!UInt64Serializer.Read(stream, ref playerID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 295;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The playerID goes straight after the entity ID. The sender and the target therefore sit
        // side by side in the message.
        UInt64Serializer.Append(entity.RPC.OS, playerID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 296. Any typed argument returns false.
    /// </summary>
    public static bool Cell_296_PlayerRequestOneKeyAgreeJoinFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 296;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64 to cell 297. Only the cell index separates it from Cell_295, so a wrong
    /// index here would send the same player to the other handler.
    /// </summary>
    public static bool Cell_297_PlayerRequestRefuseJoinFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 playerID = 0;
        if (!UInt64Serializer.Read(stream, ref playerID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        // 297 here against 295 in Cell_295 is the only thing that separates the two messages.
        UInt16 cellIndex = 297;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, playerID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one string, read as keyword, to cell 298. It follows the same read and append steps as
    /// Cell_292 and Cell_305.
    /// </summary>
    public static bool Cell_298_PlayerRequestFindFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        String keyword = null;
        if (!StringSerializer.Read(stream, ref keyword))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 298;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The keyword is sent exactly as StringSerializer read it. This method does no trimming or
        // length check of its own.
        StringSerializer.Append(entity.RPC.OS, keyword);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 299. Any argument returns false before the send stream
    /// is touched.
    /// </summary>
    public static bool Cell_299_PlayerRequestDismissFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 299;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt64 and then a byte to cell 300. Example: "12" "1" reads factionID 12 and
    /// autoAgree 1, and appends 12 then 1 after the header. Giving only "12" fails at the byte
    /// read.
    /// </summary>
    public static bool Cell_300_PlayerRequestSetFactionAutoAgree(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        // A byte argument. A value outside 0 to 255 is expected to fail UInt8Serializer.Read, not
        // wrap around.
        byte autoAgree = 0;
        if (!UInt8Serializer.Read(stream, ref autoAgree))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 300;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The 64-bit value goes first and the byte second, the same order they were read.
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        UInt8Serializer.Append(entity.RPC.OS, autoAgree);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends two Int32 values to cell 301. Example: "1" "20" sends minRank 1 and then maxRank 20.
    /// No check compares the two, so "20" "1" is sent exactly as given.
    /// </summary>
    public static bool Cell_301_PlayerRequestFactionList(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        // Both values are signed Int32 and are appended in the order read. Swapping them changes
        // what the server receives without any error on the client.
        var minRank = 0;
        if (!Int32Serializer.Read(stream, ref minRank))
            return false;
        var maxRank = 0;
        // The second value is read only after the first succeeds. One argument alone fails here,
        // and three fail the RemainLength check.
        if (!Int32Serializer.Read(stream, ref maxRank))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 301;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        Int32Serializer.Append(entity.RPC.OS, minRank);
        Int32Serializer.Append(entity.RPC.OS, maxRank);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as playerID, to cell 302. It has the same layout as the other
    /// single-UInt64 requests; only the index differs.
    /// </summary>
    public static bool Cell_302_PlayerRequestFactionOfPlayerID(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 playerID = 0;
        if (!UInt64Serializer.Read(stream, ref playerID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 302;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, playerID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as factionID, to cell 303. Cell_304 and Cell_306 build the same bytes
    /// apart from their cell index.
    /// </summary>
    public static bool Cell_303_PlayerRequestFactionMemberList(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 303;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64 to cell 304. It has the same argument and layout as Cell_303, and only the
    /// cell index tells them apart.
    /// </summary>
    public static bool Cell_304_PlayerRequestFactionApplyList(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 304;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one string, read as notice, to cell 305. Any input that StringSerializer does not take
    /// as a single string fails before sending.
    /// </summary>
    public static bool Cell_305_PlayerRequestSetFactionNotice(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        String notice = null;
        if (!StringSerializer.Read(stream, ref notice))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 305;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        StringSerializer.Append(entity.RPC.OS, notice);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as factionID, to cell 306. The message is the header followed by that
    /// one field.
    /// </summary>
    public static bool Cell_306_PlayerRequestQuitFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 306;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as memberID, to cell 307. The sender's own ID is already in the
    /// header, so the argument names the other member.
    /// </summary>
    public static bool Cell_307_PlayerRequestKickFaction(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 memberID = 0;
        if (!UInt64Serializer.Read(stream, ref memberID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 307;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, memberID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt64 and then a byte to cell 308. Example: "40" "2" appends 40 then 2 after the
    /// header. Both arguments are required.
    /// </summary>
    public static bool Cell_308_PlayerRequestSetFactionPostion(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 memberID = 0;
        if (!UInt64Serializer.Read(stream, ref memberID))
            return false;
        // The second argument is one byte. It is sent after the 64-bit ID, as read.
        byte position = 0;
        if (!UInt8Serializer.Read(stream, ref position))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 308;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, memberID);
        UInt8Serializer.Append(entity.RPC.OS, position);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a single byte to cell 309. This is the only request here whose only argument is a
    /// byte.
    /// </summary>
    public static bool Cell_309_PlayerRequestOpenFactionCasinoCard(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        // Only one byte argument is read. A second argument makes RemainLength nonzero, and the
        // command is rejected.
        byte slotIndex = 0;
        if (!UInt8Serializer.Read(stream, ref slotIndex))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 309;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // The byte goes directly after the entity ID, which makes this the shortest message that
        // still carries an argument.
        UInt8Serializer.Append(entity.RPC.OS, slotIndex);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 310. Any argument returns false.
    /// </summary>
    public static bool Cell_310_PlayerRequestResetFactionCasino(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 310;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as playerID, to cell 311. It has the same shape as Cell_312, apart
    /// from the cell index.
    /// </summary>
    public static bool Cell_311_PlayerRequestResetFactionMaster(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 playerID = 0;
        if (!UInt64Serializer.Read(stream, ref playerID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 311;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, playerID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt64, read as playerID, to cell 312. The header is followed only by that ID.
    /// </summary>
    public static bool Cell_312_PlayerRequestInviteTargetPlayer(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 playerID = 0;
        if (!UInt64Serializer.Read(stream, ref playerID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 312;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, playerID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt64 and then a byte to cell 313. It has the same layout as Cell_300, but with its
    /// own index. Example: "9" "0" appends 9 then 0.
    /// </summary>
    public static bool Cell_313_PlayerRequestAgreeFactionInvite(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt64 factionID = 0;
        if (!UInt64Serializer.Read(stream, ref factionID))
            return false;
        // The byte follows the ID in both the read and the append. Both fields must be given, or
        // the read fails.
        byte agree = 0;
        if (!UInt8Serializer.Read(stream, ref agree))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 313;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt64Serializer.Append(entity.RPC.OS, factionID);
        UInt8Serializer.Append(entity.RPC.OS, agree);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 314. Any argument returns false.
    /// </summary>
    public static bool Cell_314_PlayerRequestFactionInviteList(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 314;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt32 and then a byte to cell 315. Example: "100" "3" reads donateID 100 and techID
    /// 3 and appends them in that order.
    /// </summary>
    public static bool Cell_315_PlayerRequestFactionTechDonate(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 donateID = 0;
        if (!UInt32Serializer.Read(stream, ref donateID))
            return false;
        // A UInt32 followed by a byte. The wire layout is 4 bytes then 1, assuming the serializers
        // write fixed-width values.
        byte techID = 0;
        if (!UInt8Serializer.Read(stream, ref techID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 315;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, donateID);
        UInt8Serializer.Append(entity.RPC.OS, techID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 316. Any argument returns false.
    /// </summary>
    public static bool Cell_316_PlayerRequestTodayFactionDonate(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 316;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32, read as rewardID, to cell 317. Its body matches Cell_290 except for the
    /// index.
    /// </summary>
    public static bool Cell_317_PlayerRequestFactionDonateReward(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 rewardID = 0;
        if (!UInt32Serializer.Read(stream, ref rewardID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 317;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, rewardID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32, read as factionSpaceID, to cell 318. Cells 318, 319 and 320 build the same
    /// bytes apart from the index.
    /// </summary>
    public static bool Cell_318_PlayerRequestLeaveFactionPrepare(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 factionSpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref factionSpaceID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 318;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, factionSpaceID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32 to cell 319. The argument and layout match Cell_318 and Cell_320, so the
    /// index alone selects the server handler.
    /// </summary>
    public static bool Cell_319_PlayerRequestPrepareFactionSpace(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 factionSpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref factionSpaceID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 319;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, factionSpaceID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends one UInt32 to cell 320. Its only difference from Cell_318 and Cell_319 is the
    /// cellIndex value.
    /// </summary>
    public static bool Cell_320_PlayerRequestEnterFactionSpace(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 factionSpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref factionSpaceID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 320;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, factionSpaceID);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt32 and then an Int32 to cell 321. Example: "4" "30" appends factionSpaceID 4 and
    /// then completedValue 30.
    /// </summary>
    public static bool Cell_321_PlayerRequestFightFactionSpaceResult(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 factionSpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref factionSpaceID))
            return false;
        // The second value is signed, unlike the first. A negative second argument is accepted and
        // sent.
        var completedValue = 0;
        if (!Int32Serializer.Read(stream, ref completedValue))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 321;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, factionSpaceID);
        // The Int32 is appended last, the same position it was read in.
        Int32Serializer.Append(entity.RPC.OS, completedValue);
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 322. Any argument returns false.
    /// </summary>
    public static bool Cell_322_PlayerRequestOpenFactionWinCard(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 322;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a UInt32 followed by a list to cell 323. This is the only request here that reads a
    /// collection, and the list reader runs after the fixed field.
    /// </summary>
    public static bool Cell_323_PlayerRequestSetFactionSpaceEnemies(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 factionSpaceID = 0;
        if (!UInt32Serializer.Read(stream, ref factionSpaceID))
            return false;
        // The list is built by FactionSpaceEnemySerializer from the remaining arguments. Its exact
        // argument format is defined by that serializer. It must consume every remaining argument,
        // or the RemainLength check below rejects the command.
        List<FactionSpaceEnemy> enemyList = null;
        if (!FactionSpaceEnemySerializer.Read(stream, ref enemyList))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 323;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        UInt32Serializer.Append(entity.RPC.OS, factionSpaceID);
        // The list is appended with the same serializer that read it, so the client sends it in
        // the form that serializer writes.
        FactionSpaceEnemySerializer.Append(entity.RPC.OS, enemyList);
        // The list is appended last, so all of the list's bytes follow the fixed UInt32 field.
        entity.RPC.SendMessage();
        return true;
    }

    /// <summary>
    /// Sends a header-only request to cell 324. Any argument returns false.
    /// </summary>
    public static bool Cell_324_PlayerRequestBuyFactionFightCount(Player entity, List<String> paramList)
    {
        var stream = new ViStringIStream();
        stream.Init(paramList);
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 324;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        entity.RPC.SendMessage();
        return true;
    }

   /// <summary>
    /// 领取幻境奖励
    /// </summary>
    public static bool Cell_325_PlayerRequestReceiveFactionSpaceReward(Player entity, List<String> paramList)
    {
        // Sends one UInt32 argument to cell 325. It follows the same read, check, header and
        // append order as the other cells.
        var stream = new ViStringIStream();
        stream.Init(paramList);
        UInt32 spaceID = 0;
        if (!UInt32Serializer.Read(stream, ref spaceID))
            return false;
        if(stream.RemainLength != 0)
        {
            return false;
        }
        if(ViDebuger.LogLevel == ViLogLevel.DL_Demon)
        {
        }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((ushort)60035);
        UInt16 cellIndex = 325;
        entity.RPC.OS.Append(cellIndex);
        entity.RPC.OS.Append(entity.ID);
                        
        // spaceID is the only field after the entity ID. The message ends here.
        UInt32Serializer.Append(entity.RPC.OS, spaceID);
        entity.RPC.SendMessage();
        return true;
    }
}
