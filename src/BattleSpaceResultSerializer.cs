/*
 * Gives a binary round trip for BattleSpaceResult. The completed-condition list comes first, as
 * UInt32PropertySerializer's own count-then-items block, followed by the bytes, the id and the
 * five strings in a fixed order. Read must mirror Append exactly, and it returns false at the
 * first field the stream cannot supply, leaving the result partly filled. The ref overloads assign
 * only on full success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads BattleSpaceResult field by field; lists as a UInt32 count, then the items.</summary>
public static class BattleSpaceResultSerializer
{
	public static void Append(ViOStream OS, BattleSpaceResult value)
	{
		// A null condition list is written as count 0, so it reads back as an empty list.
		UInt32PropertySerializer.Append(OS, value.CompleteConditonList);
		OS.Append(value.IsFightWin);
		OS.Append(value.SpaceID);
		OS.Append(value.StarValue);
		// Strings use ViOStream's own string encoding, and Read pairs each with the matching
		// ViIStream read.
		OS.Append(value.parameter1);
		OS.Append(value.parameter2);
		OS.Append(value.parameter3);
		OS.Append(value.parameter4);
		OS.Append(value.parameter5);
	}

	public static bool Read(ViIStream IS, out BattleSpaceResult value)
	{
		value = new BattleSpaceResult();
		// Reading the nested list replaces the list the constructor created.
		if (!UInt32PropertySerializer.Read(IS, out value.CompleteConditonList)) return false;
		if (!IS.Read(out value.IsFightWin)) return false;
		if (!IS.Read(out value.SpaceID)) return false;
		if (!IS.Read(out value.StarValue)) return false;
		if (!IS.Read(out value.parameter1)) return false;
		if (!IS.Read(out value.parameter2)) return false;
		if (!IS.Read(out value.parameter3)) return false;
		if (!IS.Read(out value.parameter4)) return false;
		if (!IS.Read(out value.parameter5)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref BattleSpaceResult value) where TStream : ViIStream
	{
		BattleSpaceResult v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<BattleSpaceResult> list)
	{
		// A null outer list is written as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<BattleSpaceResult> list)
	{
		list = new List<BattleSpaceResult>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			BattleSpaceResult v;
			// On a failed item the out list keeps the results already read.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<BattleSpaceResult> list) where TStream : ViIStream
	{
		List<BattleSpaceResult> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
