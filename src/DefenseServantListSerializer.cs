/*
 * Flattens a DefenseServantList into Element0, Element1 and Element2 in that order, and rebuilds
 * it by reading them back in the same order. Writer and reader must agree on that order, or each
 * field lands in the wrong slot. Every reader stops at the first field the stream cannot give and
 * returns false.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads DefenseServantList field by field; lists as a UInt32 count, then the items.</summary>
public static class DefenseServantListSerializer
{
	public static void Append(ViOStream OS, DefenseServantList value)
	{
		OS.Append(value.Element0);
		OS.Append(value.Element1);
		OS.Append(value.Element2);
	}

	public static bool Read(ViIStream IS, out DefenseServantList value)
	{
		// value is assigned before any read, so after a failure the out value exists but may be
		// only partly filled.
		value = new DefenseServantList();
		if (!IS.Read(out value.Element0)) return false;
		if (!IS.Read(out value.Element1)) return false;
		if (!IS.Read(out value.Element2)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref DefenseServantList value) where TStream : ViIStream
	{
		DefenseServantList v;
		// The caller's value is replaced only when the whole read succeeds; on failure it is left
		// as it was.
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<DefenseServantList> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<DefenseServantList> list)
	{
		list = new List<DefenseServantList>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			DefenseServantList v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<DefenseServantList> list) where TStream : ViIStream
	{
		List<DefenseServantList> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
