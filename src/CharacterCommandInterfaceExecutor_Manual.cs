/*
 * Executes commands for a player-controlled character over the same FSM base as the AI executor,
 * using player-specific FSM variables and events. Movement commands load the base path and then
 * set the target values and send an event specific to plain moves, NPC approach or area change.
 * Selection and animation callbacks forward a position or skill id, or nothing at all, and send
 * one event each. Its own methods record no behave data. Only the inherited CharacterHitedBuff
 * does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class CharacterCommandInterfaceExecutor_Manual : CharacterCommandInterfaceExecutor_FSM
{
  
    public CharacterCommandInterfaceExecutor_Manual(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent, PlayMakerFSM mainLogic)
        : base(CharacterController, agent, mainLogic)
    {
        
    }

    /// <summary>
    /// Sends only the player dead event, with no DEAD behave attached.
    /// </summary>
    public override void Dead()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_Dead_Event);
    }

    public override void Revive()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_Revive_Event);
    }

    public override void ReleaseAttacker()
    {
        
    }

    /// <summary>
    /// Sets the move-to variable but sends no event. The FSM sees the value only when a state reads
    /// it.
    /// </summary>
    public override void MoveTo_ManualCommand(Vector3 TargetPosition)
    {
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.FsmVarName_MoveToPosition, TargetPosition);
    }

    /// <summary>
    /// TargetCharacterID is not forwarded. The FSM receives only the selected position.
    /// </summary>
    public override void SelectAttackTarget_ManualCommand(UInt64 TargetCharacterID, Vector3 TargetPos)
    {
        this.MainControllerModule.FsmVariables.GetFsmVector3(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3).Value = TargetPos;

        PMHelper.SendEvent(this.MainControllerModule, FSM_Skill_Event_Name.SkillEvent_Player_SelectAttackableTarget);
    }

    public override void SelectGroundPos_ManualCommand(Vector3 TargetPos)
    {
        this.MainControllerModule.FsmVariables.GetFsmVector3(FSM_Skill_Variable_Name.Skill_FsmVarName_Player_Select_Position_vec3).Value = TargetPos;

        PMHelper.SendEvent(this.MainControllerModule, FSM_Skill_Event_Name.SkillEvent_Player_SelectGround);
    }

    public override void SkillHasError()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Skill_Event_Name.SkillEvent_Skill_Has_Error);
    }

    /// <summary>
    /// The skill id goes into the FSM int variable before the special-attack event, so the FSM
    /// state can read it.
    /// </summary>
    public override void SpecialAttackTarget_ManualCommand(int SkillID)
    {
        this.MainControllerModule.FsmVariables.GetFsmInt(FSM_Character_Variable_Name.FsmVarName_Skill_Player_SpecialSkill_ID).Value = SkillID;
     
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_Player_SpecialSkill_Attack_Event);
    }

    public override void ActionAnimationStart(string stringPar)
    {
        
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_SkillAction_Start_Event);
    }

    public override void ActionAnimationStop(string stringPar)
    {
        
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_SkillAction_Stop_Event);
    }

    public override void ActionDamageStart(string stringPar)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_SkillDamage_Start_Event);
    }

    public override void ActionDamageStop(string stringPar)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_SkillDamage_Stop_Event);
    }

    public override void SkillShoot(string stringPar)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_Skill_Shoot_Event);
    }

    /// <summary>
    /// Both ActionCheckPoint overloads ignore their parameter and send the same action-check event.
    /// </summary>
    public override void ActionCheckPoint(string stringPar)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_Skill_ActionCheck_Event);
    }

    public override void ActionCheckPoint(int intPar)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.AnimationEvent_EventName_Skill_ActionCheck_Event);
    }

    /// <summary>
    /// Same waypoint popping and ground snapping as the AI executor. It writes the player move-to
    /// variable, the one MoveTo_ManualCommand also sets.
    /// </summary>
    public override bool GetNextMoveTargetPosition(ref Vector3 V3Pos)
    {
        if (this.mMovePath.Count == 0)
        {
            return false;
        }

        Vector3 vPos = this.mMovePath.Pop();
        Vector2 v2Pos = new Vector2(vPos.x, vPos.z);
        vPos.y = NavigationCommon.GetGroundHeight(v2Pos);
        V3Pos = vPos;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.FsmVarName_MoveToPosition, vPos);

        return true;
    }

    /// <summary>
    /// _manualAIMove is ignored. Player moves always send the player move-to-target event.
    /// </summary>
    public override void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
    {
        base.SetMovePath(_path, _endPosition, _enddistance, false);

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndPosition_vec3, _endPosition);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndDistance_float, _enddistance);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_MoveToTarget);
    }

    /// <summary>
    /// npcRadius serves both as the path end distance and as the FSM's select-target radius. For
    /// example, a radius of 1.5 stores 1.5 in both.
    /// </summary>
    public override void SetMoveToNPC(List<Vector3> _path, Vector3 npcPosition, float npcRadius)
    {
        base.SetMovePath(_path, npcPosition, npcRadius, false);

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.FsmVarName_Player_SelectTargetRadius_Float, npcRadius);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.FsmVarName_Player_SelectTargetPosition_Vec3, npcPosition);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_MoveToNPC_Event);
    }

    /// <summary>
    /// The end distance is fixed at 0.05, and only the target position goes to the FSM.
    /// </summary>
    public override void SetMoveToNextAera(List<Vector3> _path, Vector3 targetPosition)
    {
        base.SetMovePath(_path, targetPosition, 0.05f, false);

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.FsmVarName_Player_SelectTargetPosition_Vec3, targetPosition);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Player_Command_EventName_MoveToNextArea_Event);
    }
}
