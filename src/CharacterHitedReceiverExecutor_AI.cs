/*
 * Turns incoming skill hits on an AI character into reactions. Each response stores the attacker
 * position in the active FSM, sends a hit-type event, records hit data with a hit kind on the
 * behave control and attaches the HIT state. The push and heavy-hit responses also start the
 * master's knock motion through StartKnockAction. A hit-down arriving during a knock switches that
 * knock to its hit-down form first.
 */
using UnityEngine;

public class CharacterHitedReceiverExecutor_AI : iCharacterHitedReceiverExecutorInterface
{
    public CharacterHitedReceiverExecutor_AI(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent)
        : base(CharacterController, agent)
    {


    }

    /// <summary>
    /// Every push records En_KonckBack. With HitDownIdleAction set, a positive knockUpHeight starts
    /// the knock motion and sends the heavy hit event, while zero or less sends the hit-down event
    /// with no knock motion. Without HitDownIdleAction, the knock always starts and the push event
    /// is sent.
    /// </summary>
    public override void RespondSkillPushEvent(Vector3 attackerPosition,
                                     float knockUpHeight,
                                     float knockBackDistance,
                                     float fKnockTime,
                                     float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        // Transform.LookAt aims at the full 3D point, so a height difference between attacker and
        // root also pitches the root.
        this.Master.Root.transform.LookAt(attackerPosition);

        if (this.Master.HitDownIdleAction)
        {
            PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);

            // For example, knockUpHeight 0.5 takes the heavy hit path, while 0 or -1 takes the
            // hit-down path.
            if (knockUpHeight > 0.0f)
            {
                this.Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);
                PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);

                this.Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_KonckBack);
                this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
            }
            else
            {
                PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);

                this.Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_KonckBack);
                this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
            }
        }
        else
        {
            this.Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);
            PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);

            PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_Push_Event);

            this.Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_KonckBack);
            this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
        }    
    }

    /// <summary>
    /// Plain hit with no facing change and no knock motion, recorded as En_NormalHit.
    /// </summary>
    public override void RespondSkillHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_Hited_Event);

        this.Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_NormalHit);
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// A knock already in progress is switched to its hit-down form before the root turns to face
    /// the attacker. Otherwise only the hit-down event and record apply.
    /// </summary>
    public override void RespondSkillHitDownEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (this.Master.KnockActionIsProcessing)
        {
            this.Master.StartHitDownInKnockAction();
        }

        this.Master.Root.transform.LookAt(AttackerPosition);

        PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);

        this.Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_DownHit);
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// Same as RespondSkillHitEvent except for the idle-hit event, and also recorded as
    /// En_NormalHit.
    /// </summary>
    public override void RespondSkillIdleHitEvent(Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_IdleHited_Event);
        this.Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_NormalHit);
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// Unlike the push response, this always starts the knock motion and sends the heavy hit event,
    /// whatever knockUpHeight is. It is recorded as En_HeavyHit.
    /// </summary>
    public override void RespondSkillHeavyHitEvent(Vector3 attackerPosition,
                                     float knockUpHeight,
                                     float knockBackDistance,
                                     float fKnockTime,
                                     float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        this.Master.Root.transform.LookAt(attackerPosition);
        this.Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);

        PMHelper.SetFsmParamter(this.Master.AcitvedFsmController, FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
        PMHelper.SendEvent(this.Master.AcitvedFsmController, FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);

        this.Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_HeavyHit);
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }
}
