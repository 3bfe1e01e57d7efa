/*
 * Serializes a RobFightPlayer as seven plain fields followed by its DefenseList, which is handed
 * to ArenaDefencePropertyListSerializer. Read takes them back in the same sequence. The list
 * overloads put a UInt32 count in front of the players, and the ref-taking Read overloads assign
 * to the caller only after a full successful read.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads RobFightPlayer field by field; lists as a UInt32 count, then the items.</summary>
public static class RobFightPlayerSerializer
{
	public static void Append(ViOStream OS, RobFightPlayer value)
	{
		OS.Append(value.PlayerID);
		OS.Append(value.PlayerName);
		OS.Append(value.PlayerLevel);
		OS.Append(value.ShowTemplateID);
		OS.Append(value.FightPower);
		OS.Append(value.RobType);
		OS.Append(value.MentalTemplateID);
		// DefenseList is the last thing written for a player, so in a list each player's defence
		// data sits directly before the next player's PlayerID.
		ArenaDefencePropertyListSerializer.Append(OS, value.DefenseList);
	}

	public static bool Read(ViIStream IS, out RobFightPlayer value)
	{
		value = new RobFightPlayer();
		if (!IS.Read(out value.PlayerID)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.ShowTemplateID)) return false;
		if (!IS.Read(out value.FightPower)) return false;
		if (!IS.Read(out value.RobType)) return false;
		if (!IS.Read(out value.MentalTemplateID)) return false;
		// A failure inside the defence list fails the whole player read.
		if (!ArenaDefencePropertyListSerializer.Read(IS, out value.DefenseList)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref RobFightPlayer value) where TStream : ViIStream
	{
		RobFightPlayer v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<RobFightPlayer> list)
	{
		// Count is the list's size, or 0 for null; the cast to UInt32 loses nothing because Count
		// is never negative.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<RobFightPlayer> list)
	{
		list = new List<RobFightPlayer>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			RobFightPlayer v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<RobFightPlayer> list) where TStream : ViIStream
	{
		List<RobFightPlayer> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
