/*
 * Converts SingleFightRankProperty records and lists of them to a ViOStream and back from a
 * ViIStream. Read must take the fields in exactly the order Append writes them, or every later
 * field is misread.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SingleFightRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SingleFightRankPropertySerializer
{
	public static void Append(ViOStream OS, SingleFightRankProperty value)
	{
		OS.Append(value.HeroFightPower);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.TopFightHeroID);
		OS.Append(value.TopHeroStar);
	}

	/// <summary>
	/// Returns false at the first field that fails to read. The out value is then a partly filled
	/// object, not null.
	/// </summary>
	public static bool Read(ViIStream IS, out SingleFightRankProperty value)
	{
		value = new SingleFightRankProperty();
		if (!IS.Read(out value.HeroFightPower)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.TopFightHeroID)) return false;
		if (!IS.Read(out value.TopHeroStar)) return false;
		return true;
	}

	/// <summary>
	/// Assigns value only after a full read succeeds, so on failure the caller's value is left
	/// unchanged.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref SingleFightRankProperty value) where TStream : ViIStream
	{
		SingleFightRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SingleFightRankProperty> list)
	{
		// A null list writes a count of 0, which Read turns back into an empty list rather than
		// null.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	/// <summary>
	/// If an item fails to read, list keeps the items read so far and the method returns false.
	/// </summary>
	public static bool Read(ViIStream IS, out List<SingleFightRankProperty> list)
	{
		list = new List<SingleFightRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SingleFightRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SingleFightRankProperty> list) where TStream : ViIStream
	{
		List<SingleFightRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
