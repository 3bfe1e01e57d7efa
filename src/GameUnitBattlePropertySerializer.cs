/*
 * Serialises GameUnitBattleProperty as 68 stat values one after another, with no tags or lengths,
 * so the byte layout is just this field order. Append and Read list the fields in ordinal,
 * case-sensitive name order. The two sequences must stay identical, because a field added, dropped
 * or moved on one side shifts every later value. Read stops with false at the first field the
 * stream cannot give, and the list and ref overloads wrap it as the other serializers do.
 */
using System;
using System.Collections.Generic;

/// <summary>Writes and reads GameUnitBattleProperty field by field; lists as a UInt32 count, then the items.</summary>
public static class GameUnitBattlePropertySerializer
{
	public static void Append(ViOStream OS, GameUnitBattleProperty value)
	{
		// The order is ordinal name sorting, where uppercase letters come before lowercase ones,
		// so it differs from dictionary order.
		OS.Append(value.AttackAddScale);
		OS.Append(value.AttackAddValue);
		OS.Append(value.AttackSpeed);
		OS.Append(value.AttackSpeedScale);
		OS.Append(value.BeCureHPAddScale);
		OS.Append(value.Break);
		OS.Append(value.BreakDefense);
		OS.Append(value.CoolingReduceScale);
		// CritalReduceScale precedes Critical because a sorts before i.
		OS.Append(value.CritalReduceScale);
		OS.Append(value.Critical);
		OS.Append(value.CriticalDamageRate);
		OS.Append(value.CriticalDefense);
		OS.Append(value.CriticalDefenseRate);
		OS.Append(value.CriticalRate);
		OS.Append(value.CureHPAddScale);
		OS.Append(value.CureHPAddValue);
		OS.Append(value.DamageReduceScale);
		OS.Append(value.DefenseBroken);
		OS.Append(value.DefenseBrokenScale);
		// DefsenseAddScale comes after DefenseBrokenScale because e sorts before s.
		OS.Append(value.DefsenseAddScale);
		OS.Append(value.DefsenseAddValue);
		OS.Append(value.EarthScale);
		OS.Append(value.FireScale);
		// HPMax through HPStealRate come before Hit because uppercase P sorts before lowercase i.
		OS.Append(value.HPMax);
		OS.Append(value.HPMaxScale);
		OS.Append(value.HPRestoreOff);
		OS.Append(value.HPRestoreOffScale);
		OS.Append(value.HPRestoreOn);
		OS.Append(value.HPRestoreOnScale);
		OS.Append(value.HPStealLevel);
		OS.Append(value.HPStealRate);
		OS.Append(value.Hit);
		OS.Append(value.HitDefense);
		OS.Append(value.HitDefenseRate);
		OS.Append(value.HitRate);
		OS.Append(value.MagicAntiHitScale);
		OS.Append(value.MagicAttack);
		OS.Append(value.MagicAttackScale);
		OS.Append(value.MagicDamageReduceScale);
		OS.Append(value.MagicDefence);
		OS.Append(value.MagicDefenceScale);
		OS.Append(value.MagicDefenseBroken);
		OS.Append(value.MagicDefenseBrokenRate);
		OS.Append(value.MoveSpeed);
		OS.Append(value.MoveSpeedScale);
		// The PVP fields come before the Phy fields because uppercase V sorts before lowercase h.
		OS.Append(value.PVPDamageReduceScale);
		OS.Append(value.PVPDefenseBrokenRate);
		OS.Append(value.PhyAttack);
		OS.Append(value.PhyAttackScale);
		OS.Append(value.PhyDamageReduceScale);
		OS.Append(value.PhyDefence);
		OS.Append(value.PhyDefenceScale);
		OS.Append(value.PhyDefenseBroken);
		OS.Append(value.PhyDefenseBrokenRate);
		// PhysicAntiHitScale follows the PhyDefense fields because uppercase D sorts before
		// lowercase s.
		OS.Append(value.PhysicAntiHitScale);
		OS.Append(value.PropertyStateAdd);
		OS.Append(value.PropertyStateReduce);
		OS.Append(value.ReduceSkillInitCD);
		OS.Append(value.ReduceSkillUseCD);
		// Resistance follows ReduceSkillUseCD because d sorts before s.
		OS.Append(value.Resistance);
		OS.Append(value.SilentStateAdd);
		OS.Append(value.SilentStateReduce);
		OS.Append(value.StunStateAdd);
		OS.Append(value.StunStateReduce);
		OS.Append(value.TotalDamageAdd);
		OS.Append(value.TotalDamageReduce);
		OS.Append(value.WaterScale);
		// WindScale is the last value; in a list, the next record's first field follows it
		// directly.
		OS.Append(value.WindScale);
	}

	public static bool Read(ViIStream IS, out GameUnitBattleProperty value)
	{
		// Each read must match the Append line at the same position. On false, the out value is
		// left partly filled, and later fields keep what the constructor gave them.
		value = new GameUnitBattleProperty();
		if (!IS.Read(out value.AttackAddScale)) return false;
		if (!IS.Read(out value.AttackAddValue)) return false;
		if (!IS.Read(out value.AttackSpeed)) return false;
		if (!IS.Read(out value.AttackSpeedScale)) return false;
		if (!IS.Read(out value.BeCureHPAddScale)) return false;
		if (!IS.Read(out value.Break)) return false;
		if (!IS.Read(out value.BreakDefense)) return false;
		if (!IS.Read(out value.CoolingReduceScale)) return false;
		if (!IS.Read(out value.CritalReduceScale)) return false;
		if (!IS.Read(out value.Critical)) return false;
		if (!IS.Read(out value.CriticalDamageRate)) return false;
		if (!IS.Read(out value.CriticalDefense)) return false;
		if (!IS.Read(out value.CriticalDefenseRate)) return false;
		if (!IS.Read(out value.CriticalRate)) return false;
		if (!IS.Read(out value.CureHPAddScale)) return false;
		if (!IS.Read(out value.CureHPAddValue)) return false;
		if (!IS.Read(out value.DamageReduceScale)) return false;
		if (!IS.Read(out value.DefenseBroken)) return false;
		if (!IS.Read(out value.DefenseBrokenScale)) return false;
		if (!IS.Read(out value.DefsenseAddScale)) return false;
		if (!IS.Read(out value.DefsenseAddValue)) return false;
		if (!IS.Read(out value.EarthScale)) return false;
		if (!IS.Read(out value.FireScale)) return false;
		// Same uppercase-before-lowercase order as Append: HPMax is read before Hit.
		if (!IS.Read(out value.HPMax)) return false;
		if (!IS.Read(out value.HPMaxScale)) return false;
		if (!IS.Read(out value.HPRestoreOff)) return false;
		if (!IS.Read(out value.HPRestoreOffScale)) return false;
		if (!IS.Read(out value.HPRestoreOn)) return false;
		if (!IS.Read(out value.HPRestoreOnScale)) return false;
		if (!IS.Read(out value.HPStealLevel)) return false;
		if (!IS.Read(out value.HPStealRate)) return false;
		if (!IS.Read(out value.Hit)) return false;
		if (!IS.Read(out value.HitDefense)) return false;
		if (!IS.Read(out value.HitDefenseRate)) return false;
		if (!IS.Read(out value.HitRate)) return false;
		if (!IS.Read(out value.MagicAntiHitScale)) return false;
		if (!IS.Read(out value.MagicAttack)) return false;
		if (!IS.Read(out value.MagicAttackScale)) return false;
		if (!IS.Read(out value.MagicDamageReduceScale)) return false;
		if (!IS.Read(out value.MagicDefence)) return false;
		if (!IS.Read(out value.MagicDefenceScale)) return false;
		if (!IS.Read(out value.MagicDefenseBroken)) return false;
		if (!IS.Read(out value.MagicDefenseBrokenRate)) return false;
		if (!IS.Read(out value.MoveSpeed)) return false;
		if (!IS.Read(out value.MoveSpeedScale)) return false;
		if (!IS.Read(out value.PVPDamageReduceScale)) return false;
		if (!IS.Read(out value.PVPDefenseBrokenRate)) return false;
		// PhyAttack follows PVPDefenseBrokenRate here too.
		if (!IS.Read(out value.PhyAttack)) return false;
		if (!IS.Read(out value.PhyAttackScale)) return false;
		if (!IS.Read(out value.PhyDamageReduceScale)) return false;
		if (!IS.Read(out value.PhyDefence)) return false;
		if (!IS.Read(out value.PhyDefenceScale)) return false;
		if (!IS.Read(out value.PhyDefenseBroken)) return false;
		if (!IS.Read(out value.PhyDefenseBrokenRate)) return false;
		if (!IS.Read(out value.PhysicAntiHitScale)) return false;
		if (!IS.Read(out value.PropertyStateAdd)) return false;
		if (!IS.Read(out value.PropertyStateReduce)) return false;
		if (!IS.Read(out value.ReduceSkillInitCD)) return false;
		if (!IS.Read(out value.ReduceSkillUseCD)) return false;
		if (!IS.Read(out value.Resistance)) return false;
		if (!IS.Read(out value.SilentStateAdd)) return false;
		if (!IS.Read(out value.SilentStateReduce)) return false;
		if (!IS.Read(out value.StunStateAdd)) return false;
		if (!IS.Read(out value.StunStateReduce)) return false;
		if (!IS.Read(out value.TotalDamageAdd)) return false;
		if (!IS.Read(out value.TotalDamageReduce)) return false;
		if (!IS.Read(out value.WaterScale)) return false;
		if (!IS.Read(out value.WindScale)) return false;
		// Reaching here means all 68 values were read in order.
		return true;
	}

	/// <summary>
	/// Generic over the stream type, but it calls the ViIStream overload above.
	/// </summary>
	public static bool Read<TStream>(TStream IS, ref GameUnitBattleProperty value) where TStream : ViIStream
	{
		GameUnitBattleProperty v;
		if (!Read(IS, out v))
			return false;
		// Assigned only after a full read, so the caller keeps its old value on failure.
		value = v;
		return true;
	}

	public static void Append(ViOStream OS, List<GameUnitBattleProperty> list)
	{
		// Null writes count 0, the same as an empty list.
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			Append(OS, list[i]);
	}

	public static bool Read(ViIStream IS, out List<GameUnitBattleProperty> list)
	{
		// Created before the count is read, so even a failed read returns a non-null list.
		list = new List<GameUnitBattleProperty>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			GameUnitBattleProperty v;
			// If a record fails, the out list keeps only the complete records before it.
			if (!Read(IS, out v))
				return false;
			list.Add(v);
		}
		return true;
	}

	public static bool Read<TStream>(TStream IS, ref List<GameUnitBattleProperty> list) where TStream : ViIStream
	{
		List<GameUnitBattleProperty> v;
		if (!Read(IS, out v))
			return false;
		// Replaces the caller's list only on success.
		list = v;
		return true;
	}
}
