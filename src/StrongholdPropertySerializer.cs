/*
 * Serializes a stronghold record: first the nested DefenceList via
 * ArenaDefencePropertyListSerializer, then eight plain fields from DurableLeft to ShowHeroID.
 * Append and Read walk the fields in the same untagged order, and Read returns false at the first
 * failure. The ref overloads read into a local and assign only on success.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads StrongholdProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class StrongholdPropertySerializer
{
	public static void Append(ViOStream OS, StrongholdProperty value)
	{
		// DefenceList leads the record, so any change to its encoding shifts every field after it;
		// both sides must use the same list serializer.
		ArenaDefencePropertyListSerializer.Append(OS, value.DefenceList);
		OS.Append(value.DurableLeft);
		OS.Append(value.FightTeamPower);
		OS.Append(value.ID);
		OS.Append(value.OccupyEndTime);
		OS.Append(value.OccupyPlayerID);
		OS.Append(value.PlayerLevel);
		OS.Append(value.PlayerName);
		OS.Append(value.ShowHeroID);
	}

	public static bool Read(ViIStream IS, out StrongholdProperty value)
	{
		value = new StrongholdProperty();
		// If the nested list fails, nothing else is read and the remaining fields keep their
		// default values.
		if (!ArenaDefencePropertyListSerializer.Read(IS, out value.DefenceList)) return false;
		if (!IS.Read(out value.DurableLeft)) return false;
		if (!IS.Read(out value.FightTeamPower)) return false;
		if (!IS.Read(out value.ID)) return false;
		if (!IS.Read(out value.OccupyEndTime)) return false;
		if (!IS.Read(out value.OccupyPlayerID)) return false;
		if (!IS.Read(out value.PlayerLevel)) return false;
		if (!IS.Read(out value.PlayerName)) return false;
		if (!IS.Read(out value.ShowHeroID)) return false;
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref StrongholdProperty value) where TStream : ViIStream
	{
		StrongholdProperty v;
		if (!Read(IS, out v))
			return false;
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<StrongholdProperty> list)
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	/// <summary>
	/// A count of 0 yields an empty list and true without reading further.
	/// </summary>
	public static bool Read(ViIStream IS, out List<StrongholdProperty> list)
	{
		list = new List<StrongholdProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			StrongholdProperty v;
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<StrongholdProperty> list) where TStream : ViIStream
	{
		List<StrongholdProperty> v;
		if (!Read(IS, out v))
			return false;
		list = v;
		return true;
	}
}
