/*
 * Serializes a ServantInPlayerProperty by writing its seventeen fields in alphabetical order. Each
 * nested type goes to its own serializer, and each plain number goes straight to the stream. Read
 * walks the same sequence and returns false at the first field that fails. Lists go out with a
 * UInt32 count in front, and the list methods reuse the single-item ones.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads ServantInPlayerProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class ServantInPlayerPropertySerializer
{
	public static void Append(ViOStream OS, ServantInPlayerProperty value)
	{
		BaseBattlePropertySerializer.Append(OS, value.BaseBattleProperty);
		GameUnitBattlePropertySerializer.Append(OS, value.BattleProperty);
		UInt32PropertySerializer.Append(OS, value.EquipFateList);
		OS.Append(value.FightPower);
		// HeroEquipList has no count in front. It is a fixed run of
		// ReceiveDataServantEquipList.Count equipment records, so both ends must agree on that
		// number.
		ServantEquipListSerializer.Append(OS, value.HeroEquipList);
		OS.Append(value.HeroExp);
		UInt32PropertySerializer.Append(OS, value.HeroFateList);
		OS.Append(value.HeroLevel);
		ServantMentalSerializer.Append(OS, value.HeroMentalBookList);
		OS.Append(value.HeroRank);
		OS.Append(value.HeroStar);
		OS.Append(value.ID);
		MagicPropertySerializer.Append(OS, value.MagicProperty);
		PlantPropertySerializer.Append(OS, value.PlantPropertyList);
		ServantSpellListSerializer.Append(OS, value.SpellPropertyList);
		OS.Append(value.TemplateID);
		OS.Append(value.Value);
	}

	public static bool Read(ViIStream IS, out ServantInPlayerProperty value)
	{
		// A fresh object is made for every read. When a field fails, the fields after it keep the
		// defaults and empty lists from the class initializers.
		value = new ServantInPlayerProperty();
		if (!BaseBattlePropertySerializer.Read(IS, out value.BaseBattleProperty)) return false;
		if (!GameUnitBattlePropertySerializer.Read(IS, out value.BattleProperty)) return false;
		if (!UInt32PropertySerializer.Read(IS, out value.EquipFateList)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		// ServantEquipListSerializer.Read always replaces HeroEquipList with a new object, even
		// when one of its slots fails.
		if (!ServantEquipListSerializer.Read(IS, out value.HeroEquipList)) return false;
		if (!IS.Read(out value.HeroExp)) return false;
		if (!UInt32PropertySerializer.Read(IS, out value.HeroFateList)) return false;
		if (!IS.Read(out value.HeroLevel)) return false;
		if (!ServantMentalSerializer.Read(IS, out value.HeroMentalBookList)) return false;
		if (!IS.Read(out value.HeroRank)) return false;
		if (!IS.Read(out value.HeroStar)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!MagicPropertySerializer.Read(IS, out value.MagicProperty)) return false;
		if (!PlantPropertySerializer.Read(IS, out value.PlantPropertyList)) return false;
		if (!ServantSpellListSerializer.Read(IS, out value.SpellPropertyList)) return false;
		if (!IS.Read(out value.TemplateID)) return false;
		if (!IS.Read(out value.Value)) return false;
		return true;
	}

	/// <summary>
	/// On failure the caller's reference still points at its previous object.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref ServantInPlayerProperty value) where TStream : ViIStream
	{
		ServantInPlayerProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<ServantInPlayerProperty> list)
	{
		// Null and empty lists both write count 0 and come back as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<ServantInPlayerProperty> list)
	{
		list = new List<ServantInPlayerProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			ServantInPlayerProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<ServantInPlayerProperty> list) where TStream : ViIStream
	{
		List<ServantInPlayerProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
