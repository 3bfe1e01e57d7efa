/*
 * Serializes MSpaceSwordsmanInfo as PlayerID followed by Pos, with the vector written and read by
 * ViVector3Serializer. Read returns false as soon as either part is missing. Lists are a UInt32
 * count followed by the items. The ref overloads assign to the caller only after a full read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads MSpaceSwordsmanInfo field by field; lists as a UInt32 count, then the items.</summary>
public static class MSpaceSwordsmanInfoSerializer
{
	public static void Append(ViOStream OS, MSpaceSwordsmanInfo value)
	{
		OS.Append(value.PlayerID);
		ViVector3Serializer.Append(OS, value.Pos);
	}

	public static bool Read(ViIStream IS, out MSpaceSwordsmanInfo value)
	{
		value = new MSpaceSwordsmanInfo();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!ViVector3Serializer.Read(IS, out value.Pos)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref MSpaceSwordsmanInfo value) where TStream : ViIStream
	{
		MSpaceSwordsmanInfo v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<MSpaceSwordsmanInfo> list)
	{
		// Null and empty lists are both written as count 0.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<MSpaceSwordsmanInfo> list)
	{
		list = new List<MSpaceSwordsmanInfo>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			MSpaceSwordsmanInfo v;
			// A bad item ends the read with false. The items before it stay in list.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<MSpaceSwordsmanInfo> list) where TStream : ViIStream
	{
		List<MSpaceSwordsmanInfo> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
