/*
 * Binary serializer for ActivityBattleResult. It writes two Int32 fields, then the drop list in
 * BattleDropPropertySerializer's count-then-items form, then FightResult. Read follows the same
 * order and stops at the first failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ActivityBattleResult field by field; lists as a UInt32 count, then the items.</summary>
public static class ActivityBattleResultSerializer
{
	public static void Append(ViOStream OS, ActivityBattleResult value)
	{
		OS.Append(value.ComplateCount);
		OS.Append(value.AddTeamExp);
		// The list is written mid-record, so its count and items sit between AddTeamExp and
		// FightResult in the stream.
		BattleDropPropertySerializer.Append(OS, value.BattleDropItemList);
		OS.Append(value.FightResult);
	}

	public static bool Read(ViIStream IS, out ActivityBattleResult value)
	{
		// A failed read returns false with a partly filled instance already assigned.
		value = new ActivityBattleResult();
		if (!IS.Read(out value.ComplateCount)) return false;
		if (!IS.Read(out value.AddTeamExp)) return false;
		if (!BattleDropPropertySerializer.Read(IS, out value.BattleDropItemList)) return false;
		if (!IS.Read(out value.FightResult)) return false;
		return true;
	}

	/// <summary>
	/// Replaces the caller's value only on success.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref ActivityBattleResult value) where TStream : ViIStream
	{
		ActivityBattleResult v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ActivityBattleResult> list)
	{
		// A null list writes count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ActivityBattleResult> list)
	{
		// Returns false with the items read so far when an item fails.
		list = new List<ActivityBattleResult>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ActivityBattleResult v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ActivityBattleResult> list) where TStream : ViIStream
	{
		List<ActivityBattleResult> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
