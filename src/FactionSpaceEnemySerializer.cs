/*
 * Converts FactionSpaceEnemy values and lists to and from stream data as two fields, TriggerID
 * then LeftHP, which are read back in that same order. Each Read stops with false at the first
 * value the stream cannot supply, and the ref overloads leave the caller's variable unchanged on
 * failure.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads FactionSpaceEnemy field by field; lists as a UInt32 count, then the items.</summary>
public static class FactionSpaceEnemySerializer
{
	public static void Append(ViOStream OS, FactionSpaceEnemy value)
	{
		OS.Append(value.TriggerID);
		OS.Append(value.LeftHP);
	}

	public static bool Read(ViIStream IS, out FactionSpaceEnemy value)
	{
		value = new FactionSpaceEnemy();
		if (!IS.Read(out value.TriggerID)) return false;
		if (!IS.Read(out value.LeftHP)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref FactionSpaceEnemy value) where TStream : ViIStream
	{
		FactionSpaceEnemy v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<FactionSpaceEnemy> list)
	{
		// A null list is sent as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<FactionSpaceEnemy> list)
	{
		// On a failed item, false is returned with the earlier items already in the list.
		list = new List<FactionSpaceEnemy>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			FactionSpaceEnemy v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<FactionSpaceEnemy> list) where TStream : ViIStream
	{
		List<FactionSpaceEnemy> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
