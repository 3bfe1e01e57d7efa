/*
 * Each method joins its arguments with spaces and sends the text to the Unity console at the
 * matching level, then to its callback when one is set; Info has no callback. LogLevel is only
 * stored here, and none of these methods reads it.
 */
using System;
using System.Text;

/// <summary>
/// The framework's log: LogLevel chooses how much the Vi code reports; every line goes to
/// UnityEngine.Debug and to the matching callback when one is set.
/// </summary>
public static class ViDebuger
{
	public delegate void LogCallback(string message);

	public static ViLogLevel LogLevel = ViLogLevel.LL_Log;
	public static LogCallback ErrorCallback;
	public static LogCallback WarningCallback;
	public static LogCallback CritOKCallback;
	public static LogCallback NoteCallback;

	public static void Info(params object[] values)
	{
		string message = _Join(values);
		UnityEngine.Debug.Log(message);
	}

	public static void Note(params object[] values)
	{
		string message = _Join(values);
		UnityEngine.Debug.Log(message);
		if (NoteCallback != null)
			NoteCallback(message);
	}

	public static void Warning(params object[] values)
	{
		string message = _Join(values);
		UnityEngine.Debug.LogWarning(message);
		if (WarningCallback != null)
			WarningCallback(message);
	}

	public static void Error(params object[] values)
	{
		string message = _Join(values);
		UnityEngine.Debug.LogError(message);
		if (ErrorCallback != null)
			ErrorCallback(message);
	}

	public static void CritOK(params object[] values)
	{
		string message = _Join(values);
		// CritOK logs at normal level but has its own callback.
		UnityEngine.Debug.Log(message);
		if (CritOKCallback != null)
			CritOKCallback(message);
	}

	/// <summary>
	/// For example, ("hp", 5, true) joins to "hp 5 True". A null array gives an empty string, and a
	/// null element adds nothing but its separating space.
	/// </summary>
	private static string _Join(object[] values)
	{
		StringBuilder builder = new StringBuilder();
		if (values != null)
		{
			for (int i = 0; i < values.Length; ++i)
			{
				if (i > 0)
					builder.Append(' ');
				builder.Append(values[i]);
			}
		}
		return builder.ToString();
	}
}
