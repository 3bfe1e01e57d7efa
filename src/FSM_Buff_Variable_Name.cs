/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Buff_Variable_Name
{
    /// <summary>
    /// Names for buff FSM variables, kept in one place so every user spells them the same way.
    /// Being const, each string is compiled into the code that uses it, so changing a value needs
    /// that code rebuilt.
    /// </summary>
    public const string Buff_FsmVarName_Buffer_Root_GameObject = "Buff_FsmVarName_Buffer_Root_GameObject";
    public const string Buff_FsmVarName_Buffer_CharacterID_string = "Buff_FsmVarName_Buffer_CharacterID_string";
    /// <summary>
    /// The ending of each name, such as _GameObject, _string, _int or _vec3, is part of the string
    /// and must be kept.
    /// </summary>
    public const string Buff_FsmVarName_Buff_UniqueID_int = "Buff_FsmVarName_Buff_UniqueID_int";
    public const string Buff_FsmVarName_Buff_TemplateID_int = "Buff_FsmVarName_Buff_TemplateID_int";
    public const string Buff_FsmVarName_Buff_ExitType_int = "Buff_FsmVarName_Buff_ExitType_int";
    public const string Buff_FsmVarName_OwnerSkillExportedEvent_SkillTemplate_int = "Buff_FsmVarName_OwnerSkillExportedEvent_SkillTemplate_int";
    public const string Buff_FsmVarName_OwnerSkillExportedEvent_ExportValue_int = "Buff_FsmVarName_OwnerSkillExportedEvent_ExportValue_int";
    public const string Buff_FsmVarName_OwnerSkillExportedEvent_HitedPosition_vec3 = "Buff_FsmVarName_OwnerSkillExportedEvent_HitedPosition_vec3";
    public const string Buff_FsmVarName_OwnerSkillExportedEvent_SkillerPosition_vec3 = "Buff_FsmVarName_OwnerSkillExportedEvent_SkillerPosition_vec3";
}
