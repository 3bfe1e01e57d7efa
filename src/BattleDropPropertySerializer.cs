/*
 * Gives a binary round trip for BattleDropProperty, in the same field order for writing and
 * reading. ItemKind travels as an Int32 and is cast back to GameItemType, so any number read
 * becomes a GameItemType, named or not. The ref overloads assign only when the whole read
 * succeeds.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads BattleDropProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class BattleDropPropertySerializer
{
	public static void Append(ViOStream OS, BattleDropProperty value)
	{
		OS.Append(value.ItemCount);
		OS.Append(value.ItemID);
		// The enum goes out as its underlying number, so renumbering GameItemType changes what old
		// data means.
		OS.Append((Int32)value.ItemKind);
		OS.Append(value.ItemNumber);
		OS.Append(value.ItemTmplID);
		OS.Append(value.ItemType);
	}

	public static bool Read(ViIStream IS, out BattleDropProperty value)
	{
		value = new BattleDropProperty();
		if (!IS.Read(out value.ItemCount)) return false;
		if (!IS.Read(out value.ItemID)) return false;
		Int32 itemKind;
		// Read into an Int32 first, because an out argument cannot target the enum field through
		// the stream's integer overload.
		if (!IS.Read(out itemKind)) return false;
		value.ItemKind = (GameItemType)itemKind;
		if (!IS.Read(out value.ItemNumber)) return false;
		if (!IS.Read(out value.ItemTmplID)) return false;
		if (!IS.Read(out value.ItemType)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref BattleDropProperty value) where TStream : ViIStream
	{
		BattleDropProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<BattleDropProperty> list)
	{
		// A null list is written as count 0 and reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<BattleDropProperty> list)
	{
		list = new List<BattleDropProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			BattleDropProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	/// <summary>
	/// On failure list keeps its previous contents.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref List<BattleDropProperty> list) where TStream : ViIStream
	{
		List<BattleDropProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
