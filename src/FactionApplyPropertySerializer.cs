/*
 * Converts FactionApplyProperty records and lists to and from stream data. Append writes the six
 * fields in declaration order, and Read has to consume them in that same order, so the two
 * sequences must change together. Every Read returns false at the first value the stream cannot
 * supply, and the ref overloads wrap the out overloads.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionApplyProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionApplyPropertySerializer
{
	public static void Append(ViOStream OS, FactionApplyProperty value)
	{
		OS.Append(value.ApplyTime);
		OS.Append(value.FactionID);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.VipLevel);
	}

	public static bool Read(ViIStream IS, out FactionApplyProperty value)
	{
		// The object exists before the first read, so on false the caller gets the fields read so
		// far, with the rest left at their defaults.
		value = new FactionApplyProperty();
		if (!IS.Read(out value.ApplyTime)) return false;
		if (!IS.Read(out value.FactionID)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.VipLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionApplyProperty value) where TStream : ViIStream
	{
		// Reads into a local first, so the caller's variable keeps its old value when reading
		// fails.
		FactionApplyProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionApplyProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list rather than null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionApplyProperty> list)
	{
		// On a failed item the list is returned with the items already read, alongside false.
		list = new List<FactionApplyProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionApplyProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionApplyProperty> list) where TStream : ViIStream
	{
		List<FactionApplyProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
