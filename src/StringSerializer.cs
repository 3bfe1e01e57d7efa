using System;
using System.Collections.Generic;

/// <summary>
/// Writes and reads string (and lists of it: a UInt32 count, then the items) on the Vi streams.
/// Read(IS, out v) takes any stream; Read(IS, ref v) leaves v unchanged when the read fails (its
/// stream type is generic because ref and out cannot overload the same parameter types).
/// </summary>
public static class StringSerializer
{
	public static void Append(ViOStream OS, string value)
	{
		OS.Append(value);
	}

	public static bool Read(ViIStream IS, out string value)
	{
		return IS.Read(out value);
	}

	public static bool Read<TStream>(TStream IS, ref string value) where TStream : ViIStream
	{
		string v;
		if (!IS.Read(out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<string> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i]);
	}

	public static bool Read(ViIStream IS, out List<string> list)
	{
		list = new List<string>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			string v;
			if (!IS.Read(out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<string> list) where TStream : ViIStream
	{
		List<string> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
