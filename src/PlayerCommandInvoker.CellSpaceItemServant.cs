/*
 * Turns a player's text command arguments into typed binary requests and sends them over the
 * player's RPC channel, with one static method per command number. Each method parses the strings
 * in paramList into typed values using the matching serializers. It returns false as soon as a
 * value fails to parse or any input is left over, and only after all parsing succeeds does it
 * reset the player's shared send stream. It then writes the constant 60035, its own command
 * number, the player's ID and the parsed values in the order they were read, and calls
 * SendMessage(0). Because rejection happens before the RPC stream is touched, a rejected command
 * sends nothing.
 */
using System;
using System.Collections.Generic;


public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
    //GM指令测试 添加货币
    public static bool Cell_40_Test(Player entity, List<string> paramList)
    {
        // The input stream is a fresh local built from paramList, so parsing shares no state
        // between commands; the only shared state is the player's RPC send stream.
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        Int32 _v = 0;
        // Reads the single Int32 argument; if it cannot be parsed, the method returns false before
        // anything is written to the send stream.
        if (!Int32Serializer.Read(st, ref _v)) { return false; }
        // Exactly one value is accepted: with paramList ["500", "1"], 500 is read into _v, input
        // is still left, and the method returns false, so extra arguments are rejected rather than
        // ignored.
        if (st.RemainLength > 0) { return false; }
        // The reset sits after every read and check, so a malformed command never disturbs the
        // shared send stream. It must also come before the appends so that they build on the reset
        // stream.
        entity.RPC.ResetSendStream();
        // The cast makes 60035 a UInt16 instead of an int literal, so the header goes in at 16-bit
        // width; every method here writes this same value first.
        entity.RPC.OS.Append((UInt16)60035);
        // The command number is also held as UInt16 for the same reason, and it matches the number
        // in the method name (40 here). It is the only header field that differs between methods,
        // so two methods with the same number would send identically headed messages.
        UInt16 cmd = 40;
        entity.RPC.OS.Append(cmd);
        // The player's ID follows the command number and comes before any argument, tying the
        // message to this entity.
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, _v);
        // True is returned once SendMessage has been called, and its outcome is not checked here,
        // so true means only that the arguments parsed and a message was sent.
        entity.RPC.SendMessage(0);
        return true;
    }

    //GM指令善恶点数
    public static bool Cell_41_Test(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        Int32 gold = 0;
        // Two Int32 values are read in order, gold then money: ["10", "20"] gives gold = 10 and
        // money = 20, while a single argument fails at the second read and returns false.
        if (!Int32Serializer.Read(st, ref gold)) { return false; }
        Int32 money = 0;
        if (!Int32Serializer.Read(st, ref money)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 41;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The values are appended in the order they were read, which fixes the message layout;
        // swapping these two lines would swap the fields in the message.
        Int32Serializer.Append(entity.RPC.OS, gold);
        Int32Serializer.Append(entity.RPC.OS, money);
        entity.RPC.SendMessage(0);
        return true;
    }

    //请求发送邮件
    public static bool Cell_42_PlayerSendEmailTest(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        string content = null;
        // content starts null and is filled by the string reader; if the read fails, false is
        // returned and no message is built.
        if (!StringSerializer.Read(st, ref content)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 42;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The string is written with the same serializer that read it, so the read and write sides
        // use one encoding.
        StringSerializer.Append(entity.RPC.OS, content);
        entity.RPC.SendMessage(0);
        return true;
    }

    //添加机器人数据
    public static bool Cell_43_RobotTestAddData(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // No arguments are expected: an empty paramList passes this check and sends only the
        // header and player ID, while any argument makes the command return false.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 43;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //GM添加装备
    public static bool Cell_44_GMAddEquip(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 _v = 0;
        // The value is held as UInt32, so only 0 through 4294967295 can be represented; it is
        // forwarded as parsed, with no range check here.
        if (!UInt32Serializer.Read(st, ref _v)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 44;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, _v);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 服务器测试用随机增加对应的符基 
    public static bool Cell_45_GMAddRankEquip(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 _v = 0;
        // Same argument shape as Cell_44 and Cell_46, a single UInt32.
        if (!UInt32Serializer.Read(st, ref _v)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        // Only this command number (45) tells this message apart from those of Cell_44 and
        // Cell_46, which carry the same single UInt32 payload.
        UInt16 cmd = 45;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, _v);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 服务器测试用随机增加对应的碎片
    public static bool Cell_46_GMAddRankMental(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 _v = 0;
        // Parsed and checked exactly like Cell_44 and Cell_45; only the command number on the next
        // lines differs.
        if (!UInt32Serializer.Read(st, ref _v)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 46;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, _v);
        entity.RPC.SendMessage(0);
        return true;
    }

    //GM添加所有英雄
    public static bool Cell_47_GMAddAllHero(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // Like Cell_43, Cell_49, Cell_50, Cell_51 and Cell_54, this command takes no arguments, so
        // its message is the header plus the player ID.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 47;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 设置英雄好友度
    public static bool Cell_48_GMSetFriendShipLevel(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 configId = 0;
        // configId is unsigned, but lv on the next read is a signed Int32, so a negative level can
        // be represented and is forwarded as parsed, since no range is checked here.
        if (!UInt32Serializer.Read(st, ref configId)) { return false; }
        Int32 lv = 0;
        if (!Int32Serializer.Read(st, ref lv)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 48;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The append order, configId then lv, matches the read order; both fields must stay in
        // this order for the message layout to hold.
        UInt32Serializer.Append(entity.RPC.OS, configId);
        Int32Serializer.Append(entity.RPC.OS, lv);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 超级账号
    public static bool Cell_49_GMSuperAccount(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // Any argument makes this parameterless command fail before the send stream is reset.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 49;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // GM清零次数
    public static bool Cell_50_GMResetCount(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // Same parameterless pattern: an empty paramList is the only input that gets a message
        // sent.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 50;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 测试重置竞技场机器人名次
    public static bool Cell_51_GMResetArenaRobot(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // No payload follows the player ID for this command.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 51;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 测试设置竞技场排名
    public static bool Cell_52_GMSetArenaRank(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        Int32 rank = 0;
        // rank is a signed Int32 and is forwarded unchanged, so zero or negative ranks are not
        // rejected here.
        if (!Int32Serializer.Read(st, ref rank)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 52;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, rank);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求子空间 缓冲 （ 最后一层 )
    public static bool Cell_53_GotoSpace(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 spaceId = 0;
        // One UInt32 space ID is the whole payload; leftover input is rejected on the next line.
        if (!UInt32Serializer.Read(st, ref spaceId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 53;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceId);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求清空子空间
    public static bool Cell_54_ClearSpace(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        // Takes no arguments, unlike Cell_53, which carries a space ID.
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 54;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求修改子空间英雄上阵情况
    public static bool Cell_55_ModSpaceServantList(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 spaceId = 0;
        if (!UInt32Serializer.Read(st, ref spaceId)) { return false; }
        List<UInt32> heroIds = null;
        // The list overload of UInt32Serializer reads heroIds after spaceId; heroIds starts null
        // and is filled by the reader. A failure here returns false even though spaceId has
        // already parsed, so nothing is sent.
        if (!UInt32Serializer.Read(st, ref heroIds)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 55;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceId);
        // The list is written with the same list overload that read it and after spaceId, so the
        // message mirrors the argument order.
        UInt32Serializer.Append(entity.RPC.OS, heroIds);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求修改子空间好友技能上阵情况
    public static bool Cell_56_ModSpaceFriendSkillList(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        List<UInt32> heroIds = null;
        // Unlike Cell_55, only a list is read here, with no space ID in front of it.
        if (!UInt32Serializer.Read(st, ref heroIds)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 56;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, heroIds);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求进入子空间
    public static bool Cell_57_EnterSpace(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 spaceConfigId = 0;
        // A single UInt32 configuration ID is read and forwarded.
        if (!UInt32Serializer.Read(st, ref spaceConfigId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 57;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceConfigId);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求开启章节宝箱
    public static bool Cell_58_ReqChapterReward(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 configID = 0;
        if (!UInt32Serializer.Read(st, ref configID)) { return false; }
        UInt32 mapID = 0;
        if (!UInt32Serializer.Read(st, ref mapID)) { return false; }
        Byte box = 0;
        // box is a Byte read as the third value after two UInt32s: ["1", "2", "3"] gives configID
        // 1, mapID 2 and box 3, and a Byte can hold only 0 through 255.
        if (!UInt8Serializer.Read(st, ref box)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 58;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, configID);
        UInt32Serializer.Append(entity.RPC.OS, mapID);
        // box is written last with UInt8Serializer, matching its position and width on the read
        // side.
        UInt8Serializer.Append(entity.RPC.OS, box);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求扫荡副本
    public static bool Cell_59_SweepBattleSpace(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 spaceConfigId = 0;
        if (!UInt32Serializer.Read(st, ref spaceConfigId)) { return false; }
        UInt16 count = 0;
        // count is a UInt16, so it holds 0 through 65535; a count of zero is not rejected here.
        if (!UInt16Serializer.Read(st, ref count)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 59;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceConfigId);
        // spaceConfigId and count are appended in read order, a 32-bit value followed by a 16-bit
        // one.
        UInt16Serializer.Append(entity.RPC.OS, count);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 请求战斗副本再战
    public static bool Cell_60_SpaceFightAgain(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 fightID = 0;
        // One UInt32 fight ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref fightID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 60;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, fightID);
        entity.RPC.SendMessage(0);
        return true;
    }

    // 重置精英副本挑战次数
    public static bool Cell_61_ResetEliteSpaceCount(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 mapID = 0;
        // One UInt32 map ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref mapID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 61;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, mapID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //使用道具
    public static bool Cell_62_UseItem64(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt64 itemID = 0;
        // itemID is a 64-bit UInt64, so item IDs beyond the UInt32 range are carried in full,
        // unlike the UInt32 IDs used by most commands in this file.
        if (!UInt64Serializer.Read(st, ref itemID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 62;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt64Serializer.Append(entity.RPC.OS, itemID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //棋子（经验卡）批量使用
    public static bool Cell_63_UseExpCard(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt64 itemID = 0;
        // The UInt64 itemID is read first and then a UInt32 count; the order matters because the
        // reads consume arguments in sequence.
        if (!UInt64Serializer.Read(st, ref itemID)) { return false; }
        UInt32 count = 0;
        // This count is unsigned, unlike the signed Int32 counts of Cell_65 and Cell_69, so a
        // negative count cannot be represented here.
        if (!UInt32Serializer.Read(st, ref count)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 63;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt64Serializer.Append(entity.RPC.OS, itemID);
        UInt32Serializer.Append(entity.RPC.OS, count);
        entity.RPC.SendMessage(0);
        return true;
    }

    //符基合成
    public static bool Cell_64_ComposeItem(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 configID = 0;
        // One UInt32 configuration ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref configID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 64;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, configID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //出售道具
    public static bool Cell_65_SaleItem(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt64 itemID = 0;
        if (!UInt64Serializer.Read(st, ref itemID)) { return false; }
        Int32 count = 0;
        // count is a signed Int32 and is not range-checked here, so zero and negative values are
        // forwarded as parsed.
        if (!Int32Serializer.Read(st, ref count)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 65;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt64Serializer.Append(entity.RPC.OS, itemID);
        // itemID then count, in read order: a 64-bit value followed by a 32-bit one.
        Int32Serializer.Append(entity.RPC.OS, count);
        entity.RPC.SendMessage(0);
        return true;
    }

    //升级英雄等阶
    public static bool Cell_66_LevelUpServantRank(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 configID = 0;
        // One UInt32 configuration ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref configID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 66;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, configID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //升级英雄星级
    public static bool Cell_67_LevelUpServantStar(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 heroID = 0;
        // One UInt32 hero ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref heroID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 67;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, heroID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //玩家请求聊天信息
    public static bool Cell_68_ReqChat(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt64 guid = 0;
        // Three differently typed values are read in order: a UInt64 guid, an SByte type (which
        // holds -128 through 127) and a string context. A failure at any step returns false.
        if (!UInt64Serializer.Read(st, ref guid)) { return false; }
        SByte type = 0;
        if (!Int8Serializer.Read(st, ref type)) { return false; }
        string context = null;
        if (!StringSerializer.Read(st, ref context)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 68;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The append order matches the reads exactly; each field is written with the serializer
        // that read it, so the widths line up.
        UInt64Serializer.Append(entity.RPC.OS, guid);
        Int8Serializer.Append(entity.RPC.OS, type);
        StringSerializer.Append(entity.RPC.OS, context);
        entity.RPC.SendMessage(0);
        return true;
    }

    //购买经验商店道具
    public static bool Cell_69_BuyExpShopItem(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        Byte id = 0;
        // id is a Byte (0 through 255) and count a signed Int32, read in that order.
        if (!UInt8Serializer.Read(st, ref id)) { return false; }
        Int32 count = 0;
        if (!Int32Serializer.Read(st, ref count)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 69;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt8Serializer.Append(entity.RPC.OS, id);
        Int32Serializer.Append(entity.RPC.OS, count);
        entity.RPC.SendMessage(0);
        return true;
    }

    //请求合并英雄
    public static bool Cell_70_CombineServant(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 servantID = 0;
        // One UInt32 servant ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref servantID)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 70;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, servantID);
        entity.RPC.SendMessage(0);
        return true;
    }

    //手动升级技能
    public static bool Cell_71_LevelUpServantSpell(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt16 spellId = 0;
        // spellId is a UInt16 and comes before the UInt32 servantId, the reverse of Cell_72, which
        // reads servantId first. Arguments must be given in this order.
        if (!UInt16Serializer.Read(st, ref spellId)) { return false; }
        UInt32 servantId = 0;
        if (!UInt32Serializer.Read(st, ref servantId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 71;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The writes keep spellId ahead of servantId, so the message matches the argument order.
        UInt16Serializer.Append(entity.RPC.OS, spellId);
        UInt32Serializer.Append(entity.RPC.OS, servantId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //技能一键升级
    public static bool Cell_72_LevelUpServantSpellOneKey(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 servantId = 0;
        if (!UInt32Serializer.Read(st, ref servantId)) { return false; }
        List<SkillLevelUpProperty> list = null;
        // The list of SkillLevelUpProperty is read by its own serializer after servantId; the
        // element layout is set by that serializer, not here.
        if (!SkillLevelUpPropertySerializer.Read(st, ref list)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 72;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, servantId);
        // The list is appended with the same serializer that read it, after servantId.
        SkillLevelUpPropertySerializer.Append(entity.RPC.OS, list);
        entity.RPC.SendMessage(0);
        return true;
    }

    //请求提升英雄一级
    public static bool Cell_73_LevelUpServantOneLevel(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 servantId = 0;
        // One UInt32 servant ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref servantId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 73;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, servantId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //请求设置主空间显示的英雄
    public static bool Cell_74_SetMainSpaceShowServant(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 heroId = 0;
        // One UInt32 hero ID is the whole payload.
        if (!UInt32Serializer.Read(st, ref heroId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 74;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, heroId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //请求开启英雄宿命
    public static bool Cell_75_PlayerRequestActiveHeroFate(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 heroId = 0;
        if (!UInt32Serializer.Read(st, ref heroId)) { return false; }
        Int32 groupId = 0;
        // groupId is a signed Int32 read after the UInt32 heroId, so the two values differ in type
        // and the argument order cannot be swapped.
        if (!Int32Serializer.Read(st, ref groupId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 75;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, heroId);
        Int32Serializer.Append(entity.RPC.OS, groupId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //角色英雄传承
    public static bool Cell_76_PlayerRequestHeroInherit(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        UInt32 heroId = 0;
        // Two UInt32 values, heroId then otherHeroId. Because they share a type, swapped arguments
        // still parse and are sent with their roles exchanged.
        if (!UInt32Serializer.Read(st, ref heroId)) { return false; }
        UInt32 otherHeroId = 0;
        if (!UInt32Serializer.Read(st, ref otherHeroId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 76;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, heroId);
        UInt32Serializer.Append(entity.RPC.OS, otherHeroId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //角色英雄培养
    public static bool Cell_77_PlayerRequestHeroPlant(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        Byte proType = 0;
        // A Byte proType comes first, then the same two UInt32 hero IDs as in Cell_76.
        if (!UInt8Serializer.Read(st, ref proType)) { return false; }
        UInt32 heroId = 0;
        if (!UInt32Serializer.Read(st, ref heroId)) { return false; }
        UInt32 otherHeroId = 0;
        if (!UInt32Serializer.Read(st, ref otherHeroId)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 77;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // proType, heroId and otherHeroId are written in read order, one byte-sized value followed
        // by two 32-bit values.
        UInt8Serializer.Append(entity.RPC.OS, proType);
        UInt32Serializer.Append(entity.RPC.OS, heroId);
        UInt32Serializer.Append(entity.RPC.OS, otherHeroId);
        entity.RPC.SendMessage(0);
        return true;
    }

    //角色英雄兑换碎片
    public static bool Cell_78_PlayerRequestExchangeHeroChip(Player entity, List<string> paramList)
    {
        ViStringIStream st = new ViStringIStream();
        st.Init(paramList);
        List<ConsumeItems> items = null;
        // The list of ConsumeItems is the only payload; items starts null and is filled by
        // ConsumeItemsSerializer, and a failed read returns false before any send.
        if (!ConsumeItemsSerializer.Read(st, ref items)) { return false; }
        if (st.RemainLength > 0) { return false; }
        entity.RPC.ResetSendStream();
        entity.RPC.OS.Append((UInt16)60035);
        UInt16 cmd = 78;
        entity.RPC.OS.Append(cmd);
        entity.RPC.OS.Append(entity.ID);
        // The list is written back with the same serializer that read it, after the player ID.
        ConsumeItemsSerializer.Append(entity.RPC.OS, items);
        entity.RPC.SendMessage(0);
        return true;
    }
}
