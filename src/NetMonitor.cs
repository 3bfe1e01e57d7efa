using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Watches the connection to the game server: keeps the messages sent since the last
/// acknowledgement (so the reliable ones can be sent again after a reconnect), notes when the
/// connection drops, and pings the server at a fixed interval once started.
/// </summary>
public class NetMonitor
{
	public class MsgData
	{
		public byte[] msg;
		public PackageType packageType;
	}

	// Seconds between two pings.
	const float PingInterval = 10.0f;

	Dictionary<int, MsgData> _dataList = new Dictionary<int, MsgData>();
	int _nextKey = 0;
	bool _pinging = false;
	float _lastPingTime = 0.0f;

	public bool IsConnected = true;
	// While paused nothing is recorded or sent (for example while the reconnect window is up).
	public bool Pause = false;
	// The last server time known when the connection was seen to drop.
	public ulong disconnectServerTime = 0;
	// Set while the result of a battle space is asked for, so a reconnect asks for it again.
	public bool RequestBattleSpaceResult = false;

	public Dictionary<int, MsgData> DataList
	{
		get { return _dataList; }
	}

	// A message is kept unless monitoring is paused; forceAdd keeps it even then.
	public void AddMsg(byte[] msg, PackageType packageType, bool forceAdd)
	{
		if (Pause && !forceAdd)
		{
			return;
		}
		MsgData data = new MsgData();
		data.msg = msg;
		data.packageType = packageType;
		_dataList[_nextKey++] = data;
	}

	public void ClearDataList()
	{
		_dataList.Clear();
	}

	public void StartPing()
	{
		_pinging = true;
		_lastPingTime = Time.realtimeSinceStartup;
	}

	public void Update()
	{
		if (Pause)
		{
			return;
		}
		GameApplication app = GameApplication.Instance;
		if (app == null || app.Net == null || app.Net.TCP == null)
		{
			return;
		}
		bool connected = app.Net.TCP.Connected;
		if (IsConnected && !connected)
		{
			IsConnected = false;
			disconnectServerTime = ViTimerInstance.LastAsyncServerTime;
		}
		if (!_pinging || !IsConnected || Account.Instance == null)
		{
			return;
		}
		float now = Time.realtimeSinceStartup;
		if (now - _lastPingTime >= PingInterval)
		{
			_lastPingTime = now;
			AccountCellInvoker.Ping(Account.Instance, DateTime.Now.Ticks);
		}
	}
}
