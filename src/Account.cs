using System;
using UnityEngine;

/// <summary>
/// The account entity the server creates after login, before a player exists. It carries the
/// role creation requests (through AccountCellInvoker) and their replies, and the ping replies.
/// Only one is alive at a time: Instance, set when its properties start and cleared when they end.
/// </summary>
public class Account : ViSimpleEntity<object>, ViEntity, ViRPCEntity
{
	static Account _instance;
	private ViRPCInvoker _RPC = new ViRPCInvoker();

	public static Account Instance
	{
		get { return _instance; }
	}

	public ViRPCInvoker RPC
	{
		get { return _RPC; }
	}

	// The name the account logged in with.
	public string Name
	{
		get { return GameApplication.Instance != null ? GameApplication.Instance.AccountName : string.Empty; }
	}

	public void StartProperty(UInt16 channelMask, ViIStream IS)
	{
		_instance = this;
	}

	public void EndProperty()
	{
		if (object.ReferenceEquals(_instance, this))
		{
			_instance = null;
		}
	}

	// The account has no synchronised properties of its own.
	public void OnPropertyUpdateStart(byte channel)
	{
	}

	public void OnPropertyUpdate(byte channel, ViIStream IS)
	{
	}

	public void OnPropertyUpdateEnd(byte channel)
	{
	}

	/// <summary>
	/// Asks the server to create the role with this name. The job is chosen on the creation screen;
	/// the request carries the name only.
	/// </summary>
	public void CreateRole(string roleName, int job)
	{
		CreateRoleProperty property = new CreateRoleProperty();
		property.RoleName = roleName;
		GameApplication.Instance.IsCreateRole = true;
		AccountCellInvoker.CreateRole(this, property);
	}

	// The account has no role yet: the naming window is shown.
	public void OnCreateStart()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME);
	}

	public void OnRandomName(string name)
	{
		AllWndInstance.Instance.CreateRoleNameWnd.SetRandName(name);
	}

	// 0 is success; any other result means the role was not created and the name can be tried again.
	public void OnCreateResult(byte result)
	{
		RPC.ACK.Clear();
		if (result != 0)
		{
			GameApplication.Instance.IsCreateRole = false;
			Debug.Log("Account.OnCreateResult: role not created, result " + result);
		}
	}

	public void OnCreateNameSuccess()
	{
		cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME);
	}

	public void OnSpaceUpdateStart(uint spaceEID, ViVector3 pos, float yaw)
	{
		Debug.Log("Account.OnSpaceUpdateStart: space " + spaceEID);
	}

	public void OnRobotDBDataLoadSuccess()
	{
		Debug.Log("Account.OnRobotDBDataLoadSuccess");
	}

	// The server's answer to AccountCellInvoker.Ping: the time the ping was sent and the server time.
	public void OnPing(Int64 pingStartTime, Int64 serverTime)
	{
		if (LocalPlayerControler.Instance != null)
		{
			LocalPlayerControler.Instance.OnPing(pingStartTime, serverTime);
		}
	}

	public void OnReconnectSuccess()
	{
		RPC.ACK.Clear();
	}
}
