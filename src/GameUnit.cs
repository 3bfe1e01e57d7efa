/*
 * Represents a game unit that other code looks up by ID in the application's entity table. The
 * unit receives position, spell and property updates and exposes HP, attack and defence read from
 * a property tree. SetProperty must run before HP, LostHP, HPPercent, Attack or Defence are read,
 * because they all dereference _property. SetProperty also attaches the change callbacks, so each
 * HP change refreshes the cached _hp that IsLastHit tests. Battle stats live in a separate store:
 * InitBattleProperty resets and refills _BattleProperty from a received snapshot, and every battle
 * Get* accessor simply forwards to that store. The static helpers take a unit ID, resolve it
 * through GetGameUnit, and return null, 0 or false when no unit matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameUnit : SpaceEntity, ViEntity, ViRPCEntity, ViGeographicInterface, ViGameUnit
{
    /// <summary>
    /// Created with the unit and handed out unchanged by the RPC property at the end of the class.
    /// </summary>
    private ViRPCInvoker _RPC = new ViRPCInvoker();
    /// <summary>
    /// Cached HP that starts at 0, so IsLastHit reports true for a unit whose SetProperty has not
    /// run yet.
    /// </summary>
    private int _hp;

    /// <summary>
    /// Set to true only by REQ_UpdatePos, together with LastUpdatePos; nothing in this class sets
    /// it back to false.
    /// </summary>
    private bool _needUpdatePos;
    /// <summary>
    /// Always returns false, so any state condition checked against a GameUnit fails.
    /// </summary>
    public bool IsMatch(ViStateConditionStruct condition)
    {
        return false;
    }

    /// <summary>
    /// Holds the position last passed to REQ_UpdatePos, with its z already forced to 0.
    /// </summary>
    private ViVector3 _lastUpdatePos = new ViVector3();

    /// <summary>
    /// One handle per watched property node; SetProperty attaches each handle to its node together
    /// with the matching _On...Updated method.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _MaxHPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _HPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _SPUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _MoveSpeedTotalForClientUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _AttackUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _DefenceUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Attached to the buff list's array-update callback list, which routes every change to
    /// _OnBuffUpdate.
    /// </summary>
    private ViAsynCallback<ReceiveDataBuffProperty> _BuffCallback = new ViAsynCallback<ReceiveDataBuffProperty>();


    /// <summary>
    /// Loot IDs in the order AddLoot received them; duplicates are kept.
    /// </summary>
    protected List<int> _loots = new List<int>();
    /// <summary>
    /// No code in this class assigns it, so IsDead reports false unless a derived class sets it.
    /// </summary>
    protected bool _IsDead;

    /// <summary>
    /// Null until SetProperty runs; HP, LostHP, HPPercent, Attack, Defence and GetProperty all
    /// dereference it.
    /// </summary>
    private GameUnitReceiveProperty _property;

    protected int _BuffUpdateCount;
    /// <summary>
    /// Null until InitBattleProperty creates it; every battle Get* accessor below forwards to it.
    /// </summary>
    protected BattleProperty _BattleProperty;

    protected Dictionary<int, int> _TempBuffs = new Dictionary<int, int>();
    /// <summary>
    /// Keyed by buff ID and read by GetLastUpdateBuffPRoperty.
    /// </summary>
    protected Dictionary<int, ReceiveDataBuffProperty> _LastTimeUpdateBuffs = new Dictionary<int, ReceiveDataBuffProperty>();

    /// <summary>
    /// STATIC
    /// </summary>
    private static int[] randomValue = new int[6];

    private static int buffID = 0;

    //---------------------------------------------------------------
    public static GameUnit GetGameUnit(ulong ID)
    {
        // Any entity that is not a GameUnit becomes null through the as-cast, so callers get the
        // same result for a wrong type as for an unknown ID.
        Dictionary<ulong, ViEntity> enitys = GameApplication.Instance.EntityManager.Entitys;
        ViEntity entity;

        if (enitys.TryGetValue(ID, out entity))
            return entity as GameUnit;

        return null;
    }

    /// <summary>
    /// Returns 0 both for an unknown ID and for a unit at zero HP, so the result alone cannot tell
    /// the two apart.
    /// </summary>
    public static int GetHp(ulong ID)
    {
        GameUnit kGameUnit = GetGameUnit(ID);

        if (kGameUnit != null)
            return kGameUnit.Property.HP;

        return 0;
    }

    public static void REQ_UpdatePos(ulong ID, ViVector3 kPos)
    {
        GameUnit kGameUnit = GetGameUnit(ID);

        if (kGameUnit != null)
        {
            // Zeroes z before storing, so LastUpdatePos and Position receive the same flattened
            // value.
            kPos.z = 0.0f;
            kGameUnit.LastUpdatePos = kPos;
            kGameUnit.NeedUpdatePos = true;
            // OnReqUpdatePos runs after LastUpdatePos and NeedUpdatePos are set but before
            // Position changes, so an override can compare the request with the old Position.
            kGameUnit.OnReqUpdatePos();
            kGameUnit.Position = kPos;
        }
    }

    //---------------------------------------------------------------
    /// <summary>
    /// RPC
    /// </summary>
    /// <param name="pos"></param>
    public virtual void OnUpdatePos(ViVector3 pos) { }
    public virtual void OnReqUpdatePos() { }

    public virtual ViVector3 GetPosition()
    {
        // The base version returns a new default vector, not the unit's Position.
        return new ViVector3();
    }

    public void OnMoveTo(ViVector3 pos)
    {
        // The character call runs first and then the entity's own MoveTo; CharacterMoveTo has an
        // empty body in this class.
        CharacterMoveTo(pos);
        MoveTo(pos);
    }

    public void OnMoveTo(List<ViVector3> posList) 
    {
  
    }

    public void OnBreakMove(ViVector3 pos, float yaw) { }
    /// <summary>
    /// Forwards the received yaw to OnCharacterUpdateYaw, which has an empty body in this class.
    /// </summary>
    public void OnUpdateYaw(float OnUpdateYaw) { OnCharacterUpdateYaw(OnUpdateYaw); }
    public void OnTransferTo(ViVector3 pos) { }
    public void OnUpdatePosYaw(ViVector3 pos, float yaw) { }

    //冲锋
    public void OnChargeTo(ViVector3 DestPos, float yaw, float speed) { }
    //---------------------------------
    public ViVector3 LastUpdatePos
    {
        get { return _lastUpdatePos; }
        set { _lastUpdatePos = value; }
    }

    public bool NeedUpdatePos
    {
        get { return _needUpdatePos; }
        set { _needUpdatePos = value; }
    }

    //---------------------------------
    // device controll
    //---------------------------------
    public void CharacterMoveTo(ViVector3 pos)
    {
    }

    public void OnCharacterUpdateYaw(float yaw) { }

    /// <summary>
    /// Sets the entity position first, then moves the world's character for this ID, if one exists,
    /// converting the vector with MathConvert.
    /// </summary>
    public void UpdatePosition(ViVector3 kPos)
    {
        Position = kPos;
        iCharacterControllerBaseInterface ctc = GameWorld.Instance.GetCharacter(ID);
        if (ctc != null)
            ctc.SetPosition(MathConvert.Convert(kPos));
    }

    /// <summary>
    /// The base start runs before move speed is applied; UpdateMoveSpeed has an empty body in this
    /// class.
    /// </summary>
    public void Start()
    {
        base.Start();
        UpdateMoveSpeed();
    }

    public void End()
    {
    }

    public void AftEnd() { }

    public virtual uint GetTemplate()
    {
        return 0;
    }

    /// <summary>
    /// 名字
    /// </summary>
    /// <returns></returns>
    public virtual string GetName()
    {
        return string.Empty;
    }

    public virtual void OnDie()
    {
    }

    /// <summary>
    /// HP
    /// </summary>
    public int HP
    {
        // Reads the live server value; _hp is captured when the property is set and refreshed on
        // each HP update.
        get { return _property.HP.Value; }
    }

    public int LostHP
    {
        // Max HP minus current HP: for example, a max of 500 with 320 HP gives 180.
        get { return _property.HPMaxTotalForClient.Value - _property.HP.Value; }
    }

    public int HPPercent
    {
        get
        {
            // A max of zero or below returns 100, so the division below never divides by zero.
            if ((int)this.Property.HPMaxTotalForClient <= 0)
                return 100;

            // Multiplying before dividing keeps whole percents under integer division: 37 HP of
            // 150 gives 3700 / 150 = 24, whereas dividing first would give 0.
            return 100 * this.Property.HP.Value / (int)this.Property.HPMaxTotalForClient;
        }
    }

    public int Attack
    {
        get { return _property.AttackTotalForClient.Value; }
    }

    public int Defence
    {
        get { return _property.DefenceTotalForClient.Value; }
    }

    public GameUnitReceiveProperty Property
    {
        get { return _property; }
    }
    /// <summary>
    /// 重要方法，初始化角色的数据
    /// </summary>
    /// <param name="property"></param>
    public void SetProperty(GameUnitReceiveProperty property)
    {
        // A second call attaches the same handle fields to the new property's nodes; nothing here
        // detaches them from the previous property.
        _property = property;

        // Of these handlers, only the move-speed handler and the HP handler contain code in this
        // class.
        _property.MoveSpeedTotalForClient.CallbackList.Attach(_MoveSpeedTotalForClientUpdateCallback, _OnMoveSpeedTotalForClientUpdated);
        _property.HPMaxTotalForClient.CallbackList.Attach(_MaxHPUpdateCallback, _OnMaxHpUpdated);
        _property.HP.CallbackList.Attach(_HPUpdateCallback, _OnHpUpdated);
        _property.SP.CallbackList.Attach(_SPUpdateCallback, _OnSPUpdated);

        _property.AttackTotalForClient.CallbackList.Attach(_AttackUpdateCallback, _OnAttackUpdated);
        _property.DefenceTotalForClient.CallbackList.Attach(_DefenceUpdateCallback, _OnDefenceUpdated);

        // Every added, updated or removed buff reaches _OnBuffUpdate through this array callback.
        _property.BuffPropertyList.UpdateArrayCallbackList.Attach(_BuffCallback, _OnBuffUpdate);

        // Snapshot used by IsLastHit; later HP updates refresh it in _OnHpUpdated.
        _hp = _property.HP.Value;
    }

    public bool IsDead
    {
        get { return _IsDead; }
    }

    public virtual float Radius()
    {
        // Default radius for any unit that does not override this method.
        return 1.0f;
    }

    private void Dead()
    {
    }

    public void OnRelive() { }

    /// <summary>
    /// MAX HP CHANGED
    /// </summary>
    /// <param name="node"></param>
    /// <param name="oldValue"></param>
    public void _OnMaxHpUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
    }
    /// <summary>
    /// CHARACTER HP UPDATED
    /// </summary>
    /// <param name="node"></param>
    /// <param name="oldValue"></param>
    public void _OnHpUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        _hp = _property.HP.Value;
    }
    /// <summary>
    /// SP UPDATED
    /// </summary>
    /// <param name="node"></param>
    /// <param name="oldValue"></param>
    public void _OnSPUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
    }
    /// <summary>
    /// MOVE SPEEK UPDATED
    /// </summary>
    /// <param name="node"></param>
    /// <param name="oldValue"></param>
    public void _OnMoveSpeedTotalForClientUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Each move-speed change re-runs the same routine that Start calls.
        UpdateMoveSpeed();
    }

    public void UpdateMoveSpeed()
    {
    }

    public void _OnAttackUpdated(uint eventID, ViReceiveDataNode kNode, object oldValue)
    {
    }

    public void _OnDefenceUpdated(uint eventID, ViReceiveDataNode kNode, object oldValue)
    {
    }

    public virtual Faction GetFaction()
    {
        // Units that do not override this method report FRIEND.
        return Faction.FRIEND;
    }

    //----------------------skill commands-------------------------
    public void OnSpellPrepare(uint uiSpellId, GameUnit kGameUnit)
    {
    }

    public void OnSpellPrepare(uint uiSpellID, ViVector3 pos)
    {
    }

    public void OnSpellCast(uint uiSpellId, GameUnit kGameUnit)
    {
    }

    public void OnSpellCast(uint uiSpellId, ViVector3 pos)
    {
    }

    public void OnSpellCast(uint uiSpellId, GameUnit kGameUnit, float fSendTime, float fTravelDuration)
    {
    }

    public void OnSpellCast(uint uiSpellId, ViVector3 pos, float fSendTime, float fTravelDuration)
    {
    }

    public void OnMeleeAttack(GameUnit gameUnit, float attackHitTime)
    {
    }

    public void OnCastSpell(uint spellTemplateID, uint SpellEntityID)
    {
    }

    public static void CastSpell(ulong selfID, uint SpellID, uint SpellEntityId)
    {
    }

    public static void HitEntity(ulong selfID, ulong targetId, uint SpellEntityId, int iDamage, int hitType)
    {
    }

    public static bool IsLastHit(ulong ID)
    {
        // An unknown ID gives false here, unlike the instance method, which reports true while _hp
        // is still 0.
        GameUnit gameUnit = GetGameUnit(ID);

        if (gameUnit != null)
            return gameUnit.IsLastHit();

        return false;
    }

    public static void OnBornSpellcomplete(ulong uiGameUnitID)
    {
        // Unknown IDs are ignored silently.
        GameUnit kGameUnit = GetGameUnit(uiGameUnitID);

        if (kGameUnit != null)
            kGameUnit.OnBornSpellcomplete();
    }

    private static bool _IsCommonSpell(uint spellid)
    {
        // Looks the spell record up by ID in the sealed database; only a SkillType of exactly 1
        // returns true.
        SpellStruct3 info = ViSealedDB<SpellStruct3>.Data(spellid);

        if (info.SkillType == 1)
            return true;

        return false;
    }

    public virtual int GetBornSpell()
    {
        return 0;
    }

    public virtual void OnHitEntity(uint SpellId, int Damage, GameUnit kTarget, int HitType)
    {
    }

    public virtual void BreakSpell(uint uiSpellTemplateId) { }

    public virtual void OnBornSpellcomplete() { }

    //------------------------------

    public void OnCastSpell(uint uiSpellTemplateID, ViVector3 kCastPos)
    {
    }
    public void OnCastSpellEx(uint uiSpellTemplateID, ViVector3 kEndPos)
    {
    }

    public void OnCastRangeSpell(uint uiSpellTemplate, GameUnit kCenter)
    {
    }

    //企图攻击的对象ID
    public void OnUpdateFocusID(ulong Id)
    {
    }

    public void OnDemonstrate(ulong TargetID)
    {
    }

    // 受到别人的伤害
    public void OnDamaged(GameUnit kVictim, int iDamage)
    {
    }

    public void SetPreDamage(int iDamage)
    {
    }

    public bool AddBuff(uint SpellTemplateID, int uiSpellID, ulong uiCasterID, BuffStruct kBuffStruct)
    {
        // Always reports success, without storing anything.
        return true;
    }
    private void _OnBuffUpdate(uint eventID, ReceiveDataBuffProperty node)
    {
        // Every buff list update calls the same routine, whatever kind of change it was.
        _UpdateBuff2();
    }

    private void _CheckBuff()
    {
    }

    private void _UpdateBuff()
    {
    }

    public bool IsLastHit()
    {
        // Uses the HP kept in _hp by SetProperty and _OnHpUpdated.
        return _hp <= 0;
    }

    // called when we got a new buff is added,updated or removed
    private void _UpdateBuff2()
    {
    }

    private ReceiveDataBuffProperty GetLastUpdateBuffPRoperty(int uiID)
    {
        ReceiveDataBuffProperty property = null;

        // When the ID is absent, TryGetValue leaves property null, and that null is returned.
        _LastTimeUpdateBuffs.TryGetValue(uiID, out property);

        return property;
    }

    private ReceiveDataBuffProperty GetProperty(int uiID)
    {
        // Linear scan over the received buff array that compares each entry's ID; the first match
        // wins, and null means no match.
        foreach (ViReceiveDataArrayNode<ReceiveDataBuffProperty> kNode in _property.BuffPropertyList.Array)
        {
            if (uiID == kNode.Property.ID.Value)
            {
                return kNode.Property;
            }
        }

        return null;
    }

    #region loot

    public void AddLoot(int iLootID)
    {
        // Appends without checking for duplicates.
        _loots.Add(iLootID);
    }

    #endregion

    public virtual void PauseAI()
    {
    }
    public virtual void ResumeAI()
    {
    }
    public virtual bool IsOutOfBattle()
    {
        // The base version never reports a unit as out of battle.
        return false;
    }


    #region battle property
    public int GetHPMax()
    {
        // Throws a NullReferenceException when InitBattleProperty has not run, since
        // _BattleProperty starts as null; the same holds for every getter in this region.
        return _BattleProperty.GetHPMax();
    }

    public int GetPhyAttack()
    {
        return _BattleProperty.GetPhyAttack();
    }

    public int GetMagicAttack()
    {
        return _BattleProperty.GetMagicAttack();
    }

    public int GetPhyDefence()
    {
        return _BattleProperty.GetPhyDefence();
    }

    public int GetMagicDefence()
    {
        return _BattleProperty.GetMagicDefence();
    }

    public int GetHitPower()
    {
        return _BattleProperty.GetHitPower();
    }

    public float GetHitProbabilityBase()
    {
        return _BattleProperty.GetHitProbabilityBase();
    }

    public int GetDodgePower()
    {
        return _BattleProperty.GetDodgePower();
    }

    public float GetDodgeProbabilityBase()
    {
        return _BattleProperty.GetDodgeProbabilityBase();
    }

    public float GetCriticalDefense()
    {
        return _BattleProperty.GetCriticalDefense();
    }

    public float GetCriticalDamage()
    {
        return _BattleProperty.GetCriticalDamage();
    }

    public float GetCritical()
    {
        return _BattleProperty.GetCritical();
    }

    public float GetAbLifeStealRate()
    {
        return _BattleProperty.GetAbLifeStealRate();
    }

    public float GetEarthScale()
    {
        return _BattleProperty.GetEarthScale();
    }

    public float GetWindScale()
    {
        return _BattleProperty.GetWindScale();
    }

    public float GetWaterScale()
    {
        return _BattleProperty.GetWaterScale();
    }

    public float GetFireScale()
    {
        return _BattleProperty.GetFireScale();
    }

    public float GetDeepScale(GameUnit kTarget)
    {
        // A null target gives 0; any other target gets this unit's own earth scale, whatever the
        // target is.
        if (kTarget == null)
            return 0.0f;

        return GetEarthScale();
    }

    public float GetSpellEffectAdj(SpellStruct3 kInfo)
    {
        // Returns 0 whether or not kInfo is null.
        if (kInfo == null)
            return 0.0f;

        return 0.0f;
    }

    public void PrintBattltProperty()
    {
    }

    public void InitBattleProperty(ReceiveDataGameUnitBattleProperty kProperty)
    {
        // Creates the store on first use only; later calls reuse the same instance.
        if (_BattleProperty == null)
            _BattleProperty = new BattleProperty();

        // Reset runs before any ModValue, on a new or reused store alike, so every call applies
        // the snapshot to the reset state.
        _BattleProperty.Reset();

        // Each received field goes through ModValue to its matching PropertyIndex; a new stat
        // needs both a line here and a getter in this region.
        _BattleProperty.ModValue(PropertyIndex.HPMax, kProperty.HPMax.Value);
        _BattleProperty.ModValue(PropertyIndex.HPMaxScale, kProperty.HPMaxScale.Value);

        _BattleProperty.ModValue(PropertyIndex.PhyAttack, kProperty.PhyAttack.Value);
        _BattleProperty.ModValue(PropertyIndex.PhyAttackScale, kProperty.PhyAttackScale.Value);

        _BattleProperty.ModValue(PropertyIndex.MagicAttack, kProperty.MagicAttack.Value);
        _BattleProperty.ModValue(PropertyIndex.MagicAttackScale, kProperty.MagicAttackScale.Value);

        _BattleProperty.ModValue(PropertyIndex.PhyDefence, kProperty.PhyDefence.Value);
        _BattleProperty.ModValue(PropertyIndex.PhyDefenceScale, kProperty.PhyDefenceScale.Value);

        _BattleProperty.ModValue(PropertyIndex.MagicDefence, kProperty.MagicDefence.Value);
        _BattleProperty.ModValue(PropertyIndex.MagicDefenceScale, kProperty.MagicDefenceScale.Value);

        _BattleProperty.ModValue(PropertyIndex.HitRate, kProperty.HitRate.Value);
        _BattleProperty.ModValue(PropertyIndex.Hit, kProperty.Hit.Value);

        _BattleProperty.ModValue(PropertyIndex.HitDefenseRate, kProperty.HitDefenseRate.Value);
        _BattleProperty.ModValue(PropertyIndex.HitDefense, kProperty.HitDefense.Value);

        _BattleProperty.ModValue(PropertyIndex.CriticalRate, kProperty.CriticalRate.Value);
        _BattleProperty.ModValue(PropertyIndex.Critical, kProperty.Critical.Value);

        _BattleProperty.ModValue(PropertyIndex.CriticalDefenseRate, kProperty.CriticalDefenseRate.Value);
        _BattleProperty.ModValue(PropertyIndex.CriticalDefense, kProperty.CriticalDefense.Value);

        _BattleProperty.ModValue(PropertyIndex.CriticalDamageRate, kProperty.CriticalDamageRate.Value);

        _BattleProperty.ModValue(PropertyIndex.PhyDamageReduceScale, kProperty.PhyDamageReduceScale.Value);
        _BattleProperty.ModValue(PropertyIndex.MagicDamageReduceScale, kProperty.MagicDamageReduceScale.Value);
        _BattleProperty.ModValue(PropertyIndex.DamageReduceScale, kProperty.DamageReduceScale.Value);

        _BattleProperty.ModValue(PropertyIndex.CureHPAddValue, kProperty.CureHPAddValue.Value);
        _BattleProperty.ModValue(PropertyIndex.CureHPAddScale, kProperty.CureHPAddScale.Value);

        _BattleProperty.ModValue(PropertyIndex.BeCureHPAddScale, kProperty.BeCureHPAddScale.Value);

        _BattleProperty.ModValue(PropertyIndex.EarthScale, kProperty.EarthScale.Value);
        _BattleProperty.ModValue(PropertyIndex.WindScale, kProperty.WindScale.Value);
        _BattleProperty.ModValue(PropertyIndex.WaterScale, kProperty.WaterScale.Value);
        _BattleProperty.ModValue(PropertyIndex.FireScale, kProperty.FireScale.Value);

        _BattleProperty.ModValue(PropertyIndex.BreakDefense, kProperty.BreakDefense.Value);
        _BattleProperty.ModValue(PropertyIndex.Break, kProperty.Break.Value);

        _BattleProperty.ModValue(PropertyIndex.MoveSpeed, kProperty.MoveSpeed.Value);
        _BattleProperty.ModValue(PropertyIndex.MoveSpeedScale, kProperty.MoveSpeedScale.Value);

        _BattleProperty.ModValue(PropertyIndex.AttackSpeed, kProperty.AttackSpeed.Value);
        _BattleProperty.ModValue(PropertyIndex.AttackSpeedScale, kProperty.AttackSpeedScale.Value);

        _BattleProperty.ModValue(PropertyIndex.HPStealLevel, kProperty.HPStealLevel.Value);
        _BattleProperty.ModValue(PropertyIndex.HPStealRate, kProperty.HPStealRate.Value);

        _BattleProperty.ModValue(PropertyIndex.PhyDefenseBroken, kProperty.PhyDefenseBroken.Value);
        _BattleProperty.ModValue(PropertyIndex.PhyDefenseBrokenRate, kProperty.PhyDefenseBrokenRate.Value);

        _BattleProperty.ModValue(PropertyIndex.MagicDefenseBroken, kProperty.MagicDefenseBroken.Value);
        _BattleProperty.ModValue(PropertyIndex.MagicDefenseBrokenRate, kProperty.MagicDefenseBrokenRate.Value);

        _BattleProperty.ModValue(PropertyIndex.Resistance, kProperty.Resistance.Value);

        _BattleProperty.ModValue(PropertyIndex.HPRestoreOn, kProperty.HPRestoreOn.Value);
        _BattleProperty.ModValue(PropertyIndex.HPRestoreOnScale, kProperty.HPRestoreOnScale.Value);

        _BattleProperty.ModValue(PropertyIndex.HPRestoreOff, kProperty.HPRestoreOff.Value);
        _BattleProperty.ModValue(PropertyIndex.HPRestoreOffScale, kProperty.HPRestoreOffScale.Value);


        _BattleProperty.ModValue(PropertyIndex.CoolingReduceScale, kProperty.CoolingReduceScale.Value);

        _BattleProperty.ModValue(PropertyIndex.CritalReduceScale, kProperty.CritalReduceScale.Value);

        _BattleProperty.ModValue(PropertyIndex.PhysicAntiHitScale, kProperty.PhysicAntiHitScale.Value);
        _BattleProperty.ModValue(PropertyIndex.MagicAntiHitScale, kProperty.MagicAntiHitScale.Value);

        _BattleProperty.ModValue(PropertyIndex.TotalDamageAdd, kProperty.TotalDamageAdd.Value);
        _BattleProperty.ModValue(PropertyIndex.TotalDamageReduce, kProperty.TotalDamageReduce.Value);

        _BattleProperty.ModValue(PropertyIndex.StunStateReduce, kProperty.StunStateReduce.Value);
        _BattleProperty.ModValue(PropertyIndex.StunStateAdd, kProperty.StunStateAdd.Value);
        _BattleProperty.ModValue(PropertyIndex.SilentStateReduce, kProperty.SilentStateReduce.Value);
        _BattleProperty.ModValue(PropertyIndex.SilentStateAdd, kProperty.SilentStateAdd.Value);
        _BattleProperty.ModValue(PropertyIndex.PropertyStateReduce, kProperty.PropertyStateReduce.Value);
        _BattleProperty.ModValue(PropertyIndex.PropertyStateAdd, kProperty.PropertyStateAdd.Value);

        _BattleProperty.ModValue(PropertyIndex.AttackAddValue, kProperty.AttackAddValue.Value);
        _BattleProperty.ModValue(PropertyIndex.DefsenseAddValue, kProperty.DefsenseAddValue.Value);

        // These four lines cast the field itself to int instead of reading .Value as the lines
        // above do; the Scale fields feed the Rate indices, and DefenseBrokenScale feeds
        // DefenseBrokenRate.
        _BattleProperty.ModValue(PropertyIndex.AttackAddRate, (int)kProperty.AttackAddScale);
        _BattleProperty.ModValue(PropertyIndex.DefsenseAddRate, (int)kProperty.DefsenseAddScale);

        _BattleProperty.ModValue(PropertyIndex.DefenseBroken, (int)kProperty.DefenseBroken);
        _BattleProperty.ModValue(PropertyIndex.DefenseBrokenRate, (int)kProperty.DefenseBrokenScale);
    }
    #endregion

    //ViRPCInvoker RPC
    public ViRPCInvoker RPC
    {
        get
        {
            // Returns the invoker created with the unit.
            return _RPC;
        }
    }
}
