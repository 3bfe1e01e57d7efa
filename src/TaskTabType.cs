/// <summary>
/// Values are implicit: DayDaily 0, Quest 1, DayTask 2; inserting a member shifts the values of
/// those after it.
/// </summary>
public enum TaskTabType
{
    DayDaily,
    Quest,
    DayTask,
}
