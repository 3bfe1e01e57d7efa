/*
 * Each value is a single Int32. A list is read back item by item until the stored count is met or
 * the stream runs short, and each Read returns false at the first missing value.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads PlantProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class PlantPropertySerializer
{
	public static void Append(ViOStream OS, PlantProperty value)
	{
		OS.Append(value.PropertyValue);
	}

	public static bool Read(ViIStream IS, out PlantProperty value)
	{
		value = new PlantProperty();
		if (!IS.Read(out value.PropertyValue)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref PlantProperty value) where TStream : ViIStream
	{
		PlantProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<PlantProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<PlantProperty> list)
	{
		// The list is created before the count is read, so a failed read still leaves a non-null
		// list holding the items read so far.
		list = new List<PlantProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			PlantProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<PlantProperty> list) where TStream : ViIStream
	{
		List<PlantProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
