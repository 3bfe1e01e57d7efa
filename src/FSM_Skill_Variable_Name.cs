/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Skill_Variable_Name
{
    /// <summary>
    /// Each value equals its identifier, so the two must be edited together to stay equal; the
    /// final segment, such as _int, _float, _string, _Vec3, _GameObject or _Object, is part of the
    /// stored name.
    /// </summary>
    public const string Skill_FsmVarName_Attacker_Root_GameObject = "Skill_FsmVarName_Attacker_Root_GameObject";
    /// <summary>
    /// The Envi_ segment appears on only some names, e.g. Envi_Attacker_CharacterID_string has it
    /// and Attacker_Root_GameObject does not, so adding or dropping it changes the stored name.
    /// </summary>
    public const string Skill_FsmVarName_Envi_Attacker_CharacterID_string = "Skill_FsmVarName_Envi_Attacker_CharacterID_string";
    public const string Skill_FsmVarName_Envi_Attacker_Radius_float = "Skill_FsmVarName_Envi_Attacker_Radius_float";
    public const string Skill_FsmVarName_Envi_Skill_UniqueID_int = "Skill_FsmVarName_Envi_Skill_UniqueID_int";
    public const string Skill_FsmVarName_Config_Skill_TemplateID_int = "Skill_FsmVarName_Config_Skill_TemplateID_int";
    public const string Skill_FsmVarName_SkillTarget_CharacterID_String = "Skill_FsmVarName_SkillTarget_CharacterID_String";
    /// <summary>
    /// These SkillTarget names end in _String and _Vec3, while most others end in _string and
    /// _vec3; .NET string equality is case-sensitive by default, so the exact casing must be kept.
    /// </summary>
    public const string Skill_FsmVarName_SkillTarget_Position_Vec3 = "Skill_FsmVarName_SkillTarget_Position_Vec3";
    public const string Skill_FsmVarName_SkillTarget_GroundPosition_Vec3 = "Skill_FsmVarName_SkillTarget_GroundPosition_Vec3";
    /// <summary>
    /// These two names begin with Skill_Chararcter_ rather than Skill_FsmVarName_, spelled exactly
    /// as shown.
    /// </summary>
    public const string Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int = "Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int";
    public const string Skill_Chararcter_FsmVarName_OwnedBuff_ExitMessage_int = "Skill_Chararcter_FsmVarName_OwnedBuff_ExitMessage_int";
    public const string Skill_FsmVarName_Player_Select_Position_vec3 = "Skill_FsmVarName_Player_Select_Position_vec3";
    public const string Skill_FsmVarName_Player_Select_AttackableTarget_CharacterID_string = "Skill_FsmVarName_Player_Select_AttackableTarget_CharacterID_string";
    public const string Skill_FsmVarName_Player_Select_AttackableTarget_ShootTarget_Position_vec3 = "Skill_FsmVarName_Player_Select_AttackableTarget_ShootTarget_Position_vec3";
    /// <summary>
    /// The HitedTarget group runs from here to SkillExportTypeIndicator_int and mixes Envi_ and
    /// plain names.
    /// </summary>
    public const string Skill_FsmVarName_Envi_HitedTarget_CharacterID_string = "Skill_FsmVarName_Envi_HitedTarget_CharacterID_string";
    public const string Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject = "Skill_FsmVarName_HitedTarget_AttackGameObject_GameObject";
    public const string Skill_FsmVarName_HitedTarget_Collider_Object = "Skill_FsmVarName_HitedTarget_Collider_Object";
    public const string Skill_FsmVarName_HitedTarget_AttackObjectUniqueID_int = "Skill_FsmVarName_HitedTarget_AttackObjectUniqueID_int";
    public const string Skill_FsmVarName_Envi_HitedTarget_HitedEffectPosition_vec3 = "Skill_FsmVarName_Envi_HitedTarget_HitedEffectPosition_vec3";
    public const string Skill_FsmVarName_HitedTarget_DamagedObject_HitedAgent_Object = "Skill_FsmVarName_HitedTarget_DamagedObject_HitedAgent_Object";
    public const string Skill_FsmVarName_Envi_HitedTarget_Radius_float = "Skill_FsmVarName_Envi_HitedTarget_Radius_float";
    public const string Skill_FsmVarName_Envi_HitedTarget_HitedPosition_vec3 = "Skill_FsmVarName_Envi_HitedTarget_HitedPosition_vec3";
    public const string Skill_FsmVarName_HitedTarget_DamagedObject_GameObject = "Skill_FsmVarName_HitedTarget_DamagedObject_GameObject";
    public const string Skill_FsmVarName_Envi_HitedTarget_Position_vec3 = "Skill_FsmVarName_Envi_HitedTarget_Position_vec3";
    public const string Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float = "Skill_FsmVarName_Envi_HitedTarget_HitEffectScale_float";
    public const string Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int = "Skill_FsmVarName_HitedTarget_SkillCalcReturnType_int";
    public const string Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int = "Skill_FsmVarName_HitedTarget_SkillExportTypeIndicator_int";
    /// <summary>
    /// This is the only name built on SkillConfirmExportTarget.
    /// </summary>
    public const string Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string = "Skill_FsmVarName_SkillConfirmExportTarget_CharacterID_string";
    /// <summary>
    /// The AnimationEvent names use the spelling Paramter, and the timer names below end in the
    /// same _IntPar and _StringPar segments as the timer events in FSM_Skill_Event_Name.
    /// </summary>
    public const string Skill_FsmVarName_AnimationEvent_StringParamter_string = "Skill_FsmVarName_AnimationEvent_StringParamter_string";
    public const string Skill_FsmVarName_AnimationEvent_IntParamter_int = "Skill_FsmVarName_AnimationEvent_IntParamter_int";
    public const string Skill_FsmVarName_TimerEvent_IntPar_int = "Skill_FsmVarName_TimerEvent_IntPar_int";
    public const string Skill_FsmVarName_TimerEvent_StringPar_string = "Skill_FsmVarName_TimerEvent_StringPar_string";
}
