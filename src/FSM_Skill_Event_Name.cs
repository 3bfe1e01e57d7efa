/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Skill_Event_Name
{
    /// <summary>
    /// Each constant is a compile-time const string, so its value is copied into every call site
    /// that uses it when that code is built; changing a value only reaches code that is rebuilt,
    /// while renaming the identifier leaves the stored name as it was.
    /// </summary>
    public const string SkillEvent_Skill_Fired = "SkillEvent_Skill_Fired";
    /// <summary>
    /// The value repeats SkillEvent_ twice, exactly as the identifier does, so any string compared
    /// against it must carry the same doubled prefix.
    /// </summary>
    public const string SkillEvent_SkillEvent_ActionCheck = "SkillEvent_SkillEvent_ActionCheck";
    public const string SkillEvent_SkillChantIsEnd = "SkillEvent_SkillChantIsEnd";
    public const string SkillEvent_SkillLeadingIsEnd = "SkillEvent_SkillLeadingIsEnd";
    public const string SkillEvent_Skill_Finished = "SkillEvent_Skill_Finished";
    /// <summary>
    /// These two names share the OwnedBuff segment with
    /// Skill_Chararcter_FsmVarName_OwnedBuff_UniqueID_int and _ExitMessage_int in
    /// FSM_Skill_Variable_Name.
    /// </summary>
    public const string SkillEvent_OwnedBuff_HasCharacterControl = "SkillEvent_OwnedBuff_HasCharacterControl";
    public const string SkillEvent_OwnedBuff_Finished = "SkillEvent_OwnedBuff_Finished";
    /// <summary>
    /// The two Player_Select events share their segment with the variable names for a selected
    /// position and for an attackable target's CharacterID and shoot position.
    /// </summary>
    public const string SkillEvent_Player_SelectAttackableTarget = "SkillEvent_Player_SelectAttackableTarget";
    public const string SkillEvent_Player_SelectGround = "SkillEvent_Player_SelectGround";
    public const string SkillEvent_SkillLevelTwoStart = "SkillEvent_SkillLevelTwoStart";
    public const string SkillEvent_SkillToFriend_Hited = "SkillEvent_SkillToFriend_Hited";
    public const string SkillEvent_TargetHited = "SkillEvent_TargetHited";
    /// <summary>
    /// The _ConfirmSkillExport names are SkillEvent_TargetHited and SkillEvent_SkillToFriend_Hited
    /// with a suffix added, so a prefix check against either shorter name would also match the
    /// longer one.
    /// </summary>
    public const string SkillEvent_TargetHited_ConfirmSkillExport = "SkillEvent_TargetHited_ConfirmSkillExport";
    public const string SkillEvent_SkillToFriend_Hited_ConfirmSkillExport = "SkillEvent_SkillToFriend_Hited_ConfirmSkillExport";
    /// <summary>
    /// Action and Damage each come as a _Start and _Stop pair that differ only in the last segment.
    /// </summary>
    public const string SkillEvent_SkillAction_Start = "SkillEvent_SkillAction_Start";
    public const string SkillEvent_SkillAction_Stop = "SkillEvent_SkillAction_Stop";
    public const string SkillEvent_SkillDamage_Start = "SkillEvent_SkillDamage_Start";
    public const string SkillEvent_SkillDamage_Stop = "SkillEvent_SkillDamage_Stop";
    public const string SkillEvent_SkillAction_Shoot = "SkillEvent_SkillAction_Shoot";
    /// <summary>
    /// CommonEvent01 through CommonEvent19 use two-digit numbers, so all nineteen values have the
    /// same length and sort as text in numeric order, e.g. 02 before 10.
    /// </summary>
    public const string SkillEvent_Action_CommonEvent01 = "SkillEvent_Action_CommonEvent01";
    public const string SkillEvent_Action_CommonEvent02 = "SkillEvent_Action_CommonEvent02";
    public const string SkillEvent_Action_CommonEvent03 = "SkillEvent_Action_CommonEvent03";
    public const string SkillEvent_Action_CommonEvent04 = "SkillEvent_Action_CommonEvent04";
    public const string SkillEvent_Action_CommonEvent05 = "SkillEvent_Action_CommonEvent05";
    public const string SkillEvent_Action_CommonEvent06 = "SkillEvent_Action_CommonEvent06";
    public const string SkillEvent_Action_CommonEvent07 = "SkillEvent_Action_CommonEvent07";
    public const string SkillEvent_Action_CommonEvent08 = "SkillEvent_Action_CommonEvent08";
    public const string SkillEvent_Action_CommonEvent09 = "SkillEvent_Action_CommonEvent09";
    public const string SkillEvent_Action_CommonEvent10 = "SkillEvent_Action_CommonEvent10";
    public const string SkillEvent_Action_CommonEvent11 = "SkillEvent_Action_CommonEvent11";
    public const string SkillEvent_Action_CommonEvent12 = "SkillEvent_Action_CommonEvent12";
    public const string SkillEvent_Action_CommonEvent13 = "SkillEvent_Action_CommonEvent13";
    public const string SkillEvent_Action_CommonEvent14 = "SkillEvent_Action_CommonEvent14";
    public const string SkillEvent_Action_CommonEvent15 = "SkillEvent_Action_CommonEvent15";
    public const string SkillEvent_Action_CommonEvent16 = "SkillEvent_Action_CommonEvent16";
    public const string SkillEvent_Action_CommonEvent17 = "SkillEvent_Action_CommonEvent17";
    public const string SkillEvent_Action_CommonEvent18 = "SkillEvent_Action_CommonEvent18";
    public const string SkillEvent_Action_CommonEvent19 = "SkillEvent_Action_CommonEvent19";
    /// <summary>
    /// The two timer events end in _IntPar and _StringPar, the same segments as the
    /// TimerEvent_IntPar_int and TimerEvent_StringPar_string names in FSM_Skill_Variable_Name.
    /// </summary>
    public const string SkillEvent_Skill_TimerEvent_IntPar = "SkillEvent_Skill_TimerEvent_IntPar";
    public const string SkillEvent_Skill_TimerEvent_StringPar = "SkillEvent_Skill_TimerEvent_StringPar";
    public const string SkillEvent_NoneTargetHited = "SkillEvent_NoneTargetHited";
    public const string SkillEvent_PostSkillPos = "SkillEvent_PostSkillPos";
    public const string SkillEvent_Skill_Has_Error = "SkillEvent_Skill_Has_Error";
    public const string SkillEvent_ResultEnough = "SkillEvent_ResultEnough";
    public const string SkillEvent_ResultNotEnough = "SkillEvent_ResultNotEnough";
}
