/*
 * Serializer for MentalStrengthProperty, which has no fields. Single-item Append writes nothing,
 * and Read always returns true with a new object without touching the stream. Only the list
 * overloads move bytes, and those bytes are the UInt32 count.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads MentalStrengthProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class MentalStrengthPropertySerializer
{
	public static void Append(ViOStream OS, MentalStrengthProperty value)
	{

	}

	public static bool Read(ViIStream IS, out MentalStrengthProperty value)
	{
		value = new MentalStrengthProperty();

		return true;
	}

	public static bool Read<TStream>(TStream IS, ref MentalStrengthProperty value) where TStream : ViIStream
	{
		MentalStrengthProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<MentalStrengthProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		// A list of any length writes just its count, for example 2 for two items; a null list
		// writes 0.
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<MentalStrengthProperty> list)
	{
		list = new List<MentalStrengthProperty>();
		UInt32 count;
		// Reading consumes only the count and then makes that many new empty objects; a count of 3
		// gives three instances.
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			MentalStrengthProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<MentalStrengthProperty> list) where TStream : ViIStream
	{
		List<MentalStrengthProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
