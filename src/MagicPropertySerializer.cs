/*
 * Serializes MagicProperty as MagicID, MagicStar, MagicUpgrade in that order, and Read takes them
 * back in the same sequence. Read returns false at the first missing field. Lists are a UInt32
 * count followed by each item. The ref overloads update the caller only on success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads MagicProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class MagicPropertySerializer
{
	public static void Append(ViOStream OS, MagicProperty value)
	{
		OS.Append(value.MagicID);
		OS.Append(value.MagicStar);
		OS.Append(value.MagicUpgrade);
	}

	public static bool Read(ViIStream IS, out MagicProperty value)
	{
		value = new MagicProperty();
		if (!IS.Read(out value.MagicID)) return false;
		if (!IS.Read(out value.MagicStar)) return false;
		if (!IS.Read(out value.MagicUpgrade)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref MagicProperty value) where TStream : ViIStream
	{
		MagicProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<MagicProperty> list)
	{
		// Null is written the same as an empty list, as count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<MagicProperty> list)
	{
		list = new List<MagicProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			MagicProperty v;
			// On failure, returns false with the already-decoded entries left in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<MagicProperty> list) where TStream : ViIStream
	{
		List<MagicProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
