/*
 * Reads must follow the exact field order that Append uses. Every Read stops at the first field
 * the stream cannot supply and returns false, so a short stream never throws here.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads OfflineStrongHoldProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class OfflineStrongHoldPropertySerializer
{
	public static void Append(ViOStream OS, OfflineStrongHoldProperty value)
	{
		OS.Append(value.ID);
		OS.Append(value.NormalRewardCount);
		OS.Append(value.PrivateRewardCount);
		OS.Append(value.RewardItemID);
	}

	public static bool Read(ViIStream IS, out OfflineStrongHoldProperty value)
	{
		value = new OfflineStrongHoldProperty();
		// On failure the out value is the new, partly filled object, not null.
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.NormalRewardCount)) return false;
		if (!IS.Read(out value.PrivateRewardCount)) return false;
		if (!IS.Read(out value.RewardItemID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref OfflineStrongHoldProperty value) where TStream : ViIStream
	{
		// Reads into a local so that the caller's ref value stays unchanged when the read fails.
		OfflineStrongHoldProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<OfflineStrongHoldProperty> list)
	{
		// A null list is written as count 0, so it reads back as an empty list rather than null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<OfflineStrongHoldProperty> list)
	{
		list = new List<OfflineStrongHoldProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			OfflineStrongHoldProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<OfflineStrongHoldProperty> list) where TStream : ViIStream
	{
		List<OfflineStrongHoldProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
