/// <summary>
/// Numbering is implicit: TASK_EMPTY is 0, TASK_JIANGHUQISHI 1 and TASK_TY_VIP_SWEEP 2, so
/// reordering the members changes their values.
/// </summary>
public enum TaskDetailType
{
    TASK_EMPTY,
    TASK_JIANGHUQISHI,
    TASK_TY_VIP_SWEEP,
}
