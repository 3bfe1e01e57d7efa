using System;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// The TCP connection to the game server. Packets both ways are framed as a UInt32 little-endian
/// byte count followed by that many bytes. Reliable packets sent are handed to Export (the game's
/// monitor keeps them to resend after a reconnect); CachePkg holds those to resend, which
/// HandleReconnect sends again. A connection the server closed is closed here too (Connected turns
/// false).
/// </summary>
public class ViNetClient
{
	public delegate void ExportCallback(byte[] msg, PackageType packageType, bool forceAdd);

	// NoDelay: a request goes out when it is sent, not held back while an earlier one waits for its acknowledgement.
	private TcpClient _tcp = new TcpClient { NoDelay = true };
	private TcpClient _prevTcp;
	private List<byte> _received = new List<byte>();
	private Queue<byte[]> _packets = new Queue<byte[]>();
	private string _token;
	private int _sendCount;

	public ExportCallback Export;
	public Dictionary<int, byte[]> CachePkg = new Dictionary<int, byte[]>();

	public TcpClient TCP { get { return _tcp; } }

	public bool Connected { get { return _tcp != null && _tcp.Connected; } }

	public string GetToken() { return _token; }

	public void SetTokens(string token) { _token = token; }

	/// <summary>Starts a fresh socket; the old one is kept until ClosePrevConnection.</summary>
	public void NewTcpClient()
	{
		if (_prevTcp != null)
			_prevTcp.Close();
		_prevTcp = _tcp;
		_tcp = new TcpClient { NoDelay = true };
		ClearReceiver();
	}

	public void ClosePrevConnection()
	{
		if (_prevTcp != null)
		{
			_prevTcp.Close();
			_prevTcp = null;
		}
	}

	/// <summary>Starts connecting; the callback runs on the caller's thread once the connection is made or has
	/// failed (at most ConnectWait), so the caller's frame sees its outcome. Each request goes out when it is sent
	/// (no Nagle delay), so it does not wait for the acknowledgement of the one before.</summary>
	public IAsyncResult BeginConnect(string ip, int port, AsyncCallback callback, object state)
	{
		_tcp.NoDelay = true;
		IAsyncResult ar = _tcp.BeginConnect(ip, port, null, state);
		ar.AsyncWaitHandle.WaitOne(ConnectWait);
		if (callback != null)
			callback(ar);
		return ar;
	}

	public static int ConnectWait = 5000;

	public void Close()
	{
		_tcp.Close();
		ClearReceiver();
	}

	public void ClearReceiver()
	{
		_received.Clear();
		_packets.Clear();
	}

	public void ClearCnt()
	{
		_sendCount = 0;
	}

	/// <summary>Sends one packet; false when not connected or the socket fails.</summary>
	public bool Send(byte[] payload, bool reliable)
	{
		if (!Connected)
			return false;
		byte[] packet = new byte[payload.Length + 4];
		UInt32 length = (UInt32)payload.Length;
		for (int i = 0; i < 4; ++i)
			packet[i] = (byte)(length >> (8 * i));
		Array.Copy(payload, 0, packet, 4, payload.Length);
		try
		{
			_tcp.GetStream().Write(packet, 0, packet.Length);
		}
		catch (Exception e)
		{
			ViDebuger.Warning("ViNetClient.Send:", e.Message);
			return false;
		}
		++_sendCount;
		if (reliable && Export != null)
			Export(payload, PackageType.RELIABLE, false);
		return true;
	}

	public void HandleReconnect()
	{
		List<int> keys = new List<int>(CachePkg.Keys);
		keys.Sort();
		for (int i = 0; i < keys.Count; ++i)
			Send(CachePkg[keys[i]], true);
		CachePkg.Clear();
	}

	/// <summary>Reads what has arrived and returns the next whole packet's payload, if any.</summary>
	public bool Receive(out byte[] payload)
	{
		payload = null;
		try
		{
			if (Connected && _tcp.Available == 0 && _tcp.Client.Poll(0, SelectMode.SelectRead))
			{
				// Readable with nothing to read: the server closed the connection.
				_tcp.Close();
			}
			else if (Connected && _tcp.Available > 0)
			{
				byte[] buffer = new byte[_tcp.Available];
				int read = _tcp.GetStream().Read(buffer, 0, buffer.Length);
				for (int i = 0; i < read; ++i)
					_received.Add(buffer[i]);
			}
		}
		catch (Exception e)
		{
			ViDebuger.Warning("ViNetClient.Receive:", e.Message);
		}
		while (_received.Count >= 4)
		{
			int length = _received[0] | (_received[1] << 8) | (_received[2] << 16) | (_received[3] << 24);
			if (length < 0 || _received.Count < 4 + length)
				break;
			byte[] packet = _received.GetRange(4, length).ToArray();
			_received.RemoveRange(0, 4 + length);
			_packets.Enqueue(packet);
		}
		if (_packets.Count == 0)
			return false;
		payload = _packets.Dequeue();
		return true;
	}
}
