/// <summary>
/// Holds one buff's configuration as plain public fields with no behaviour: the effect kind,
/// timing, stacking and channels, a nested visual block, a value with caster and target reference
/// values, action state masks, absorb settings, a sign, clear masks, and a keyed misc list.
/// </summary>
public class BuffStruct : ViSealedData
{
    private static readonly uint MISC_MAX = 20;

    public ViEnum32<BuffType> EffectType;
    public int Duration;
    public int CycleTime;
    public int MaxCout;
    public int CreateChannel;
    public int CloseChannel;

    public class BuffVisual
    {
        public string Perfab;

        public int BindSpell;

        public int VisualAttacklLevel;
        public int VisualDefenceLevel;
        public int Reserve4;
        public ViEnum32<BoolValue> HasControlPower;

        public int Reserve6;
        public int Reserve7;
        public int Reserve8;
        public int Reserve9;
        public int Reserve10;
    }
    /// <summary>
    /// Visual is created along with each instance, so it is never null on a newly built BuffStruct.
    /// </summary>
    public BuffVisual Visual = new BuffVisual();

    public ViUnitValue Value;

    public ViUnitRefValue CasterRefValue;
    public ViUnitRefValue TargetRefValue;

    public ViMask32<ActionStateMask> Mask;

    public int AbsorbBase;
    public int AbsorbScale;
    public int AbsorbDamageScale;
    public ViMask32<SpellTypeMask> AbsorbMask;

    public int Reserve8;
    public int Reserve9;

    public ViEnum32<ViEffectSign> EffectSign;
    public ViMask32<ActionStateMask> ClearMask;
    public ViMask32<ActionStateMask> DisClearMask;

    public ViEnum32<BoolValue> CastAdd;
    public int Reserve4;

    /// <summary>
    /// Sized from MISC_MAX, so it holds 20 entries of string key and value data.
    /// </summary>
    public ViStaticArray<StrKeyValueData> misValue = new ViStaticArray<StrKeyValueData>(MISC_MAX);
};
