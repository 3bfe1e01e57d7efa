/// <summary>
/// Passive skill row that pairs a fight power value with a fixed array of SKILL_MAX (4) nodes, each
/// holding a property ID and value.
/// </summary>
public class PassiveSkillStruct : ViSealedData
{

    private static readonly uint SKILL_MAX = 4;
    public int FightPower;

    public ViStaticArray<SkillProoertyNode> PassiveSkillNodeList = new ViStaticArray<SkillProoertyNode>(SKILL_MAX);

    public class SkillProoertyNode
    {
        public ViEnum32<PropertyIndex> PropertyID;
        public int PropertyValue;
    }
}
