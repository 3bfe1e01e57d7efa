/*
 * Writes an EquipStrengthProperty as its UInt64 EquipID followed by its UInt32 StrengthLevel, and
 * reads them back in the same order. Any failed read makes the method return false at once.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads EquipStrengthProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class EquipStrengthPropertySerializer
{
	public static void Append(ViOStream OS, EquipStrengthProperty value)
	{
		OS.Append(value.EquipID);
		OS.Append(value.StrengthLevel);
	}

	public static bool Read(ViIStream IS, out EquipStrengthProperty value)
	{
		value = new EquipStrengthProperty();
		if (!IS.Read(out value.EquipID)) return false;
		if (!IS.Read(out value.StrengthLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref EquipStrengthProperty value) where TStream : ViIStream
	{
		EquipStrengthProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<EquipStrengthProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<EquipStrengthProperty> list)
	{
		// The list is created before the count is read, so even a failed read returns a non-null
		// list holding the items read so far.
		list = new List<EquipStrengthProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			EquipStrengthProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<EquipStrengthProperty> list) where TStream : ViIStream
	{
		// The ref form overwrites the caller's list only after a full success; otherwise the old
		// list stays in place.
		List<EquipStrengthProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
