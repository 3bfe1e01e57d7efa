/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Character_Variable_Name
{
    /// <summary>
    /// String constants naming character FSM variables. Being const, each value is compiled into
    /// the code that uses it, so changing one needs a rebuild of that code. Most names end in a
    /// type word such as _int, _bool, _vec3, _Vec3, _float, _Float or _string, written inside the
    /// string. The casing of that word differs between entries, so each must be copied exactly.
    /// </summary>
    public const string Chararcter_FsmVarName_HitedBuff_TemplateID_int = "Chararcter_FsmVarName_HitedBuff_TemplateID_int";
    /// <summary>
    /// The four HitedBuff names share the Chararcter_FsmVarName_HitedBuff_ stem as it stands, so a
    /// search for Character_ alone misses them.
    /// </summary>
    public const string Chararcter_FsmVarName_HitedBuff_OwnedSkillID_int = "Chararcter_FsmVarName_HitedBuff_OwnedSkillID_int";
    public const string Chararcter_FsmVarName_HitedBuff_UniqueID_int = "Chararcter_FsmVarName_HitedBuff_UniqueID_int";
    public const string Chararcter_FsmVarName_HitedBuff_BuffIsReStart_bool = "Chararcter_FsmVarName_HitedBuff_BuffIsReStart_bool";
    /// <summary>
    /// These two start with mFsm, and the next six start with m_ and end in _Script_VarName. None
    /// of them carries a type word, and the values repeat the identifiers with those prefixes
    /// intact.
    /// </summary>
    public const string mFsmCharacterAnimatorObjectVariableName = "mFsmCharacterAnimatorObjectVariableName";
    public const string mFsmCharacterRootObjectVariableName = "mFsmCharacterRootObjectVariableName";
    public const string m_CharacterCommandInterfaceAgent_Script_VarName = "m_CharacterCommandInterfaceAgent_Script_VarName";
    public const string m_CharacterAnimationAgent_Script_VarName = "m_CharacterAnimationAgent_Script_VarName";
    public const string m_CharacterHitedReceiverAgent_Script_VarName = "m_CharacterHitedReceiverAgent_Script_VarName";
    public const string m_CharacterPositionSyncAgent_Script_VarName = "m_CharacterPositionSyncAgent_Script_VarName";
    public const string m_EvniDataSyncModuleAgent_Script_VarName = "m_EvniDataSyncModuleAgent_Script_VarName";
    public const string m_SkillExecModuleAgent_Script_VarName = "m_SkillExecModuleAgent_Script_VarName";
    public const string Chararcter_FsmVarName_ControlOwnedBuff_UniqueID_int = "Chararcter_FsmVarName_ControlOwnedBuff_UniqueID_int";
    public const string Character_FsmVarName_Attacker_Position_Vec3 = "Character_FsmVarName_Attacker_Position_Vec3";
    public const string Chararcter_FsmVarName_Fired_Skill_ID_int = "Chararcter_FsmVarName_Fired_Skill_ID_int";
    /// <summary>
    /// FsmVarName_Skill_Player_SpecialSkill_ID and FsmVarName_MoveToPosition have no type word at
    /// the end.
    /// </summary>
    public const string FsmVarName_Skill_Player_SpecialSkill_ID = "FsmVarName_Skill_Player_SpecialSkill_ID";
    public const string FsmVarName_MoveToPosition = "FsmVarName_MoveToPosition";
    public const string Chararcter_FsmVarName_MovePathEndPosition_vec3 = "Chararcter_FsmVarName_MovePathEndPosition_vec3";
    public const string Chararcter_FsmVarName_MovePathEndDistance_float = "Chararcter_FsmVarName_MovePathEndDistance_float";
    public const string FsmVarName_Player_SelectTargetRadius_Float = "FsmVarName_Player_SelectTargetRadius_Float";
    public const string FsmVarName_Player_SelectTargetPosition_Vec3 = "FsmVarName_Player_SelectTargetPosition_Vec3";
    /// <summary>
    /// NPC_ names keep their own strings even where a Character_ name has a similar ending, such as
    /// the attacker position pair, so the two are different variables.
    /// </summary>
    public const string NPC_FsmVarName_NPC_MoveTo_Position_Vec3 = "NPC_FsmVarName_NPC_MoveTo_Position_Vec3";
    public const string NPC_FsmVarName_NPC_RotateTo_Vec3 = "NPC_FsmVarName_NPC_RotateTo_Vec3";
    public const string NPC_FsmVarName_NPC_Rotate_Max_Speed_Float = "NPC_FsmVarName_NPC_Rotate_Max_Speed_Float";
    public const string NPC_FsmVarName_NPC_AttackTarget_CharacterID_string = "NPC_FsmVarName_NPC_AttackTarget_CharacterID_string";
    public const string NPC_FsmVarName_NPC_AttackTarget_Position_Vec3 = "NPC_FsmVarName_NPC_AttackTarget_Position_Vec3";
    public const string Character_FsmVarName_Demonstra_Target_Position_Vec3 = "Character_FsmVarName_Demonstra_Target_Position_Vec3";
    public const string NPC_FsmVarName_NPC_Attacker_Position_Vec3 = "NPC_FsmVarName_NPC_Attacker_Position_Vec3";
}
