/*
 * Turns text command arguments into entity RPC messages for a Player. Each static method parses
 * its paramList with a fresh ViStringIStream and reads a fixed sequence of typed values through
 * the matching serializers. If any read fails or input remains afterward, it returns false and
 * sends nothing. On success it resets the entity's shared RPC send stream and writes the
 * RPC_CALL_ENTITY call type, a ushort method number equal to the number in the method's name, and
 * the entity's ID. It then appends the parsed values in the order they were read and sends the
 * message with ViRPCSendType.Unreliable.
 */
using System.Collections.Generic;
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Takes no arguments, so any supplied value fails the RemainLength check and nothing is sent.
	/// On success the message holds only the call type, 79 and the entity ID.
	/// </summary>
	public static bool Cell_79_ReqArenaFightEnemyList(Player entity, List<string> paramList)
	{
		// A new parser per call means no read position carries over from an earlier command.
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		// Rejecting leftover input turns extra or misplaced arguments into a failure instead of
		// silently ignoring them; on this path the send stream is never touched.
		if (parser.RemainLength != 0)
		{
			return false;
		};
		// Resetting first drops whatever an earlier call left in the shared send stream; without
		// it this message would be written after stale bytes.
		entity.RPC.ResetSendStream();
		// Every method writes the header in this order: call type, method number, entity ID;
		// payload values only ever follow all three.
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		// Declared ushort, like the cast call type above, so the number is appended with that
		// width rather than as an int literal; 79 matches the method name.
		ushort method79 = 79;
		entity.RPC.OS.Append(method79);
		entity.RPC.OS.Append(entity.ID);
		// The return of true after this call reports only that parsing succeeded and the message
		// was handed to SendMessage, not how the receiver handled it.
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads a ulong arenaPlayerID then an int arenaRank and forwards both as method 80. If the
	/// parser yields 5001 and then 2, the message is call type, 80, entity ID, 5001 as ulong, 2 as
	/// int. If it yields only 5001, the Int32 read fails and false is returned before the stream is
	/// reset.
	/// </summary>
	public static bool Cell_80_ReqArenaBattle(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		// Locals start at 0 but are only used after a successful read, because every failed read
		// returns first.
		ulong arenaPlayerID = 0;
		if (!UInt64Serializer.Read(parser, ref arenaPlayerID))
		{
			return false;
		};
		int arenaRank = 0;
		if (!Int32Serializer.Read(parser, ref arenaRank))
		{
			return false;
		};
		// Checked after both reads, so a third value makes the command fail even though the first
		// two parsed.
		if (parser.RemainLength != 0)
		{
			return false;
		};
		// Reached only after all parsing has passed, so a rejected command never clears or alters
		// the send stream.
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method80 = 80;
		entity.RPC.OS.Append(method80);
		entity.RPC.OS.Append(entity.ID);
		// Payload order must mirror the read order; swapping these two appends would change the
		// message layout without any parse error here.
		UInt64Serializer.Append(entity.RPC.OS, arenaPlayerID);
		Int32Serializer.Append(entity.RPC.OS, arenaRank);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Same argument layout as method 80, a ulong ID then an int rank, but sent as method 81; the
	/// method number is the only thing that tells the two messages apart.
	/// </summary>
	public static bool Cell_81_ReqArenaWorship(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		ulong arenaPlayerID = 0;
		if (!UInt64Serializer.Read(parser, ref arenaPlayerID))
		{
			return false;
		};
		int arenaRank = 0;
		if (!Int32Serializer.Read(parser, ref arenaRank))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method81 = 81;
		entity.RPC.OS.Append(method81);
		entity.RPC.OS.Append(entity.ID);
		UInt64Serializer.Append(entity.RPC.OS, arenaPlayerID);
		Int32Serializer.Append(entity.RPC.OS, arenaRank);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads one int rewardID and sends it as method 82. The value is signed and no range check is
	/// made here, so whatever Int32Serializer accepts, negative values included, is passed on
	/// unchanged.
	/// </summary>
	public static bool Cell_82_PlayerRequestReceiveAreanTopReward(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		int rewardID = 0;
		if (!Int32Serializer.Read(parser, ref rewardID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method82 = 82;
		entity.RPC.OS.Append(method82);
		entity.RPC.OS.Append(entity.ID);
		Int32Serializer.Append(entity.RPC.OS, rewardID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 83; any supplied argument makes it return false.
	/// </summary>
	public static bool Cell_83_PlayerRequestArenaTopFollowID(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method83 = 83;
		entity.RPC.OS.Append(method83);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Another header-only request, method 84, identical to 83 apart from the number.
	/// </summary>
	public static bool Cell_84_ReqArenaRankTopList(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method84 = 84;
		entity.RPC.OS.Append(method84);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 85.
	/// </summary>
	public static bool Cell_85_ClearArenaCD(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method85 = 85;
		entity.RPC.OS.Append(method85);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 86.
	/// </summary>
	public static bool Cell_86_BuyArenaCount(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method86 = 86;
		entity.RPC.OS.Append(method86);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads an unsigned rewardIndex and appends it as method 87; any range checking is left to
	/// UInt32Serializer.Read, since this method does none.
	/// </summary>
	public static bool Cell_87_ReqArenaPointReward(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint rewardIndex = 0;
		if (!UInt32Serializer.Read(parser, ref rewardIndex))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method87 = 87;
		entity.RPC.OS.Append(method87);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, rewardIndex);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads a byte and then a uint, named arg0 and arg1, and sends them as method 88 in that
	/// order. The first payload field is the byte, so arguments must be supplied in that order for
	/// each value to land in the right field.
	/// </summary>
	public static bool Cell_88_PlayerRequestRefreshAssistList(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		byte arg0 = 0;
		if (!UInt8Serializer.Read(parser, ref arg0))
		{
			return false;
		};
		uint arg1 = 0;
		if (!UInt32Serializer.Read(parser, ref arg1))
		{
			return false;
		};
		// Rejects a third value even when arg0 and arg1 both parsed.
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method88 = 88;
		entity.RPC.OS.Append(method88);
		entity.RPC.OS.Append(entity.ID);
		// Written byte first, then uint, matching the read order above.
		UInt8Serializer.Append(entity.RPC.OS, arg0);
		UInt32Serializer.Append(entity.RPC.OS, arg1);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads one uint spaceID and sends it as method 89; methods 89 and 90 share this exact layout
	/// and differ only in the method number.
	/// </summary>
	public static bool Cell_89_PlayerRequestBuyActivityEnterCount(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint spaceID = 0;
		if (!UInt32Serializer.Read(parser, ref spaceID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method89 = 89;
		entity.RPC.OS.Append(method89);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, spaceID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Same single uint spaceID payload as method 89, sent as method 90.
	/// </summary>
	public static bool Cell_90_PlayerRequestSweepActivitySpace(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint spaceID = 0;
		if (!UInt32Serializer.Read(parser, ref spaceID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method90 = 90;
		entity.RPC.OS.Append(method90);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, spaceID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads lotteryID then count, both uint, and sends them as method 91. A count of 0 is not
	/// rejected here; values 7 and 0 produce a payload of 7 then 0.
	/// </summary>
	public static bool Cell_91_PlayerRequestBuyItems(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint lotteryID = 0;
		if (!UInt32Serializer.Read(parser, ref lotteryID))
		{
			return false;
		};
		uint count = 0;
		if (!UInt32Serializer.Read(parser, ref count))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method91 = 91;
		entity.RPC.OS.Append(method91);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, lotteryID);
		UInt32Serializer.Append(entity.RPC.OS, count);
		// The send follows immediately after the last append, so the stream holds exactly header
		// plus two uints.
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// One uint storeItemID, sent as method 92.
	/// </summary>
	public static bool Cell_92_PlayerRequestBuyHotItems(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint storeItemID = 0;
		if (!UInt32Serializer.Read(parser, ref storeItemID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method92 = 92;
		entity.RPC.OS.Append(method92);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, storeItemID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads a byte mode followed by a ulong mailID and sends them in that order as method 93. The
	/// parser reads positionally, so the first value is always taken as mode and the second as
	/// mailID.
	/// </summary>
	public static bool Cell_93_PlayerRequestReceiveItems(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		byte mode = 0;
		if (!UInt8Serializer.Read(parser, ref mode))
		{
			return false;
		};
		ulong mailID = 0;
		if (!UInt64Serializer.Read(parser, ref mailID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method93 = 93;
		entity.RPC.OS.Append(method93);
		entity.RPC.OS.Append(entity.ID);
		UInt8Serializer.Append(entity.RPC.OS, mode);
		UInt64Serializer.Append(entity.RPC.OS, mailID);
		// After the header, the payload is the byte mode followed by the ulong mailID, in the
		// order they were read.
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 94; no mode or mail ID is carried.
	/// </summary>
	public static bool Cell_94_PlayerRequestReceiveAllItems(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method94 = 94;
		entity.RPC.OS.Append(method94);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Takes three values in a fixed order, uint spaceID, uint heroID and ulong friendPlayerID, and
	/// writes them in the same order as method 95. A failure on any one returns false before the
	/// stream is reset, so a partly parsed command leaves nothing in it. Values 3, 12 and 0 give a
	/// payload of 3, 12 and 0, with a friendPlayerID of 0 passed on as is.
	/// </summary>
	public static bool Cell_95_EnterActivitySpace(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint spaceID = 0;
		if (!UInt32Serializer.Read(parser, ref spaceID))
		{
			return false;
		};
		uint heroID = 0;
		if (!UInt32Serializer.Read(parser, ref heroID))
		{
			return false;
		};
		ulong friendPlayerID = 0;
		if (!UInt64Serializer.Read(parser, ref friendPlayerID))
		{
			return false;
		};
		// Checked only after all three reads, so a fourth value still makes the command fail.
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method95 = 95;
		entity.RPC.OS.Append(method95);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, spaceID);
		UInt32Serializer.Append(entity.RPC.OS, heroID);
		UInt64Serializer.Append(entity.RPC.OS, friendPlayerID);
		// Method 95 carries three payload fields, the most of any method in this part of the
		// class.
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads a uint spaceID then a byte selectedCard and sends both as method 96; the card is
	/// limited to 0 to 255 by its byte type.
	/// </summary>
	public static bool Cell_96_ReceiveActivityReward(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint spaceID = 0;
		if (!UInt32Serializer.Read(parser, ref spaceID))
		{
			return false;
		};
		byte selectedCard = 0;
		if (!UInt8Serializer.Read(parser, ref selectedCard))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method96 = 96;
		entity.RPC.OS.Append(method96);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, spaceID);
		UInt8Serializer.Append(entity.RPC.OS, selectedCard);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		// Returns true once sent, whatever card value was chosen.
		return true;
	}
	
	/// <summary>
	/// Reads spaceID and completeValue, both uint, and forwards them as method 97 without checking
	/// either value.
	/// </summary>
	public static bool Cell_97_OnReceiveActivityComplateValue(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint spaceID = 0;
		if (!UInt32Serializer.Read(parser, ref spaceID))
		{
			return false;
		};
		uint completeValue = 0;
		if (!UInt32Serializer.Read(parser, ref completeValue))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method97 = 97;
		entity.RPC.OS.Append(method97);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, spaceID);
		UInt32Serializer.Append(entity.RPC.OS, completeValue);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Methods 98 to 101 take no arguments and send only the header with their own method number;
	/// apart from that number they are identical.
	/// </summary>
	public static bool Cell_98_BuyTili(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method98 = 98;
		entity.RPC.OS.Append(method98);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 99.
	/// </summary>
	public static bool Cell_99_BuyZhenqi(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method99 = 99;
		entity.RPC.OS.Append(method99);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 100.
	/// </summary>
	public static bool Cell_100_BuyGold(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method100 = 100;
		entity.RPC.OS.Append(method100);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 101.
	/// </summary>
	public static bool Cell_101_BuyJingli(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method101 = 101;
		entity.RPC.OS.Append(method101);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 102.
	/// </summary>
	public static bool Cell_102_PlayerRequestEnterCraftFight(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method102 = 102;
		entity.RPC.OS.Append(method102);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// One uint buffID, sent as method 103.
	/// </summary>
	public static bool Cell_103_PlayerRequestBuyFightBuff(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint buffID = 0;
		if (!UInt32Serializer.Read(parser, ref buffID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method103 = 103;
		entity.RPC.OS.Append(method103);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, buffID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		// Like every method here, true means only that the buff request was parsed and sent.
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 104.
	/// </summary>
	public static bool Cell_104_PlayerRequestRefreshFightBuff(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method104 = 104;
		entity.RPC.OS.Append(method104);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads one byte sweepType and sends it as method 105; unlike most single-argument methods
	/// here, the payload is a byte rather than a uint.
	/// </summary>
	public static bool Cell_105_PlayerRequestCraftSweep(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		byte sweepType = 0;
		if (!UInt8Serializer.Read(parser, ref sweepType))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method105 = 105;
		entity.RPC.OS.Append(method105);
		entity.RPC.OS.Append(entity.ID);
		UInt8Serializer.Append(entity.RPC.OS, sweepType);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		// Returns true once the single-byte payload has been sent.
		return true;
	}
	
	/// <summary>
	/// Methods 106 through 110 are header-only requests, and each rejects any supplied argument.
	/// </summary>
	public static bool Cell_106_PlayerRequestResetCraftFight(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method106 = 106;
		entity.RPC.OS.Append(method106);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_107_PlayerRequestNextShowFightList(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method107 = 107;
		entity.RPC.OS.Append(method107);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_108_PlayerRequestReceiveHangItems(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method108 = 108;
		entity.RPC.OS.Append(method108);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_109_PlayerRequestEnterHangSpace(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method109 = 109;
		entity.RPC.OS.Append(method109);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_110_PlayerRequestHangEventReward(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method110 = 110;
		entity.RPC.OS.Append(method110);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// One uint taskID, sent as method 111; method 113 uses the same layout.
	/// </summary>
	public static bool Cell_111_PlayerReceiveTaskReward(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint taskID = 0;
		if (!UInt32Serializer.Read(parser, ref taskID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method111 = 111;
		entity.RPC.OS.Append(method111);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, taskID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Header-only request, method 112; it takes no task ID, unlike 111 and 113.
	/// </summary>
	public static bool Cell_112_PlayerReceiveAchieveTask(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method112 = 112;
		entity.RPC.OS.Append(method112);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Same uint taskID payload as method 111, but sent as method 113.
	/// </summary>
	public static bool Cell_113_PlayerRequsetNPCChatTask(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint taskID = 0;
		if (!UInt32Serializer.Read(parser, ref taskID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method113 = 113;
		entity.RPC.OS.Append(method113);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, taskID);
		// Differs from method 111's message only in the method number written into the header
		// above.
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Methods 114 to 122 are header-only requests with consecutive method numbers. A new one needs
	/// its own number and the same order of steps: reset, header, send.
	/// </summary>
	public static bool Cell_114_RefreshNormalShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method114 = 114;
		entity.RPC.OS.Append(method114);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_115_RefreshArenaShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method115 = 115;
		entity.RPC.OS.Append(method115);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_116_RefreshCraftShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method116 = 116;
		entity.RPC.OS.Append(method116);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_117_RefreshSwordShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method117 = 117;
		entity.RPC.OS.Append(method117);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_118_RefreshWudaoShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method118 = 118;
		entity.RPC.OS.Append(method118);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_119_RefreshHeroShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method119 = 119;
		entity.RPC.OS.Append(method119);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_120_RefreshBossShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method120 = 120;
		entity.RPC.OS.Append(method120);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_121_RefreshFactionShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method121 = 121;
		entity.RPC.OS.Append(method121);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	public static bool Cell_122_RefreshRoundFightShop(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method122 = 122;
		entity.RPC.OS.Append(method122);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		return true;
	}
	
	/// <summary>
	/// Reads one uint slotID and sends it as method 123, the highest method number in this part of
	/// the class.
	/// </summary>
	public static bool Cell_123_BuyNormalShopItem(Player entity, List<string> paramList)
	{
		ViStringIStream parser = new ViStringIStream();
		parser.Init(paramList);
		uint slotID = 0;
		if (!UInt32Serializer.Read(parser, ref slotID))
		{
			return false;
		};
		if (parser.RemainLength != 0)
		{
			return false;
		};
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)RPCCallType.RPC_CALL_ENTITY);
		ushort method123 = 123;
		entity.RPC.OS.Append(method123);
		entity.RPC.OS.Append(entity.ID);
		// Appended after the header, so slotID is the first and only payload field.
		UInt32Serializer.Append(entity.RPC.OS, slotID);
		entity.RPC.SendMessage(ViRPCSendType.Unreliable);
		// As elsewhere, reached only after a successful parse and send.
		return true;
	}
}
