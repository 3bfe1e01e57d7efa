/*
 * Writes a ServantEquip as EquipID, TemplateID, StarLevel and StrengthLevel, and reads them back
 * in that order. ServantEquipListSerializer uses the single-item methods for its fixed slots,
 * while the list methods here add a UInt32 count in front.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ServantEquip field by field; lists as a UInt32 count, then the items.</summary>
public static class ServantEquipSerializer
{
	public static void Append(ViOStream OS, ServantEquip value)
	{
		OS.Append(value.EquipID);
		OS.Append(value.TemplateID);
		OS.Append(value.StarLevel);
		OS.Append(value.StrengthLevel);
	}

	public static bool Read(ViIStream IS, out ServantEquip value)
	{
		value = new ServantEquip();
		if (!IS.Read(out value.EquipID)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		if (!IS.Read(out value.StarLevel)) return false;
		if (!IS.Read(out value.StrengthLevel)) return false;
		return true;
	}

	/// <summary>
	/// Assigns to the caller only after all four fields have been read, so a failed read leaves the
	/// old value in place.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref ServantEquip value) where TStream : ViIStream
	{
		ServantEquip v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ServantEquip> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ServantEquip> list)
	{
		// A count of 0 yields an empty list; null is never returned, even on failure.
		list = new List<ServantEquip>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ServantEquip v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ServantEquip> list) where TStream : ViIStream
	{
		List<ServantEquip> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
