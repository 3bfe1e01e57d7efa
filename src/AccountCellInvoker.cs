/*
 * Builds and sends client-to-server RPC messages for an Account entity. Each method clears the
 * entity's send stream, writes the command id, then the entity id, then its serialized argument,
 * and sends on a session. RandomName, CreateRole and PlayerRequestRename first check and record
 * their command id in the ACK set; Ping skips that guard and goes on the HighPri session.
 */
using System;

public class AccountCellInvoker
{
	public static void RandomName( Account entity, byte Gender)
	{
		ushort nCmdID = (ushort)RPCMethodDefine.AcountCell_RandomName;
		// If this command id is already recorded in ACK, the call returns without sending, so
		// repeated requests are dropped while the id stays there.
		if(entity.RPC.ACK.Has(nCmdID)){ return;}
		entity.RPC.ACK.Add(nCmdID);
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append(nCmdID);
		entity.RPC.OS.Append(entity.ID);
		UInt8Serializer.Append(entity.RPC.OS, Gender);
		entity.RPC.SendMessage((int)(SessionType.Game));
	}
	public static void CreateRole( Account entity, CreateRoleProperty RoleProperty)
	{
		ushort nCmdID = (ushort)RPCMethodDefine.AcountCell_CreateRole;
		if(entity.RPC.ACK.Has(nCmdID)){ return;}
		entity.RPC.ACK.Add(nCmdID);
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append(nCmdID);
		entity.RPC.OS.Append(entity.ID);
		CreateRolePropertySerializer.Append(entity.RPC.OS, RoleProperty);
		entity.RPC.SendMessage((int)(SessionType.Game));
	}
	public static void PlayerRequestRename( Account entity, CreateRoleProperty RoleProperty)
	{
		ushort nCmdID = (ushort)RPCMethodDefine.AccountRequestReName;
		if(entity.RPC.ACK.Has(nCmdID)){ return;}
		entity.RPC.ACK.Add(nCmdID);
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append(nCmdID);
		entity.RPC.OS.Append(entity.ID);
		CreateRolePropertySerializer.Append(entity.RPC.OS, RoleProperty);
		entity.RPC.SendMessage((int)(SessionType.Game));
	}
	public static void Ping( Account entity, Int64 PingTime)
	{
		ushort nCmdID = (ushort)RPCMethodDefine.AccountPing;
		entity.RPC.ResetSendStream();
		entity.RPC.OS.Append(nCmdID);
		entity.RPC.OS.Append(entity.ID);
		Int64Serializer.Append(entity.RPC.OS, PingTime);
		entity.RPC.SendMessage((byte)(SessionType.HighPri));
	}
}
