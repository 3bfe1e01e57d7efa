using System;

/// <summary>
/// Sends an entity's requests to the server: ResetSendStream, write the request into OS, then
/// SendMessage sends OS as one packet through Net (ViRPCExecerManager.Start sets it). ACK holds
/// the requests still waiting for their answer.
/// </summary>
public class ViRPCInvoker
{
	public static ViNet Net;

	private ViOStream _OS = new ViOStream();
	private ViEntityACK _ACK = new ViEntityACK();

	public ViOStream OS { get { return _OS; } }

	public ViEntityACK ACK { get { return _ACK; } }

	public void ResetSendStream()
	{
		_OS.Reset();
	}

	public void SendMessage()
	{
		SendMessage(ViRPCSendType.Reliable);
	}

	/// <summary>Sends on the given channel or session number (0 = reliable).</summary>
	public void SendMessage(int channel)
	{
		SendMessage(channel == (int)ViRPCSendType.Unreliable ? ViRPCSendType.Unreliable : ViRPCSendType.Reliable);
	}

	/// <summary>The session number as a byte (the account calls pass (byte)SessionType).</summary>
	public void SendMessage(byte channel)
	{
		SendMessage((int)channel);
	}

	public void SendMessage(ViRPCSendType sendType)
	{
		if (Net == null || !Net.Client.Connected)
		{
			ViDebuger.Warning("ViRPCInvoker.SendMessage: not connected,", _OS.Length, "bytes dropped");
			return;
		}
		Net.Client.Send(_OS.ToArray(), sendType == ViRPCSendType.Reliable);
	}
}
