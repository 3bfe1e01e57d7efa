public class NPCTaskStruct : ViSealedData
{
    /// <summary>
    /// npc任务ID
    /// </summary>
    public ViEnum32<NPCTaskWinData> NPCTaskID;

    /// <summary>
    /// npc ID 对应怪物表里的ID
    /// </summary>
    public ViForeignKey32<MonsterBasic> NPC = default(ViForeignKey32<MonsterBasic>);
}
