using System;
using System.Collections.Generic;

/// <summary>
/// Writes and reads UInt16 (and lists of it: a UInt32 count, then the items) on the Vi streams.
/// Read(IS, out v) takes any stream; Read(IS, ref v) leaves v unchanged when the read fails (its
/// stream type is generic because ref and out cannot overload the same parameter types).
/// </summary>
public static class UInt16Serializer
{
	public static void Append(ViOStream OS, UInt16 value)
	{
		OS.Append(value);
	}

	public static bool Read(ViIStream IS, out UInt16 value)
	{
		return IS.Read(out value);
	}

	public static bool Read<TStream>(TStream IS, ref UInt16 value) where TStream : ViIStream
	{
		UInt16 v;
		if (!IS.Read(out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<UInt16> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i]);
	}

	public static bool Read(ViIStream IS, out List<UInt16> list)
	{
		list = new List<UInt16>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			UInt16 v;
			if (!IS.Read(out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<UInt16> list) where TStream : ViIStream
	{
		List<UInt16> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
