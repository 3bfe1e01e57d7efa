/*
 * Turns a text command, given as a list of string parameters, into an outgoing RPC message for a
 * Player, with one static method for each cell channel from 243 to 284. Each method reads its
 * typed parameters from the list in a fixed order through a ViStringIStream. If a read fails or
 * any input is left over, it returns false and writes nothing. Otherwise it resets the entity's
 * send stream and writes the ushort 60035, the method's channel ID as a ushort, entity.ID, and
 * then the parsed values in the order they were read. It then calls SendMessage(0) and returns
 * true. The only shared state is the entity's own RPC send stream, which every successful call
 * rebuilds from the reset onward.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 自动生成，请勿编辑
/// </summary>
public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_243_PlayerReqCollect(Player entity, List<string> paramList)
	{
		// This command takes no typed parameters, so the RemainLength check is the whole
		// validation. Any parameter at all in the list makes it return false before the send
		// stream is touched.
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		// The reset runs only after parsing has fully succeeded, so a rejected command never calls
		// ResetSendStream or Append and leaves the send stream untouched.
		entity.RPC.ResetSendStream();
		// The ushort 60035 is the first value of every message built in this class, ahead of the
		// channel ID. Only the channel ID and the payload that follows differ between methods.
		entity.RPC.OS.Append((ushort)60035);
		// The channel ID written here, 243, is the same number that appears in the method name.
		// The same pairing holds for every method in this class.
		ushort rpcAreaCellChannelID = 243;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		// entity.ID is written with OS.Append rather than a serializer. It always sits between the
		// channel ID and any payload, so every payload starts right after it.
		entity.RPC.OS.Append(entity.ID);
		// No payload follows the header, so the message is exactly 60035, 243, entity.ID.
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_244_PlayerReqFinishQiYuTask(Player entity, List<string> paramList)
	{
		// Same parameterless shape as channel 243: any supplied parameter rejects the command, and
		// the message is only 60035, 244, entity.ID.
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 244;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_245_PlayerReqQiYuGuidePrize(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		// Reached only when the parameter list was fully consumed with nothing read, that is, when
		// it held nothing the reader counts as remaining.
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 245 carries no payload, so the receiver gets only the sender's entity.ID after
		// the two ushorts.
		ushort rpcAreaCellChannelID = 245;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_246_PlayerRequestQiYuTaskComplete(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// questSID starts at 0, but the value never leaves that default unless the read succeeds,
		// because a failed read returns false immediately.
		uint questSID=0;
		// The first parameter must be readable as a uint. If it is not, or the list is empty,
		// nothing is sent.
		if (!UInt32Serializer.Read(stringIS, ref questSID))
		{
			return false;
		}
		// This check runs after the reads, so a second parameter beyond questSID rejects the whole
		// command instead of being ignored.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 246;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// questSID follows entity.ID, giving the layout 60035, 246, entity.ID, questSID.
		UInt32Serializer.Append(entity.RPC.OS, questSID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_247_ComposeFairyMaiden(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint itemID=0;
		// Parameters are positional: itemID comes first as a uint, then composeType as a byte.
		// Swapping them in the input list would parse the wrong field or fail.
		if (!UInt32Serializer.Read(stringIS, ref itemID))
		{
			return false;
		}
		byte composeType=0;
		// If the reader cannot produce a byte from the second parameter, the method returns false
		// even though itemID was already read.
		if (!UInt8Serializer.Read(stringIS, ref composeType))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 247;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, itemID);
		// Append order mirrors read order. For example, itemID 5 and composeType 1 go out as
		// 60035, 247, entity.ID, 5, 1.
		UInt8Serializer.Append(entity.RPC.OS, composeType);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_248_BuyFairyMaidenBox(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channels 248, 249 and 250 share this parameterless shape and differ only in the channel
		// ID written below.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 248: the header alone makes up the message.
		ushort rpcAreaCellChannelID = 248;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_249_RefreshFairyMaidenBox(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// As with 248, any leftover parameter rejects the command and nothing is written.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 249 sends the header only.
		ushort rpcAreaCellChannelID = 249;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_250_PlayerRequestComposeReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Parameterless again, so the only failure path is leftover input.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 250 sends the header only.
		ushort rpcAreaCellChannelID = 250;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_251_PlayerRequestInitFairyMaiden(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint itemID=0;
		// Same single-uint shape as channel 246, with itemID as the payload. A missing or
		// unreadable itemID returns false.
		if (!UInt32Serializer.Read(stringIS, ref itemID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 251;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 251, entity.ID, itemID.
		UInt32Serializer.Append(entity.RPC.OS, itemID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_252_PlayerRequestRecharge(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		int shopItemID=0;
		// shopItemID is read as a signed int through Int32Serializer, unlike the uint IDs most
		// other methods use. It is written back with the matching Int32Serializer.Append, so its
		// width and sign stay consistent.
		if (!Int32Serializer.Read(stringIS, ref shopItemID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 252;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// Appended with the same serializer type it was read with. Mixing signed and unsigned
		// serializers here would change what the receiver decodes.
		Int32Serializer.Append(entity.RPC.OS, shopItemID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_253_PlayerRequestBuyVipPackage(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		byte packageType=0;
		// packageType is a single byte. If the reader cannot produce a byte from the parameter,
		// the method returns false.
		if (!UInt8Serializer.Read(stringIS, ref packageType))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 253;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// A one-byte payload after entity.ID on channel 253.
		UInt8Serializer.Append(entity.RPC.OS, packageType);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_254_PlayerRequestReceiveVipDailyReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Parameterless: any supplied parameter rejects the request, and a valid call sends only
		// the header on channel 254.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 254;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_255_PlayerRequestBuyVipWeekPackage(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint sID=0;
		// sID is the only parameter. An empty list fails here, and two parameters fail at the
		// RemainLength check.
		if (!UInt32Serializer.Read(stringIS, ref sID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 255;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 255, entity.ID, sID.
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_256_OnRequestWuDaoSiteChallenge(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint wdsID=0;
		// wdsID is a uint. This single-field request on channel 256 shares the read pattern with
		// 257, which adds a second field.
		if (!UInt32Serializer.Read(stringIS, ref wdsID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 256;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// Only wdsID follows entity.ID on channel 256.
		UInt32Serializer.Append(entity.RPC.OS, wdsID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_257_OnRequestWDSChallengeResult(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint wdsID=0;
		// wdsID must be read before accumulateScore. Both are uints, so the reader tells them
		// apart only by position.
		if (!UInt32Serializer.Read(stringIS, ref wdsID))
		{
			return false;
		}
		uint accumulateScore=0;
		// A list holding only wdsID fails here, because the second read finds nothing, and the
		// method returns false without sending.
		if (!UInt32Serializer.Read(stringIS, ref accumulateScore))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 257;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, wdsID);
		// Worked case: if the reader yields wdsID 12 and accumulateScore 300, the message is
		// 60035, 257, entity.ID, 12, 300.
		UInt32Serializer.Append(entity.RPC.OS, accumulateScore);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_258_OnRequestReceiveWuDaoStageReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channel 258 takes no parameters; any input at all is rejected.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 258;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_259_PlayerRequestSetWudaoFigthData(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		int energy=0;
		// Four values are read in this order: energy as an int, two lists of WudaoHeroProperty,
		// then a list of UInt32Property. Failure at any step returns false without sending.
		if (!Int32Serializer.Read(stringIS, ref energy))
		{
			return false;
		}
		// The list variables start as null and are filled by the serializer through ref. Their
		// contents come only from the reader, never from this method.
		List<WudaoHeroProperty> heroFightProperties=null;
		if (!WudaoHeroPropertySerializer.Read(stringIS, ref heroFightProperties))
		{
			return false;
		}
		List<WudaoHeroProperty> assistFightProperties=null;
		// assistFightProperties uses the same serializer as heroFightProperties, so the two are
		// distinguished only by their position in the parameter stream.
		if (!WudaoHeroPropertySerializer.Read(stringIS, ref assistFightProperties))
		{
			return false;
		}
		List<UInt32Property> talentFightProperties=null;
		if (!UInt32PropertySerializer.Read(stringIS, ref talentFightProperties))
		{
			return false;
		}
		// After the three list reads, any leftover input still rejects the command, so the list
		// reads must consume exactly what the caller supplied.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 259;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The payload is written in the same four-step order as the reads, so the receiver sees
		// energy, the hero list, the assist list and the talent list in that order.
		Int32Serializer.Append(entity.RPC.OS, energy);
		WudaoHeroPropertySerializer.Append(entity.RPC.OS, heroFightProperties);
		WudaoHeroPropertySerializer.Append(entity.RPC.OS, assistFightProperties);
		UInt32PropertySerializer.Append(entity.RPC.OS, talentFightProperties);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_260_PlayerRequestResetWudaoEnemies(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channel 260 is parameterless; a valid call sends only the header.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 260;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_261_OnRequestReceiveWuDaoWeekReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint actid=0;
		// actid is read as a uint. It is the only payload field for channel 261.
		if (!UInt32Serializer.Read(stringIS, ref actid))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 261;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 261, entity.ID, actid.
		UInt32Serializer.Append(entity.RPC.OS, actid);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_262_OnClientNotifyFightExchangeResult(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		ulong uuid=0;
		// uuid is a 64-bit unsigned value read with UInt64Serializer, followed by a one-byte
		// result. Both are required.
		if (!UInt64Serializer.Read(stringIS, ref uuid))
		{
			return false;
		}
		byte result=0;
		if (!UInt8Serializer.Read(stringIS, ref result))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 262;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The 8-byte uuid is written before the 1-byte result, matching the read order.
		UInt64Serializer.Append(entity.RPC.OS, uuid);
		UInt8Serializer.Append(entity.RPC.OS, result);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_263_OnClientNotifyDisplayerFightWin(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		ulong uuid=0;
		// Same uuid field as channel 262 but without the result byte. A trailing second parameter
		// is rejected, not read.
		if (!UInt64Serializer.Read(stringIS, ref uuid))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 263;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 263, entity.ID, uuid.
		UInt64Serializer.Append(entity.RPC.OS, uuid);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_264_PlayerRequestSetTitleID(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint titleID=0;
		// titleID is a uint. Missing, unreadable or extra parameters return false.
		if (!UInt32Serializer.Read(stringIS, ref titleID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 264;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, titleID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_265_PlayerRequestUpgradeDesignation(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channel 265 takes no parameters and sends only the header.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 265;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_266_PlayerRequestChargeList(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		byte channel=0;
		// The payload field channel is a single byte and is separate from rpcAreaCellChannelID,
		// the ushort 266 written in the header.
		if (!UInt8Serializer.Read(stringIS, ref channel))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 266;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The byte-sized channel value is appended after entity.ID as payload.
		UInt8Serializer.Append(entity.RPC.OS, channel);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_267_PlayerRequestFirstRechargeReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channel 267 is parameterless; any input rejects it.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 267;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_268_PlayerRequestBuyRechargeCard(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		byte cardType=0;
		// cardType is one byte. Channel 268 has the same parameter shape as 269, which follows.
		if (!UInt8Serializer.Read(stringIS, ref cardType))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 268;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt8Serializer.Append(entity.RPC.OS, cardType);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_269_PlayerRequestReciveRechargeCardReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		byte cardType=0;
		// Identical parsing to channel 268; the two commands differ only in the channel ID written
		// into the header.
		if (!UInt8Serializer.Read(stringIS, ref cardType))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 269;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 269, entity.ID, cardType.
		UInt8Serializer.Append(entity.RPC.OS, cardType);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_270_PlayerRequestRoundFightSelfMessage(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channels 270 and 271 are both parameterless and send only the header.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 270;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_271_PlayerRequestEnterRoundFight(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// As with 270, the only way this returns false is leftover input.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 271;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_272_PlayerRequestNotifyRoundFightResult(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		int serverSeed=0;
		// serverSeed is read as a signed int, then result is read as a list of uint through the
		// list overload of UInt32Serializer.Read.
		if (!Int32Serializer.Read(stringIS, ref serverSeed))
		{
			return false;
		}
		// result starts as null and is filled through ref by the serializer. Its length comes from
		// the parameter stream, not from this method.
		List<uint> result=null;
		if (!UInt32Serializer.Read(stringIS, ref result))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 272;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// serverSeed goes out before the list, mirroring the read order, with the list written by
		// the matching UInt32Serializer.Append overload.
		Int32Serializer.Append(entity.RPC.OS, serverSeed);
		UInt32Serializer.Append(entity.RPC.OS, result);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_273_PlayerRequestReceiveScoreReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// rewardID is a uint and the only payload field for channel 273.
		uint rewardID=0;
		if (!UInt32Serializer.Read(stringIS, ref rewardID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 273;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, rewardID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_274_PlayerRequestBuyRoundFightCount(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channels 274, 275 and 276 share the parameterless shape; each sends only the header with
		// its own channel ID.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 274;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_275_PlayerRequestRoundFightRankUp(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 275.
		ushort rpcAreaCellChannelID = 275;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_276_PlayerRequestActionHeader(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		// Channel 276.
		ushort rpcAreaCellChannelID = 276;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_277_PlayerRequestActionConfig(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint actionID=0;
		// Three values are read in order: actionID as a uint, guid as a 64-bit ulong, and sID as a
		// uint. A failure at any of the three returns false.
		if (!UInt32Serializer.Read(stringIS, ref actionID))
		{
			return false;
		}
		ulong guid=0;
		if (!UInt64Serializer.Read(stringIS, ref guid))
		{
			return false;
		}
		uint sID=0;
		if (!UInt32Serializer.Read(stringIS, ref sID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 277;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The 64-bit guid sits between the two 32-bit values on the wire, in the same order the
		// values were read.
		UInt32Serializer.Append(entity.RPC.OS, actionID);
		UInt64Serializer.Append(entity.RPC.OS, guid);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_278_PlayerRequestTurnable(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint sID=0;
		// sID is the sole uint parameter for channel 278.
		if (!UInt32Serializer.Read(stringIS, ref sID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 278;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_279_PlayerRequestBuyTurnTimes(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint actionGUID=0;
		// actionGUID is read and written as a uint. Channels 279, 280 and 281 share this exact
		// shape and differ only in channel ID.
		if (!UInt32Serializer.Read(stringIS, ref actionGUID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 279;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 279, entity.ID, actionGUID.
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_280_PlayerRequestTurnRankReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint actionGUID=0;
		// Same parsing as channel 279; only the channel ID below differs.
		if (!UInt32Serializer.Read(stringIS, ref actionGUID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 280;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_281_PlayerRequestExchangeItem(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint actionGUID=0;
		// Same parsing as channels 279 and 280.
		if (!UInt32Serializer.Read(stringIS, ref actionGUID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 281;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, actionGUID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_282_PlayerRequestSingleChargeReward(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint sID=0;
		// sID is the only parameter; the request goes out on channel 282.
		if (!UInt32Serializer.Read(stringIS, ref sID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 282;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_283_ReqWorldBossData(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		// Channel 283 takes no parameters; any input is rejected and nothing is sent.
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 283;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		entity.RPC.SendMessage(0);
		return true;
	}
        /// <summary>
        /// 自动生成，请勿编辑
        /// </summary>
	public static bool Cell_284_ReqPkWorldBoss(Player entity, List<string> paramList)
	{
		ViStringIStream stringIS = new ViStringIStream();
		stringIS.Init(paramList);
		uint sID=0;
		// sID is the only parameter for channel 284, read as a uint.
		if (!UInt32Serializer.Read(stringIS, ref sID))
		{
			return false;
		}
		if (stringIS.RemainLength != 0)
		{
			return false;
		}
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		ushort rpcAreaCellChannelID = 284;
		entity.RPC.OS.Append(rpcAreaCellChannelID);
		entity.RPC.OS.Append(entity.ID);
		// The layout is 60035, 284, entity.ID, sID.
		UInt32Serializer.Append(entity.RPC.OS, sID);
		entity.RPC.SendMessage(0);
		return true;
	}
}
