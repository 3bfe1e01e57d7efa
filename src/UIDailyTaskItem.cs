/// <summary>
/// A row of the daily task list.
/// </summary>
public class UIDailyTaskItem
{
    /// <summary>
    /// True when the received task names a task of the task table.
    /// </summary>
    public static bool isValidTaskInfo(ReceiveDataTaskProperty info)
    {
        if (info == null || info.TaskID.Value == 0)
        {
            return false;
        }
        return ViSealedDB<TaskStruct>.GetData((int)info.TaskID.Value) != null;
    }
}
