/*
 * Writes a SimplePlayerProperty with its ArenaDefenseList first, through
 * ArenaDefencePropertyListSerializer, then FightPower, HeroID, PlayerID, PlayerLevel and
 * PlayerName; Read takes them in that order. Lists of players get a UInt32 count ahead of the
 * items, and each item is read or written with the single-player methods.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads SimplePlayerProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class SimplePlayerPropertySerializer
{
	public static void Append(ViOStream OS, SimplePlayerProperty value)
	{
		ArenaDefencePropertyListSerializer.Append(OS, value.ArenaDefenseList);
		OS.Append(value.FightPower);
		OS.Append(value.HeroID);
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
	}

	public static bool Read(ViIStream IS, out SimplePlayerProperty value)
	{
		value = new SimplePlayerProperty();
		// Replaces the empty ArenaDefencePropertyList made by the class initializer with the one
		// the list serializer returns.
		if (!ArenaDefencePropertyListSerializer.Read(IS, out value.ArenaDefenseList)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.HeroID)) return false;
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		return true;
	}

	/// <summary>
	/// Only a complete read reaches the caller; a failure leaves the old value in place.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref SimplePlayerProperty value) where TStream : ViIStream
	{
		SimplePlayerProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<SimplePlayerProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<SimplePlayerProperty> list)
	{
		// A count of 0 gives an empty list, which is also what a null list written by Append turns
		// into.
		list = new List<SimplePlayerProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			SimplePlayerProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<SimplePlayerProperty> list) where TStream : ViIStream
	{
		List<SimplePlayerProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
