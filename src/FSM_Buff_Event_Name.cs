/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Buff_Event_Name
{
    public const string BuffEvent_Buff_ReStart = "BuffEvent_Buff_ReStart";
    public const string BuffEvent_Buff_Start = "BuffEvent_Buff_Start";
    public const string BuffEvent_Buff_Finished = "BuffEvent_Buff_Finished";
    public const string BuffEvent_ReControl_Character = "BuffEvent_ReControl_Character";
    public const string BuffEvent_ForcedRelease_Character_Control = "BuffEvent_ForcedRelease_Character_Control";
    public const string BuffEvent_OwnedSkill_Finished = "BuffEvent_OwnedSkill_Finished";
}
