using System;

/// <summary>
/// Wrapper so a spell key can sit inside a ViStaticArray.
/// </summary>
public class SpellStruct3Node
{
    public ViForeignKey32<SpellStruct3> kNode = new ViForeignKey32<SpellStruct3>();
};

//怪物行为
public class MonsterAction : ViSealedData
{
    /// <summary>
    /// Five sections with up to five skills each; each node's Skills array reads MAX_SKILL from the
    /// outer class.
    /// </summary>
    public class MonsterActionNode
    {
        public Int32 ActionType;
        public Int32 ActionPar;
        public string TalkMessage;
        public ViStaticArray<SpellStruct3Node> Skills = new ViStaticArray<SpellStruct3Node>(MAX_SKILL);
    };
    /// <summary>
    /// static readonly rather than const; it is still set before instances, so the arrays get their
    /// full sizes.
    /// </summary>
    public static readonly uint MAX_SKILL = 5;
    public static readonly uint MAX_SECTION = 5;
    /// <summary>
    /// What triggers a section (a node's ActionType): 0 leaves the section unused; Hp compares the
    /// HP percent, Time the elapsed-time percent, HpTimeLine marks an HP threshold on the boss bar.
    /// </summary>
    public class Section
    {
        public enum Type
        {
            Hp = 1,
            Time = 2,
            HpTimeLine = 3,
        }
    }
    public ViStaticArray<MonsterActionNode> Sections = new ViStaticArray<MonsterActionNode>(MAX_SECTION);
};
