/// <summary>
/// States of a task.
/// </summary>
public enum EnumTaskState
{
	TASK_ACTIVE,
}
