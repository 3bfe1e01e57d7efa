/*
 * Turns text GM commands into outgoing RPC messages for a Player. Each Cell_N method reads its
 * arguments from the string list in a fixed order and rejects the command if any value fails to
 * parse or input is left over. Only after that does it touch the player's RPC send stream: reset,
 * opcode 60035, the sub-op N, the player's ID, then the parsed values in the order they were read,
 * sent with SendMessage(0). The two Exec overloads are the entry points that route a command name
 * to the generic invoker base.
 */
using System.Collections.Generic;
using UnityEngine;
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Forwards to the base invoker. It is named explicitly because an unqualified Exec(entity,
	/// ...) here would bind back to this same overload and recurse. The boolean from the base is
	/// returned unchanged.
	/// </summary>
	public static bool Exec(Player entity, string name, List<string> paramList)
	{
		return ViEntityCommandInvoker<Player>.Exec(entity,name, paramList);
	}

	/// <summary>
	/// Lets callers that only hold a ViEntity run commands. Anything that is not a Player,
	/// including a null entity, is rejected with false before any command runs, so Cell methods
	/// reached this way never see a null entity.
	/// </summary>
	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		// The `as` cast gives null instead of throwing on a wrong type, which turns a type
		// mismatch into the false return below.
		Player real = entity as Player;
		if ( real == null )
		{
			return false;
		}
		// Here real has the static type Player, so overload resolution picks the more specific
		// Exec(Player, ...) above rather than calling this method again.
		return Exec( real,name,paramList  );
	}

	/// <summary>
	/// The first of forty handlers that share one shape: parse, validate, build, send. Sub-op 0
	/// carries one ulong after the player ID. It returns false only for bad input, and true once
	/// the message is handed to SendMessage. Example: if the input reads as actorID 42, the stream
	/// holds 60035, 0, the player's ID, then 42.
	/// </summary>
	public static bool Cell_0_KillNpc( Player entity, List<string> paramList ) 
	{
		// A fresh input stream per call keeps parsing state from leaking between commands; Init
		// loads it from the caller's string list.
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		ulong actorID  = 0;
		// A parse failure returns at once. Because this happens before ResetSendStream, a rejected
		// command leaves whatever is in the player's send stream untouched.
		if ( !UInt64Serializer.Read(iss,ref actorID))
		{
			return false;
		}

		// Extra input is an error rather than being ignored, so a command typed with too many
		// arguments is refused instead of silently dropping the tail.
		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		// Clearing the send stream first makes sure that leftover bytes from an earlier message
		// never end up in front of this one's opcode.
		entity.RPC.ResetSendStream();
		// Every handler in this file writes this same value first. The receiver has to tell the
		// commands apart by the sub-op that follows.
		entity.RPC.OS.Append( (ushort)60035 );
		// The sub-op equals the number in the method name. Keep the two in step when adding or
		// renumbering handlers, or the receiver will run a different command.
		ushort __subOp__ = 0;
		entity.RPC.OS.Append( __subOp__);
		// The player's ID goes before the arguments in every message here, so the receiving side
		// can read it at a fixed position.
		entity.RPC.OS.Append( entity.ID );
		// Arguments are appended in exactly the order they were read, and with the same
		// serializer, so their width on the wire matches the parsed type. Here a ulong gives 8
		// bytes.
		UInt64Serializer.Append(entity.RPC.OS, actorID );
		
		// The handler's true result only means the message was passed to SendMessage. No reply or
		// delivery is checked here.
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Same layout as sub-op 0, one ulong after the ID, but tagged with sub-op 1, so only the
	/// sub-op tells the two apart on the wire.
	/// </summary>
	public static bool Cell_1_KillServant( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		ulong actorID  = 0;
		if ( !UInt64Serializer.Read(iss,ref actorID))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 1;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append(entity.RPC.OS, actorID );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 2 reads one uint and rejects anything more. For input that reads as regionID 7, the
	/// message is 60035, 2, the ID, 7.
	/// </summary>
	public static bool Cell_2_OpenSpace( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint regionID  = 0;
		if ( !UInt32Serializer.Read(iss,ref regionID))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 2;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, regionID );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 3 still requires exactly one uint, and that value is appended after the ID like any
	/// other argument. Leaving it out makes the parse step return false.
	/// </summary>
	public static bool Cell_3_OpenAllSpace( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint _UNDONE_PARAM_regionID  = 0;
		if ( !UInt32Serializer.Read(iss,ref _UNDONE_PARAM_regionID))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 3;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_regionID );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 4 has the same one-uint layout as sub-ops 2 and 3. Only the sub-op number separates
	/// them.
	/// </summary>
	public static bool Cell_4_OpenSpaceToChapter( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint regionID  = 0;
		if ( !UInt32Serializer.Read(iss,ref regionID))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 4;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, regionID );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 5 takes only an item id. The two-argument form with the same name suffix is sub-op 6,
	/// so one token or two decides which handler a caller must use.
	/// </summary>
	public static bool Cell_5_AddItem( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint itemId  = 0;
		if ( !UInt32Serializer.Read(iss,ref itemId))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 5;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, itemId );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 6 reads a uint then an int. The order matters both for parsing and on the wire. For
	/// input reading as 1001 and 5, the message is 60035, 6, the ID, 1001, 5, and a third token
	/// makes it fail.
	/// </summary>
	public static bool Cell_6_AddItem( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint itemId  = 0;
		if ( !UInt32Serializer.Read(iss,ref itemId))
		{
			return false;
		}

		// A negative count is not rejected here. Whatever the Int32 reader accepts is passed
		// through as is.
		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 6;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, itemId );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 7 has the one-uint item layout. The item-plus-count variant is sub-op 8.
	/// </summary>
	public static bool Cell_7_DelItem( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint itemId  = 0;
		if ( !UInt32Serializer.Read(iss,ref itemId))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 7;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, itemId );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 8 mirrors sub-op 6: a uint item id followed by an int count, both required, nothing
	/// after.
	/// </summary>
	public static bool Cell_8_DelItem( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint itemId  = 0;
		if ( !UInt32Serializer.Read(iss,ref itemId))
		{
			return false;
		}

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 8;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, itemId );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 9 sends a single int. No sign or range check happens in this method.
	/// </summary>
	public static bool Cell_9_GMModYuanBao( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int itemCount  = 0;
		if ( !Int32Serializer.Read(iss,ref itemCount))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 9;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, itemCount );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 10 uses a 64-bit signed value, so the argument occupies 8 bytes on the wire, unlike
	/// the 4-byte ints of the neighbouring handlers.
	/// </summary>
	public static bool Cell_10_ModJinBi( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		long itemCount  = 0;
		if ( !Int64Serializer.Read(iss,ref itemCount))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 10;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int64Serializer.Append(entity.RPC.OS, itemCount );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 11 has a single int argument and follows the same parse-then-send order.
	/// </summary>
	public static bool Cell_11_ModArenaPoint( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int itemCount  = 0;
		if ( !Int32Serializer.Read(iss,ref itemCount))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 11;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, itemCount );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 12 reads one int, and the name count has no special handling here. Zero and negative
	/// values are sent as read.
	/// </summary>
	public static bool Cell_12_ModHonour( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 12;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 13 reads and sends an Int64. If the receiver expected 32 bits here, it would misread
	/// the stream, so the serializer choice is part of the protocol.
	/// </summary>
	public static bool Cell_13_ModXianYu( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		long count  = 0;
		if ( !Int64Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 13;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int64Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 14 has a single int argument.
	/// </summary>
	public static bool Cell_14_ModJingLi( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 14;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 15 has a single int argument with the same layout as 14. The sub-op alone
	/// distinguishes them.
	/// </summary>
	public static bool Cell_15_ModZhenQi( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 15;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 16 has a single int argument.
	/// </summary>
	public static bool Cell_16_ModFriendPoint( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 16;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 17 reads a uint id then a 16-bit short, giving 4 plus 2 bytes of arguments after the
	/// ID.
	/// </summary>
	public static bool Cell_17_ModServantRank( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		// The Int16 reader is used here, so the accepted values are limited to what that reader
		// parses into a short rather than an int.
		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 17;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 18 has the same uint-plus-short layout as 17 and 20.
	/// </summary>
	public static bool Cell_18_ModServantStar( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 18;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 19 pairs the uint id with a 32-bit int rather than a short, so it cannot share a
	/// parser with 17, 18 or 20.
	/// </summary>
	public static bool Cell_19_ModServantExp( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 19;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 20 is a uint id followed by a short. For input reading as 300 and 10, the message is
	/// 60035, 20, the ID, 300, 10.
	/// </summary>
	public static bool Cell_20_ModServantLevel( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 20;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 21 is a uint id followed by an int. The width of the second value differs from sub-op
	/// 20.
	/// </summary>
	public static bool Cell_21_ModFriendLevel( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 21;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 22 has a single int argument.
	/// </summary>
	public static bool Cell_22_ModTili( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 22;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 23 has a single int argument.
	/// </summary>
	public static bool Cell_23_ModQiyuPoint( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 23;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 24 has a single int argument.
	/// </summary>
	public static bool Cell_24_ModReputation( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 24;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 25 has a single int argument.
	/// </summary>
	public static bool Cell_25_ModCraftScore( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 25;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 26 has a single int argument.
	/// </summary>
	public static bool Cell_26_ModVipExp( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 26;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 27 has a single int argument.
	/// </summary>
	public static bool Cell_27_ModWudaoValue( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 27;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 28 reads one short. This and sub-op 29 are the only single-argument handlers here
	/// that use 16 bits.
	/// </summary>
	public static bool Cell_28_SetTeamLevel( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 28;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 29 has the same one-short layout as 28 under a different sub-op.
	/// </summary>
	public static bool Cell_29_ModTeamLevel( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 29;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 30 reads an Int64 and has the same layout as sub-op 10. The sub-op number is the only
	/// difference in the bytes sent.
	/// </summary>
	public static bool Cell_30_SetJinBi( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		long itemCount  = 0;
		if ( !Int64Serializer.Read(iss,ref itemCount))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 30;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int64Serializer.Append(entity.RPC.OS, itemCount );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 31 reads an Int64 and has the same layout as sub-op 13.
	/// </summary>
	public static bool Cell_31_SetXianYu( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		long itemCount  = 0;
		if ( !Int64Serializer.Read(iss,ref itemCount))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 31;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int64Serializer.Append(entity.RPC.OS, itemCount );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 32 has a single int argument.
	/// </summary>
	public static bool Cell_32_SetJingLi( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 32;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 33 has a single int argument.
	/// </summary>
	public static bool Cell_33_SetArenaPointReward( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 33;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 34 is a uint id plus a short, the same argument shape as sub-op 18.
	/// </summary>
	public static bool Cell_34_SetServantStar( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		short count  = 0;
		if ( !Int16Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 34;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		Int16Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 35 has a single int argument.
	/// </summary>
	public static bool Cell_35_SetTili( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int count  = 0;
		if ( !Int32Serializer.Read(iss,ref count))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 35;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, count );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 36 reads a uint id and nothing else.
	/// </summary>
	public static bool Cell_36_AddServant( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		uint monsterId  = 0;
		if ( !UInt32Serializer.Read(iss,ref monsterId))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 36;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append(entity.RPC.OS, monsterId );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 37 takes no arguments. Any token in paramList makes the length check fail, so only an
	/// empty list produces a message, and that message holds just the opcode, sub-op and ID.
	/// </summary>
	public static bool Cell_37_Shut( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		// With no reads before it, this check alone decides success: the command is refused unless
		// the stream starts out with nothing left to read.
		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 37;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 38 reads four ints in a fixed order and sends them in that same order. For input
	/// reading as 10, 90, 40, 2, the message ends with 10, 90, 40, 2 after the ID. Fewer than four
	/// values fails, and so does a fifth.
	/// </summary>
	public static bool Cell_38_PingStat( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		int _UNDONE_PARAM_pingMin  = 0;
		if ( !Int32Serializer.Read(iss,ref _UNDONE_PARAM_pingMin))
		{
			return false;
		}

		int _UNDONE_PARAM_pingMax  = 0;
		if ( !Int32Serializer.Read(iss,ref _UNDONE_PARAM_pingMax))
		{
			return false;
		}

		int _UNDONE_PARAM_pingAvg  = 0;
		if ( !Int32Serializer.Read(iss,ref _UNDONE_PARAM_pingAvg))
		{
			return false;
		}

		// Unlike the three values before it, pingLost is read and sent the same way; all four go
		// through Int32Serializer, 16 bytes in total.
		int pingLost  = 0;
		if ( !Int32Serializer.Read(iss,ref pingLost))
		{
			return false;
		}

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 38;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingMin );
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingMax );
		Int32Serializer.Append(entity.RPC.OS, _UNDONE_PARAM_pingAvg );
		Int32Serializer.Append(entity.RPC.OS, pingLost );
		
		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sub-op 39 takes no arguments, like sub-op 37. A non-empty paramList returns false before
	/// anything is written to the send stream.
	/// </summary>
	public static bool Cell_39_Test( Player entity, List<string> paramList ) 
	{
		ViStringIStream iss = new ViStringIStream();
		iss.Init( paramList );

		if ( iss.RemainLength != 0 )
		{
			return false;
		}

		if( ViDebuger.LogLevel == ViLogLevel.Debug )
		{
		}

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (ushort)60035 );
		ushort __subOp__ = 39;
		entity.RPC.OS.Append( __subOp__);
		entity.RPC.OS.Append( entity.ID );
		
		// As in every handler here, the result is true once SendMessage is called, whatever
		// happens to the message afterwards.
		entity.RPC.SendMessage(0);
		return true;
	}

}
