// command invoker

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps text command names to Account actions. Names starting with "." encode their parameters into
/// an RPC message and send it, while names starting with "/" call the entity's client callback
/// locally without sending anything.
/// </summary>
public class AccountCommandInvoker : ViEntityCommandInvoker<Account>
{
	/// <summary>
	/// Registers the untyped Exec with the shared invoker and binds each command name to its
	/// handler. A name can be resolved only after Start has added it.
	/// </summary>
	public static void Start()
	{
		ViEntityCommandInvoker.Register(Exec);
		AddFunc(".RandomName", Cell_0_RandomName);
		AddFunc(".CreateRole", Cell_1_CreateRole);
		AddFunc(".PlayerRequestRename", Cell_2_PlayerRequestRename);
		AddFunc(".Ping", Cell_3_Ping);

		AddFunc("/OnCreateStart", Client_0_OnCreateStart);			
		AddFunc("/OnRandomName", Client_1_OnRandomName);			
		AddFunc("/OnCreateResult", Client_2_OnCreateResult);			
		AddFunc("/OnSpaceUpdateStart", Client_3_OnSpaceUpdateStart);			
		AddFunc("/OnCreateNameSuccess", Client_4_OnCreateNameSuccess);			
		AddFunc("/OnRobotDBDataLoadSuccess", Client_5_OnRobotDBDataLoadSuccess);			
		AddFunc("/OnPing", Client_6_OnPing);			
		AddFunc("/OnReconnectSuccess", Client_7_OnReconnectSuccess);			
	}

	public static bool Exec(Account entity, string name, List<string> paramList)
	{
		return ViEntityCommandInvoker<Account>.Exec(entity, name, paramList);
	}
	/// <summary>
	/// Returns false without running any handler when the entity is not an Account. Otherwise it
	/// defers to the typed overload, which looks the name up in the registered table.
	/// </summary>
	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		Account derived = entity as Account;
		if(derived == null)
		{
			return false;
		}
		return Exec(derived, name, paramList);
	}
	/// <summary>
	/// Each cell command parses its parameters from paramList and returns false if a read fails or
	/// any input remains. It then writes the ushort 60035, the handler index, the entity ID and the
	/// parameters, and sends.
	/// </summary>
	public static bool Cell_0_RandomName(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		byte sex = 0;
		if(!UInt8Serializer.Read(IS, ref sex)) return false;
		
		// Leftover input rejects the whole command before anything is written, so a malformed
		// command never reaches the send stream.
		if (IS.RemainLength != 0) return false;
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}
	
		// The stream is reset first so that this message starts with the header. The order header,
		// handler index, ID, parameters must match what the receiver expects.
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		//func index:0	cell method,RandomName
		ushort handlerIdx = 0;			
		entity.RPC.OS.Append(handlerIdx);
		entity.RPC.OS.Append(entity.ID);

		// param	
		UInt8Serializer.Append(entity.RPC.OS, sex);

		entity.RPC.SendMessage(0);
		return true;
	}
	public static bool Cell_1_CreateRole(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		CreateRoleProperty property = default(CreateRoleProperty);
		if(!CreateRolePropertySerializer.Read(IS, ref property)) return false;
		
		if (IS.RemainLength != 0) return false;
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}
	
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		//func index:1	cell method,CreateRole
		ushort handlerIdx = 1;			
		entity.RPC.OS.Append(handlerIdx);
		entity.RPC.OS.Append(entity.ID);

		// param	
		CreateRolePropertySerializer.Append(entity.RPC.OS, property);

		entity.RPC.SendMessage(0);
		return true;
	}
	/// <summary>
	/// Sends the same CreateRoleProperty payload as CreateRole. Only handler index 2 differs.
	/// </summary>
	public static bool Cell_2_PlayerRequestRename(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		CreateRoleProperty property = default(CreateRoleProperty);
		if(!CreateRolePropertySerializer.Read(IS, ref property)) return false;
		
		if (IS.RemainLength != 0) return false;
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}
	
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		//func index:2	cell method,PlayerRequestRename
		ushort handlerIdx = 2;			
		entity.RPC.OS.Append(handlerIdx);
		entity.RPC.OS.Append(entity.ID);

		// param	
		CreateRolePropertySerializer.Append(entity.RPC.OS, property);

		entity.RPC.SendMessage(0);
		return true;
	}
	public static bool Cell_3_Ping(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		Int64 gametime = 0;
		if(!Int64Serializer.Read(IS, ref gametime)) return false;
		
		if (IS.RemainLength != 0) return false;
		if(ViDebuger.LogLevel == ViLogLevel.LL_Log)
		{
		}
	
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append((ushort)60035);
		
		//func index:3	cell method,Ping
		ushort handlerIdx = 3;			
		entity.RPC.OS.Append(handlerIdx);
		entity.RPC.OS.Append(entity.ID);

		// param	
		Int64Serializer.Append(entity.RPC.OS, gametime);

		entity.RPC.SendMessage(0);
		return true;
	}

	
	/// <summary>
	/// The client commands run the same Account callbacks as AccountClientExecer, but with
	/// arguments parsed from text instead of the network stream.
	/// </summary>
	public static bool Client_0_OnCreateStart(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);
		// A callback with no parameters rejects any supplied input and returns false.
		if (IS.RemainLength != 0) return false;
		entity.OnCreateStart(	);
		return true;
	}
	
	public static bool Client_1_OnRandomName(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		string name = null;
		if(!StringSerializer.Read(IS, ref name)) return false;
		
		if (IS.RemainLength != 0) return false;
		entity.OnRandomName(name);
		return true;
	}
	
	public static bool Client_2_OnCreateResult(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		byte result = 0;
		if(!UInt8Serializer.Read(IS, ref result)) return false;
		
		if (IS.RemainLength != 0) return false;
		entity.OnCreateResult(result);
		return true;
	}
	
	public static bool Client_3_OnSpaceUpdateStart(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		uint spaceEID = 0;
		if(!UInt32Serializer.Read(IS, ref spaceEID)) return false;
		
		// param	
		ViVector3 pos = default(ViVector3);
		// As in the execer, the order spaceEID, pos, yaw is fixed, and a failed read on any one of
		// them stops before the callback.
		if(!ViVector3Serializer.Read(IS, ref pos)) return false;
		
		// param	
		float yaw = 0;
		if(!FloatSerializer.Read(IS, ref yaw)) return false;
		
		if (IS.RemainLength != 0) return false;
		entity.OnSpaceUpdateStart(spaceEID, pos, yaw);
		return true;
	}
	
	public static bool Client_4_OnCreateNameSuccess(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);
		if (IS.RemainLength != 0) return false;
		entity.OnCreateNameSuccess(	);
		return true;
	}
	
	public static bool Client_5_OnRobotDBDataLoadSuccess(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);
		if (IS.RemainLength != 0) return false;
		entity.OnRobotDBDataLoadSuccess(	);
		return true;
	}
	
	public static bool Client_6_OnPing(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);

		// param	
		Int64 minLatency = 0;
		if(!Int64Serializer.Read(IS, ref minLatency)) return false;
		
		// param	
		Int64 avgLatency = 0;
		if(!Int64Serializer.Read(IS, ref avgLatency)) return false;
		
		if (IS.RemainLength != 0) return false;
		entity.OnPing(minLatency, avgLatency);
		return true;
	}
	
	public static bool Client_7_OnReconnectSuccess(Account entity, List<string> paramList)
	{	
		var IS = new ViStringIStream();
		IS.Init(paramList);
		if (IS.RemainLength != 0) return false;
		entity.OnReconnectSuccess(	);
		return true;
	}
}

/// <summary>
/// Wraps ViEntitySerialize for Account. The overloads taking a ViStringIStream pass back its
/// success flag, while the binary ones return nothing.
/// </summary>
public static class AccountSerializer
{
	public static void Append(ViOStream OS, Account value)
	{
		ViEntitySerialize.Append<Account>(OS, value);
	}
	public static void Append(ViOStream OS, List<Account> list)
	{
		ViEntitySerialize.Append<Account>(OS, list);
	}

	public static void Read(ViIStream IS, out Account value)
	{
		ViEntitySerialize.Read<Account>(IS, out value);
	}
	public static void Read(ViIStream IS, out List<Account> list)
	{
		ViEntitySerialize.Read<Account>(IS, out list);
	}

	public static bool Read(ViStringIStream IS, out Account value)
	{
		return ViEntitySerialize.Read<Account>(IS, out value);
	}
	public static bool Read(ViStringIStream IS, out List<Account> list)
	{
		return ViEntitySerialize.Read<Account>(IS, out list);
	}
	
	/// <summary>
	/// Appends the account's Name. A null value leaves strValue unchanged.
	/// </summary>
	public static void PrintTo(Account value, ref string strValue)
	{
		if (value != null)
		{
			strValue += value.Name;
		}
	}
	/// <summary>
	/// Null entries are skipped and every name gets a trailing comma. For example, accounts named
	/// A, null and B give "(A,B,)".
	/// </summary>
	public static void PrintTo(List<Account> list, ref string strValue)
	{
		strValue += "(";
		foreach(Account value in list)
		{
			if(value != null)
			{
				strValue += value.Name;
				strValue += ",";
			}
		}
		strValue += ")";
	}
}
