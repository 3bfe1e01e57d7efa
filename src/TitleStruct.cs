/// <summary>
/// Holds one title's type, condition, lifetime, icon, gradient strings, quality and level. It also
/// has AffectAttributeList with 8 property id/value slots and m_kLootList with 1 LootNode; the
/// static readonly sizes are set before the instance initializers run.
/// </summary>
public class TitleStruct : ViSealedData
{
    public ViEnum32<TitleType> TitleType;
    public int ConditionValue;
    public int TitleLifeTime;
    public string Icon;
    public string gradientTop;
    public string gradientBottom;
    public int TitleQulity;
    public int NeedLevel;
    public ViStaticArray<BasicAttribute> AffectAttributeList = new ViStaticArray<BasicAttribute>(AFFECT_ATTR_MAX);
    public ViStaticArray<LootNode> m_kLootList = new ViStaticArray<LootNode>(LOOT_MAX);
    private static readonly uint LOOT_MAX = 1;
    private static readonly uint AFFECT_ATTR_MAX = 8;

    public class BasicAttribute
    {
        public int PropertyID;
        public int PropertyValue;
    }
}
