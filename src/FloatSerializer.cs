using System;
using System.Collections.Generic;

/// <summary>
/// Writes and reads float (and lists of it: a UInt32 count, then the items) on the Vi streams.
/// Read(IS, out v) takes any stream; Read(IS, ref v) leaves v unchanged when the read fails (its
/// stream type is generic because ref and out cannot overload the same parameter types).
/// </summary>
public static class FloatSerializer
{
	public static void Append(ViOStream OS, float value)
	{
		OS.Append(value);
	}

	public static bool Read(ViIStream IS, out float value)
	{
		return IS.Read(out value);
	}

	public static bool Read<TStream>(TStream IS, ref float value) where TStream : ViIStream
	{
		float v;
		if (!IS.Read(out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<float> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(list[i]);
	}

	public static bool Read(ViIStream IS, out List<float> list)
	{
		list = new List<float>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			float v;
			if (!IS.Read(out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<float> list) where TStream : ViIStream
	{
		List<float> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
