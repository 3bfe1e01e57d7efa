using System;
using System.Collections.Generic;

/// <summary>
/// Writes and reads byte (and lists of it: a UInt32 count, then the items) on the Vi streams.
/// Read(IS, out v) takes any stream; Read(IS, ref v) leaves v unchanged when the read fails (its
/// stream type is generic because ref and out cannot overload the same parameter types).
/// </summary>
public static class UInt8Serializer
{
	public static void Append(ViOStream OS, byte value)
	{
		OS.Append(value);
	}

	public static bool Read(ViIStream IS, out byte value)
	{
		return IS.Read(out value);
	}

	public static bool Read<TStream>(TStream IS, ref byte value) where TStream : ViIStream
	{
		byte v;
		if (!IS.Read(out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<byte> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i]);
	}

	public static bool Read(ViIStream IS, out List<byte> list)
	{
		list = new List<byte>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			byte v;
			if (!IS.Read(out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<byte> list) where TStream : ViIStream
	{
		List<byte> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
