/// <summary>
/// Action-state enum with one member, ACT_IDLE, valued 0.
/// </summary>
public enum ActionStateEnum
{
    ACT_IDLE,
}
