/*
 * Configures a player model: job, prefab, icon, action-state mask, radius, speed, control level,
 * attack range, an auto-attack spell key, an OccupationStruct key, five reserves and an embedded
 * HeavyHitEffectStruct. OccupationStruct points back here through m_PlayerConfig.
 */
using UnityEngine;

public class PlayerConfigStruct : ViSealedData
{
	public int Job;
	public string prefabName;
	public string icon;
	public ViMask32<ActionStateMask> Mask;
	public int Radius;
	public int Speed;
	public int ControlLevel;
	public ViValueRange AttackRange;
	public ViForeignKey32<AutoAttackStructView> AutoAttackSpell;
	public ViForeignKey32<OccupationStruct> CreateRoleConfig;
	public int Reserve3;
	public int Reserve4;
	public int Reserve5;
	public int Reserve6;
	public int Reserve7;
	public HeavyHitEffectStruct HeavyHitEffect = new HeavyHitEffectStruct();
}
