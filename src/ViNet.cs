using System;
using System.Net.Sockets;

/// <summary>
/// The game's network: OS collects a message, Update sends it as one packet (see ViNetClient for
/// the framing), GetIStream gives the next received message: its UInt16 function ID and a stream
/// over the rest.
/// </summary>
public class ViNet
{
	private ViNetClient _client = new ViNetClient();
	private ViOStream _OS = new ViOStream();

	public ViNetClient Client { get { return _client; } }

	public TcpClient TCP { get { return _client.TCP; } }

	public ViOStream OS { get { return _OS; } }

	public string GetToken() { return _client.GetToken(); }

	public void SetTokens(string token) { _client.SetTokens(token); }

	public IAsyncResult BeginConnect(string ip, int port, AsyncCallback callback, object state)
	{
		return _client.BeginConnect(ip, port, callback, state);
	}

	/// <summary>Sends what OS holds as one packet, then empties OS.</summary>
	public void Update()
	{
		if (_OS.Length == 0)
			return;
		_client.Send(_OS.ToArray(), true);
		_OS.Reset();
	}

	public bool GetIStream(out UInt16 funcID, out ViIStream IS)
	{
		funcID = 0;
		IS = null;
		byte[] payload;
		if (!_client.Receive(out payload))
			return false;
		IS = new ViIStream();
		IS.Init(payload, 0, payload.Length);
		return IS.Read(out funcID);
	}
}
