public enum NPCQuestState
{
}
