/// <summary>
/// Names of the FSM events and variables; each value is the name itself.
/// </summary>
public static class FSM_Character_Event_Name
{
    /// <summary>
    /// String constants for character FSM events, which are told apart only by these exact strings.
    /// Since the fields are const, each string is fixed into every caller when it is compiled, so
    /// changing a value needs those callers rebuilt. The prefixes Manual_Command,
    /// Character_BuffEvent, Character_Command, Player_Command, AnimationEvent and NPC_Command are
    /// mixed through the list, so order carries no meaning.
    /// </summary>
    public const string Manual_Command_EventName_Manual_Command_FireSkill_Event = "Manual_Command_EventName_Manual_Command_FireSkill_Event";
    public const string Character_BuffEvent_Character_HitedBuff = "Character_BuffEvent_Character_HitedBuff";
    public const string Character_Command_EventName_PushActionIsEnd_Event = "Character_Command_EventName_PushActionIsEnd_Event";
    public const string Character_BuffEvent_Release_Buffer = "Character_BuffEvent_Release_Buffer";
    public const string Character_Command_EventName_HeavyHit_Event = "Character_Command_EventName_HeavyHit_Event";
    public const string Character_Command_EventName_HitDown_Event = "Character_Command_EventName_HitDown_Event";
    public const string Character_Command_EventName_Push_Event = "Character_Command_EventName_Push_Event";
    public const string Character_Command_EventName_Hited_Event = "Character_Command_EventName_Hited_Event";
    public const string Character_Command_EventName_IdleHited_Event = "Character_Command_EventName_IdleHited_Event";
    /// <summary>
    /// EventName_NormalAttack_Stop_Event has no prefix before EventName, unlike every other entry,
    /// and its value is exactly that.
    /// </summary>
    public const string EventName_NormalAttack_Stop_Event = "EventName_NormalAttack_Stop_Event";
    public const string Player_Command_EventName_Dead_Event = "Player_Command_EventName_Dead_Event";
    public const string Player_Command_EventName_Revive_Event = "Player_Command_EventName_Revive_Event";
    public const string Player_Command_EventName_Player_SpecialSkill_Attack_Event = "Player_Command_EventName_Player_SpecialSkill_Attack_Event";
    /// <summary>
    /// The AnimationEvent names come as Start and Stop pairs for SkillAction and SkillDamage, then
    /// single Shoot and ActionCheck names; each Start differs from its Stop only in that word.
    /// </summary>
    public const string AnimationEvent_EventName_SkillAction_Start_Event = "AnimationEvent_EventName_SkillAction_Start_Event";
    public const string AnimationEvent_EventName_SkillAction_Stop_Event = "AnimationEvent_EventName_SkillAction_Stop_Event";
    public const string AnimationEvent_EventName_SkillDamage_Start_Event = "AnimationEvent_EventName_SkillDamage_Start_Event";
    public const string AnimationEvent_EventName_SkillDamage_Stop_Event = "AnimationEvent_EventName_SkillDamage_Stop_Event";
    public const string AnimationEvent_EventName_Skill_Shoot_Event = "AnimationEvent_EventName_Skill_Shoot_Event";
    public const string AnimationEvent_EventName_Skill_ActionCheck_Event = "AnimationEvent_EventName_Skill_ActionCheck_Event";
    /// <summary>
    /// Player_Command_EventName_MoveToTarget has no _Event ending, unlike the names around it; the
    /// string is exactly that, so matching code must use it without a suffix.
    /// </summary>
    public const string Player_Command_EventName_MoveToTarget = "Player_Command_EventName_MoveToTarget";
    public const string Player_Command_EventName_MoveToNPC_Event = "Player_Command_EventName_MoveToNPC_Event";
    public const string Player_Command_EventName_MoveToNextArea_Event = "Player_Command_EventName_MoveToNextArea_Event";
    public const string Manual_Command_EventName_Manual_Command_MoveTo_Event = "Manual_Command_EventName_Manual_Command_MoveTo_Event";
    public const string NPC_Command_EventName_NPC_Command_MoveTo_Event = "NPC_Command_EventName_NPC_Command_MoveTo_Event";
    public const string NPC_Command_EventName_NPC_Command_Rotate_Event = "NPC_Command_EventName_NPC_Command_Rotate_Event";
    public const string NPC_Command_EventName_NPC_Command_Direct_Attack_Event = "NPC_Command_EventName_NPC_Command_Direct_Attack_Event";
    public const string NPC_Command_EventName_NPC_Command_LookAt_Attack_Event = "NPC_Command_EventName_NPC_Command_LookAt_Attack_Event";
    /// <summary>
    /// This name and Character_Command_PlaySpecialAction_Event lack the EventName_ part the other
    /// Character_Command names carry, and their values follow the identifiers.
    /// </summary>
    public const string Character_Command_TerminateMove_Event = "Character_Command_TerminateMove_Event";
    public const string NPC_Command_EventName_NPC_Command_Demonstra_Event = "NPC_Command_EventName_NPC_Command_Demonstra_Event";
    /// <summary>
    /// NPC_Command Hited, HitDown and Dead are strings separate from the Character_Command and
    /// Player_Command ones with the same verb, so an event sent under one prefix is a different
    /// name from the other.
    /// </summary>
    public const string NPC_Command_EventName_NPC_Command_Hited_Event = "NPC_Command_EventName_NPC_Command_Hited_Event";
    public const string NPC_Command_EventName_NPC_Command_HitDown_Event = "NPC_Command_EventName_NPC_Command_HitDown_Event";
    public const string NPC_Command_EventName_NPC_Command_Dead_Event = "NPC_Command_EventName_NPC_Command_Dead_Event";
    public const string Character_Command_PlaySpecialAction_Event = "Character_Command_PlaySpecialAction_Event";
}
