using System;
using System.Collections.Generic;

/// <summary>
/// Writes and reads Int64 (and lists of it: a UInt32 count, then the items) on the Vi streams.
/// Read(IS, out v) takes any stream; Read(IS, ref v) leaves v unchanged when the read fails (its
/// stream type is generic because ref and out cannot overload the same parameter types).
/// </summary>
public static class Int64Serializer
{
	public static void Append(ViOStream OS, Int64 value)
	{
		OS.Append(value);
	}

	public static bool Read(ViIStream IS, out Int64 value)
	{
		return IS.Read(out value);
	}

	public static bool Read<TStream>(TStream IS, ref Int64 value) where TStream : ViIStream
	{
		Int64 v;
		if (!IS.Read(out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<Int64> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i]);
	}

	public static bool Read(ViIStream IS, out List<Int64> list)
	{
		list = new List<Int64>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			Int64 v;
			if (!IS.Read(out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<Int64> list) where TStream : ViIStream
	{
		List<Int64> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
