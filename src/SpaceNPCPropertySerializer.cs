/*
 * Append writes BattleArea, ID, MaxHP, Pos and TemplateID in that fixed order with no tags. Read
 * consumes them in the same order and returns false at the first failure. The ref overloads read
 * into a local and assign only on success, so a failed read leaves the caller's variable as it
 * was.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SpaceNPCProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SpaceNPCPropertySerializer
{
	public static void Append(ViOStream OS, SpaceNPCProperty value)
	{
		OS.Append(value.BattleArea);
		OS.Append(value.ID);
		OS.Append(value.MaxHP);
		// Pos is delegated to ViVector3Serializer, and its encoding sits between MaxHP and
		// TemplateID, so both sides must use the same vector layout.
		ViVector3Serializer.Append(OS, value.Pos);
		OS.Append(value.TemplateID);
	}

	public static bool Read(ViIStream IS, out SpaceNPCProperty value)
	{
		value = new SpaceNPCProperty();
		if (!IS.Read(out value.BattleArea)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.MaxHP)) return false;
		if (!ViVector3Serializer.Read(IS, out value.Pos)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref SpaceNPCProperty value) where TStream : ViIStream
	{
		SpaceNPCProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SpaceNPCProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SpaceNPCProperty> list)
	{
		list = new List<SpaceNPCProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SpaceNPCProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SpaceNPCProperty> list) where TStream : ViIStream
	{
		List<SpaceNPCProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
