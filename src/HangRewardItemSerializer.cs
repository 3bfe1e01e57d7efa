/*
 * Serialises HangRewardItem as FailCount, the nested HangFightResultList, JinBi, WinCount, XianYu
 * and YuanBao, and lists of it as a count followed by the records. UInt32PropertySerializer writes
 * and reads the nested list at its place between FailCount and JinBi, so that encoding sits inline
 * in the record.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads HangRewardItem field by field; lists as a UInt32 count, then the items.</summary>
public static class HangRewardItemSerializer
{
	public static void Append(ViOStream OS, HangRewardItem value)
	{
		OS.Append(value.FailCount);
		UInt32PropertySerializer.Append(OS, value.HangFightResultList);
		OS.Append(value.JinBi);
		OS.Append(value.WinCount);
		OS.Append(value.XianYu);
		OS.Append(value.YuanBao);
	}

	public static bool Read(ViIStream IS, out HangRewardItem value)
	{
		value = new HangRewardItem();
		if (!IS.Read(out value.FailCount)) return false;
		// The out read replaces the empty list the constructor made; a failure here stops before
		// JinBi.
		if (!UInt32PropertySerializer.Read(IS, out value.HangFightResultList)) return false;
		if (!IS.Read(out value.JinBi)) return false;
		if (!IS.Read(out value.WinCount)) return false;
		if (!IS.Read(out value.XianYu)) return false;
		if (!IS.Read(out value.YuanBao)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref HangRewardItem value) where TStream : ViIStream
	{
		HangRewardItem v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<HangRewardItem> list)
	{
		// A null list writes count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<HangRewardItem> list)
	{
		list = new List<HangRewardItem>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			HangRewardItem v;
			// A failed record ends the read with false; earlier records stay in the out list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<HangRewardItem> list) where TStream : ViIStream
	{
		List<HangRewardItem> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
