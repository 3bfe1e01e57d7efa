/*
 * Holds threat scales for damage, distance and HP reserve percent, plus an AddValueStruct of add
 * values per source.
 */
using UnityEngine;

public class ThreatStandardStruct : ViSealedData
{
    public struct AddValueStruct
    {
        public int Attack;
        public int Attacked;
        public int Player;
        public int NPC;
        public int MeleeAttack;
        public int RangeAttack;
    }

    public int DamageScale;
    public int DistanceScale;
    public int HPReservePercScale;
    /// <summary>
    /// AddValue is a struct field, so its members can be assigned in place through the record.
    /// </summary>
    public AddValueStruct AddValue;
}
