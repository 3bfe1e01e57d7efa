/// <summary>
/// Holds one row of action data: ten action lists, each pairing five spell slots with a firing
/// condition, plus chase and homing spell keys. Emptiness cascades upward: a row is empty only when
/// every spell key in every list is zero. Conditions are never consulted.
/// </summary>
public class ActionStruct : ViSealedData
{
    public static readonly uint MAX_ACTION_COUNT = 10;
    public static readonly uint MAX_SPELL_COUNT = 5;

    public ViStaticArray<ActionListStruct> ActionList = new ViStaticArray<ActionListStruct>(MAX_ACTION_COUNT);
    public ViForeignKey32<SpellStruct2> ChaseSpellID;
    public ViForeignKey32<SpellStruct2> HomingSpellID;
    public int Reserve1;
    public int Reserve2;
    public int Reserve3;
    public int Reserve4;
    public int Reserve5;
    public int Reserve6;

    /// <summary>
    /// Returns false at the first list holding any nonzero spell key. With all ten lists unset it
    /// returns true.
    /// </summary>
    public bool Empty()
    {
        for (int i = 0; i < MAX_ACTION_COUNT; ++i)
        {
            if (!ActionList[i].Empty())
                return false;
        }
        return true;
    }

    public class ActionNodeStruct
    {
        public ViForeignKey32<SpellStruct2> SpellID;
        public int CD;
        public int Reserve1;
        public int Reserve2;
        /// <summary>
        /// A slot counts as unused when its spell key casts to zero.
        /// </summary>
        public bool Empty()
        {
            return (int)SpellID == 0;
        }
    }
    public class Action
    {
        public ViStaticArray<ActionNodeStruct> kSpellList = new ViStaticArray<ActionNodeStruct>(MAX_SPELL_COUNT);
        /// <summary>
        /// Reads SpellID directly instead of calling ActionNodeStruct.Empty, with the same result:
        /// true only when all five keys are zero.
        /// </summary>
        public bool Empty()
        {
            for (int i = 0; i < MAX_SPELL_COUNT; ++i)
            {
                if ((int)kSpellList[i].SpellID != 0)
                    return false;
            }
            return true;
        }
    }
    public class Conditon
    {
        public ViValueRange HPRange;
        public int MaxCount;
        public int CDTime;
        public int Weight;
        public int Reserve2;
        public int Reserve3;
        public int Reserve4;
    }
    public class ActionListStruct
    {
        public Action Actions = new Action();
        public Conditon Conditions = new Conditon();
        public bool Empty() { return Actions.Empty(); }
    }
}
