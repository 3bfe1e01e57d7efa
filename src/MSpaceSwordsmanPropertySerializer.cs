/*
 * Serializes MSpaceSwordsmanProperty in the fixed order Star, Rank, ID, Level, Pos, TemplateID.
 * Pos goes through ViVector3Serializer. Append and Read must keep this order, and Read returns
 * false at the first field it cannot take. Lists are a UInt32 count followed by the items. The ref
 * overloads only assign after success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads MSpaceSwordsmanProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class MSpaceSwordsmanPropertySerializer
{
	public static void Append(ViOStream OS, MSpaceSwordsmanProperty value)
	{
		OS.Append(value.Star);
		OS.Append(value.Rank);
		OS.Append(value.ID);
		OS.Append(value.Level);
		// Pos sits between Level and TemplateID, so both Append and Read must place the vector at
		// this position.
		ViVector3Serializer.Append(OS, value.Pos);
		OS.Append(value.TemplateID);
	}

	public static bool Read(ViIStream IS, out MSpaceSwordsmanProperty value)
	{
		value = new MSpaceSwordsmanProperty();
		if (!IS.Read(out value.Star)) return false;
		if (!IS.Read(out value.Rank)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.Level)) return false;
		if (!ViVector3Serializer.Read(IS, out value.Pos)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref MSpaceSwordsmanProperty value) where TStream : ViIStream
	{
		MSpaceSwordsmanProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<MSpaceSwordsmanProperty> list)
	{
		// A null list is written as count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<MSpaceSwordsmanProperty> list)
	{
		list = new List<MSpaceSwordsmanProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			MSpaceSwordsmanProperty v;
			// A decode failure returns false and leaves the earlier items in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<MSpaceSwordsmanProperty> list) where TStream : ViIStream
	{
		List<MSpaceSwordsmanProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
