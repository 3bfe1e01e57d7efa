/*
 * Serialises CreateRoleProperty as its single RoleName string. The list methods add a UInt32 count
 * before the records, and every Read returns false when the stream runs out.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads CreateRoleProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class CreateRolePropertySerializer
{
	public static void Append(ViOStream OS, CreateRoleProperty value)
	{
		OS.Append(value.RoleName);
	}

	public static bool Read(ViIStream IS, out CreateRoleProperty value)
	{
		// Made before reading, so value is non-null even when the read fails.
		value = new CreateRoleProperty();
		if (!IS.Read(out value.RoleName)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref CreateRoleProperty value) where TStream : ViIStream
	{
		CreateRoleProperty v;
		if (!Read(IS, out v))
			return false;
		// The caller's value is replaced only on success.
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<CreateRoleProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// The count comes first so Read knows how many roles follow; a null list is written as 0.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<CreateRoleProperty> list)
	{
		list = new List<CreateRoleProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			CreateRoleProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<CreateRoleProperty> list) where TStream : ViIStream
	{
		List<CreateRoleProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
