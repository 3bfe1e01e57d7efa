/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Global_Variable_Name
{
    public const string Global_FsmVarName_Global_Player_UnityPosition_vec3 = "Global_FsmVarName_Global_Player_UnityPosition_vec3";
    public const string Global_FsmVarName_Global_Player_UnityHitPosition_vec3 = "Global_FsmVarName_Global_Player_UnityHitPosition_vec3";
    public const string Global_FsmVarName_Global_Player_LogicPosition_vec2 = "Global_FsmVarName_Global_Player_LogicPosition_vec2";
    public const string Global_FsmVarName_Global_Player_CharacterID_string = "Global_FsmVarName_Global_Player_CharacterID_string";
}
