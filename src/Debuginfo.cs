using UnityEngine;

/// <summary>
/// Debug messages of the level logic, written to the log.
/// </summary>
public static class Debuginfo
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
