/*
 * Converts FactionSpaceProperty records and lists to and from stream data. Append writes the seven
 * fields in declaration order, and Read takes them back in that same order, returning false at the
 * first value the stream cannot supply. FactionSpacePropertyListSerializer calls the single-record
 * pair three times in a row.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionSpaceProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionSpacePropertySerializer
{
	public static void Append(ViOStream OS, FactionSpaceProperty value)
	{
		OS.Append(value.EnterPlayerName);
		OS.Append(value.EnterPlayerID);
		OS.Append(value.EndFightTime);
		OS.Append(value.LastHitName);
		OS.Append(value.NowComplete);
		OS.Append(value.SpaceID);
		OS.Append(value.TotalValue);
	}

	public static bool Read(ViIStream IS, out FactionSpaceProperty value)
	{
		// Allocated before reading, so on false the caller gets the leading fields set and the
		// rest at their defaults.
		value = new FactionSpaceProperty();
		if (!IS.Read(out value.EnterPlayerName)) return false;
		if (!IS.Read(out value.EnterPlayerID)) return false;
		if (!IS.Read(out value.EndFightTime)) return false;
		if (!IS.Read(out value.LastHitName)) return false;
		if (!IS.Read(out value.NowComplete)) return false;
		if (!IS.Read(out value.SpaceID)) return false;
		if (!IS.Read(out value.TotalValue)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionSpaceProperty value) where TStream : ViIStream
	{
		// Reads into a local, so the caller's value is replaced only on success.
		FactionSpaceProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionSpaceProperty> list)
	{
		// A null list writes count 0, so it reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionSpaceProperty> list)
	{
		// The loop runs as many times as the stored count; if the data runs out first, false comes
		// back with the items read so far.
		list = new List<FactionSpaceProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionSpaceProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionSpaceProperty> list) where TStream : ViIStream
	{
		List<FactionSpaceProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
