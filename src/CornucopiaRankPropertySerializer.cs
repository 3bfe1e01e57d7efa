/*
 * Serialises CornucopiaRankProperty with the score first and VipLevel last; PlayerName is its only
 * string. Read walks the fields in the same order and returns false as soon as one is missing, and
 * the list methods wrap this in a UInt32 count.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads CornucopiaRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class CornucopiaRankPropertySerializer
{
	public static void Append(ViOStream OS, CornucopiaRankProperty value)
	{
		OS.Append(value.CornucopiaScore);
		OS.Append(value.FightPower);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ShowHeroID);
		OS.Append(value.VipLevel);
	}

	public static bool Read(ViIStream IS, out CornucopiaRankProperty value)
	{
		// Allocated before the first read, so a failure partway through leaves the earlier fields
		// set and the later ones at their defaults.
		value = new CornucopiaRankProperty();
		if (!IS.Read(out value.CornucopiaScore)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		if (!IS.Read(out value.VipLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref CornucopiaRankProperty value) where TStream : ViIStream
	{
		CornucopiaRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<CornucopiaRankProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// The Int32 count is cast to UInt32, and a null list becomes 0.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<CornucopiaRankProperty> list)
	{
		list = new List<CornucopiaRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			CornucopiaRankProperty v;
			// One short item fails the whole list; entries read before it remain in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<CornucopiaRankProperty> list) where TStream : ViIStream
	{
		List<CornucopiaRankProperty> v;
		// Reads into a local first, so a failed read leaves the caller's list as it was.
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
