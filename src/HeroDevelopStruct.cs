/*
 * Hero growth record holding a DefinitionType number and four fixed AttributeNode slots. Each slot
 * names a PropertyIndex with a cap and a random minimum and maximum.
 */
using System;

//武侠成长
public class HeroDevelopStruct : ViSealedData
{
    public const uint DEVELOP_ATTRIBUTE_MAX = 4;
    public Int32 DefinitionType;

    public class AttributeNode
    {
        public ViEnum32<PropertyIndex> PropertyID;
        public Int32 MaxAttributeValue;
        public Int32 RandomMaxValue;
        public Int32 RandomMinValue;
    };


    public ViStaticArray<AttributeNode> AttributeNodeList = new ViStaticArray<AttributeNode>(DEVELOP_ATTRIBUTE_MAX);
};
