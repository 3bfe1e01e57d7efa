/*
 * Turns AI-issued commands for a character into traffic on the master's active PlayMaker FSM. A
 * command usually writes the values the FSM needs first, such as skill id, target id, target
 * position, rotation or move end point, and then sends a named event. Setting the variables before
 * the event lets the state entered on that event read fresh values. Most commands also record the
 * same action on Master.m_pBehaveControl through a Set...BehaveData call followed by AttachBehave
 * with a state mask. Movement runs on the base class's mMovePath: SetMovePath loads it and starts
 * the move, then GetNextMoveTargetPosition pops waypoints one by one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterCommandInterfaceExecutor_AI: CharacterCommandInterfaceExecutor_FSM
{
    /// <summary>
    /// Ground-plane distance, with y ignored, above which the attack commands send the look-at
    /// attack event instead of the direct attack event. Targets at 0.2 or closer fire directly
    /// without turning.
    /// </summary>
    public static readonly float LookMinDistanceLimit = 0.2f;

    /// <summary>
    /// All state lives in the FSM base. This class keeps only the shared LookMinDistanceLimit
    /// constant.
    /// </summary>
    public CharacterCommandInterfaceExecutor_AI(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent, PlayMakerFSM mainLogic)
        :base(CharacterController, agent, mainLogic)
    {
       

    }

    /// <summary>
    /// Sets no FSM variables before the fire-skill event, so the FSM acts on whatever skill values
    /// it already holds.
    /// </summary>
    public override void NormalAttack_playerCommand()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_FireSkill_Event);
    }

    /// <summary>
    /// Returns false and leaves V3Pos untouched once the path is empty. Otherwise it pops one
    /// waypoint, snaps its height to the ground and hands it both to the caller and to the FSM's
    /// NPC move-to variable, so the two agree on the current goal. Because points are popped, the
    /// order in which the base's SetMovePath stores them decides the walking order.
    /// </summary>
    public override bool GetNextMoveTargetPosition(ref Vector3 V3Pos)
    {
        if (this.mMovePath.Count == 0)
        {
            return false;
        }

        Vector3 vPos = this.mMovePath.Pop();
        Vector2 v2Pos = new Vector2(vPos.x, vPos.z);
        // The stored height is discarded. For example, waypoint (3, 10, 5) samples the ground at
        // (3, 5), and that sampled height replaces 10.
        vPos.y = NavigationCommon.GetGroundHeight(v2Pos);
        V3Pos = vPos;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_MoveTo_Position_Vec3, vPos);
        return true;
    }

    /// <summary>
    /// Both branches store the end position and end distance in the FSM before sending the move
    /// event, then attach the MOVE behave. They differ in the event sent and in the flag passed to
    /// SetMoveBehaveData.
    /// </summary>
    public override void SetMovePath(List<Vector3> _path, Vector3 _endPosition, float _enddistance, bool _manualAIMove = false)
    {
        // The base always receives false here. The caller's _manualAIMove only selects which event
        // and behave flag are used below.
        base.SetMovePath(_path, _endPosition, _enddistance, false);

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndPosition_vec3, _endPosition);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_MovePathEndDistance_float, _enddistance);

        if (_manualAIMove)
        {
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_MoveTo_Event);

            this.Master.m_pBehaveControl.SetMoveBehaveData(false);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_MOVE, true);
        }
        else
        {
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_MoveTo_Event);

            this.Master.m_pBehaveControl.SetMoveBehaveData(true);

            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_MOVE, true);
        }   
    }

    /// <summary>
    /// Only yaw is passed. For example, eulerAngles 90 becomes (0, 90, 0) in the rotate-to
    /// variable. With no active FSM the call does nothing.
    /// </summary>
    public override void RotateTo_AICommand(float eulerAngles, float MaxRotateSpeed)
    {
        if (this.MainControllerModule == null)
            return;

        Vector3 v3RotVec3 = Vector3.zero;
        v3RotVec3.y = eulerAngles;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_RotateTo_Vec3, v3RotVec3);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_Rotate_Max_Speed_Float, MaxRotateSpeed);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Rotate_Event);
    }

    /// <summary>
    /// Unknown skill templates return before any FSM variable is touched. Otherwise the skill id is
    /// stored and one of three paths runs. With no usable target, the error id string and the
    /// behave control's m_v3ErroPos are used with a direct attack. A target that is the master
    /// itself also gets a direct attack. Any other target gets a direct or look-at attack,
    /// depending on its ground-plane distance.
    /// </summary>
    public override void Attack_AICommand(int SkillTemplateID, UInt64 TargetCharacterID)
    {
        SkillControllerContextConfigData MasterSkillCCData = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(SkillTemplateID);
        if (MasterSkillCCData == null)
            return;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);

        // ErrorUniqueCharacterID is the no-target sentinel. This branch and the failed-lookup
        // branch below do the same work.
        if (TargetCharacterID == cCharacterManager.ErrorUniqueCharacterID)
        {
            //这种情况虽然没有攻击目标， 但是也要释放技能， 故释放技能事件
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorCharacterTemplateIDStr);
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);

            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.ErrorCharacterTemplateIDStr, this.Master.m_pBehaveControl.m_v3ErroPos);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);

            return;
        }

        // An id with no live character in any group yields null and falls into the no-target
        // handling.
        iCharacterControllerBaseInterface branctarget = cCharacterManager.Instance.GetCharacterInAllGroup(TargetCharacterID);
        if (branctarget == null)
        {
            //这种情况虽然没有攻击目标， 但是也要释放技能， 故释放技能事件
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorCharacterTemplateIDStr);
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);

            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.ErrorCharacterTemplateIDStr, this.Master.m_pBehaveControl.m_v3ErroPos);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
        }
        else
        {
            //设置攻击目标
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(TargetCharacterID));
            // The target's position is stored before either event below is sent, so every targeted
            // path hands it to the FSM.
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, branctarget.mCharacterRootGameObjectRef.transform.position);

            // A self-targeted skill skips the distance test and always fires directly.
            if (branctarget.ID == this.Master.ID)
            {
                PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);

                this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(TargetCharacterID), branctarget.mCharacterRootGameObjectRef.transform.position);
                this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
            }
            else
            {
                // Zeroing y makes only ground-plane distance count. For example, master (0,0,0)
                // and target (0.1,5,0.1) are about 0.141 apart, which is at most 0.2, so the
                // attack is direct despite the height gap of 5.
                Vector3 masterPostion = this.Master.RootPosition;
                masterPostion.y = 0;
                Vector3 branctargetPosition = branctarget.RootPosition;
                branctargetPosition.y = 0;
                if (Vector3.Distance(masterPostion, branctargetPosition) > LookMinDistanceLimit)
                {
                    PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookAt_Attack_Event);

                    this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(TargetCharacterID), branctarget.mCharacterRootGameObjectRef.transform.position);
                    this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);

                }
                else
                {
                    PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);

                    this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(TargetCharacterID), branctarget.mCharacterRootGameObjectRef.transform.position);
                    this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
                }
            }

        }
    }

    /// <summary>
    /// Ground-targeted attack. The target id is always the error string, and the stored position is
    /// SkillTargetPosition itself. Facing is chosen by the same 0.2 ground-plane test as the
    /// targeted overload.
    /// </summary>
    public override void Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
    {
        SkillControllerContextConfigData MasterSkillCCData = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(SkillTemplateID);
        if (MasterSkillCCData == null)
            return;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, SkillTargetPosition);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorCharacterTemplateIDStr);

        // Vector3 is a struct, so zeroing y on these copies leaves SkillTargetPosition with its
        // height for the FSM variable and the behave data.
        Vector3 Self2Position = SkillTargetPosition;
        Vector3 MasterRoot = this.Master.RootPosition;
        MasterRoot.y = 0;
        Self2Position.y = 0;
        if (Vector3.Distance(MasterRoot, Self2Position) > LookMinDistanceLimit)
        {
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_LookAt_Attack_Event);

            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.ErrorCharacterTemplateIDStr, SkillTargetPosition);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);

        }
        else
        {
            PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);

            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.ErrorCharacterTemplateIDStr, SkillTargetPosition);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
        }
    }

    /// <summary>
    /// Fills the same FSM variables as the single-argument Attack_AICommand, aiming at the master's
    /// own root. It then sends the event at index 124 of GlobalDataDefine.GlobalEventName instead
    /// of the direct attack event, and records no behave data.
    /// </summary>
    public override void Hay_Attack_AICommand(int SkillTemplateID) 
    {
        SkillControllerContextConfigData MasterSkillCCData = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(SkillTemplateID);

        if (MasterSkillCCData == null)
            return;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, this.Master.RootPosition);

        // For IsSelf skills the target id is the master's own string id. Other skills get the
        // error id string.
        if (MasterSkillCCData.IsSelf)
        {
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(this.Master.ID));
        }
        else
        {
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorCharacterTemplateIDStr);
        }


        PMHelper.SendEvent(this.MainControllerModule, GlobalDataDefine.GlobalEventName[124]);  
    }

    /// <summary>
    /// Attack with no explicit target, aimed at the master's own root position. The behave record
    /// is attached before the direct attack event, and the event goes out last, once every FSM
    /// variable is set.
    /// </summary>
    public override void Attack_AICommand(int SkillTemplateID)
    {
        SkillControllerContextConfigData MasterSkillCCData = SkillControllerContextManager.Instance.GetSkillControllerContextConfigData(SkillTemplateID);

        if (MasterSkillCCData == null)
            return;

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillTemplateID);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_Position_Vec3, this.Master.RootPosition);

        if (MasterSkillCCData.IsSelf)
        {
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(this.Master.ID));
            
            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.Instance.GetCharacterStringIDFromUlongID(this.Master.ID), this.Master.RootPosition);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
        }
        else
        {
            PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.NPC_FsmVarName_NPC_AttackTarget_CharacterID_string, cCharacterManager.ErrorCharacterTemplateIDStr);
            
            this.Master.m_pBehaveControl.SetSkillBehaveData(SkillTemplateID, cCharacterManager.ErrorCharacterTemplateIDStr, this.Master.RootPosition);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_SKILL, true);
        }


        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Direct_Attack_Event);    
    }

    /// <summary>
    /// Only signals the FSM. mMovePath is not cleared here.
    /// </summary>
    public override void TerminateMove_AICommand()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Character_Command_TerminateMove_Event);
    }

    /// <summary>
    /// Moves the master directly, with no FSM event. The call is ignored when there is no master.
    /// </summary>
    public override void DirectSyncPosition_AICommand(Vector3 _position)
    {
        if (this.Master != null)
        {
            this.Master.SetPosition(_position);
        }
    }

    /// <summary>
    /// When the target id resolves to no character, Vector3.zero is stored as the target position
    /// and the event is still sent.
    /// </summary>
    public override void Demonstra_Command(UInt64 TargetCharacterID)
    {
        Vector3 v3Pos = Vector3.zero;
        iCharacterControllerBaseInterface TargetCharacter = cCharacterManager.Instance.GetCharacterInAllGroup(TargetCharacterID);
        if (TargetCharacter != null)
        {
            v3Pos = TargetCharacter.mCharacterRootGameObjectRef.transform.position;
        }

        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Character_FsmVarName_Demonstra_Target_Position_Vec3, v3Pos);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Demonstra_Event);
    }

    public override void SkillHasError()
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Skill_Event_Name.SkillEvent_Skill_Has_Error);
    }

    /// <summary>
    /// Attacker and its root object are read without null checks, so both must exist. The value is
    /// written straight through FsmVariables rather than PMHelper.
    /// </summary>
    public override  void RespondHitedEvent(iCharacterControllerBaseInterface Attacker)
    {
        this.MainControllerModule.FsmVariables.GetFsmVector3(FSM_Character_Variable_Name.NPC_FsmVarName_NPC_Attacker_Position_Vec3).Value = Attacker.mCharacterRootGameObjectRef.transform.position;

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Hited_Event);
    }

    public override void RespondHitedDownEvent(iCharacterControllerBaseInterface Attacker)
    {
        this.MainControllerModule.FsmVariables.GetFsmVector3(FSM_Character_Variable_Name.NPC_FsmVarName_NPC_Attacker_Position_Vec3).Value = Attacker.mCharacterRootGameObjectRef.transform.position;

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_HitDown_Event);
    }

    /// <summary>
    /// The DEAD behave is attached before the FSM hears the dead event.
    /// </summary>
    public override void Dead()
    {
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_DEAD, true);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.NPC_Command_EventName_NPC_Command_Dead_Event);   
    }
    /// <summary>
    /// This and the following animation callbacks ignore stringPar. Each one forwards a single
    /// fixed FSM event.
    /// </summary>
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
    /// _actionName is not passed on. Only the special-action event reaches the FSM.
    /// </summary>
    public override void PlaySepcialAction(string _actionName)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Character_Command_PlaySpecialAction_Event);
    }
}
