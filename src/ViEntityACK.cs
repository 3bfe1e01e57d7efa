using System;
using System.Collections.Generic;

/// <summary>
/// The requests of an entity still waiting for the server's answer, by command ID: a request is
/// not sent again while its ID is here. An ID stays for WaitSeconds at most (the server's answer
/// may not name the request), or until Remove or Clear. ExtanelHandler is the game's network
/// monitor.
/// </summary>
public class ViEntityACK
{
	public static object ExtanelHandler;
	public static double WaitSeconds = 3.0;

	private Dictionary<UInt16, DateTime> _waiting = new Dictionary<UInt16, DateTime>();

	public bool Has(UInt16 cmdID)
	{
		DateTime time;
		if (!_waiting.TryGetValue(cmdID, out time))
			return false;
		if ((DateTime.Now - time).TotalSeconds < WaitSeconds)
			return true;
		_waiting.Remove(cmdID);
		return false;
	}

	public void Add(UInt16 cmdID) { _waiting[cmdID] = DateTime.Now; }

	public void Remove(UInt16 cmdID) { _waiting.Remove(cmdID); }

	public void Clear() { _waiting.Clear(); }
}
