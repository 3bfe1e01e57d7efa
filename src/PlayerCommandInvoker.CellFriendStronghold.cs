/*
 * Turns a text parameter list into a binary request for a player entity. Each static handler loads
 * paramList into a fresh ViStringIStream and reads a fixed sequence of typed fields. It returns
 * false, sending nothing, if any read fails or input is left over. Otherwise it resets
 * entity.RPC's send stream and writes the UInt16 value 60035, its own UInt16 command code, the
 * entity's ID and the parsed fields in the order they were read. It then calls SendMessage(0) and
 * returns true. The command code each handler writes equals the number in its name, and the
 * handlers share no state except entity.RPC's send stream.
 */
using System;
using System.Collections.Generic;

public partial class PlayerCommandInvoker : ViEntityCommandInvoker<Player>
{
	#region 好友相关

	/// <summary>
	/// 请求推荐好友
	/// </summary>
	public static bool Cell_202_PlayerRequestRecommandFriend(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		// Each handler builds its own stream from paramList, so parsing position never carries
		// over from one call to the next.
		iss.Init(paramList);

		#region 读取请求的参数
		// This command takes no arguments: with an empty list RemainLength is 0 and the request
		// goes out, while a single stray argument leaves it nonzero and the method returns false
		// before entity.RPC is touched.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		#region 打包参数转发请求
		// Resetting first discards whatever an earlier handler left in the send stream, so the
		// outgoing message holds only the fields appended after this call.
		entity.RPC.ResetSendStream();
		// Every handler in this file writes this same leading UInt16 before its command code; its
		// meaning is not defined here, so keep it identical when adding a handler.
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)202 ); //消息命令码
		// The sender's own ID always follows the command code, so the receiver learns who issued
		// the request without the caller putting it in paramList.
		entity.RPC.OS.Append(entity.ID); //ENTITID
		// Sent only after all fields are appended; for this command the whole message is 60035,
		// 202, sender ID, with no payload.
		entity.RPC.SendMessage(0);
		#endregion

		// True means only that the input parsed and the message was handed to SendMessage; no
		// reply is awaited here.
		return true;
	}

	/// <summary>
	/// 请求查找好友
	/// </summary>
	public static bool Cell_203_PlayerRequestFindFriend(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 读Get Player ID
		UInt64 pGetPlayerID = 0;
		// Fields are consumed strictly in order, first the UInt64 player ID and then the name
		// string; a failed read of either returns false and nothing is sent.
		if (!UInt64Serializer.Read( iss, ref pGetPlayerID ))
			return false;

		// 读昵称
		string pName = null;
		if (!StringSerializer.Read( iss, ref pName ))
			return false;

		// A third argument after the name leaves RemainLength above zero, so the whole request is
		// rejected rather than partly forwarded.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)203 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The payload is appended in the same order it was read, ID then name; swapping these two
		// lines would change the layout the receiver decodes.
		UInt64Serializer.Append( entity.RPC.OS, pGetPlayerID );
		StringSerializer.Append( entity.RPC.OS, pName );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求拒绝好友请求
	/// </summary>
	public static bool Cell_204_PlayerRefuseAddFriend(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 读请求拒绝人 ID
		UInt64 pApplyPlayerID = 0;
		// The applicant's ID is the only argument; if it is missing or does not parse, the handler
		// returns false.
		if (!UInt64Serializer.Read( iss, ref pApplyPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)204 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Resulting layout: 60035, 204, sender ID, applicant ID.
		UInt64Serializer.Append( entity.RPC.OS, pApplyPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 接受好友请求
	/// </summary>
	public static bool Cell_205_PlayerAgreeAddFriend(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求交友人ID
		UInt64 pApplyPlayerID = 0;
		// Parsing is identical to handler 204: exactly one UInt64 and nothing after it.
		if (!UInt64Serializer.Read( iss, ref pApplyPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		// The payload has the same shape as in handler 204, so this code alone separates accepting
		// an applicant from refusing one.
		entity.RPC.OS.Append( (UInt16)205 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append( entity.RPC.OS, pApplyPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求删除好友
	/// </summary>
	public static bool Cell_206_PlayerRequestDelFriend(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 好友ID
		UInt64 pAcceptPlayerID = 0;
		// Exactly one UInt64 friend ID is accepted; no value, or an unparsable one, returns false.
		if (!UInt64Serializer.Read( iss, ref pAcceptPlayerID ))
			return false;
		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)206 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The friend ID is forwarded unchanged; no check is made here that it differs from the
		// sender's own ID.
		UInt64Serializer.Append( entity.RPC.OS, pAcceptPlayerID );
		entity.RPC.SendMessage(0);

		return true;
	}

	/// <summary>
	/// 请求刷新好友列表
	/// </summary>
	public static bool Cell_207_PlayerRequestRefreshFriendList(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// Refreshing takes no arguments, so any supplied parameter makes the request fail.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)207 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The message carries no payload, so the sender ID alone tells the receiver whose list to
		// refresh.
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求刷新好友申请列表
	/// </summary>
	public static bool Cell_208_PlayerRequestRefreshFriendApplyList(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// Like handler 207, any argument at all rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		// Code 208 is the only difference from the message sent by handler 207.
		entity.RPC.OS.Append( (UInt16)208 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}


	/// <summary>
	/// 请求查看对方玩家基础信息
	/// </summary>
	public static bool Cell_209_PlayerRequestTargetPlayerSimpleData(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// OPlayer ID
		UInt64 pPlayerID = 0;
		// The target player's UInt64 ID is required; a failed read returns false.
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)209 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Layout: 60035, 209, sender ID, target ID; handler 210 asks about the same kind of target
		// with an extra ID list.
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求查看对方玩家详细信息
	/// </summary>
	public static bool Cell_210_PlayerRequestTargetPlayerDetailData(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 对方角色ID
		UInt64 pPlayerID = 0;
		// The target ID is read first; the list read below starts only after it succeeds.
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;


		// 要访问的对象ID列表
		List<UInt32> pShowIDList = null;
		// The list overload of UInt32Serializer.Read fills pShowIDList by reference; its length
		// encoding belongs to that serializer, and this handler places no limit on the count.
		if (!UInt32Serializer.Read( iss, ref pShowIDList ))
			return false;

		// Anything left after the list, such as an extra value, rejects the request.
		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)210 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		// The list is written back with the matching list overload, so the receiver sees the same
		// structure that was parsed.
		UInt32Serializer.Append( entity.RPC.OS, pShowIDList );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 圣域相关
	/// <summary>
	/// 请求进入多人场景
	/// </summary>
	public static bool Cell_211_OnRequestEnterMSpace(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 场景编号
		UInt32 dwMSpaceID = 0;
		// The scene number is one UInt32; the handler forwards it without checking its range.
		if (!UInt32Serializer.Read( iss, ref dwMSpaceID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		#region  打包参数转发请求

		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)211 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Layout: 60035, 211, sender ID, scene number.
		UInt32Serializer.Append( entity.RPC.OS, dwMSpaceID );
		entity.RPC.SendMessage(0);
		#endregion

		return true;
	}

	/// <summary>
	/// 请求多人场景初始化
	/// </summary>
	public static bool Cell_212_OnRequestMSpaceInit(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 初始化数据
		MSpacePlayerProperty stInitProp;
		// A new instance is created before the read because the serializer fills it by reference;
		// it is then appended unchanged.
		stInitProp = new MSpacePlayerProperty ();
		// If the structured read fails partway, the handler returns false and the partly filled
		// object is discarded.
		if (!MSpacePlayerPropertySerializer.Read( iss, ref stInitProp ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		#region 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)212 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The structure is re-encoded with the same serializer that decoded it, so its wire form
		// stays symmetric.
		MSpacePlayerPropertySerializer.Append( entity.RPC.OS, stInitProp );
		entity.RPC.SendMessage(0);
		#endregion
		return true;
	}

	/// <summary>
	/// 请求多人场景的实时数据
	/// </summary>
	public static bool Cell_213_OnRequestMSpaceRTData(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 位置
		ViVector3 tvPosition;
		// As with handler 212, the vector is created first and filled by reference through the
		// serializer.
		tvPosition = new ViVector3 ();
		if (!ViVector3Serializer.Read( iss, ref tvPosition ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		#region 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)213 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The position is forwarded exactly as parsed; no bounds or validity check is made here.
		ViVector3Serializer.Append( entity.RPC.OS, tvPosition );
		entity.RPC.SendMessage(0);
		#endregion

		return true;
	}

	/// <summary>
	/// 请求多人场景玩家列表
	/// </summary>
	public static bool Cell_214_OnRequestMSpacePInfo(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求玩家ID列表
		List<UInt64> lstPInfo = null;
		// A list of UInt64 player IDs is read through the list overload; an empty list is not
		// rejected by this handler.
		if (!UInt64Serializer.Read( iss, ref lstPInfo ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)214 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The list is appended with the matching overload, keeping its count and order.
		UInt64Serializer.Append( entity.RPC.OS, lstPInfo );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求退出多人场景
	/// </summary>
	public static bool Cell_215_OnRequestExitMSpace(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// Exiting takes no arguments; any parameter makes the request fail.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)215 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 通用礼品码相关
	/// <summary>
	/// 请求领取礼品码
	/// </summary>
	public static bool Cell_216_OnRequestGiftExchange(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 礼品码
		string szGiftCode = null;
		// The gift code string is read as supplied; no format or length check happens here.
		if (!StringSerializer.Read( iss, ref szGiftCode ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)216 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The code is written with StringSerializer so the receiver can decode it with the
		// matching reader.
		StringSerializer.Append( entity.RPC.OS, szGiftCode );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 离线强力助战相关接口
	/// <summary>
	/// 请求获取助战
	/// </summary>
	public static bool Cell_217_PlayerRequestReceiveOfflineStrongReward(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 助战类型
		UInt32 dwType = 0;
		// One UInt32 type value is required; it is forwarded without any range check.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)217 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求获取阵营英雄列表
	/// </summary>
	public static bool Cell_218_PlayerRequestStrongholdGeneralOfType(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// dwType
		UInt32 dwType = 0;
		// Parsing matches handler 217: one UInt32 and nothing after it.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)218 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Only code 218 tells this message apart from the one sent by handler 217.
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求获取对战人物列表
	/// </summary>
	public static bool Cell_219_PlayerRequestStrongholdFightList(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求阵营
		UInt32 dwType = 0;
		// Again a single UInt32 type value, rejected only when missing, unparsable or followed by
		// extra input.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)219 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求进入战斗
	/// </summary>
	public static bool Cell_220_PlayerReqEnterStrongholdFight(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求玩家类型
		UInt32 dwType = 0;
		// Three fields are read in a fixed order, UInt32 type, UInt64 player ID, then a byte flag,
		// and a failure at any step returns false.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;


		//请求玩家ID
		UInt64 pPlayerID = 0;
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;


		// 1 为请求获取对方的信息
		byte btShowPlayerServrantFlag = 0;
		// The flag is read as one byte and forwarded unchanged; no check that it equals 0 or 1 is
		// made here.
		if (!UInt8Serializer.Read( iss, ref btShowPlayerServrantFlag ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)220 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// The payload order matches the read order: type, player ID, flag.
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		UInt8Serializer.Append( entity.RPC.OS, btShowPlayerServrantFlag );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求所有的助阵信息
	/// </summary>
	public static bool Cell_221_PlayerRequestGetAllStrongDefenseList(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any supplied parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)221 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求设置防守队伍
	/// </summary>
	public static bool Cell_222_PlayerReqSetDefenseTeam(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数

		// 阵营
		UInt32 dwType = 0;
		// The type value is read before the servant list, and the caller must supply them in that
		// order.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		// 随从
		DefenseServantList pDefenseServantList;
		// Created before the read so the serializer can fill it by reference.
		pDefenseServantList = new DefenseServantList ();
		if (!DefenseServantListSerializer.Read( iss, ref pDefenseServantList ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)222 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		// The team is re-encoded with the serializer that decoded it, right after the type value.
		DefenseServantListSerializer.Append( entity.RPC.OS, pDefenseServantList );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求处理战斗结果
	/// </summary>
	public static bool Cell_223_PlayerReqHandleFightResult(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求玩家类型
		UInt32 dwType = 0;
		// Four fields are read in order, type, player ID, result byte and a second byte, and the
		// handler returns false at the first failure.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;


		//请求玩家ID
		UInt64 pPlayerID = 0;
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;


		//战斗结果 0 胜利 1失败
		byte btFightResult = 0;
		// Only a byte-sized value is possible here; it is forwarded as read, with no check against
		// the 0 and 1 values in the comment above.
		if (!UInt8Serializer.Read( iss, ref btFightResult ))
			return false;


		//玩家是否报了
		byte byBoom = 0;
		if (!UInt8Serializer.Read( iss, ref byBoom ))
			return false;

		// A fifth value after the two bytes rejects the whole request.
		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)223 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		UInt8Serializer.Append( entity.RPC.OS, btFightResult );
		// The payload mirrors the read order exactly: type, player ID, result byte, then the
		// second byte.
		UInt8Serializer.Append( entity.RPC.OS, byBoom );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求领取即时福利
	/// </summary>
	public static bool Cell_224_PlayerRequestReceiveNowReward(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 请求阵营类型
		UInt32 dwType = 0;
		// One UInt32 type value is required and forwarded without a range check.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)224 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求对方的英雄信息
	/// </summary>
	public static bool Cell_225_PlayerReqGetOppnentServant(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 类型
		UInt32 dwType = 0;
		// The type must come before the target ID in paramList, because the reads run in this
		// order.
		if (!UInt32Serializer.Read( iss, ref dwType ))
			return false;

		// 目标玩家ID
		UInt64 pTargetPlayerID = 0;
		if (!UInt64Serializer.Read( iss, ref pTargetPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)225 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwType );
		// Layout: 60035, 225, sender ID, type, target player ID.
		UInt64Serializer.Append( entity.RPC.OS, pTargetPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 阵营据点相关接口

	/// <summary>
	/// 请求读取据点日志
	/// </summary>
	public static bool Cell_226_PlayerReqReadStrongholdLog(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// Reading the log takes no arguments; any supplied parameter makes the request fail.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)226 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求放弃据点
	/// </summary>
	public static bool Cell_227_PlayerRequestAbandonStronghold(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 据点ID
		UInt32 dwID = 0;
		// The stronghold ID is one UInt32, forwarded without any check here.
		if (!UInt32Serializer.Read( iss, ref dwID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)227 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt32Serializer.Append( entity.RPC.OS, dwID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求获取阵营玩家的据点
	/// </summary>
	public static bool Cell_228_PlayerRequestGetStrongholdOfPlayerID(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 玩家ID
		UInt64 pPlayerID = 0;
		// One UInt64 player ID is required; it may name any player, since the handler does not
		// compare it with the sender.
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)228 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 场景 领取据点福利碎片
	/// </summary>
	public static bool Cell_229_PlayerRequestAddStrongholdWalfare(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		//据点号
		UInt32 dwNPCID = 0;
		// One UInt32 value is required; a missing one returns false.
		if (!UInt32Serializer.Read( iss, ref dwNPCID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)229 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Layout: 60035, 229, sender ID, the UInt32 value.
		UInt32Serializer.Append( entity.RPC.OS, dwNPCID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求每日福利
	/// </summary>
	public static bool Cell_230_PlayerRequestStrongholdReward(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)230 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求概要请求
	/// </summary>
	public static bool Cell_231_PlayerRequestStrongholdSimpleMessage(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)231 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 查看离线聊天记录
	/// <summary>
	/// 请求查看离线聊天信息
	/// </summary>
	public static bool Cell_232_PlayerRequestOfflineChatMessage(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 频道显示(如：0：世界；1：私聊)
		byte btChannel = 0;
		// The channel is one byte, forwarded unchanged; values other than the examples in the
		// comment above pass through as well.
		if (!UInt8Serializer.Read( iss, ref btChannel ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)232 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Layout: 60035, 232, sender ID, channel byte.
		UInt8Serializer.Append( entity.RPC.OS, btChannel );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求查看离线个人聊天
	/// </summary>
	public static bool Cell_233_PlayerRequestOfflinePersonalChat(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)233 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 禁言接口
	/// <summary>
	/// 请求禁言玩家
	/// </summary>
	public static bool Cell_234_PlayerRequestAddChatBanned(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// 被禁言玩家ID
		UInt64 pPlayerID = 0;
		// One UInt64 player ID is required; the handler does not compare it with the sender's own
		// ID.
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)234 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Only code 234 separates this from handler 235, which sends the same shape.
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求解除玩家禁言
	/// </summary>
	public static bool Cell_235_PlayerRequestRemoveChatBanned(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// OPlayerID
		UInt64 pPlayerID = 0;
		// Parsing matches handler 234: exactly one UInt64.
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)235 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求刷新禁言玩家列表
	/// </summary>
	public static bool Cell_236_PlayerRequestRefreshChatBannedList(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)236 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion

	#region 开启礼包

	/// <summary>
	/// Reads a UInt64 player ID, an Int32 open type and a UInt32 index in that order, and forwards
	/// all three after the sender ID under code 237.
	/// </summary>
	public static bool Cell_237_PlayerRequestOpenGiftItems(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// OPlayerID
		UInt64 pPlayerID = 0;
		if (!UInt64Serializer.Read( iss, ref pPlayerID ))
			return false;

		// 开启方式
		Int32 nOpenType = 0;
		// This is the only signed integer read in the file, so negative values are accepted and
		// forwarded as they are.
		if (!Int32Serializer.Read( iss, ref nOpenType ))
			return false;

		//可空，如果开启类型对应多个物品，为所开启物品的索引
		UInt32 nIndex = 0;
		// In this code the index read is not optional: if it fails the handler returns false, and
		// on success it is appended like the other fields.
		if (!UInt32Serializer.Read( iss, ref nIndex ))
			return false;

		if (iss.RemainLength != 0) { return false; }

		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)237 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		UInt64Serializer.Append( entity.RPC.OS, pPlayerID );
		Int32Serializer.Append( entity.RPC.OS, nOpenType );
		// Payload order: player ID, open type, index, the same order as the reads.
		UInt32Serializer.Append( entity.RPC.OS, nIndex );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求奇遇任务
	/// </summary>
	public static bool Cell_238_PlayerReqQiYuTask(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)238 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求奇遇刷新
	/// </summary>
	public static bool Cell_239_PlayerReqRefreshQiYuTask(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// Identical parsing to handler 238; only the command code differs.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)239 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求答题
	/// </summary>
	public static bool Cell_240_PlayerReqDaTiResult(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		UInt32 dwResult = 0;
		// One UInt32 result value is required and forwarded without a range check.
		if (!UInt32Serializer.Read( iss, ref dwResult ))
			return false;

		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)240 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		// Layout: 60035, 240, sender ID, result.
		UInt32Serializer.Append( entity.RPC.OS, dwResult );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求奇遇信息
	/// </summary>
	public static bool Cell_241_PlayerReqGetWenQuXingInfo(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; any parameter rejects the request.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)241 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	/// <summary>
	/// 请求领取奇遇日常奖励
	/// </summary>
	public static bool Cell_242_PlayerReqGetGetWenQuXingPrize(Player entity, List<string> paramList)
	{
		// 编码字符串输入流
		ViStringIStream iss = new ViStringIStream();
		iss.Init(paramList);

		#region 读取请求的参数
		// No arguments are taken; only code 242 sets this apart from handler 241.
		if (iss.RemainLength != 0) { return false; }
		#endregion

		// 打包参数转发请求
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append( (UInt16)60035 );
		entity.RPC.OS.Append( (UInt16)242 ); //消息命令码
		entity.RPC.OS.Append( entity.ID );
		entity.RPC.SendMessage(0);
		return true;
	}

	#endregion
}
