using System;

/// <summary>
/// The game record entity the server keeps for the player (its saved play data). The client only
/// holds it while the server has it in view; it has no synchronised properties or client methods
/// of its own.
/// </summary>
public class GameRecord : ViSimpleEntity<object>, ViEntity, ViRPCEntity
{
	private ViRPCInvoker _RPC = new ViRPCInvoker();

	public ViRPCInvoker RPC
	{
		get { return _RPC; }
	}

	// Printed in command output; the record is named by its ID.
	public string Name
	{
		get { return "GameRecord" + ID; }
	}

	public void StartProperty(UInt16 channelMask, ViIStream IS)
	{
	}

	public void EndProperty()
	{
	}

	public void OnPropertyUpdateStart(byte channel)
	{
	}

	public void OnPropertyUpdate(byte channel, ViIStream IS)
	{
	}

	public void OnPropertyUpdateEnd(byte channel)
	{
	}
}
