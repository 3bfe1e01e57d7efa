/*
 * Turns text command parameters for a Player into either an outgoing message or a direct call on
 * that entity. Each Cell_ method parses its arguments from paramList through a new ViStringIStream
 * in a fixed order. It rejects the command if a read fails or any input is left over. It then
 * writes the value 60035, the method's own index, the entity ID and the parsed arguments into
 * entity.RPC.OS and sends it. Each Client_ method parses the same way but passes the values to the
 * like-named method on the Player instead of sending anything. Every method returns false on a
 * parse problem and true otherwise, and no method writes to the send stream until parsing has
 * fully succeeded.
 */
using System;
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	/// <summary>
	/// Sends request 326 carrying one UInt32 stage ID. For example, if the input parses to stageID
	/// 7 with nothing left, OS receives 60035, then 326, then entity.ID, then 7, and the method
	/// returns true. If one extra parameter is supplied, RemainLength is nonzero, so the method
	/// returns false and nothing is written or sent.
	/// </summary>
	public static bool Cell_326_PlayerRequestReceiveFactionStageReward(Player entity, List<string> paramList)
	{
		// Each call builds a new input stream, so no read position carries over from one command
		// to the next.
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 stageID = 0;
		// A read that reports failure ends the command with false before entity.RPC is touched, so
		// a malformed command never leaves a half-built message behind.
		if (UInt32Serializer.Read(stream, ref stageID) == false)
		{
			return false;
		}
		// Exactly the expected arguments must be present. Leftover input means more parameters
		// were given than this command takes, and the whole command is rejected rather than sent
		// with the extras dropped.
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		// In every Cell_ method the reset comes before the first Append, because all of them write
		// into the same entity.RPC.OS object.
		entity.RPC.ResetSendStream();
		// This leading UInt16 value is the same in every Cell_ method here and always comes before
		// the per-method index. New commands must keep this header order.
		entity.RPC.OS.Append((UInt16)(60035));
		// The index equals the number in the method name. Declaring it UInt16 sends it through the
		// same UInt16 Append overload as the cast header value above.
		UInt16 cellIndex_Cell_326_PlayerRequestReceiveFactionStageReward = 326;
		entity.RPC.OS.Append(cellIndex_Cell_326_PlayerRequestReceiveFactionStageReward);
		// entity.ID always follows the index and comes ahead of any arguments in every Cell_
		// message.
		entity.RPC.OS.Append(entity.ID);
        // Arguments are appended with the same serializer, and in the same order, as they were
        // read. Changing one side without the other would shift every later field.
        UInt32Serializer.Append(entity.RPC.OS, stageID);
		// The result of SendMessage is not inspected. Returning true means only that parsing
		// succeeded and the message was handed to SendMessage.
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Same layout as 326, but the single UInt32 is a space ID sent under index 327. For example,
	/// spaceID 12 produces 60035, 327, entity.ID, 12.
	/// </summary>
	public static bool Cell_327_PlayerRequestFactionSpaceRankList(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 spaceID = 0;
		if (UInt32Serializer.Read(stream, ref spaceID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_327_PlayerRequestFactionSpaceRankList = 327;
		entity.RPC.OS.Append(cellIndex_Cell_327_PlayerRequestFactionSpaceRankList);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, spaceID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes no arguments. Any parameter at all leaves RemainLength nonzero and returns false.
	/// Empty input produces a message of only 60035, 328 and entity.ID.
	/// </summary>
	public static bool Cell_328_PlayerRequestFactionContribution(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_328_PlayerRequestFactionContribution = 328;
		entity.RPC.OS.Append(cellIndex_Cell_328_PlayerRequestFactionContribution);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Reads one string note through StringSerializer. The note starts as null and is sent only if
	/// the read succeeds and consumes all input.
	/// </summary>
	public static bool Cell_329_PlayerRequestSetFactionStrategyNote(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		String note = null;
		if (StringSerializer.Read(stream, ref note) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_329_PlayerRequestSetFactionStrategyNote = 329;
		entity.RPC.OS.Append(cellIndex_Cell_329_PlayerRequestSetFactionStrategyNote);
		entity.RPC.OS.Append(entity.ID);
        StringSerializer.Append(entity.RPC.OS, note);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Same single-string pattern as 329, with index 330 and the value named clientID.
	/// </summary>
	public static bool Cell_330_PlayerRequestSavePushClientID(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		String clientID = null;
		if (StringSerializer.Read(stream, ref clientID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_330_PlayerRequestSavePushClientID = 330;
		entity.RPC.OS.Append(cellIndex_Cell_330_PlayerRequestSavePushClientID);
		entity.RPC.OS.Append(entity.ID);
        StringSerializer.Append(entity.RPC.OS, clientID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// pushState is held in a byte, so only values 0 through 255 can be carried in the message.
	/// </summary>
	public static bool Cell_331_PlayerRequestSetPushState(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		byte pushState = 0;
		if (UInt8Serializer.Read(stream, ref pushState) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_331_PlayerRequestSetPushState = 331;
		entity.RPC.OS.Append(cellIndex_Cell_331_PlayerRequestSetPushState);
		entity.RPC.OS.Append(entity.ID);
        UInt8Serializer.Append(entity.RPC.OS, pushState);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// One UInt32 ID sent under index 332, built the same way as 326.
	/// </summary>
	public static bool Cell_332_PlayerRequestHongbao(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 hongbaoID = 0;
		if (UInt32Serializer.Read(stream, ref hongbaoID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_332_PlayerRequestHongbao = 332;
		entity.RPC.OS.Append(cellIndex_Cell_332_PlayerRequestHongbao);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, hongbaoID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes no arguments, like 328. The message body is just the header, index 333 and the entity
	/// ID.
	/// </summary>
	public static bool Cell_333_PlayerRequestSwordFightHeroMessage(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_333_PlayerRequestSwordFightHeroMessage = 333;
		entity.RPC.OS.Append(cellIndex_Cell_333_PlayerRequestSwordFightHeroMessage);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes no arguments. It differs from 333 only in writing index 334.
	/// </summary>
	public static bool Cell_334_PlayerRequestEnterSwordFightHero(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_334_PlayerRequestEnterSwordFightHero = 334;
		entity.RPC.OS.Append(cellIndex_Cell_334_PlayerRequestEnterSwordFightHero);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// isFightWin is read and sent as a byte, not a bool, so whatever 0 to 255 value is read is
	/// forwarded unchanged.
	/// </summary>
	public static bool Cell_335_PlayerRequestSwordFightResult(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		byte isFightWin = 0;
		if (UInt8Serializer.Read(stream, ref isFightWin) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_335_PlayerRequestSwordFightResult = 335;
		entity.RPC.OS.Append(cellIndex_Cell_335_PlayerRequestSwordFightResult);
		entity.RPC.OS.Append(entity.ID);
        UInt8Serializer.Append(entity.RPC.OS, isFightWin);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// selectedCard is a signed Int32, the only signed single argument among the Cell_ methods
	/// here, so a negative value read from input is passed through as is.
	/// </summary>
	public static bool Cell_336_PlayerRequestSwordFightReward(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		Int32 selectedCard = 0;
		if (Int32Serializer.Read(stream, ref selectedCard) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_336_PlayerRequestSwordFightReward = 336;
		entity.RPC.OS.Append(cellIndex_Cell_336_PlayerRequestSwordFightReward);
		entity.RPC.OS.Append(entity.ID);
        Int32Serializer.Append(entity.RPC.OS, selectedCard);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Index 337 with one UInt32 featureID, following the same flow as 326.
	/// </summary>
	public static bool Cell_337_PlayerequestFeatureOpenReward(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 featureID = 0;
		if (UInt32Serializer.Read(stream, ref featureID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_337_PlayerequestFeatureOpenReward = 337;
		entity.RPC.OS.Append(cellIndex_Cell_337_PlayerequestFeatureOpenReward);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, featureID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Requests 338, 339 and 340 all take one UInt32 magicID. The index written is the only field
	/// that tells the three apart, so each method must keep its own index value.
	/// </summary>
	public static bool Cell_338_PlayerRequestComposeMagic(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 magicID = 0;
		if (UInt32Serializer.Read(stream, ref magicID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_338_PlayerRequestComposeMagic = 338;
		entity.RPC.OS.Append(cellIndex_Cell_338_PlayerRequestComposeMagic);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, magicID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Differs from 338 only in writing index 339.
	/// </summary>
	public static bool Cell_339_PlayerRequestStarMagic(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 magicID = 0;
		if (UInt32Serializer.Read(stream, ref magicID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_339_PlayerRequestStarMagic = 339;
		entity.RPC.OS.Append(cellIndex_Cell_339_PlayerRequestStarMagic);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, magicID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Differs from 338 only in writing index 340.
	/// </summary>
	public static bool Cell_340_PlayerRequestUpgradeMagic(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 magicID = 0;
		if (UInt32Serializer.Read(stream, ref magicID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_340_PlayerRequestUpgradeMagic = 340;
		entity.RPC.OS.Append(cellIndex_Cell_340_PlayerRequestUpgradeMagic);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, magicID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Reads one UInt32 and forwards it under index 341.
	/// </summary>
	public static bool Cell_341_PlayerRequestWeChatShareReward(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 param_Cell_341_PlayerRequestWeChatShareReward = 0;
		if (UInt32Serializer.Read(stream, ref param_Cell_341_PlayerRequestWeChatShareReward) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_341_PlayerRequestWeChatShareReward = 341;
		entity.RPC.OS.Append(cellIndex_Cell_341_PlayerRequestWeChatShareReward);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, param_Cell_341_PlayerRequestWeChatShareReward);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes two arguments, a UInt16 and then a String. Both must parse in that order with no input
	/// left over. They are appended after entity.ID in that same order.
	/// </summary>
	public static bool Cell_342_PlayerRequestExecLuaScript(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt16 param_Cell_342_PlayerRequestExecLuaScript = 0;
		if (UInt16Serializer.Read(stream, ref param_Cell_342_PlayerRequestExecLuaScript) == false)
		{
			return false;
		}
		// The string is read only after the UInt16 read has succeeded. If the first read fails,
		// the method returns before trying the second.
		String param2_Cell_342_PlayerRequestExecLuaScript = null;
		if (StringSerializer.Read(stream, ref param2_Cell_342_PlayerRequestExecLuaScript) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_342_PlayerRequestExecLuaScript = 342;
		entity.RPC.OS.Append(cellIndex_Cell_342_PlayerRequestExecLuaScript);
		entity.RPC.OS.Append(entity.ID);
        UInt16Serializer.Append(entity.RPC.OS, param_Cell_342_PlayerRequestExecLuaScript);
        StringSerializer.Append(entity.RPC.OS, param2_Cell_342_PlayerRequestExecLuaScript);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes no arguments. The message is the header, 343 and entity.ID.
	/// </summary>
	public static bool Cell_343_PlayerRequestCornucopiaData(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_343_PlayerRequestCornucopiaData = 343;
		entity.RPC.OS.Append(cellIndex_Cell_343_PlayerRequestCornucopiaData);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes two byte arguments that are told apart only by position. For example, input parsing to
	/// timesCount 10 and isDouble 1 produces 60035, 344, entity.ID, 10, 1, so swapping the inputs
	/// swaps their meaning.
	/// </summary>
	public static bool Cell_344_PlayerRequestCornucopiaDrawReward(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		byte timesCount = 0;
		if (UInt8Serializer.Read(stream, ref timesCount) == false)
		{
			return false;
		}
		// isDouble is read after timesCount. If the input holds only one value, this read fails
		// and the method returns false.
		byte isDouble = 0;
		if (UInt8Serializer.Read(stream, ref isDouble) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_344_PlayerRequestCornucopiaDrawReward = 344;
		entity.RPC.OS.Append(cellIndex_Cell_344_PlayerRequestCornucopiaDrawReward);
		entity.RPC.OS.Append(entity.ID);
        UInt8Serializer.Append(entity.RPC.OS, timesCount);
        UInt8Serializer.Append(entity.RPC.OS, isDouble);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// One UInt32 stageID sent under index 345. Its layout matches 326, so the index alone
	/// separates the two stage requests.
	/// </summary>
	public static bool Cell_345_RequestReceiveCornucopiaStageReward(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 stageID = 0;
		if (UInt32Serializer.Read(stream, ref stageID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_345_RequestReceiveCornucopiaStageReward = 345;
		entity.RPC.OS.Append(cellIndex_Cell_345_RequestReceiveCornucopiaStageReward);
		entity.RPC.OS.Append(entity.ID);
        UInt32Serializer.Append(entity.RPC.OS, stageID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Takes no arguments. The message is the header, 346 and entity.ID only.
	/// </summary>
	public static bool Cell_346_PlayerRequestCornucopiaMoney(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		
		if (ViDebuger.LogLevel == ViLogLevel.LOG_LEVEL_TRACE)
		{
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((UInt16)(60035));
		UInt16 cellIndex_Cell_346_PlayerRequestCornucopiaMoney = 346;
		entity.RPC.OS.Append(cellIndex_Cell_346_PlayerRequestCornucopiaMoney);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage();
		
		return true;
	}
	
	/// <summary>
	/// Reads spaceID, a position and a movie ID in that order, checks that nothing remains, then
	/// calls entity.OnEnterSpace directly without sending. Client_18 also calls OnEnterSpace but
	/// with a UInt32 and a list, so the C# overload used is decided by the parsed argument types.
	/// </summary>
	public static bool Client_0_OnEnterSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 spaceID = 0;
		if (UInt32Serializer.Read(stream, ref spaceID) == false)
		{
			return false;
		}
		// kPos starts as a new ViVector3 and is passed by ref, so the read can replace or update
		// it.
		ViVector3 kPos = new ViVector3();
		if (ViVector3Serializer.Read(stream, ref kPos) == false)
		{
			return false;
		}
		Int32 iMovieID = 0;
		if (Int32Serializer.Read(stream, ref iMovieID) == false)
		{
			return false;
		}
		// A trailing value after the movie ID rejects the command, so the entity handler is only
		// called with the exact argument set.
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterSpace(spaceID, kPos, iMovieID);
		return true;
	}

	/// <summary>
	/// Reads one UInt32 spaceID and hands it to entity.OnExitSpace.
	/// </summary>
	public static bool Client_1_OnExitSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 spaceID = 0;
		if (UInt32Serializer.Read(stream, ref spaceID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnExitSpace(spaceID);
		return true;
	}

	/// <summary>
	/// Uses the list overload of Int32Serializer.Read, so a whole List&lt;Int32&gt; is parsed.
	/// kBlockDoorPointList starts as null and is supplied by the ref read.
	/// </summary>
	public static bool Client_2_OnAddBlockDoor(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		List<Int32> kBlockDoorPointList = null;
		if (Int32Serializer.Read(stream, ref kBlockDoorPointList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnAddBlockDoor(kBlockDoorPointList);
		return true;
	}

	/// <summary>
	/// Removal counterpart of Client_2, passing the parsed list to OnDelBlockDoor.
	/// </summary>
	public static bool Client_3_OnDelBlockDoor(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		List<Int32> kBlockDoorPointList = null;
		if (Int32Serializer.Read(stream, ref kBlockDoorPointList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDelBlockDoor(kBlockDoorPointList);
		return true;
	}

	/// <summary>
	/// Single-value counterpart of Client_2. OnAddBlockDoor receives an Int32 here, so overload
	/// resolution picks the single-door handler instead of the list one.
	/// </summary>
	public static bool Client_4_OnAddBlockDoor(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		Int32 iBlockDoor = 0;
		if (Int32Serializer.Read(stream, ref iBlockDoor) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnAddBlockDoor(iBlockDoor);
		return true;
	}

	/// <summary>
	/// Single-value counterpart of Client_3, passing one Int32 to the OnDelBlockDoor overload.
	/// </summary>
	public static bool Client_5_OnDelBlockDoor(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		Int32 iBlockDoor = 0;
		if (Int32Serializer.Read(stream, ref iBlockDoor) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDelBlockDoor(iBlockDoor);
		return true;
	}

	/// <summary>
	/// uiMovieID is read as UInt32 here, while Client_0 reads its movie ID as Int32, so the two
	/// handlers receive different types.
	/// </summary>
	public static bool Client_6_StartMovie(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiMovieID = 0;
		if (UInt32Serializer.Read(stream, ref uiMovieID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.StartMovie(uiMovieID);
		return true;
	}

	/// <summary>
	/// Takes no arguments. Any input makes it return false without calling EndMovie.
	/// </summary>
	public static bool Client_7_EndMovie(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.EndMovie();
		return true;
	}

	/// <summary>
	/// Reads one UInt32 trigger ID and passes it to ActiveAreaTrigger.
	/// </summary>
	public static bool Client_8_ActiveAreaTrigger(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiTriggerID = 0;
		if (UInt32Serializer.Read(stream, ref uiTriggerID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.ActiveAreaTrigger(uiTriggerID);
		return true;
	}

	/// <summary>
	/// Same single trigger ID as Client_8, but routed to DeactiveAreaTrigger.
	/// </summary>
	public static bool Client_9_DeactiveAreaTrigger(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiTriggerID = 0;
		if (UInt32Serializer.Read(stream, ref uiTriggerID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.DeactiveAreaTrigger(uiTriggerID);
		return true;
	}

	/// <summary>
	/// Reads two UInt64 IDs, kEntityID first and then kTargetID. Supplying them in reverse order
	/// reverses them in the call.
	/// </summary>
	public static bool Client_10_UpdateNPCFocus(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt64 kEntityID = 0;
		if (UInt64Serializer.Read(stream, ref kEntityID) == false)
		{
			return false;
		}
		UInt64 kTargetID = 0;
		if (UInt64Serializer.Read(stream, ref kTargetID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.UpdateNPCFocus(kEntityID, kTargetID);
		return true;
	}

	/// <summary>
	/// Reads a position and then a float yaw. Both must be present, with nothing after them.
	/// </summary>
	public static bool Client_11_OnDash(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		ViVector3 kPos = new ViVector3();
		if (ViVector3Serializer.Read(stream, ref kPos) == false)
		{
			return false;
		}
		float yaw = 0;
		if (FloatSerializer.Read(stream, ref yaw) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnDash(kPos, yaw);
		return true;
	}

	/// <summary>
	/// Reads the group ID first and then the position, the reverse of Client_11's position-first
	/// order.
	/// </summary>
	public static bool Client_12_OnAddGroupNPC(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		Int32 iGroupID = 0;
		if (Int32Serializer.Read(stream, ref iGroupID) == false)
		{
			return false;
		}
		ViVector3 kPos = new ViVector3();
		if (ViVector3Serializer.Read(stream, ref kPos) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnAddGroupNPC(iGroupID, kPos);
		return true;
	}

	/// <summary>
	/// Client_13, 14 and 15 all call AddNPC with one, two and three UInt32 values, so the number of
	/// values read decides the overload. For example, template 5 and count 3 fits Client_14 and
	/// calls AddNPC(5, 3). Giving that same input to Client_13 fails the RemainLength check.
	/// </summary>
	public static bool Client_13_AddNPC(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiTemplateID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.AddNPC(uiTemplateID);
		return true;
	}

	/// <summary>
	/// Reads a template ID and a count, then calls the two-argument AddNPC overload.
	/// </summary>
	public static bool Client_14_AddNPC(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiTemplateID) == false)
		{
			return false;
		}
		UInt32 iCount = 0;
		if (UInt32Serializer.Read(stream, ref iCount) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.AddNPC(uiTemplateID, iCount);
		return true;
	}

	/// <summary>
	/// Reads template ID, count and radius in that order for the three-argument AddNPC overload.
	/// </summary>
	public static bool Client_15_AddNPC(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiTemplateID) == false)
		{
			return false;
		}
		UInt32 iCount = 0;
		if (UInt32Serializer.Read(stream, ref iCount) == false)
		{
			return false;
		}
		UInt32 iRadius = 0;
		if (UInt32Serializer.Read(stream, ref iRadius) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.AddNPC(uiTemplateID, iCount, iRadius);
		return true;
	}

	/// <summary>
	/// Reads a space ID and then a SpaceNPCProperty list, which starts as null and is filled by the
	/// ref read, and forwards both to OnAddNPC.
	/// </summary>
	public static bool Client_16_OnAddNPC(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<SpaceNPCProperty> kList = null;
		if (SpaceNPCPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnAddNPC(SpaceID, kList);
		return true;
	}

	/// <summary>
	/// Reads a UInt32 template ID followed by a list of RewardItems and passes both to OnLootItem.
	/// </summary>
	public static bool Client_17_OnLootItem(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 TempleteID = 0;
		if (UInt32Serializer.Read(stream, ref TempleteID) == false)
		{
			return false;
		}
		List<RewardItems> LootList = null;
		if (RewardItemsSerializer.Read(stream, ref LootList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnLootItem(TempleteID, LootList);
		return true;
	}

	/// <summary>
	/// Parses the same UInt32-plus-SpaceNPCProperty-list layout as Client_16 and Client_20 but
	/// routes it to OnEnterSpace. Client_0 passes a UInt32, vector and Int32 to that name, so the
	/// argument types pick the overload.
	/// </summary>
	public static bool Client_18_OnEnterSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<SpaceNPCProperty> kList = null;
		if (SpaceNPCPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterSpace(SpaceID, kList);
		return true;
	}

	/// <summary>
	/// Reads three values: a space ID, a ServantInPlayerProperty list, and a FriendSkillList that
	/// starts as a new instance before its ref read.
	/// </summary>
	public static bool Client_19_OnEnterArenaSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<ServantInPlayerProperty> kList = null;
		if (ServantInPlayerPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		FriendSkillList kFriendSkillList = new FriendSkillList();
		if (FriendSkillListSerializer.Read(stream, ref kFriendSkillList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterArenaSpace(SpaceID, kList, kFriendSkillList);
		return true;
	}

	/// <summary>
	/// Same layout as Client_18, delivered to OnEnterBattleSpace.
	/// </summary>
	public static bool Client_20_OnEnterBattleSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<SpaceNPCProperty> kList = null;
		if (SpaceNPCPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterBattleSpace(SpaceID, kList);
		return true;
	}

	/// <summary>
	/// Reads the space ID, then the NPC list, then the servant list. This read order matches the
	/// parameter order of OnEnterActivitySpace.
	/// </summary>
	public static bool Client_21_OnEnterActivitySpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<SpaceNPCProperty> kNPCList = null;
		if (SpaceNPCPropertySerializer.Read(stream, ref kNPCList) == false)
		{
			return false;
		}
		List<ServantInPlayerProperty> kSpecialServantList = null;
		if (ServantInPlayerPropertySerializer.Read(stream, ref kSpecialServantList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnEnterActivitySpace(SpaceID, kNPCList, kSpecialServantList);
		return true;
	}

	/// <summary>
	/// Reads one UInt32 result value and passes it to OnArenaBattle.
	/// </summary>
	public static bool Client_22_OnArenaBattle(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiRet = 0;
		if (UInt32Serializer.Read(stream, ref uiRet) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnArenaBattle(uiRet);
		return true;
	}

	/// <summary>
	/// Reads SpellID as a signed Int32 and passes it to DoOwnSpell.
	/// </summary>
	public static bool Client_23_DoOwnSpell(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		Int32 SpellID = 0;
		if (Int32Serializer.Read(stream, ref SpellID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.DoOwnSpell(SpellID);
		return true;
	}

	/// <summary>
	/// Reads a single ClearSpaceResultProperty object, which starts as a new instance and is passed
	/// by ref.
	/// </summary>
	public static bool Client_24_OnClearSpace(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		ClearSpaceResultProperty kRet = new ClearSpaceResultProperty();
		if (ClearSpaceResultPropertySerializer.Read(stream, ref kRet) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnClearSpace(kRet);
		return true;
	}

	/// <summary>
	/// Reads a UInt32 followed by two lists. ClearSpaceResultPropertySerializer is used here in its
	/// list form, while Client_24 reads a single object with the same serializer.
	/// </summary>
	public static bool Client_25_OnSpaceSweepResult(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 SpaceID = 0;
		if (UInt32Serializer.Read(stream, ref SpaceID) == false)
		{
			return false;
		}
		List<RewardItems> ExtraRewardItemList = null;
		if (RewardItemsSerializer.Read(stream, ref ExtraRewardItemList) == false)
		{
			return false;
		}
		List<ClearSpaceResultProperty> ClearSpaceResultList = null;
		if (ClearSpaceResultPropertySerializer.Read(stream, ref ClearSpaceResultList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnSpaceSweepResult(SpaceID, ExtraRewardItemList, ClearSpaceResultList);
		return true;
	}

	/// <summary>
	/// Reads two UInt32 template IDs in order, the servant template first and then the buff
	/// template.
	/// </summary>
	public static bool Client_26_AddBuff(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiServantTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiServantTemplateID) == false)
		{
			return false;
		}
		UInt32 uiBuffTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiBuffTemplateID) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.AddBuff(uiServantTemplateID, uiBuffTemplateID);
		return true;
	}

	/// <summary>
	/// ModValue and SetValue parse the same UInt32, UInt32, Int32 triple and differ only in the
	/// handler called. iValue is signed, so negative values reach the handler.
	/// </summary>
	public static bool Client_27_ModValue(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiServantTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiServantTemplateID) == false)
		{
			return false;
		}
		UInt32 iPropertyID = 0;
		if (UInt32Serializer.Read(stream, ref iPropertyID) == false)
		{
			return false;
		}
		Int32 iValue = 0;
		if (Int32Serializer.Read(stream, ref iValue) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.ModValue(uiServantTemplateID, iPropertyID, iValue);
		return true;
	}

	/// <summary>
	/// Parses the same three values as Client_27, delivered to SetValue instead of ModValue.
	/// </summary>
	public static bool Client_28_SetValue(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		UInt32 uiServantTemplateID = 0;
		if (UInt32Serializer.Read(stream, ref uiServantTemplateID) == false)
		{
			return false;
		}
		UInt32 iPropertyID = 0;
		if (UInt32Serializer.Read(stream, ref iPropertyID) == false)
		{
			return false;
		}
		Int32 iValue = 0;
		if (Int32Serializer.Read(stream, ref iValue) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.SetValue(uiServantTemplateID, iPropertyID, iValue);
		return true;
	}

	/// <summary>
	/// Reads a list of ArenaRankProperty and passes it to OnResponePlayerArenaFightList.
	/// </summary>
	public static bool Client_29_OnResponePlayerArenaFightList(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		List<ArenaRankProperty> kList = null;
		if (ArenaRankPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnResponePlayerArenaFightList(kList);
		return true;
	}

	/// <summary>
	/// Parses the same ArenaRankProperty list as Client_29, delivered to OnUpdateArenaRankInfo.
	/// </summary>
	public static bool Client_30_OnUpdateArenaRankInfo(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		List<ArenaRankProperty> kList = null;
		if (ArenaRankPropertySerializer.Read(stream, ref kList) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnUpdateArenaRankInfo(kList);
		return true;
	}

	/// <summary>
	/// Reads one ArenaBattleResultProperty, which starts as a new instance and is filled by the ref
	/// read, and passes it to OnArenaBattleResult.
	/// </summary>
	public static bool Client_31_OnArenaBattleResult(Player entity, List<string> paramList)
	{
		ViStringIStream stream = new ViStringIStream();
		stream.Init(paramList);
		ArenaBattleResultProperty kRet = new ArenaBattleResultProperty();
		if (ArenaBattleResultPropertySerializer.Read(stream, ref kRet) == false)
		{
			return false;
		}
		if (stream.RemainLength != 0)
		{
			return false;
		}
		entity.OnArenaBattleResult(kRet);
		return true;
	}

}
