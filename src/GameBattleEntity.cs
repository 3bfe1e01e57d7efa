/*
 * Keeps one battle participant's client-side combat state: a BattleProperty table of stats, a
 * base-property record, current HP, buffs, owned spell levels and several status flags. One of the
 * four Init methods fills the table, and then ResetHP sets HP to the computed maximum. The sources
 * are server data for player units, ratio-scaled copies for virtual units, the MonsterBasic table
 * for plain monsters, and ratio-scaled server or entity data for server-backed enemies. HP changes
 * go from ModHP to SetHP, which clamps the value, pushes it to the character controller found by
 * ID through GameWorld, and calls Dead at zero. Buffs are indexed twice, by buff ID and by buff
 * group, and cached spell levels adjust the BreakDefense value during leading and sing phases.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameBattleEntity
{  
	/// <summary>
	/// Created lazily by whichever Init method runs first and reused afterwards. GetValue, ModValue
	/// and the stat getters dereference it without a null check, so an Init call must come before
	/// them.
	/// </summary>
	protected BattleProperty _BattleProperty;
	/// <summary>
	/// Carries the ID, faction, type, template ID and dead flag. Each method that reaches the scene
	/// looks up its character controller through GameWorld.Instance.GetCharacter with _Info._ID.
	/// </summary>
	protected GameEntityInfo _Info;
	/// <summary>
	/// Passed unchanged to the character's Dead_Command when Dead runs; it is set from outside
	/// through the DeadType property.
	/// </summary>
	private int _DeadType;
	private UInt64 _MockID;

	// 禁言状态标识
	private bool _beSilence = false;
	/// <summary>
	/// The bounce flag and its damage value are only set and read through accessors here; no
	/// calculation in this class uses them.
	/// </summary>
	private bool _beBounceState = false; // 反震标记
	private int _BounceDamage = 0;
	/// <summary>
	/// Like the bounce pair, the ice flag and value are only stored and exposed here.
	/// </summary>
	private bool _beIcePro = false;     // 冰冻计算
	private int _IceProValue = 0;

    /// <summary>
    /// 敌人buff
    /// </summary>
    Dictionary<GameBattleEntity, int> EnemybuffIndex = new Dictionary<GameBattleEntity, int>();
    /// <summary>
    /// Shares its keys with EnemybuffIndex. AddBuffEnemy inserts into both dictionaries or into
    /// neither, and ClearBuffEnemy reads this one with keys taken from the other, so the two must
    /// stay in step.
    /// </summary>
    Dictionary<GameBattleEntity, int> EnemyBuffValue = new Dictionary<GameBattleEntity, int>();

    /// <summary>
    /// While true, OnUpdateAddHp skips healing but still reschedules itself.
    /// </summary>
    private bool _isExitBattle;
	private bool _isBorn;
	/// <summary>
	/// StartSpell sets this flag for spells with a nonzero Break, and EndSpell clears it.
	/// </summary>
	private bool _isDefenceBreak;  //是否动作破防（可以破霸体）
    


    /// <summary>
    /// 战场中的角色玩家服务器基础属性
    /// 如果只有本体则读此属性
    /// </summary>
    protected BaseBattleProperty _BaseBattleProperty = new BaseBattleProperty(); 
	
	/// <summary>
	/// Only SetHP writes this value, clamping it to 0..GetHPMax() as the maximum stood at that
	/// moment. A later drop in HPMax through ModValue does not clamp it again.
	/// </summary>
	protected EncInt32 _HP = 0;

	/// <summary>
	/// Buffs keyed by Info.ID, each list holding every stacked instance of that ID. AddBuff also
	/// files each buff in _GroupBuffs under its BuffGroup, and RemoveBuff takes it out of both.
	/// </summary>
	private Dictionary<UInt32, List<Buff3>> _Buffs = new Dictionary<UInt32, List<Buff3>>();
	private Dictionary<UInt32, List<Buff3>> _GroupBuffs = new Dictionary<UInt32, List<Buff3>>();

	/// <summary>
	/// Queried with fixed bit values by the CanUse methods, and changed through AddMask and
	/// DelMask.
	/// </summary>
	private MaskCounter _Mask = new MaskCounter();

	/// <summary>
	/// InitSpell rebuilds this list; GetSpellLevel reads it to scale rigidity in the leading and
	/// sing methods.
	/// </summary>
	private List<OwnSpells> _OwnSpells = new List<OwnSpells>();

	/// <summary>
	/// AI stay time grows in Update while a character exists, and each Init method resets it to 0.
	/// </summary>
	float m_fStayAiTime = 0;
	/// <summary>
	/// A single timer node reused for every regeneration tick; m_fRemaberTime is the interval
	/// handed to ViTimerInstance.SetTime each time it is re-armed.
	/// </summary>
	ViTimeNode1 m_pHPBattleStoreTimer = new ViTimeNode1();
	float m_fRemaberTime = 5f;

	/// <summary>
	/// Sets only the ID. The property table does not exist until an Init method runs, and SetInfo
	/// or the Info setter later replaces the whole _Info, ID included.
	/// </summary>
	public GameBattleEntity(UInt64 ID)
	{
		_Info._ID = ID;
	}

	//角色默认永恒属性
	private static ReceiveDataServantInPlayerProperty S_DefaultInPlayerProperty = null;
	//战斗属性初始化:重置现有属性，跟具精灵的伙伴猎取此战斗属性
	public void InitBattleProperty(GameUnitBattleProperty kProperty, BaseBattleProperty baseBattleProperty)
	{
        // Order matters: store the base record, clear the table, write every stat, then ResetHP,
        // InitSpell and the regen timer. HP must be reset only after HPMax and HPMaxScale are in
        // place, because GetHPMax reads them.
        _BaseBattleProperty = baseBattleProperty;
        if (_BattleProperty == null)
		{
			_BattleProperty = new BattleProperty();
		}

		// Clearing first keeps a reused entity from carrying over values from an earlier Init or
		// from buffs.
		_BattleProperty.Reset();

        
        //HP
        {
            // These writes go straight to _BattleProperty rather than through this class's
            // ModValue, so OnSetHpMax and OnSetMoveSpeed do not fire during init. The character
            // receives the new HP through ResetHP and SetHP instead.
            _BattleProperty.ModValue(PropertyIndex.HPMax, kProperty.HPMax);
            _BattleProperty.ModValue(PropertyIndex.HPMaxScale, kProperty.HPMaxScale);
        }
        //Attack
        {
			_BattleProperty.ModValue(PropertyIndex.PhyAttack, kProperty.PhyAttack);
			_BattleProperty.ModValue(PropertyIndex.PhyAttackScale, kProperty.PhyAttackScale);
			_BattleProperty.ModValue(PropertyIndex.MagicAttack, kProperty.MagicAttack);
			_BattleProperty.ModValue(PropertyIndex.MagicAttackScale, kProperty.MagicAttackScale);
		}
		//Defence
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDefence, kProperty.PhyDefence);
			_BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kProperty.PhyDefenceScale);
			_BattleProperty.ModValue(PropertyIndex.MagicDefence, kProperty.MagicDefence);
			_BattleProperty.ModValue(PropertyIndex.MagicDefenceScale, kProperty.MagicDefenceScale);
		}
		//Hit
		{
			_BattleProperty.ModValue(PropertyIndex.HitRate, kProperty.HitRate);
			_BattleProperty.ModValue(PropertyIndex.Hit, kProperty.Hit);

			_BattleProperty.ModValue(PropertyIndex.HitDefenseRate, kProperty.HitDefenseRate);
			_BattleProperty.ModValue(PropertyIndex.HitDefense, kProperty.HitDefense);
		}
		//Critical
		{
			_BattleProperty.ModValue(PropertyIndex.CriticalRate, kProperty.CriticalRate);
			_BattleProperty.ModValue(PropertyIndex.Critical, kProperty.Critical);

			_BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, kProperty.CriticalDefenseRate);
			_BattleProperty.ModValue(PropertyIndex.CriticalDefense, kProperty.CriticalDefense);
			_BattleProperty.ModValue(PropertyIndex.CriticalDamageRate, kProperty.CriticalDamageRate);
		}
		//DamageReduce
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, kProperty.PhyDamageReduceScale);
			_BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, kProperty.MagicDamageReduceScale);
			_BattleProperty.ModValue(PropertyIndex.DamageReduceScale, kProperty.DamageReduceScale);
		}
		//CureHPAdd
		{
			_BattleProperty.ModValue(PropertyIndex.CureHPAddValue, kProperty.CureHPAddValue);
			_BattleProperty.ModValue(PropertyIndex.CureHPAddScale, kProperty.CureHPAddScale);
			_BattleProperty.ModValue(PropertyIndex.BeCureHPAddScale, kProperty.BeCureHPAddScale);
		}
		//EarthScale
		{
			_BattleProperty.ModValue(PropertyIndex.EarthScale, kProperty.EarthScale);
			_BattleProperty.ModValue(PropertyIndex.WindScale, kProperty.WindScale);
			_BattleProperty.ModValue(PropertyIndex.WaterScale, kProperty.WaterScale);
			_BattleProperty.ModValue(PropertyIndex.FireScale, kProperty.FireScale);
		}
        //霸体
        {
            _BattleProperty.ModValue(PropertyIndex.BreakDefense, kProperty.BreakDefense);
        }
        //僵直
        {
            _BattleProperty.ModValue(PropertyIndex.Break, kProperty.Break);
        }
        //MoveSpeed
        {
			// A server MoveSpeed of 0 counts as unset and is replaced by
			// BattleProperty.DefaultMoveSpeed; any nonzero value is used as given.
			if (kProperty.MoveSpeed == 0)
			{
				_BattleProperty.ModValue(PropertyIndex.MoveSpeed, BattleProperty.DefaultMoveSpeed);
			}
			else
			{
				_BattleProperty.ModValue(PropertyIndex.MoveSpeed, kProperty.MoveSpeed);
			}

			_BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kProperty.MoveSpeedScale);
		}
		//AttackSpeed
		{
			_BattleProperty.ModValue(PropertyIndex.AttackSpeed, kProperty.AttackSpeed);
			_BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kProperty.AttackSpeedScale);
		}
		//HPSteal
		{
			_BattleProperty.ModValue(PropertyIndex.HPStealLevel, kProperty.HPStealLevel);
			_BattleProperty.ModValue(PropertyIndex.HPStealRate, kProperty.HPStealRate);
        
		}
		//DefenseBroken
        {
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, kProperty.PhyDefenseBroken);
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, kProperty.PhyDefenseBrokenRate);

			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, kProperty.MagicDefenseBroken);
			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, kProperty.MagicDefenseBrokenRate);

			//目前只用于动画分解
			_BattleProperty.ModValue(PropertyIndex.Resistance, kProperty.Resistance);
		}

		//HPRestore
		{
			//脱战回血
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOn, kProperty.HPRestoreOn);
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOnScale, kProperty.HPRestoreOnScale);

			//战斗中回血
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOff, kProperty.HPRestoreOff);
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOffScale, kProperty.HPRestoreOffScale);
		}

		//冷却缩减
		{
			_BattleProperty.ModValue(PropertyIndex.CoolingReduceScale, kProperty.CoolingReduceScale);
		}
		
		//暴击减少
		{
			_BattleProperty.ModValue(PropertyIndex.CritalReduceScale, kProperty.CritalReduceScale);
		}

		//物抗命中
		{
			_BattleProperty.ModValue(PropertyIndex.PhysicAntiHitScale, kProperty.PhysicAntiHitScale);
		}

		//魔抗命中
		{
			_BattleProperty.ModValue(PropertyIndex.MagicAntiHitScale, kProperty.MagicAntiHitScale);
		}

		//最终总伤加成
		{
			_BattleProperty.ModValue(PropertyIndex.TotalDamageAdd, kProperty.TotalDamageAdd);
		}

		//伤害总减免
		{
			_BattleProperty.ModValue(PropertyIndex.TotalDamageReduce, kProperty.TotalDamageReduce);
		}

		//眩晕抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.StunStateReduce, kProperty.StunStateReduce);
			_BattleProperty.ModValue(PropertyIndex.StunStateAdd, kProperty.StunStateAdd);
		}

		//沉默抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.SilentStateReduce, kProperty.SilentStateReduce);
			_BattleProperty.ModValue(PropertyIndex.SilentStateAdd, kProperty.SilentStateAdd);
		}
		//异常属性抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.PropertyStateReduce, kProperty.PropertyStateReduce);
			_BattleProperty.ModValue(PropertyIndex.PropertyStateAdd, kProperty.PropertyStateAdd);
		}
        //攻击与防御增加,阿拉伯与非阿拉伯的隔离
        {
            _BattleProperty.ModValue(PropertyIndex.AttackAddValue, kProperty.AttackAddValue);
            _BattleProperty.ModValue(PropertyIndex.DefsenseAddValue, kProperty.DefsenseAddValue);
            // The target index and the source field have different names here: AttackAddRate is
            // fed from AttackAddScale, and DefsenseAddRate from DefsenseAddScale.
            _BattleProperty.ModValue(PropertyIndex.AttackAddRate, kProperty.AttackAddScale);
            _BattleProperty.ModValue(PropertyIndex.DefsenseAddRate, kProperty.DefsenseAddScale);
        }
        //攻击与防御降低，阿拉伯与非阿拉伯的隔离
        {
            _BattleProperty.ModValue(PropertyIndex.DefenseBroken, kProperty.DefenseBroken);
            // DefenseBrokenRate is likewise fed from DefenseBrokenScale.
            _BattleProperty.ModValue(PropertyIndex.DefenseBrokenRate, kProperty.DefenseBrokenScale);

        }

        //技能CD缩减相关 都是增益性的
        {
            //技能初始CD增减
            _BattleProperty.ModValue(PropertyIndex.ReduceSkillInitCD, kProperty.ReduceSkillInitCD);
            //技能使用CD增减
            _BattleProperty.ModValue(PropertyIndex.ReduceSkillUseCD, kProperty.ReduceSkillUseCD);
        }

        // PVP  防御穿透
        {
            _BattleProperty.ModValue(PropertyIndex.PVPDefenseBrokenRate, kProperty.PVPDefenseBrokenRate);
			_BattleProperty.ModValue(PropertyIndex.PVPDamageReduceScale, kProperty.PVPDamageReduceScale);
		}

		// Sets HP to the freshly computed maximum, which also pushes it to the character if one
		// exists.
		ResetHP();

		// Rebuilds the spell level cache from the local player's servant data that matches this
		// template ID.
		InitSpell();

		// Enemy-faction entities get no regeneration timer. For the others, any pending tick is
		// detached before the timer is re-armed, so it restarts from this call.
		if(GetFaction() != Faction.ENEMY)
		{
			EndUpdateHp();
			StartUpdateHp();		
		}
	
		// Restarts the AI stay-time count for the freshly initialised unit.
		m_fStayAiTime =0;
	}

	//战斗属性初始化:重置现有属性，跟具精灵的伙伴猎取此战斗属性
	public void InitVirtualBattleProperty(GameUnitBattleProperty kProperty, BaseBattleProperty baseBattleProperty, float ratio, float ratioOther)
	{
		// The passed base record is replaced a few lines below by a scaled copy, so only that copy
		// is kept.
		_BaseBattleProperty = baseBattleProperty;
		if (_BattleProperty == null)
		{
			_BattleProperty = new BattleProperty();
		}

		_BattleProperty.Reset();

		// Only seven base fields are copied, each scaled and truncated toward zero; the other
		// fields keep a new BaseBattleProperty's defaults. Example: PhyAttack 333 with ratioOther
		// 0.3 gives (int)99.9 = 99.
		BaseBattleProperty bp = new BaseBattleProperty();
		bp.AttackAddValue = (int)(baseBattleProperty.AttackAddValue * ratioOther);
		bp.DefsenseAddValue = (int)(baseBattleProperty.DefsenseAddValue * ratioOther);
		// HPMax alone uses ratio; attack, defence and the add values use ratioOther.
		bp.HPMax = (int)(baseBattleProperty.HPMax * ratio);
		bp.MagicAttack = (int)(baseBattleProperty.MagicAttack * ratioOther);
		bp.MagicDefence = (int)(baseBattleProperty.MagicDefence * ratioOther);
		bp.PhyAttack = (int)(baseBattleProperty.PhyAttack * ratioOther);
		bp.PhyDefence = (int)(baseBattleProperty.PhyDefence * ratioOther);
		_BaseBattleProperty = bp;

		//HP
		{
			// Only the flat HP, attack and defence values are scaled. The matching Scale entries
			// and every other stat are copied unchanged. Example: HPMax 1000 with ratio 0.5 stores
			// 500, while HPMaxScale is kept as is.
			_BattleProperty.ModValue(PropertyIndex.HPMax, (int)(kProperty.HPMax * ratio));
			_BattleProperty.ModValue(PropertyIndex.HPMaxScale, kProperty.HPMaxScale);
		}
		//Attack
		{
			_BattleProperty.ModValue(PropertyIndex.PhyAttack, (int)(kProperty.PhyAttack * ratioOther));
			_BattleProperty.ModValue(PropertyIndex.PhyAttackScale, kProperty.PhyAttackScale);
			_BattleProperty.ModValue(PropertyIndex.MagicAttack, (int)(kProperty.MagicAttack * ratioOther));
			_BattleProperty.ModValue(PropertyIndex.MagicAttackScale, kProperty.MagicAttackScale);
		}
		//Defence
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDefence, (int)(kProperty.PhyDefence * ratioOther));
			_BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kProperty.PhyDefenceScale);
			_BattleProperty.ModValue(PropertyIndex.MagicDefence, (int)(kProperty.MagicDefence * ratioOther));
			_BattleProperty.ModValue(PropertyIndex.MagicDefenceScale, kProperty.MagicDefenceScale);
		}
		//Hit
		{
			_BattleProperty.ModValue(PropertyIndex.HitRate, kProperty.HitRate);
			_BattleProperty.ModValue(PropertyIndex.Hit, kProperty.Hit);

			_BattleProperty.ModValue(PropertyIndex.HitDefenseRate, kProperty.HitDefenseRate);
			_BattleProperty.ModValue(PropertyIndex.HitDefense, kProperty.HitDefense);
		}
		//Critical
		{
			_BattleProperty.ModValue(PropertyIndex.CriticalRate, kProperty.CriticalRate);
			_BattleProperty.ModValue(PropertyIndex.Critical, kProperty.Critical);

			_BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, kProperty.CriticalDefenseRate);
			_BattleProperty.ModValue(PropertyIndex.CriticalDefense, kProperty.CriticalDefense);
			_BattleProperty.ModValue(PropertyIndex.CriticalDamageRate, kProperty.CriticalDamageRate);
		}
		//DamageReduce
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, kProperty.PhyDamageReduceScale);
			_BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, kProperty.MagicDamageReduceScale);
			_BattleProperty.ModValue(PropertyIndex.DamageReduceScale, kProperty.DamageReduceScale);
		}
		//CureHPAdd
		{
			_BattleProperty.ModValue(PropertyIndex.CureHPAddValue, kProperty.CureHPAddValue);
			_BattleProperty.ModValue(PropertyIndex.CureHPAddScale, kProperty.CureHPAddScale);
			_BattleProperty.ModValue(PropertyIndex.BeCureHPAddScale, kProperty.BeCureHPAddScale);
		}
		//EarthScale
		{
			_BattleProperty.ModValue(PropertyIndex.EarthScale, kProperty.EarthScale);
			_BattleProperty.ModValue(PropertyIndex.WindScale, kProperty.WindScale);
			_BattleProperty.ModValue(PropertyIndex.WaterScale, kProperty.WaterScale);
			_BattleProperty.ModValue(PropertyIndex.FireScale, kProperty.FireScale);
		}
		//霸体
		{
			_BattleProperty.ModValue(PropertyIndex.BreakDefense, kProperty.BreakDefense);
		}
		//僵直
		{
			_BattleProperty.ModValue(PropertyIndex.Break, kProperty.Break);
		}
		//MoveSpeed
		{
			if (kProperty.MoveSpeed == 0)
			{
				_BattleProperty.ModValue(PropertyIndex.MoveSpeed, BattleProperty.DefaultMoveSpeed);
			}
			else
			{
				_BattleProperty.ModValue(PropertyIndex.MoveSpeed, kProperty.MoveSpeed);
			}

			_BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kProperty.MoveSpeedScale);
		}
		//AttackSpeed
		{
			_BattleProperty.ModValue(PropertyIndex.AttackSpeed, kProperty.AttackSpeed);
			_BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kProperty.AttackSpeedScale);
		}
		//HPSteal
		{
			_BattleProperty.ModValue(PropertyIndex.HPStealLevel, kProperty.HPStealLevel);
			_BattleProperty.ModValue(PropertyIndex.HPStealRate, kProperty.HPStealRate);

		}
		//DefenseBroken
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, kProperty.PhyDefenseBroken);
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, kProperty.PhyDefenseBrokenRate);

			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, kProperty.MagicDefenseBroken);
			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, kProperty.MagicDefenseBrokenRate);

			//目前只用于动画分解
			_BattleProperty.ModValue(PropertyIndex.Resistance, kProperty.Resistance);
		}

		//HPRestore
		{
			//脱战回血
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOn, kProperty.HPRestoreOn);
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOnScale, kProperty.HPRestoreOnScale);

			//战斗中回血
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOff, kProperty.HPRestoreOff);
			_BattleProperty.ModValue(PropertyIndex.HPRestoreOffScale, kProperty.HPRestoreOffScale);
		}

		//冷却缩减
		{
			_BattleProperty.ModValue(PropertyIndex.CoolingReduceScale, kProperty.CoolingReduceScale);
		}

		//暴击减少
		{
			_BattleProperty.ModValue(PropertyIndex.CritalReduceScale, kProperty.CritalReduceScale);
		}

		//物抗命中
		{
			_BattleProperty.ModValue(PropertyIndex.PhysicAntiHitScale, kProperty.PhysicAntiHitScale);
		}

		//魔抗命中
		{
			_BattleProperty.ModValue(PropertyIndex.MagicAntiHitScale, kProperty.MagicAntiHitScale);
		}

		//最终总伤加成
		{
			_BattleProperty.ModValue(PropertyIndex.TotalDamageAdd, kProperty.TotalDamageAdd);
		}

		//伤害总减免
		{
			_BattleProperty.ModValue(PropertyIndex.TotalDamageReduce, kProperty.TotalDamageReduce);
		}

		//眩晕抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.StunStateReduce, kProperty.StunStateReduce);
			_BattleProperty.ModValue(PropertyIndex.StunStateAdd, kProperty.StunStateAdd);
		}

		//沉默抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.SilentStateReduce, kProperty.SilentStateReduce);
			_BattleProperty.ModValue(PropertyIndex.SilentStateAdd, kProperty.SilentStateAdd);
		}
		//异常属性抵抗
		{
			_BattleProperty.ModValue(PropertyIndex.PropertyStateReduce, kProperty.PropertyStateReduce);
			_BattleProperty.ModValue(PropertyIndex.PropertyStateAdd, kProperty.PropertyStateAdd);
		}
		//攻击与防御增加,阿拉伯与非阿拉伯的隔离
		{
			_BattleProperty.ModValue(PropertyIndex.AttackAddValue, kProperty.AttackAddValue);
			_BattleProperty.ModValue(PropertyIndex.DefsenseAddValue, kProperty.DefsenseAddValue);
			_BattleProperty.ModValue(PropertyIndex.AttackAddRate, kProperty.AttackAddScale);
			_BattleProperty.ModValue(PropertyIndex.DefsenseAddRate, kProperty.DefsenseAddScale);
		}
		//攻击与防御降低，阿拉伯与非阿拉伯的隔离
		{
			_BattleProperty.ModValue(PropertyIndex.DefenseBroken, kProperty.DefenseBroken);
			_BattleProperty.ModValue(PropertyIndex.DefenseBrokenRate, kProperty.DefenseBrokenScale);

		}

		//技能CD缩减相关 都是增益性的
		{
			//技能初始CD增减
			_BattleProperty.ModValue(PropertyIndex.ReduceSkillInitCD, kProperty.ReduceSkillInitCD);
			//技能使用CD增减
			_BattleProperty.ModValue(PropertyIndex.ReduceSkillUseCD, kProperty.ReduceSkillUseCD);
		}

		// PVP  防御穿透
		{
			_BattleProperty.ModValue(PropertyIndex.PVPDefenseBrokenRate, kProperty.PVPDefenseBrokenRate);
			_BattleProperty.ModValue(PropertyIndex.PVPDamageReduceScale, kProperty.PVPDamageReduceScale);
		}

		// As in InitBattleProperty, HP, the spell cache and the regeneration timer are set up only
		// after every stat is written.
		ResetHP();

		InitSpell();

		if (GetFaction() != Faction.ENEMY)
		{
			EndUpdateHp();
			StartUpdateHp();
		}

		m_fStayAiTime = 0;
	}

	/// <summary>
	/// Returns the live table, not a copy. Changes made through it skip the HP-max and move-speed
	/// notifications that this class's ModValue sends.
	/// </summary>
	public BattleProperty GetProprty()
	{
		return _BattleProperty;
	}

    public BaseBattleProperty GetBaseProprty()
    {
        return _BaseBattleProperty;
    }

    //敌方没有server属性
    public void InitEnemyBattleProperty()
	{
		// Plain monsters are built only from the MonsterBasic row for _Info._TemplateID;
		// _BaseBattleProperty is left as it was.
		m_fStayAiTime = 0;

		if (_BattleProperty == null)
		{
			_BattleProperty = new BattleProperty();
		}

		_BattleProperty.Reset();

		// With no row, the method returns right after Reset: the table stays empty, and neither HP
		// nor the character's max HP is updated.
		MonsterBasic monsterData = ViSealedDB<MonsterBasic>.GetData(_Info._TemplateID);
		if (monsterData == null)
			return;

		//HP
		{
			// Only a subset of stats is filled from the row. Row fields map to differently named
			// indices, such as Hit to HitRate, PhyArmor to PhyDefence and HPSteal to HPStealLevel.
			_BattleProperty.ModValue(PropertyIndex.HPMax, monsterData.HP);
		}
		//Attack
		{
			_BattleProperty.ModValue(PropertyIndex.PhyAttack, monsterData.PhyATK);
			_BattleProperty.ModValue(PropertyIndex.MagicAttack, monsterData.MagATK);
		}
		//PhyDefence
		{			
			_BattleProperty.ModValue(PropertyIndex.PhyDefence, monsterData.PhyArmor);//物理护甲

			_BattleProperty.ModValue(PropertyIndex.MagicDefence, monsterData.MagArmor);//魔法护甲
		}
		//Hit   for boss
		{
			_BattleProperty.ModValue(PropertyIndex.HitRate, monsterData.Hit);//物理命中

			_BattleProperty.ModValue(PropertyIndex.HitDefenseRate, monsterData.HitDefense);//物理躲避
		}
		//Critical
		{
			_BattleProperty.ModValue(PropertyIndex.CriticalRate, monsterData.Critical);//暴击命中

			_BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, monsterData.CriticalDefense);//抗暴击命中
		}
			
		//HPSteal
		{
			_BattleProperty.ModValue(PropertyIndex.HPStealLevel, monsterData.HPSteal);//吸血
		}
		//DefenseBroken
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, monsterData.PhyArmorPen);//穿透数值
			_BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, monsterData.PhyArmorPenRate);//穿透比例

			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, monsterData.MagArmorPen);//魔法穿透
			_BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, monsterData.MagArmorPenRate);//魔法穿透

			//目前只用于动画分解
			_BattleProperty.ModValue(PropertyIndex.Resistance, monsterData.Resistance);//韧：魔兽头上血量的第一个圆点

		}
        //霸体和僵直
        {
            _BattleProperty.ModValue(PropertyIndex.Break, monsterData.Break);
            _BattleProperty.ModValue(PropertyIndex.BreakDefense, monsterData.BreakDefense);
        }
		//MoveSpeed
		{
			// Unlike the player path, there is no fallback to DefaultMoveSpeed here, so a row
			// value of 0 is stored as 0.
			_BattleProperty.ModValue(PropertyIndex.MoveSpeed, monsterData.MoveSpeed);
		}
		//AttackSpeed
		{
			_BattleProperty.ModValue(PropertyIndex.AttackSpeed, monsterData.ATKSpeed);
		}
		//伤害减少
		{
			_BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, monsterData.PhysicReduceRate);//物理伤害减少
			_BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, monsterData.MagicReduceRate);//魔法伤害减少

		}

		// The ModValue writes above bypassed the OnSetHpMax hook, so the character's max HP is
		// pushed explicitly after ResetHP.
		ResetHP();

		iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
		if (pCharacter != null)
		{
			pCharacter.SetMaxHP(GetHPMax());
		}
	}

    //敌方有server属性
    public void InitEnemyBattleProperty(GameBattleEntity entity, ReceiveDataServantInPlayerProperty property, float radioHP, float radioOther)
	{
		// Used for enemies mirrored from another unit. The base record comes from server data when
		// property is given, otherwise from the entity registered under entity.ID. The battle
		// values are copied from the same source, and the result is scaled by radioHP and
		// radioOther.
		m_fStayAiTime = 0;

        // 玩家才有ServantInPlayerProperty 属性
        // 如果是怪物 玩家客户端只有本体   无Property
        if (property == null)
        {
            // Without server data, the base record is read from whatever GameEntityManager holds
            // under entity.ID.
            _BaseBattleProperty = GameEntityManager.Get(entity.ID).GetBaseProprty();
        }
        else
        {
            _BaseBattleProperty 
            = (BaseBattleProperty)property.BaseBattleProperty; //server属性
        }
        //程序计算属性倍数
        if (_BattleProperty == null)
		{
			_BattleProperty = new BattleProperty();
		}

		_BattleProperty.Reset();
        //程序计算属性倍数
        //这里需要组建一个BaseBattleProperty 参与倒Damage 计算
        {
            // The scaled copy replaces the base record so that damage calculations read the scaled
            // numbers. Example: a base HPMax of 20000 with radioHP 0.8 becomes 16000, and a
            // MagicAttack of 150 with radioOther 1.5 becomes 225.
            BaseBattleProperty temp = new BaseBattleProperty();
            temp.AttackAddValue =       (int)(_BaseBattleProperty.AttackAddValue * radioOther);
            temp.DefsenseAddValue =     (int)(_BaseBattleProperty.DefsenseAddValue * radioOther);
            temp.HPMax =                (int)(_BaseBattleProperty.HPMax * radioHP);
            temp.MagicAttack =          (int)(_BaseBattleProperty.MagicAttack * radioOther);
            temp.MagicDefence =         (int)(_BaseBattleProperty.MagicDefence * radioOther);
            temp.PhyAttack =            (int)(_BaseBattleProperty.PhyAttack * radioOther);
            temp.PhyDefence =           (int)(_BaseBattleProperty.PhyDefence * radioOther);
            _BaseBattleProperty = temp;
        }

        //下面修改正常属性，这里是Game属性，非BaseProperty
        GameUnitBattleProperty Gameproperty = new GameUnitBattleProperty();
        // The two branches scale differently. Without server data, every value is copied 1:1 from
        // the source entity's table, so only the base record is scaled. With server data, the flat
        // HP, attack and defence values are scaled by radioHP or radioOther.
        if (property == null)
        {
            BattleProperty battleProty = GameEntityManager.Get(entity.ID).GetProprty();
            //HP
            {
                _BattleProperty.ModValue(PropertyIndex.HPMax, battleProty.GetValue(PropertyIndex.HPMax));
                _BattleProperty.ModValue(PropertyIndex.HPMaxScale, battleProty.GetValue(PropertyIndex.HPMaxScale));
            }
            //Attack
            {
                _BattleProperty.ModValue(PropertyIndex.PhyAttack, battleProty.GetValue(PropertyIndex.PhyAttack));
                _BattleProperty.ModValue(PropertyIndex.PhyAttackScale, battleProty.GetValue(PropertyIndex.PhyAttackScale));
                _BattleProperty.ModValue(PropertyIndex.MagicAttack, battleProty.GetValue(PropertyIndex.MagicAttack));
                _BattleProperty.ModValue(PropertyIndex.MagicAttackScale, battleProty.GetValue(PropertyIndex.MagicAttackScale));
            }
            //Defence
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDefence, battleProty.GetValue(PropertyIndex.PhyDefence));
                _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, battleProty.GetValue(PropertyIndex.PhyDefenceScale));
                _BattleProperty.ModValue(PropertyIndex.MagicDefence, battleProty.GetValue(PropertyIndex.MagicDefence));
                _BattleProperty.ModValue(PropertyIndex.MagicDefenceScale, battleProty.GetValue(PropertyIndex.MagicDefenceScale));
            }
            //Hit
            {
                _BattleProperty.ModValue(PropertyIndex.HitRate, battleProty.GetValue(PropertyIndex.HitRate));
                _BattleProperty.ModValue(PropertyIndex.Hit, battleProty.GetValue(PropertyIndex.Hit));

                _BattleProperty.ModValue(PropertyIndex.HitDefenseRate, battleProty.GetValue(PropertyIndex.HitDefenseRate));
                _BattleProperty.ModValue(PropertyIndex.HitDefense, battleProty.GetValue(PropertyIndex.HitDefense));
            }
            //Critical
            {
                _BattleProperty.ModValue(PropertyIndex.CriticalRate, battleProty.GetValue(PropertyIndex.CriticalRate));
                _BattleProperty.ModValue(PropertyIndex.Critical, battleProty.GetValue(PropertyIndex.Critical));

                _BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, battleProty.GetValue(PropertyIndex.CriticalDefenseRate));
                _BattleProperty.ModValue(PropertyIndex.CriticalDefense, battleProty.GetValue(PropertyIndex.CriticalDefense));
                _BattleProperty.ModValue(PropertyIndex.CriticalDamageRate, battleProty.GetValue(PropertyIndex.CriticalDamageRate));
            }
            //DamageReduce
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, battleProty.GetValue(PropertyIndex.PhyDamageReduceScale));
                _BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, battleProty.GetValue(PropertyIndex.MagicDamageReduceScale));
                _BattleProperty.ModValue(PropertyIndex.DamageReduceScale, battleProty.GetValue(PropertyIndex.DamageReduceScale));
            }
            //CureHPAdd
            {
                _BattleProperty.ModValue(PropertyIndex.CureHPAddValue, battleProty.GetValue(PropertyIndex.CureHPAddValue));
                _BattleProperty.ModValue(PropertyIndex.CureHPAddScale, battleProty.GetValue(PropertyIndex.CureHPAddScale));
                _BattleProperty.ModValue(PropertyIndex.BeCureHPAddScale, battleProty.GetValue(PropertyIndex.BeCureHPAddScale));
            }
            //EarthScale
            {
                _BattleProperty.ModValue(PropertyIndex.EarthScale, battleProty.GetValue(PropertyIndex.EarthScale));
                _BattleProperty.ModValue(PropertyIndex.WindScale, battleProty.GetValue(PropertyIndex.WindScale));
                _BattleProperty.ModValue(PropertyIndex.WaterScale, battleProty.GetValue(PropertyIndex.WaterScale));
                _BattleProperty.ModValue(PropertyIndex.FireScale, battleProty.GetValue(PropertyIndex.FireScale));
            }

            //霸体
            {
                _BattleProperty.ModValue(PropertyIndex.BreakDefense, battleProty.GetValue(PropertyIndex.BreakDefense));
            }
            //僵直
            {
                _BattleProperty.ModValue(PropertyIndex.Break, battleProty.GetValue(PropertyIndex.Break));
            }
            //MoveSpeed
            {
                // The zero-means-default rule for move speed also holds when the value is copied
                // from another entity.
                if (battleProty.GetValue(PropertyIndex.MoveSpeed) == 0)
                {
                    _BattleProperty.ModValue(PropertyIndex.MoveSpeed, BattleProperty.DefaultMoveSpeed);
                }
                else
                {
                    _BattleProperty.ModValue(PropertyIndex.MoveSpeed, battleProty.GetValue(PropertyIndex.MoveSpeed));
                }

                _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, battleProty.GetValue(PropertyIndex.MoveSpeedScale));
            }
            //AttackSpeed
            {
                _BattleProperty.ModValue(PropertyIndex.AttackSpeed, battleProty.GetValue(PropertyIndex.AttackSpeed));
                _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, battleProty.GetValue(PropertyIndex.AttackSpeedScale));
            }
            //HPSteal
            {
                _BattleProperty.ModValue(PropertyIndex.HPStealLevel, battleProty.GetValue(PropertyIndex.HPStealLevel));
                _BattleProperty.ModValue(PropertyIndex.HPStealRate, battleProty.GetValue(PropertyIndex.HPStealRate));
            }
            //DefenseBroken
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, battleProty.GetValue(PropertyIndex.PhyDefenseBroken));
                _BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, battleProty.GetValue(PropertyIndex.PhyDefenseBrokenRate));

                _BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, battleProty.GetValue(PropertyIndex.MagicDefenseBroken));
                _BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, battleProty.GetValue(PropertyIndex.MagicDefenseBrokenRate));

                //目前只用于动画分解
                _BattleProperty.ModValue(PropertyIndex.Resistance, battleProty.GetValue(PropertyIndex.Resistance));
            }

            //HPRestore
            {
                //脱战回血
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOn, battleProty.GetValue(PropertyIndex.HPRestoreOn));
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOnScale, battleProty.GetValue(PropertyIndex.HPRestoreOnScale));

                //战斗中回血
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOff, battleProty.GetValue(PropertyIndex.HPRestoreOff));
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOffScale, battleProty.GetValue(PropertyIndex.HPRestoreOffScale));
            }

            //冷却缩减
            {
                _BattleProperty.ModValue(PropertyIndex.CoolingReduceScale, battleProty.GetValue(PropertyIndex.CoolingReduceScale));
            }

            //暴击减少
            {
                _BattleProperty.ModValue(PropertyIndex.CritalReduceScale, battleProty.GetValue(PropertyIndex.CritalReduceScale));
            }

            //物抗命中
            {
                _BattleProperty.ModValue(PropertyIndex.PhysicAntiHitScale, battleProty.GetValue(PropertyIndex.PhysicAntiHitScale));
            }

            //魔抗命中
            {
                _BattleProperty.ModValue(PropertyIndex.MagicAntiHitScale, battleProty.GetValue(PropertyIndex.MagicAntiHitScale));
            }

            //最终总伤加成
            {
                _BattleProperty.ModValue(PropertyIndex.TotalDamageAdd, battleProty.GetValue(PropertyIndex.TotalDamageAdd));
            }

            //伤害总减免
            {
                _BattleProperty.ModValue(PropertyIndex.TotalDamageReduce, battleProty.GetValue(PropertyIndex.TotalDamageReduce));
            }

            //眩晕抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.StunStateReduce, battleProty.GetValue(PropertyIndex.StunStateReduce));
                _BattleProperty.ModValue(PropertyIndex.StunStateAdd, battleProty.GetValue(PropertyIndex.StunStateAdd));
            }

            //沉默抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.SilentStateReduce, battleProty.GetValue(PropertyIndex.SilentStateReduce));
                _BattleProperty.ModValue(PropertyIndex.SilentStateAdd, battleProty.GetValue(PropertyIndex.SilentStateAdd));
            }
            //异常属性抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.PropertyStateReduce, battleProty.GetValue(PropertyIndex.PropertyStateReduce));
                _BattleProperty.ModValue(PropertyIndex.PropertyStateAdd, battleProty.GetValue(PropertyIndex.PropertyStateAdd));
            }
            //攻击与防御增加,阿拉伯与非阿拉伯的隔离
            {
                _BattleProperty.ModValue(PropertyIndex.AttackAddValue, battleProty.GetValue(PropertyIndex.AttackAddValue));
                _BattleProperty.ModValue(PropertyIndex.DefsenseAddValue, battleProty.GetValue(PropertyIndex.DefsenseAddValue));
                _BattleProperty.ModValue(PropertyIndex.AttackAddRate, battleProty.GetValue(PropertyIndex.AttackAddRate));
                _BattleProperty.ModValue(PropertyIndex.DefsenseAddRate, battleProty.GetValue(PropertyIndex.DefsenseAddRate));
            }
            //攻击与防御降低，阿拉伯与非阿拉伯的隔离
            {
                _BattleProperty.ModValue(PropertyIndex.DefenseBroken, battleProty.GetValue(PropertyIndex.DefenseBroken));
                _BattleProperty.ModValue(PropertyIndex.DefenseBrokenRate, battleProty.GetValue(PropertyIndex.DefenseBrokenRate));

            }

            //技能CD缩减相关 都是增益性的
            {
                //技能初始CD增减
                _BattleProperty.ModValue(PropertyIndex.ReduceSkillInitCD, battleProty.GetValue(PropertyIndex.ReduceSkillInitCD));
                //技能使用CD增减
                _BattleProperty.ModValue(PropertyIndex.ReduceSkillUseCD, battleProty.GetValue(PropertyIndex.ReduceSkillUseCD));
            }

            // PVP  防御穿透
            {
                _BattleProperty.ModValue(PropertyIndex.PVPDefenseBrokenRate, battleProty.GetValue(PropertyIndex.PVPDefenseBrokenRate));
                _BattleProperty.ModValue(PropertyIndex.PVPDamageReduceScale, battleProty.GetValue(PropertyIndex.PVPDamageReduceScale));
            }
        }
        else
        {
            //统一属性倍数
            Gameproperty = (GameUnitBattleProperty)property.BattleProperty; //server属性
                                                                            //HP
            {
                // Example: a server HPMax of 8000 with radioHP 1.25 stores 10000, while HPMaxScale
                // is copied unscaled.
                _BattleProperty.ModValue(PropertyIndex.HPMax, (int)(Gameproperty.HPMax * radioHP));
                _BattleProperty.ModValue(PropertyIndex.HPMaxScale, Gameproperty.HPMaxScale);
            }
            //Attack
            {
                _BattleProperty.ModValue(PropertyIndex.PhyAttack, (int)(Gameproperty.PhyAttack * radioOther));
                _BattleProperty.ModValue(PropertyIndex.PhyAttackScale, Gameproperty.PhyAttackScale);
                _BattleProperty.ModValue(PropertyIndex.MagicAttack, (int)(Gameproperty.MagicAttack * radioOther));
                _BattleProperty.ModValue(PropertyIndex.MagicAttackScale, Gameproperty.MagicAttackScale);
            }
            //Defence
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDefence, (int)(Gameproperty.PhyDefence * radioOther));
                _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, Gameproperty.PhyDefenceScale);
                _BattleProperty.ModValue(PropertyIndex.MagicDefence, (int)(Gameproperty.MagicDefence * radioOther));
                _BattleProperty.ModValue(PropertyIndex.MagicDefenceScale, Gameproperty.MagicDefenceScale);
            }
            //Hit
            {
                _BattleProperty.ModValue(PropertyIndex.HitRate, Gameproperty.HitRate);
                _BattleProperty.ModValue(PropertyIndex.Hit, Gameproperty.Hit);

                _BattleProperty.ModValue(PropertyIndex.HitDefenseRate, Gameproperty.HitDefenseRate);
                _BattleProperty.ModValue(PropertyIndex.HitDefense, Gameproperty.HitDefense);
            }
            //Critical
            {
                _BattleProperty.ModValue(PropertyIndex.CriticalRate, Gameproperty.CriticalRate);
                _BattleProperty.ModValue(PropertyIndex.Critical, Gameproperty.Critical);

                _BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, Gameproperty.CriticalDefenseRate);
                _BattleProperty.ModValue(PropertyIndex.CriticalDefense, Gameproperty.CriticalDefense);
                _BattleProperty.ModValue(PropertyIndex.CriticalDamageRate, Gameproperty.CriticalDamageRate);
            }
            //DamageReduce
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, Gameproperty.PhyDamageReduceScale);
                _BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, Gameproperty.MagicDamageReduceScale);
                _BattleProperty.ModValue(PropertyIndex.DamageReduceScale, Gameproperty.DamageReduceScale);
            }
            //CureHPAdd
            {
                _BattleProperty.ModValue(PropertyIndex.CureHPAddValue, Gameproperty.CureHPAddValue);
                _BattleProperty.ModValue(PropertyIndex.CureHPAddScale, Gameproperty.CureHPAddScale);
                _BattleProperty.ModValue(PropertyIndex.BeCureHPAddScale, Gameproperty.BeCureHPAddScale);
            }
            //EarthScale
            {
                _BattleProperty.ModValue(PropertyIndex.EarthScale, Gameproperty.EarthScale);
                _BattleProperty.ModValue(PropertyIndex.WindScale, Gameproperty.WindScale);
                _BattleProperty.ModValue(PropertyIndex.WaterScale, Gameproperty.WaterScale);
                _BattleProperty.ModValue(PropertyIndex.FireScale, Gameproperty.FireScale);
            }

            //霸体
            {
                _BattleProperty.ModValue(PropertyIndex.BreakDefense, Gameproperty.BreakDefense);
            }
            //僵直
            {
                _BattleProperty.ModValue(PropertyIndex.Break, Gameproperty.Break);
            }
            //MoveSpeed
            {
                if (Gameproperty.MoveSpeed == 0)
                {
                    _BattleProperty.ModValue(PropertyIndex.MoveSpeed, BattleProperty.DefaultMoveSpeed);
                }
                else
                {
                    _BattleProperty.ModValue(PropertyIndex.MoveSpeed, Gameproperty.MoveSpeed);
                }

                _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, Gameproperty.MoveSpeedScale);
            }
            //AttackSpeed
            {
                _BattleProperty.ModValue(PropertyIndex.AttackSpeed, Gameproperty.AttackSpeed);
                _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, Gameproperty.AttackSpeedScale);
            }
            //HPSteal
            {
                _BattleProperty.ModValue(PropertyIndex.HPStealLevel, Gameproperty.HPStealLevel);
                _BattleProperty.ModValue(PropertyIndex.HPStealRate, Gameproperty.HPStealRate);
            }
            //DefenseBroken
            {
                _BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, Gameproperty.PhyDefenseBroken);
                _BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, Gameproperty.PhyDefenseBrokenRate);

                _BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, Gameproperty.MagicDefenseBroken);
                _BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, Gameproperty.MagicDefenseBrokenRate);

                //目前只用于动画分解
                _BattleProperty.ModValue(PropertyIndex.Resistance, Gameproperty.Resistance);
            }

            //HPRestore
            {
                //脱战回血
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOn, Gameproperty.HPRestoreOn);
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOnScale, Gameproperty.HPRestoreOnScale);

                //战斗中回血
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOff, Gameproperty.HPRestoreOff);
                _BattleProperty.ModValue(PropertyIndex.HPRestoreOffScale, Gameproperty.HPRestoreOffScale);
            }

            //冷却缩减
            {
                _BattleProperty.ModValue(PropertyIndex.CoolingReduceScale, Gameproperty.CoolingReduceScale);
            }

            //暴击减少
            {
                _BattleProperty.ModValue(PropertyIndex.CritalReduceScale, Gameproperty.CritalReduceScale);
            }

            //物抗命中
            {
                _BattleProperty.ModValue(PropertyIndex.PhysicAntiHitScale, Gameproperty.PhysicAntiHitScale);
            }

            //魔抗命中
            {
                _BattleProperty.ModValue(PropertyIndex.MagicAntiHitScale, Gameproperty.MagicAntiHitScale);
            }

            //最终总伤加成
            {
                _BattleProperty.ModValue(PropertyIndex.TotalDamageAdd, Gameproperty.TotalDamageAdd);
            }

            //伤害总减免
            {
                _BattleProperty.ModValue(PropertyIndex.TotalDamageReduce, Gameproperty.TotalDamageReduce);
            }

            //眩晕抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.StunStateReduce, Gameproperty.StunStateReduce);
                _BattleProperty.ModValue(PropertyIndex.StunStateAdd, Gameproperty.StunStateAdd);
            }

            //沉默抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.SilentStateReduce, Gameproperty.SilentStateReduce);
                _BattleProperty.ModValue(PropertyIndex.SilentStateAdd, Gameproperty.SilentStateAdd);
            }
            //异常属性抵抗
            {
                _BattleProperty.ModValue(PropertyIndex.PropertyStateReduce, Gameproperty.PropertyStateReduce);
                _BattleProperty.ModValue(PropertyIndex.PropertyStateAdd, Gameproperty.PropertyStateAdd);
            }
            //攻击与防御增加,阿拉伯与非阿拉伯的隔离
            {
                _BattleProperty.ModValue(PropertyIndex.AttackAddValue, Gameproperty.AttackAddValue);
                _BattleProperty.ModValue(PropertyIndex.DefsenseAddValue, Gameproperty.DefsenseAddValue);
                _BattleProperty.ModValue(PropertyIndex.AttackAddRate, Gameproperty.AttackAddScale);
                _BattleProperty.ModValue(PropertyIndex.DefsenseAddRate, Gameproperty.DefsenseAddScale);
            }
            //攻击与防御降低，阿拉伯与非阿拉伯的隔离
            {
                _BattleProperty.ModValue(PropertyIndex.DefenseBroken, Gameproperty.DefenseBroken);
                _BattleProperty.ModValue(PropertyIndex.DefenseBrokenRate, Gameproperty.DefenseBrokenScale);

            }

            //技能CD缩减相关 都是增益性的
            {
                //技能初始CD增减
                _BattleProperty.ModValue(PropertyIndex.ReduceSkillInitCD, Gameproperty.ReduceSkillInitCD);
                //技能使用CD增减
                _BattleProperty.ModValue(PropertyIndex.ReduceSkillUseCD, Gameproperty.ReduceSkillUseCD);
            }

            // PVP  防御穿透
            {
                _BattleProperty.ModValue(PropertyIndex.PVPDefenseBrokenRate, Gameproperty.PVPDefenseBrokenRate);
                _BattleProperty.ModValue(PropertyIndex.PVPDamageReduceScale, Gameproperty.PVPDamageReduceScale);
            }
        }


        // This path runs no InitSpell and arms no regeneration timer; it only resets HP and pushes
        // the max HP to the character.
        ResetHP();

        iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
		if (pCharacter != null)
		{
			pCharacter.SetMaxHP(GetHPMax());
		}
    }

    /// <summary>
    /// Reads a stored stat as kept by BattleProperty; it does not apply the base-record combination
    /// that BattlePropertyHelper does in GetHPMax.
    /// </summary>
    public int GetValue(PropertyIndex eIdx)
    {
        return _BattleProperty.GetValue(eIdx);
    }

	/// <summary>
	/// The change goes to the table first, so the hooks that follow see the new value. Only HPMax,
	/// HPMaxScale, MoveSpeed and MoveSpeedScale notify the character; other indices change
	/// silently.
	/// </summary>
	public void ModValue(PropertyIndex eIdx, int iValue)
	{
        _BattleProperty.ModValue(eIdx, iValue);

        switch (eIdx)
        {
            case PropertyIndex.HPMax:
            case PropertyIndex.HPMaxScale:
                OnSetHpMax();
                break;
            case PropertyIndex.MoveSpeed:
            case PropertyIndex.MoveSpeedScale:
                OnSetMoveSpeed();
                break;
        }
    }

    /// <summary>
    /// Passes straight to the table's TestSetValue and fires none of the ModValue hooks.
    /// </summary>
    public void TestSetValue(PropertyIndex uiIdx, int iValue)
    {
        _BattleProperty.TestSetValue(uiIdx, iValue);
    }

    public int GetHP()
    {
        return _HP;
    }

    /// <summary>
    /// The maximum is derived by BattlePropertyHelper from both the table and the base record, then
    /// scaled in arena spaces. Example: a computed 1000 with a coefficient of 1.5 would give
    /// (int)1500.
    /// </summary>
    public int GetHPMax()
    {
        int iWorldBossMaxHp = (int)BattlePropertyHelper.GetValue(PropertyIndex.HPMax, _BattleProperty, _BaseBattleProperty);
        if(GameWorld.Instance.IsArenaSpace())
        {
            return  (int)(iWorldBossMaxHp * (float)ConstValue.ArenaCoefficlient);
        }
        return iWorldBossMaxHp;
    }

    /// <summary>
    /// Adds the given delta to the accumulated AI stay time; GetAiStayTime reads it back.
    /// </summary>
    public void UpdateAiStayTime(float fDeatleTime)
	{
		m_fStayAiTime += fDeatleTime;
	}
    /// <summary>
    /// The stay time advances only while a character controller exists for this ID.
    /// </summary>
    public void Update(float fDeatleTime)
    {
        iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
        if (pCharacter != null)
        {
            UpdateAiStayTime(fDeatleTime);
        }
	}

	public float GetAiStayTime()
	{
		return m_fStayAiTime;
	}
    /// <summary>
    /// These three methods return 0 whatever the argument.
    /// </summary>
    public float GetElementScale(ElementTypeEnum eTargetType)
    {
        return 0.0f;
    }

    public float GetElementDefenceScale()
    {
        return 0.0f;
    }

    public float GetSpellEffectAdj(SpellStruct3 kInfo)
	{
		return 0.0f;
	}

    /// <summary>
    /// The remaining getters forward to the property table without any arena or base-record
    /// adjustment.
    /// </summary>
    public float GetSpeed()
    {
        return _BattleProperty.GetSpeed();
    }

	public int GetBreak()
	{
		return _BattleProperty.GetBreak();
	}

	public int GetRigidity()
	{
		return _BattleProperty.GetRigidity();
	}

	public int GetPhyDefenseBroken()
	{
		return _BattleProperty.GetPhyDefenseBroken();
	}

	public float GetPhyDefenseBrokenRate()
	{
		return _BattleProperty.GetPhyDefenseBrokenRate();
	}

	public float GetPhysicAntiHitScale()
	{
		return _BattleProperty.GetPhysicAntiHitScale();
	}

	public int GetMagicDefenseBroken()
	{
		return _BattleProperty.GetMagicDefenseBroken();
	}

	public float GetMagicDefenseBrokenRate()
	{
		return _BattleProperty.GetMagicDefenseBrokenRate();
	}

	public float GetMagicAntiHitScale()
	{
		return _BattleProperty.GetMagicAntiHitScale();
	}

	public int GetHPRestoreOn()
	{
		return _BattleProperty.GetHPRestoreOn();
	}

	public int GetHpRestorOnScale()
	{
		return _BattleProperty.GetHpRestorOnScale();
	}

	public int GetHPRestoreUnder()
	{
		return _BattleProperty.GetHPRestoreUnder();
	}

	/// <summary>
	/// Sets HP to the current maximum through SetHP, so the character receives the value and the
	/// clamp rules apply.
	/// </summary>
	public void ResetHP()
	{
		SetHP(GetHPMax());
	}

    /// <summary>
    /// 设置最大HP
    /// </summary>
    public void OnSetHpMax()
    {
        // Updates only the character's displayed maximum; _HP is not re-clamped when the maximum
        // falls.
        iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
        if (pCharacter != null)
        {
            pCharacter.SetMaxHP(GetHPMax());
        }
    }

    /// <summary>
    /// 设置移动速度
    /// </summary>
    public void OnSetMoveSpeed()
    {
        iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
        if (pCharacter != null)
        {
            // The speed is computed from both the table and the base record, as in GetHPMax, and
            // assigned straight to the character.
            float fSpeed = BattlePropertyHelper.GetValue(PropertyIndex.MoveSpeed, _BattleProperty, _BaseBattleProperty);
            pCharacter.Speed = fSpeed;
        }
    }

    /// <summary>
    /// Applies a signed HP change. Several early returns leave HP unchanged, and the rest goes
    /// through SetHP for clamping and death handling.
    /// </summary>
    public void ModHP(int iDeltaHP, HitRet eHitType = HitRet.HIT_RET_NULL)
	{
		// A zero change returns at once, before any character lookup or event.
		if(iDeltaHP == 0)
			return;
		
		int iNewHP = _HP + iDeltaHP;
		
		
		iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
        // Without a character, or one with no Config, the change is dropped entirely, so HP only
        // moves for units present in the scene.
        if (pCharacter == null || pCharacter.Config == null)
        {
            return;
        }
        // Changes to friendly units are ignored while GameSkillSelect.m_s_bIsExceShipSkill is set.
        if(pCharacter.Friend && GameSkillSelect.m_s_bIsExceShipSkill)
        {
            return;
        }
        // Bosses with pending HP thresholds compare the HP before this change against each
        // threshold. The first threshold reached fires the boss HP event and consumes the change.
        // Example: thresholds {5000, 2000}, HP 4800 and delta -300 fire once for 5000 and leave HP
        // at 4800. The next call applies normally, giving 4500.
        if (pCharacter!=null&&pCharacter.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss)
        {
            if (pCharacter.m_n_listHp!=null&&0<pCharacter.m_n_listHp.Count)
            {
                int iRemove = -1;
                foreach (int itemValue in pCharacter.m_n_listHp)
                {
                    if (_HP<=itemValue)
                    {
                        iRemove = itemValue;
                        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_BossHpEvent);
                        // The threshold is taken out of the list before returning, so the event
                        // fires once for it and later ModHP calls apply as usual.
                        pCharacter.m_n_listHp.Remove(iRemove);
                        return;
                    }
                }
                if(-1!= iRemove)
                    pCharacter.m_n_listHp.Remove(iRemove);
            }
        }
        // Players and friends report the new, still unclamped HP to the census under their
        // template ID.
        if (pCharacter.Players || pCharacter.Friend)
        {
            LevelDataCensus.Instance.TrigerEvent(CensusType.SpecialKindBlood, (int)pCharacter.TemplateID, iNewHP);
        }
        // The clamped value goes to the character and may trigger Dead.
        SetHP(iNewHP);

        // In the world space, each loss an enemy takes is added to the world boss window's running
        // total. Subtracting the negative delta adds its size: a total of 1200 and a delta of -300
        // give 1500. The raw delta is used even if clamping cut the actual loss.
        if (GameWorld.Instance.IsWorldSpace() && _Info._eFaction == Faction.ENEMY && iDeltaHP < 0)
        {
            UIWorldBossWnd worldBossWnd = AllWndInstance.Instance.WorldBossWnd;
            worldBossWnd.DamageHp = (float)worldBossWnd.DamageHp - iDeltaHP;
            HayDebug.LogError("本次世界boss总伤害统计::::::" + (int)(float)AllWndInstance.Instance.WorldBossWnd.DamageHp + "::::::::此次伤害::::::" + iDeltaHP);
        }
    }
    
	/// <summary>
	/// The single writer of _HP. It clamps to 0..GetHPMax(), mirrors the result to the character,
	/// calls Dead at 0 and reports servant HP percentages in the tower.
	/// </summary>
	public void SetHP(int iValue)
	{
		iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);


		// Values at or below 0 all store 0, and values above the maximum store the maximum.
		// Example: 1200 against a maximum of 1000 stores 1000.
		if (iValue <= 0)
		{
			_HP = 0;
		}
		else if (iValue > GetHPMax())
		{
			iValue = GetHPMax();
			_HP = iValue;
		}
		else
		{
			_HP = iValue;
		}

		if (pCharacter != null)
		{
			pCharacter.SetHP(_HP);
		}


        // Dead runs every time the stored value is 0, including repeat calls while already at 0.
        if (_HP == 0)
        {
            Dead();
        }

		if (GameWorld.Instance.IsTowerSpace() && _Info._eType == GameEntityEype.PLAYER_SERVANT)
		{
			// Integer percentage: 250 of 1000 reports 25, and 999 of 1000 reports 99.
			TowerBattleTaskManager.Instance.onServantHpPercent(_HP * 100 / GetHPMax());
		}
	}
	/// <summary>
	/// Marks the unit dead, stops its character and clears all buffs and regeneration. In the
	/// tower, a dead player servant may be replaced by the next formation servant, spawned where
	/// the dead one stood.
	/// </summary>
	public void Dead()
	{
		// Stays at zero when no character exists, so a replacement would then spawn at the origin.
		Vector3 RootPos = Vector3.zero;

		// The dead flag is set before buffs end, so code reacting to buff removal sees the unit as
		// dead.
		_Info._Dead = true;

		iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
        UseInputFlagManager.HideEnemyFire(pCharacter);

        if (pCharacter != null)
		{
			RootPos = pCharacter.ManualPosition;
			pCharacter.Dead_Command(_DeadType);
		}

		// Type 2 clears every buff regardless of its DeBuff value.
		ClearBuff(2);

        if (_Info._eType == GameEntityEype.NPC)
		{
			GameWorld.Instance.Scene.KillNpc(ID);
		}
		else if (_Info._eType == GameEntityEype.PLAYER_SERVANT && GameWorld.Instance.IsTowerSpace())
		{
			TowerBattleTaskManager.Instance.onServantDead();
		}

		// Detaches the regeneration timer; OnUpdateAddHp also stops rescheduling once IsDead is
		// true.
		EndUpdateHp();
		//服务器同步到已经死过的玩家
		if (GameWorld.Instance.IsTowerSpace() && _Info._eType == GameEntityEype.PLAYER_SERVANT)
		{
			// Asks the formation manager for a replacement servant. A null result means none is
			// available, and only the remaining-count view is refreshed.
			ReceiveDataServantInPlayerProperty pServantInPlayerProperty = Assets.Script.Game.BattleFormationManager.Instance.OnBattleFormationDead(_Info);
			if(pServantInPlayerProperty!=null)
			{

				HeroStruct kHeroStruct = ViSealedDB<HeroStruct>.GetData(pServantInPlayerProperty.TemplateID.Value);

				GameBattleEntity pNewInfo = GameEntityManager.Get(pServantInPlayerProperty.ID.Value);

				pNewInfo = LocalPlayerControler.Instance.CreateFriendServant(pServantInPlayerProperty.ID.Value);

				// The hero table's Scale is multiplied by 0.01, so a stored 100 spawns at scale
				// 1.0.
				cCharacterManager.Instance.CreateCharacter(pServantInPlayerProperty.ID.Value, pServantInPlayerProperty.TemplateID.Value, RootPos, kHeroStruct.Scale * 0.01f, 0.0f, 0, CharacterCamp.Camp_Friend, 0, true);


				iCharacterControllerBaseInterface NewCharacter = GameWorld.Instance.GetCharacter(pServantInPlayerProperty.ID.Value);

				// The replacement takes its HP values from its own new entity, is placed where the
				// dead servant stood, enters the battlefield, and then gets the tower buffs, HUD
				// updates and weapon suite effect.
				if (NewCharacter != null)
				{
					NewCharacter.SetMaxHP(pNewInfo.GetHPMax());
					NewCharacter.SetHP(pNewInfo.HP);

					NewCharacter.SetElement(kHeroStruct.ElementType);

					NewCharacter.Root.transform.position = RootPos;

					cCharacterManager.Instance.EnterBattlefield(pServantInPlayerProperty.ID.Value, RootPos, 0.0f, 0, false);


					SpaceBattleProgress battleProgress = GameWorld.Instance.Scene.GetBattleProgress();
					if (battleProgress != null)
					{
						battleProgress.ReInformation();
					}
					AllWndInstance.Instance.BattleWndInstance.HudComp.ServantEnterForemation(pServantInPlayerProperty, _Info._ID);
					// Each tower buff the formation manager holds is re-applied to the new
					// servant's entity by type and value.
					Dictionary<uint, CraftHaveBuffer> BuffDic = Assets.Script.Game.BattleFormationManager.Instance.TowerBuffDic();
					foreach (KeyValuePair<uint, CraftHaveBuffer> pr in BuffDic)
					{
						Assets.Script.Game.BattleFormationManager.Instance.AddCraftBuffToServant((CraftSpaceBuffer.BuffType)pr.Value.BufferType, (int)pr.Value.BufferValue, pNewInfo);
					}

					AllWndInstance.Instance.BattleWndInstance.OnCharacterChange(UIHeroChange.ChangeType.ServantGetOn, (uint)pServantInPlayerProperty.TemplateID, 0);

					WeaponEffectController.CheckWeaponSuiteEffect(NewCharacter.Root, kHeroStruct, PropertyExtend.ConverMagicStarRank((ServantInPlayerProperty)pServantInPlayerProperty), PropertyExtend.GetSuiteRank(pServantInPlayerProperty), false);
				}
			}
			// Runs whether or not a replacement was spawned.
			AllWndInstance.Instance.BattleWndInstance.HudComp.UpdateRemainServantCountView();
		}
    }

	//复活
	public void Revive()
	{
		// The flag is cleared before SetHP so that the full-HP write runs with the unit already
		// alive. A positive maximum keeps SetHP from calling Dead. The regeneration timer detached
		// in Dead is re-armed only by the Init methods.
		_Info._Dead = false;
		SetHP(GetHPMax());
		iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
		if (pCharacter != null)
		{
			pCharacter.Revive_Command();
		}

		//宠物复活
        BattlePetContainer.Instance.Revive(_Info._ID);
	}
	/// <summary>
	/// Replaces the whole info record, including the ID that every character lookup uses.
	/// </summary>
	public void SetInfo(GameEntityInfo kInfo)
	{
		_Info = kInfo;
	}

	/// <summary>
	/// Each CanUse method tests one fixed bit in the mask counter.
	/// </summary>
	public bool CanUseNormalSpell()
	{
		return _Mask.HasMask(16u);
	}

	public bool CanUseBigSpell()
	{
		if (_Mask.HasMask(32u))
		{
			return true;
		}
		// Only the failure path of the big-spell check writes a log line.
		HayDebug.Log("CantUse Skill");
		return false;
	}
	public bool CanUseMoveSpell()
	{
		return _Mask.HasMask(131072u);
	}

	//添加buff蒙板
	public void AddMask(uint eMask)
	{
		_Mask.AddMask(eMask);
	}

	public void AddSilence()
	{
		_beSilence = true;
	}

	public void EndSilence()
	{
		_beSilence = false;
	}

	public bool BeSilence()
	{
		return _beSilence;
	}

	public void AddBounceState()
	{
		_beBounceState = true;
	}

	public void EndBounceState()
	{
		_beBounceState = false;
	}

	public bool BeBounceState()
	{
		return _beBounceState;
	}

	public void AddIceProState()
	{
		_beIcePro = true;
	}

	public void EndIceProState()
	{
		_beIcePro = false;
	}

	public bool BeIceProState()
	{
		return _beIcePro;
	}

	//设置敌方buff
	public bool AddBuffEnemy(GameBattleEntity entity, int index, int Oldvalue)
	{
		// The first record per enemy wins: a second call for the same entity returns false and
		// keeps the stored index and value.
		if (!EnemybuffIndex.ContainsKey(entity) && !EnemyBuffValue.ContainsKey(entity))
		{
			EnemybuffIndex.Add(entity, index);
			EnemyBuffValue.Add(entity, Oldvalue);
			return true;
		}
		return false;
	}

	//清理敌方身上的持有的buff
	public void ClearBuffEnemy()
	{
		// For each recorded enemy, ModValue is called with the stored index and value, which also
		// fires the HP-max or move-speed hooks for those indices. Both maps are cleared
		// afterwards.
		foreach (var item in EnemybuffIndex)
		{
			int index = item.Value;
			// Dead enemies are skipped, but their records are still dropped by the clears below.
			if (!item.Key.IsDead)
				item.Key.ModValue((PropertyIndex)index, EnemyBuffValue[item.Key]);
		}
		//清空自己持有的buff
		EnemybuffIndex.Clear();
		EnemyBuffValue.Clear();
	}

	/// <summary>
	/// Plain storage for the bounce damage, read and written by code outside this class.
	/// </summary>
	public int BounceAttackValue
	{
		get { return _BounceDamage; }
		set { _BounceDamage = value; }
	}

	public int IceProValue
	{
		get { return _IceProValue; }
		set { _IceProValue = value; }
	}

	//删除蒙板
	public void DelMask(uint eMask)
	{
		_Mask.DelMask(eMask);
	}

	/// <summary>
	/// Faction comes from the info record; the Init methods and Dead read it to decide regeneration
	/// and world boss accounting.
	/// </summary>
	public Faction GetFaction()
	{
		return _Info._eFaction;
	}

	public string Name
	{
		get { return _Info._Name; }
	}

	public UInt32 TemplateID
	{
		get { return _Info._TemplateID; }
	}

	public int Level
	{
		get { return _Info._Level; }
	}

	public UInt64 ID
	{
		get { return _Info._ID; }
	}

	public bool IsDead
	{
		get { return _Info._Dead; }
	}

	public bool IsNPC
	{
		get { return _Info._eType == GameEntityEype.NPC; }
	}

	/// <summary>
	/// Only NPCs can be bosses, and then only when a character exists whose Config marks it as a
	/// boss monster.
	/// </summary>
	public bool IsBoss
	{
		get
		{
			if (!IsNPC)
				return false;
			iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);
			return pCharacter != null && pCharacter.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Boss;
		}
	}

	public GameEntityInfo Info
	{
		get { return _Info; }
		set { _Info = value; }
	}

	public ElementTypeEnum ElementType
	{
		get { return _Info._ElementType; }
	}

	/// <summary>
	/// Falls back to ViVector3.ZERO when no character is present.
	/// </summary>
	public ViVector3 Position
	{
		get
		{
			iCharacterControllerBaseInterface pCharacter = GameWorld.Instance.GetCharacter(_Info._ID);

			if (pCharacter != null)
				return MathConvert.Convert(pCharacter.RootPosition);
			return ViVector3.ZERO;
		}
	}

	public int HP
	{
		get { return _HP; }
	}

	/// <summary>
	/// Computed from the current maximum, so arena scaling or an HPMax change alters it without any
	/// HP change.
	/// </summary>
	public int LostHP
	{
		get { return GetHPMax() - _HP; }
	}

	/// <summary>
	/// A maximum of 0 or less reports 100. Otherwise the ratio is truncated: 333 of 1000 gives 33.
	/// </summary>
	public int HPPercent
	{
		get
		{
			if (GetHPMax() <= 0)
                return 100;
            return (int)(100.0f * ((float)_HP / GetHPMax()));
		}
	}

    /// <summary>
	/// 获得正确的精灵属性
	/// </summary>
	/// <returns></returns>
	public ReceiveDataServantInPlayerProperty GetServantInPlayerProperty()
	{
		// Searches the local player's servant list for the first entry whose TemplateID matches
		// this unit's template. Without a match it returns S_DefaultInPlayerProperty, which starts
		// as null.
		for (int i = 0; i < Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count; i++)
		{
			ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> serNode = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i];

			if (serNode.Property.TemplateID == _Info._TemplateID)
			{
				return serNode.Property;
			}
		}
		return S_DefaultInPlayerProperty;
	}

	public int DeadType
	{
		get { return _DeadType; }
		set { _DeadType = value; }
	}

	public UInt64 MockID
	{
		get { return _MockID; }
		set { _MockID = value; }
	}

	public void ExitBattle()
	{
		_isExitBattle = true;
	}

	public void EnterBattle()//重新进入战斗
	{
		_isExitBattle = false;
	}

	public bool IsExitBattle()
	{
		return _isExitBattle;
	}

	public void StartBornSpell()
	{
		_isBorn = true;
	}

	public void EndBornSpell()
	{
		_isBorn = false;
	}

	public bool IsBorn()
	{
		return _isBorn;
	}

	/// <summary>
	/// Unknown spell IDs change nothing. A spell with a nonzero Break turns the defence-break flag
	/// on, and a spell with Break 0 leaves the flag as it is.
	/// </summary>
	public void StartSpell(uint uiSpellID)
	{
		SpellStruct3 pSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellID);
		if (pSpell == null)
			return;

		if (pSpell.Break != 0)
			_isDefenceBreak = true;
	}

	/// <summary>
	/// Clears the flag whatever the ID, so ending any spell turns it off even if another breaking
	/// spell is still running.
	/// </summary>
	public void EndSpell(uint uiSpellID)
	{
		_isDefenceBreak = false;
	}

	public bool IsDefenceBreak()
	{
		return _isDefenceBreak;
	}

	/// <summary>
	/// Ends every buff and detaches the regeneration timer.
	/// </summary>
	public void End()
	{
		ClearBuff(2);
		m_pHPBattleStoreTimer.Detach();
	}

	/// <summary>
	/// Schedules one OnUpdateAddHp call after m_fRemaberTime; the callback re-arms itself to make
	/// the tick repeat.
	/// </summary>
	void StartUpdateHp()
	{
		//需要回血buff可以修改此处
		ViTimerInstance.SetTime(m_pHPBattleStoreTimer, m_fRemaberTime, OnUpdateAddHp);
	}

	void EndUpdateHp()
	{
		m_pHPBattleStoreTimer.Detach();
	}

	/// <summary>
	/// One regeneration tick. While the unit has not exited battle, it heals by the HPRestoreOn
	/// value computed from the table and the base record, then schedules the next tick.
	/// </summary>
	void OnUpdateAddHp(ViTimeNodeInterface k)
	{
		int iAdd = 0;
		if (_isExitBattle == false)
		{
			iAdd = (int)BattlePropertyHelper.GetValue(PropertyIndex.HPRestoreOn, _BattleProperty, _BaseBattleProperty);
			// A dead unit returns without rescheduling, which ends the tick chain until an Init
			// method re-arms it.
			if (IsDead)
			{
				return;
			}

			// Healing runs only below full HP and with a positive amount. Example: HP 980 of 1000
			// with an amount of 40 calls ModHP(40), and SetHP clamps 1020 to 1000.
			if (HP != GetHPMax() && iAdd > 0)
			{
				ModHP(iAdd);
			}
		}
		// Reached on the exited-battle path too, so ticks continue and resume healing once
		// EnterBattle clears the flag.
		StartUpdateHp();
	}

	/// <summary>
	/// Exposes the live dictionary; changes through it skip the group index that AddBuff and
	/// RemoveBuff maintain.
	/// </summary>
	public Dictionary<UInt32, List<Buff3>> Buffs
	{
		get { return _Buffs; }
	}

	/// <summary>
	/// While the unit holds a buff with EffectType 8, only buffs accepted by Buff3.IsAddBuff may be
	/// added.
	/// </summary>
	public bool CanAddBuff(BuffStruct3 kBuffInfo)
	{
		if (HaveInvincibleBuff() && !Buff3.IsAddBuff(kBuffInfo))
		{
			return false;
		}

		return true;
	}

	public bool HasGroup(int eIdx)
	{
		return _GroupBuffs.ContainsKey((uint)eIdx);
	}

	/// <summary>
	/// Appends the buff to its group list and to its ID list. Several instances of one ID stack in
	/// the same list.
	/// </summary>
	public void AddBuff(Buff3 kBuff)
	{
		_AddBuffToGroup(kBuff);
		List<Buff3> kList;
		if (_Buffs.TryGetValue((uint)kBuff.Info.ID, out kList))
		{
			kList.Add(kBuff);
			// The existing list is taken out and the same list object is added back below, so the
			// net effect is appending to it.
			_Buffs.Remove((uint)kBuff.Info.ID);
		}
		else
		{
			kList = new List<Buff3>();
			kList.Add(kBuff);
		}

		_Buffs.Add((uint)kBuff.Info.ID, kList);
	}

	/// <summary>
	/// Files the buff under its BuffGroup, creating the list on first use.
	/// </summary>
	protected void _AddBuffToGroup(Buff3 kBuff)
	{
		List<Buff3> kList;
		if (_GroupBuffs.TryGetValue((uint)kBuff.Info.BuffGroup, out kList))
		{
			kList.Add(kBuff);
		}
		else
		{
			kList = new List<Buff3>();
			kList.Add(kBuff);
		}

		_GroupBuffs[(uint)kBuff.Info.BuffGroup] = kList;
	}

	/// <summary>
	/// Removes the buff from its group and its ID list. Emptied lists stay in both dictionaries
	/// under their keys.
	/// </summary>
	public void RemoveBuff(Buff3 kBuff)
	{
		_RemoveGroupBuff(kBuff);
		List<Buff3> kList = null;

		if (!_Buffs.TryGetValue((uint)kBuff.Info.ID, out kList))
		{
			return;
		}

		kList.Remove(kBuff);
	}

	protected void _RemoveGroupBuff(Buff3 kBuff)
	{
		List<Buff3> kList = null;

		if (!_GroupBuffs.TryGetValue((uint)kBuff.Info.BuffGroup, out kList))
		{
			return;
		}

		kList.Remove(kBuff);
	}

	//没有传清楚全部BUFF的类型参数
	public void ClearBuff(int clearType = 2)
	{
		// Clears buffs by type. 2 means all; any other value matches against the DeBuff field of
		// the first buff in each ID list.
		foreach (KeyValuePair<uint, List<Buff3>> item in _Buffs)
		{
			List<Buff3> tempValue = item.Value;
			if (tempValue.Count > 0)
			{
				//找到第一个相通类型的buff进行判断
				Buff3 itembuff = item.Value[0];
				// The first buff decides for the whole list, so every instance of that ID is
				// cleared, or none is.
				if (clearType == 2 || itembuff.Info.DeBuff == clearType)
				{
					int count = tempValue.Count;
					// Walking backward keeps the remaining indices valid if End removes the buff
					// from this same list; the list is emptied afterward either way.
					for (int cc = count - 1; cc > -1; cc--)
					{
						itembuff = tempValue[cc];
						itembuff.End();
					}
					tempValue.Clear();
				}
			}
		}
	}

	/// <summary>
	/// Adds leading rigidity to BreakDefense through ModValue. Example: LeadingRigidity 50, LRAdd
	/// 10 and owned level 3 add 50 + 2 * 10 = 70. EndLeading subtracts the same 70, provided the
	/// spell level has not changed in between.
	/// </summary>
	public void BeginLeading(uint uiSpellTemplateID)//吟唱开始
	{
		SpellStruct3 pSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
		if (pSpell == null || pSpell.IsLeadingRigidityEmpty())
		{
			return;
		}
		else
		{
			int iRigidity = pSpell.LeadingRigidity + GetSpellLevel(uiSpellTemplateID) * pSpell.LRAdd;
			ModValue(PropertyIndex.BreakDefense, iRigidity);
		}
	}

	/// <summary>
	/// Subtracts what BeginLeading added; the amount is recomputed, not stored, so the two must see
	/// the same table row and level.
	/// </summary>
	public void EndLeading(uint uiSpellTemplateID)//吟唱结束
	{
		SpellStruct3 pSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
		if (pSpell == null || pSpell.IsLeadingRigidityEmpty())
		{
			return;
		}
		else
		{
			int iRigidity = pSpell.LeadingRigidity + GetSpellLevel(uiSpellTemplateID) * pSpell.LRAdd;
			ModValue(PropertyIndex.BreakDefense, -iRigidity);
		}
	}

	/// <summary>
	/// The sing phase follows the same add-then-subtract pattern with SingRigidity and SRAdd.
	/// </summary>
	public void BeginSing(uint uiSpellTemplateID)//咏唱开始
	{
		SpellStruct3 pSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
		if (pSpell == null || pSpell.IsSingRigidityEmpty())
		{
			return;
		}
		else
		{
			int iRigidity = pSpell.SingRigidity + GetSpellLevel(uiSpellTemplateID) * pSpell.SRAdd;
			ModValue(PropertyIndex.BreakDefense, iRigidity);
		}
	}

	public void EndSing(uint uiSpellTemplateID)//咏唱结束
	{
		SpellStruct3 pSpell = ViSealedDB<SpellStruct3>.GetData(uiSpellTemplateID);
		if (pSpell == null || pSpell.IsSingRigidityEmpty())
		{
			return;
		}
		else
		{
			int iRigidity = pSpell.SingRigidity + GetSpellLevel(uiSpellTemplateID) * pSpell.SRAdd;
			ModValue(PropertyIndex.BreakDefense, -iRigidity);
		}
	}

	/// <summary>
	/// Returns the owned level minus 1, so level 1 and a spell that is not owned both give 0. The
	/// first match in _OwnSpells is used.
	/// </summary>
	public int GetSpellLevel(uint uiSpellTemplateID)
	{
		for (int j = 0; j < _OwnSpells.Count; j++)
		{
			if (_OwnSpells[j].SpellId == uiSpellTemplateID)
			{
				return (_OwnSpells[j].Level - 1);
			}
		}
		return 0;
	}

	/// <summary>
	/// Spell ID 0 is skipped. Duplicates are kept, and GetSpellLevel then uses the first one.
	/// </summary>
	public void AddSpell(uint SpellID, int Level)
	{
		if (SpellID == 0)
			return;

		OwnSpells sp = new OwnSpells();
		sp.SpellId = SpellID;
		sp.Level = Level;
		_OwnSpells.Add(sp);
	}

	/// <summary>
	/// The cache is cleared first. If no servant data matches this template, the method returns
	/// with an empty list, and every spell level then reads as 0.
	/// </summary>
	public void InitSpell()
	{
		_OwnSpells.Clear();
		ReceiveDataServantInPlayerProperty pServantInPlayerProperty = GetServantInPlayerProperty();

		if (pServantInPlayerProperty == null)
			return;

		List<OwnSpells> SpellArray = new List<OwnSpells>();
		LocalPlayerControler.Instance.GetOwnOpenSpells(pServantInPlayerProperty.ID.Value, ref SpellArray);
		foreach (var item in SpellArray)
		{
			AddSpell(item.SpellId, item.Level);
		}
	}

	/// <summary>
	/// Ends every buff in the new buff's group. The loop always takes index 0, so it ends only when
	/// End removes each buff from this list, as RemoveBuff does.
	/// </summary>
	public void Cover(BuffStruct3 kNewBuffInfo)
	{
		List<Buff3> kBuffGroup;
		if (!_GroupBuffs.TryGetValue((uint)kNewBuffInfo.BuffGroup, out kBuffGroup))
		{
			return;
		}

		while(kBuffGroup.Count > 0)
		{
			Buff3 kOldBuff = kBuffGroup[0];
			kOldBuff.End();
		}
	}

	/// <summary>
	/// Ends every buff in every group; the argument is not consulted.
	/// </summary>
	public void Clear(BuffStruct3 kNewBuffInfo)
	{
		foreach (var pair in _GroupBuffs.Values)
		{
			List<Buff3> kList = pair;
			while (kList.Count > 0)
			{
				Buff3 kOldBuff = kList[0];
				kOldBuff.End();
			}
		}
	}

	/// <summary>
	/// Resets the remaining life of each buff in the new buff's group to the new buff's LifeTime.
	/// Returns true if at least one buff was refreshed; a missing or empty group returns false.
	/// </summary>
	public bool Overlay(BuffStruct3 kNewBuffInfo)
	{
		List<Buff3> kList;
		if (!_GroupBuffs.TryGetValue((uint)kNewBuffInfo.BuffGroup, out kList))
		{
			return false;
		}

		bool bOverlay = false;
		for(int i = 0; i < kList.Count; ++i)
		{
			Buff3 kOldBuff = kList[i];

			kOldBuff.ResetTime(kNewBuffInfo.LifeTime);
			bOverlay = true;
		}

		return bOverlay;
	}

	/// <summary>
	/// Starts from hp and adds each qualifying buff's AbosorbHP(hp) result; every buff receives the
	/// original hp. Types 17 and 18 qualify only for atkType 0 and 1 respectively, while 15, 19 and
	/// 22 qualify for any attack. Example: hp 100 with two buffs returning 30 and 20 gives 150.
	/// </summary>
	public int AbsorbHP(int hp, int atkType)
	{
		int absorb = hp;

		foreach (var pair in _Buffs)
		{
			List<Buff3> buffs = pair.Value;
			for (int i = 0; i < buffs.Count; ++i)
			{
				Buff3 buff = buffs[i];
				bool canUse = false;
				if (buff.Info.EffectType == 17 && atkType == 0)
				{
					canUse = true;
				}
				else if (buff.Info.EffectType == 18 && atkType == 1)
				{
					canUse = true;
				}
				else if (buff.Info.EffectType == 15)
				{
					canUse = true;
				}
				else if (buff.Info.EffectType == 19)
				{
					canUse = true;
				}
				else if (buff.Info.EffectType == 22)
				{
					canUse = true;
				}

				if (canUse)
				{
					absorb += buff.AbosorbHP(hp);
					// An absorb image effect plays above the character once per qualifying buff.
					iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(this.ID);
					DamageTextWnd.Instance.PlayImageEffect(character.GetDummyPoint(FutterTextType.TOP), DamageTextWnd.EffectStyle.absorb);
				}
			}

		}

		return absorb;
	}

	/// <summary>
	/// True as soon as any held buff has EffectType 8; CanAddBuff relies on this check.
	/// </summary>
	public bool HaveInvincibleBuff()
	{
		foreach (var pair in _Buffs)
		{
			List<Buff3> buffs = pair.Value;
			for (int i = 0; i < buffs.Count; ++i)
			{
				Buff3 buff = buffs[i];
				if (buff.Info.EffectType == 8)
				{
					return true;
				}
			}

		}

		return false;
	}

	//是否拥有减速状态的buff或者减速
	public bool HaveSlienceBuff()
	{
		// True as soon as any held buff has EffectType 4 or 3.
		foreach (var pair in _Buffs)
		{
			List<Buff3> buffs = pair.Value;
			for (int i = 0; i < buffs.Count; ++i)
			{
				Buff3 buff = buffs[i];
				//4:眩晕   3:减速
				if (buff.Info.EffectType == 4 || buff.Info.EffectType == 3)
				{
					return true;
				}
			}

		}

		return false;
	}

}
