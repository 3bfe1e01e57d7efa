/// <summary>
/// A battle unit's stats by PropertyIndex, built up with ModValue. A *Scale or *Rate stat is in
/// ten-thousandths: a scale of 5000 adds half of its base stat, a rate of 2500 is 0.25.
/// </summary>
public class BattleProperty
{
    /// <summary>The move speed (hundredths of a unit a second) given when the data has none.</summary>
    public const int DefaultMoveSpeed = 100;

    /// <summary>
    /// Float divisor that turns ten-thousandths into fractions and keeps the divisions out of
    /// integer arithmetic.
    /// </summary>
    private const float RateBase = 10000.0f;

    /// <summary>
    /// One int slot for each PropertyIndex below PROPERTY_INDEX_MAX; an index at or past it throws
    /// IndexOutOfRangeException in every accessor.
    /// </summary>
    private readonly int[] _values = new int[(int)PropertyIndex.PROPERTY_INDEX_MAX];

    public void Reset()
    {
        // ModValue only adds, so stats must be zeroed here before they are rebuilt from their
        // sources.
        System.Array.Clear(_values, 0, _values.Length);
    }

    /// <summary>Adds the value to what the stat holds.</summary>
    public void ModValue(PropertyIndex index, int value)
    {
        // Applying the same source twice doubles its effect; in the default unchecked context an
        // overflow wraps around.
        _values[(int)index] += value;
    }

    /// <summary>
    /// Overwrites the slot, discarding whatever ModValue had added to it.
    /// </summary>
    public void TestSetValue(PropertyIndex index, int value)
    {
        _values[(int)index] = value;
    }

    public int GetValue(PropertyIndex index)
    {
        return _values[(int)index];
    }

    /// <summary>The move speed with its scale, in units a second.</summary>
    public float GetSpeed()
    {
        // Example: MoveSpeed 100 with MoveSpeedScale 5000 scales to 150, which gives 1.5 units a
        // second.
        return Scaled(PropertyIndex.MoveSpeed, PropertyIndex.MoveSpeedScale) / 100.0f;
    }

    private int Scaled(PropertyIndex value, PropertyIndex scale)
    {
        // Computes base × (1 + scale / 10000) in float, then truncates toward zero. For example,
        // HPMax 1000 with scale 2500 gives 1250, a scale of -10000 gives 0, and 333 with scale 1
        // gives 333.0333, which becomes 333.
        return (int)(GetValue(value) * (1.0f + GetValue(scale) / RateBase));
    }

    private float Rate(PropertyIndex index)
    {
        // Gives a plain fraction, so 2500 becomes 0.25; nothing clamps it, so values above 10000
        // give more than 1.
        return GetValue(index) / RateBase;
    }

    public int GetHPMax()
    {
        return Scaled(PropertyIndex.HPMax, PropertyIndex.HPMaxScale);
    }

    public int GetPhyAttack()
    {
        return Scaled(PropertyIndex.PhyAttack, PropertyIndex.PhyAttackScale);
    }

    public int GetMagicAttack()
    {
        return Scaled(PropertyIndex.MagicAttack, PropertyIndex.MagicAttackScale);
    }

    public int GetPhyDefence()
    {
        return Scaled(PropertyIndex.PhyDefence, PropertyIndex.PhyDefenceScale);
    }

    public int GetMagicDefence()
    {
        return Scaled(PropertyIndex.MagicDefence, PropertyIndex.MagicDefenceScale);
    }

    public int GetHitPower()
    {
        // Flat value, returned with no scaling, as are the other plain getters below.
        return GetValue(PropertyIndex.Hit);
    }

    public int GetDodgePower()
    {
        return GetValue(PropertyIndex.HitDefense);
    }

    public int GetBreak()
    {
        return GetValue(PropertyIndex.Break);
    }

    public int GetRigidity()
    {
        return GetValue(PropertyIndex.BreakDefense);
    }

    public int GetPhyDefenseBroken()
    {
        return GetValue(PropertyIndex.PhyDefenseBroken);
    }

    public int GetMagicDefenseBroken()
    {
        return GetValue(PropertyIndex.MagicDefenseBroken);
    }

    public int GetHPRestoreOn()
    {
        return GetValue(PropertyIndex.HPRestoreOn);
    }

    public int GetHpRestorOnScale()
    {
        return GetValue(PropertyIndex.HPRestoreOnScale);
    }

    public int GetHPRestoreUnder()
    {
        // Reads the HPRestoreOff slot.
        return GetValue(PropertyIndex.HPRestoreOff);
    }

    public float GetHitProbabilityBase()
    {
        return Rate(PropertyIndex.HitRate);
    }

    public float GetDodgeProbabilityBase()
    {
        return Rate(PropertyIndex.HitDefenseRate);
    }

    public float GetCriticalDefense()
    {
        return Rate(PropertyIndex.CriticalDefenseRate);
    }

    public float GetCriticalDamage()
    {
        return Rate(PropertyIndex.CriticalDamageRate);
    }

    public float GetCritical()
    {
        return Rate(PropertyIndex.CriticalRate);
    }

    public float GetAbLifeStealRate()
    {
        return Rate(PropertyIndex.HPStealRate);
    }

    /// <summary>
    /// The element scales go through Rate, not Scaled, so EarthScale 5000 returns 0.5 and is
    /// applied to no base stat here.
    /// </summary>
    public float GetEarthScale()
    {
        return Rate(PropertyIndex.EarthScale);
    }

    public float GetWindScale()
    {
        return Rate(PropertyIndex.WindScale);
    }

    public float GetWaterScale()
    {
        return Rate(PropertyIndex.WaterScale);
    }

    public float GetFireScale()
    {
        return Rate(PropertyIndex.FireScale);
    }

    public float GetPhyDefenseBrokenRate()
    {
        return Rate(PropertyIndex.PhyDefenseBrokenRate);
    }

    public float GetPhysicAntiHitScale()
    {
        return Rate(PropertyIndex.PhysicAntiHitScale);
    }

    public float GetMagicDefenseBrokenRate()
    {
        return Rate(PropertyIndex.MagicDefenseBrokenRate);
    }

    public float GetMagicAntiHitScale()
    {
        return Rate(PropertyIndex.MagicAntiHitScale);
    }
}
