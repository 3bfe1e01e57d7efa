/*
 * Converts FactionMemberProperty records and lists to and from stream data. Append writes the ten
 * fields in declaration order, and Read consumes them in the same order, stopping with false at
 * the first value the stream cannot supply. If one order changes without the other, every later
 * field is misread.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionMemberProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionMemberPropertySerializer
{
	public static void Append(ViOStream OS, FactionMemberProperty value)
	{
		OS.Append(value.FactionID);
		OS.Append(value.FactionPositon);
		OS.Append(value.LastActicvityTime);
		OS.Append(value.LastContribution);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ShowHeroID);
		OS.Append(value.TotalContribution);
		OS.Append(value.VipLevel);
	}

	public static bool Read(ViIStream IS, out FactionMemberProperty value)
	{
		// Allocated before any read, so on false the caller still receives this object with only
		// the leading fields filled.
		value = new FactionMemberProperty();
		if (!IS.Read(out value.FactionID)) return false;
		if (!IS.Read(out value.FactionPositon)) return false;
		if (!IS.Read(out value.LastActicvityTime)) return false;
		if (!IS.Read(out value.LastContribution)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		if (!IS.Read(out value.TotalContribution)) return false;
		if (!IS.Read(out value.VipLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionMemberProperty value) where TStream : ViIStream
	{
		// Reads into a local first, so the caller's value stays unchanged when reading fails.
		FactionMemberProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionMemberProperty> list)
	{
		// Null and empty lists both write count 0, and either one reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionMemberProperty> list)
	{
		// On a failed item the list comes back holding the items already read, together with
		// false.
		list = new List<FactionMemberProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionMemberProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionMemberProperty> list) where TStream : ViIStream
	{
		List<FactionMemberProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
