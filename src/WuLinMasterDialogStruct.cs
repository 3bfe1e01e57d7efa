/// <summary>
/// 武林大会奖励对话库结构 可以配置策划需求的若干个对话库
/// 可以实现随机选取 顺序选取
/// 省略的对话为原对话
/// 32个3,42个4,可以有91种组合，90场
/// </summary>
public class WuLinMasterDialogStruct : ViSealedData
{
    private static readonly uint MAX_WULIN_GROUP = 3;
    /// <summary>
    /// First and second pre-fight lines, each paired with the NPC who speaks it. There are up to
    /// MAX_WULIN_GROUP (3) groups.
    /// </summary>
    public class WulinMasterDialogNode
    {
        public string DialogTextFirst;      //首战战前对话
        public int DialogNpcIdFirst;        //首战战前对话NPC
        public string DialogTextSecond;     //次战战前对话
        public int DialogNpcIdSecond;       //次战战前对话NPC
    }
    public ViStaticArray<WulinMasterDialogNode> WulinDialogNodeList = new ViStaticArray<WulinMasterDialogNode>(MAX_WULIN_GROUP);
}
