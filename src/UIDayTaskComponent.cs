/// <summary>
/// Daily task panel of the tasks window: one row (a copy of the reward-info template under
/// "ScrollView/Grid") per daily task the player has and has reached the level of, laid out
/// as the quest panel lays out its rows.
/// </summary>
public class UIDayTaskComponent : UIQuestComponent
{
    public override void Reflesh()
    {
        _tasks.Clear();
        foreach (var it in Player.LocalPlayer.Property.AchieveTaskPropertyList.Array)
        {
            ReceiveDataTaskProperty info = it.Value.Property;
            TaskStruct task = ViSealedDB<TaskStruct>.GetData((int)info.TaskID.Value);
            if (task != null && UIDailyTaskItem.isValidTaskInfo(info)
                && task.MainType.Value == (int)TaskMainType.TASK_MAIN_TYPE_INTERNDAILY
                && Player.LocalPlayer.Property.Level.Value >= task.ClientLevelLimit)
            {
                _tasks.Add(info);
            }
        }
        _BuildRows();
    }
}
