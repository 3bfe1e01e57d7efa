using System;
using System.Collections.Generic;

/// <summary>
/// The requests of an entity still waiting for the server's answer, by command ID: a request is
/// not sent again while its ID is here. ExtanelHandler is the game's network monitor.
/// </summary>
public class ViEntityACK
{
	public static object ExtanelHandler;

	private HashSet<UInt16> _waiting = new HashSet<UInt16>();

	public bool Has(UInt16 cmdID) { return _waiting.Contains(cmdID); }

	public void Add(UInt16 cmdID) { _waiting.Add(cmdID); }

	public void Remove(UInt16 cmdID) { _waiting.Remove(cmdID); }

	public void Clear() { _waiting.Clear(); }
}
