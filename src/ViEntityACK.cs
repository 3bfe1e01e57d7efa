using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The requests of an entity still waiting for the server's answer, by command ID: a request is
/// not sent again while its ID is here. An ID stays for WaitSeconds at most (the player's clock) (the server's answer
/// may not name the request), or until Remove or Clear. ExtanelHandler is the game's network
/// monitor.
/// </summary>
public class ViEntityACK
{
	public static object ExtanelHandler;
	public static double WaitSeconds = 3.0;

	private Dictionary<UInt16, float> _waiting = new Dictionary<UInt16, float>();

	public bool Has(UInt16 cmdID)
	{
		float time;
		if (!_waiting.TryGetValue(cmdID, out time))
			return false;
		if (Time.realtimeSinceStartup - time < WaitSeconds)
			return true;
		_waiting.Remove(cmdID);
		return false;
	}

	public void Add(UInt16 cmdID) { _waiting[cmdID] = Time.realtimeSinceStartup; }

	public void Remove(UInt16 cmdID) { _waiting.Remove(cmdID); }

	public void Clear() { _waiting.Clear(); }
}
