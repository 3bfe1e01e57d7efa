/*
 * Encodes a rank row as PlayerID, PlayerName and Score, untagged and in that order, so Append and
 * Read must stay aligned. Read returns false at the first failed field with a partly filled
 * object. The ref overloads assign only on success, keeping the caller's value otherwise.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads TurntableRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class TurntableRankPropertySerializer
{
	public static void Append(ViOStream OS, TurntableRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerName);
		OS.Append(value.Score);
	}

	public static bool Read(ViIStream IS, out TurntableRankProperty value)
	{
		value = new TurntableRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.Score)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref TurntableRankProperty value) where TStream : ViIStream
	{
		TurntableRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<TurntableRankProperty> list)
	{
		// A null list writes count 0 and reads back as an empty list, not null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<TurntableRankProperty> list)
	{
		list = new List<TurntableRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		// Stops at the first failing item, returning false with the items read so far.
		for (UInt32 i = 0; i < count; ++i)
		{
			TurntableRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<TurntableRankProperty> list) where TStream : ViIStream
	{
		List<TurntableRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
