/// <summary>
/// NPC任务状态
/// </summary>
public enum NPCQuestState
{
    QUEST_ACCEPT = 1,   //已接受
}
