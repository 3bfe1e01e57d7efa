/*
 * Serializes a rank row as PlayerID, PlayerLevel, PlayerName, ReachTime and ServantID, in that
 * order and untagged, so Append and Read must stay in step. Read stops and returns false at the
 * first failed field, and the ref overloads change the caller's variable only on success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SpaceRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SpaceRankPropertySerializer
{
	public static void Append(ViOStream OS, SpaceRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ReachTime);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out SpaceRankProperty value)
	{
		value = new SpaceRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ReachTime)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref SpaceRankProperty value) where TStream : ViIStream
	{
		SpaceRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SpaceRankProperty> list)
	{
		// A null list is written as count 0 and reads back as an empty list, never null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SpaceRankProperty> list)
	{
		list = new List<SpaceRankProperty>();
		UInt32 count;
		// The count comes from the stream; the loop ends at the first item that fails, returning
		// false with the items already read left in list.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SpaceRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SpaceRankProperty> list) where TStream : ViIStream
	{
		List<SpaceRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
