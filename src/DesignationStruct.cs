/// <summary>
/// Holds 8 PropertyNode slots and 4 ConditonExNode slots in fixed-size arrays; the static readonly
/// sizes are set before any instance initializer runs.
/// </summary>
public class DesignationStruct : ViSealedData
{
    public ViStaticArray<PropertyNode> PropertyNodeList = new ViStaticArray<PropertyNode>(PROPERTY_MAX);
    public ViStaticArray<ConditonExNode> ConditonExNodeList = new ViStaticArray<ConditonExNode>(CONDITION_MAX);

    private static readonly uint PROPERTY_MAX = 8;
    private static readonly uint CONDITION_MAX = 4;

    public class PropertyNode
    {
        public int PropertyID;
        public int PropertyValue;
    }
}
