/*
 * Writes a RoundFightRankProperty as PlayerID, PlayerLevel, PlayerName, PlayerRoundScore and
 * ServantID, and reads them back in that same order, so the two sets of calls must change
 * together. Lists are a UInt32 count followed by each entry, handled by the single-entry methods.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RoundFightRankProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class RoundFightRankPropertySerializer
{
	public static void Append(ViOStream OS, RoundFightRankProperty value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.PlayerRoundScore);
		OS.Append(value.ServantID);
	}

	public static bool Read(ViIStream IS, out RoundFightRankProperty value)
	{
		// Every read makes a new object, so results never share state with earlier reads. On
		// failure, value still holds the partly read object.
		value = new RoundFightRankProperty();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.PlayerRoundScore)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref RoundFightRankProperty value) where TStream : ViIStream
	{
		RoundFightRankProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RoundFightRankProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RoundFightRankProperty> list)
	{
		list = new List<RoundFightRankProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RoundFightRankProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	/// <summary>
	/// Reading into a temporary leaves the caller's list untouched unless every entry reads.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref List<RoundFightRankProperty> list) where TStream : ViIStream
	{
		List<RoundFightRankProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
