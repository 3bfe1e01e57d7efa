/*
 * Writes a RoundFightTargetMessage as seven fields in alphabetical order, from PlayerLevel to
 * WeekWinCount, and reads them back in that order; a change to one side must be made to the other.
 * Lists carry a UInt32 count before their items, and every list item reuses the single-message
 * methods.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RoundFightTargetMessage field by field; lists as a UInt32 count, then the items.</summary>
public static class RoundFightTargetMessageSerializer
{
	public static void Append(ViOStream OS, RoundFightTargetMessage value)
	{
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.RoundFightRank);
		OS.Append(value.RoundFightScore);
		OS.Append(value.ServantID);
		OS.Append(value.WeekFailCount);
		OS.Append(value.WeekWinCount);
	}

	public static bool Read(ViIStream IS, out RoundFightTargetMessage value)
	{
		value = new RoundFightTargetMessage();
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.RoundFightRank)) return false;
		if (!IS.Read(out value.RoundFightScore)) return false;
		if (!IS.Read(out value.ServantID)) return false;
		if (!IS.Read(out value.WeekFailCount)) return false;
		// WeekFailCount comes before WeekWinCount, matching Append. Swapping them on only one side
		// would silently exchange the two numbers.
		if (!IS.Read(out value.WeekWinCount)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref RoundFightTargetMessage value) where TStream : ViIStream
	{
		RoundFightTargetMessage v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RoundFightTargetMessage> list)
	{
		// Null and empty lists both write a count of 0 and read back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RoundFightTargetMessage> list)
	{
		list = new List<RoundFightTargetMessage>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RoundFightTargetMessage v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RoundFightTargetMessage> list) where TStream : ViIStream
	{
		List<RoundFightTargetMessage> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
