/// <summary>
/// Turns incoming skill hits into FSM-driven reactions on the controlling character. Each Respond
/// method writes the attacker position into the active FSM's attacker-position variable and sends
/// the matching command event. It then records hit data on the behave controller and attaches the
/// HIT state with true. Push, hit-down and heavy-hit responses first turn the root toward the
/// attacker; plain and idle hits leave facing alone. Push and heavy-hit responses may start a knock
/// action on the controller with the given height, distance and timings. The class keeps no fields
/// of its own and works only through the shared Master controller.
/// </summary>
public class CharacterHitedReceiverExecutor_Manual : iCharacterHitedReceiverExecutorInterface
{
    public CharacterHitedReceiverExecutor_Manual(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent)
        : base(CharacterController,agent)
    {

    }

    /// <summary>
    /// Branches on Master.HitDownIdleAction. When it is set, a positive knockUpHeight turns the
    /// push into a heavy hit with a knock action, while zero or a negative height gives a hit-down
    /// with no knock at all. When it is clear, the knock always starts and the Push event is sent,
    /// but the behave data still records a heavy hit.
    /// </summary>
    public override void RespondSkillPushEvent(UnityEngine.Vector3 attackerPosition, float knockUpHeight,
        float knockBackDistance, float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        // The root is turned before any FSM work. LookAt can also pitch the root when the attacker
        // stands higher or lower.
        Master.Root.transform.LookAt(attackerPosition);
        if (Master.HitDownIdleAction)
        {
            PMHelper.SetFsmParamter(Master.AcitvedFsmController,
                FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            // Example: knockUpHeight 1.5 takes the heavy-hit path with a knock. A height of 0
            // takes the hit-down path, and knockBackDistance and both timings are then ignored.
            if (knockUpHeight > 0)
            {
                Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);
                PMHelper.SendEvent(Master.AcitvedFsmController,
                    FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
                Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_HeavyHit);
                Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
            }
            else
            {
                PMHelper.SendEvent(Master.AcitvedFsmController,
                    FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);
                Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_DownHit);
                Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
            }
        }
        else
        {
            Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);
            PMHelper.SetFsmParamter(Master.AcitvedFsmController,
                FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
            PMHelper.SendEvent(Master.AcitvedFsmController,
                FSM_Character_Event_Name.Character_Command_EventName_Push_Event);
            Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_HeavyHit);
            Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
        }
    }

    /// <summary>
    /// Plain hit: facing is unchanged, no knock starts, and the behave data records a normal hit.
    /// </summary>
    public override void RespondSkillHitEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController,
          FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController,
          FSM_Character_Event_Name.Character_Command_EventName_Hited_Event);
        Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_NormalHit);
        Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// If a knock is already running, the controller first switches into its hit-down-during-knock
    /// handling. The facing change, FSM event and behave data below happen in both cases.
    /// </summary>
    public override void RespondSkillHitDownEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (Master.KnockActionIsProcessing)
        {
            Master.StartHitDownInKnockAction();
        }
       Master.Root.transform.LookAt(AttackerPosition);
       PMHelper.SetFsmParamter(Master.AcitvedFsmController,
           FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
       PMHelper.SendEvent(Master.AcitvedFsmController,
           FSM_Character_Event_Name.Character_Command_EventName_HitDown_Event);
       Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_DownHit);
       Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// Identical to RespondSkillHitEvent except that the FSM receives the IdleHited event. The
    /// behave data is still a normal hit.
    /// </summary>
    public override void RespondSkillIdleHitEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        PMHelper.SetFsmParamter(Master.AcitvedFsmController,
              FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, AttackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController,
            FSM_Character_Event_Name.Character_Command_EventName_IdleHited_Event);
        Master.m_pBehaveControl.SetHitBehaveData(AttackerPosition, EnCharacterHit.En_NormalHit);
        Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    /// <summary>
    /// Unlike the push response, the knock starts here regardless of HitDownIdleAction or the sign
    /// of knockUpHeight.
    /// </summary>
    public override void RespondSkillHeavyHitEvent(UnityEngine.Vector3 attackerPosition, float knockUpHeight, float knockBackDistance,
        float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        Master.Root.transform.LookAt(attackerPosition);
        Master.StartKnockAction(knockUpHeight, knockBackDistance, fKnockTime, fKonckLoopTime);
        PMHelper.SetFsmParamter(Master.AcitvedFsmController,
            FSM_Character_Variable_Name.Character_FsmVarName_Attacker_Position_Vec3, attackerPosition);
        PMHelper.SendEvent(Master.AcitvedFsmController,
            FSM_Character_Event_Name.Character_Command_EventName_HeavyHit_Event);
        Master.m_pBehaveControl.SetHitBehaveData(attackerPosition, EnCharacterHit.En_HeavyHit);
        Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_HIT, true);
    }

    
}
