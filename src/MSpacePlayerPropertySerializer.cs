/*
 * Serializes MSpacePlayerProperty field by field. The nested SwordsmanList is written inline
 * between SuitRank and TitleID as exactly three elements with no count in front. Read follows the
 * same order and stops with false at the first part it cannot decode, including any of the three
 * nested elements. List overloads write a UInt32 count and then repeat the single-item format.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads MSpacePlayerProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class MSpacePlayerPropertySerializer
{
	public static void Append(ViOStream OS, MSpacePlayerProperty value)
	{
		OS.Append(value.EquipStarMaster);
		OS.Append(value.FightPower);
		OS.Append(value.Name);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.ServantTemplateID);
		OS.Append(value.SuitRank);
		// The swordsman list is a fixed three elements with no count, so the reader must take
		// exactly three records here before reading TitleID.
		MSpaceSwordsmanPropertyListSerializer.Append(OS, value.SwordsmanList);
		OS.Append(value.TitleID);
		OS.Append(value.VipLevel);
	}

	public static bool Read(ViIStream IS, out MSpacePlayerProperty value)
	{
		value = new MSpacePlayerProperty();
		if (!IS.Read(out value.EquipStarMaster)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.Name)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.ServantTemplateID)) return false;
		if (!IS.Read(out value.SuitRank)) return false;
		// Replaces the SwordsmanList made by the constructor with the one read, element by
		// element.
		if (!MSpaceSwordsmanPropertyListSerializer.Read(IS, out value.SwordsmanList)) return false;
		if (!IS.Read(out value.TitleID)) return false;
		if (!IS.Read(out value.VipLevel)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref MSpacePlayerProperty value) where TStream : ViIStream
	{
		MSpacePlayerProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<MSpacePlayerProperty> list)
	{
		// A null list writes count 0, which reads back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<MSpacePlayerProperty> list)
	{
		list = new List<MSpacePlayerProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			MSpacePlayerProperty v;
			// On the first failed player, reading stops and returns false with the earlier players
			// already added.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<MSpacePlayerProperty> list) where TStream : ViIStream
	{
		List<MSpacePlayerProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
