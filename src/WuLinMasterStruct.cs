/// <summary>
/// 武林大会奖励结构，可以扩展属性，物品，材料；双倍时间
/// 可以有多个系数项，和兵器，防具数量相关
/// 32个3,42个4,可以有91种组合，90场
/// 就是先乘以若干的系数，然后判断是否连击胜利，双倍奖励
/// </summary>
public class WulinMasterStruct : ViSealedData
{
    /// <summary>
    /// Static readonly, so it is assigned before the instance initializer below that sizes
    /// WulinRadixNodeList with 8 nodes.
    /// </summary>
    private static readonly uint MAX_WULIN_RADIX = 8;
    public class WulinRadixNode
    {
        /// <summary>
        /// With no access modifier, this field is private to WulinRadixNode.
        /// </summary>
        int ScoreRadix;     //具体结果等于奖励物品数量*系数结果
    }
    public ViStaticArray<WulinRadixNode> WulinRadixNodeList = new ViStaticArray<WulinRadixNode>(MAX_WULIN_RADIX);                //配置系数，类型可以参见武林系数类型
    public ViEnum32<WulinScoreType> WulinMasterType;
    public ViEnum32<DoubleRewardType> DoubleType;       //双倍类型
    public string strDoubleName;                        //种类名称
    public string strDoubleNote;                        //提示类型
    /// <summary>
    /// LootNodeList is built with 5 entries from this size.
    /// </summary>
    private static readonly uint LOOT_MAX = 5;
    public ViStaticArray<LootNode> LootNodeList = new ViStaticArray<LootNode>(LOOT_MAX);    //掉落ID
}
