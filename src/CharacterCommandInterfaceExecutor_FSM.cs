//--------------------------------------------------
//version:1.0
//description:FSM的指令执行者的 基类，实现了基本的指令操作
//--------------------------------------------------
using System;
using UnityEngine;


/// <summary>
/// Base command executor that routes commands to the master's active PlayMaker FSM by setting
/// variables and sending events.
/// </summary>
public class CharacterCommandInterfaceExecutor_FSM : iCharacterCommandInterfaceExecutorInterface
{
    /// <summary>
    /// Re-read from Master.AcitvedFsmController on every access, so commands follow whichever FSM
    /// the master has active at that moment.
    /// </summary>
    public PlayMakerFSM MainControllerModule
    {
        get
        {
            return this.Master.AcitvedFsmController;
        }
    }

    public CharacterCommandInterfaceExecutor_FSM(iCharacterControllerBaseInterface CharacterController, CharacterCommandInterfaceAgent agent, PlayMakerFSM mainLogic)
        : base(CharacterController, agent)
    {
       
    }

    /// <summary>
    /// SkillID and TargetCharacterID are not forwarded. Only the fire-skill event is sent.
    /// </summary>
    public override void FiredSkill_Command(int SkillID, UInt64 TargetCharacterID)
    {
        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Manual_Command_EventName_Manual_Command_FireSkill_Event);
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// All four buff values reach the FSM before the hited-buff event. The same values are then
    /// mirrored into the behave control and the BUFF state is attached.
    /// </summary>
    public override void CharacterHitedBuff(int BuffTemplateID, int OwnedSkill, int BuffUniqueID, bool _isRestart)
    {
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_TemplateID_int, BuffTemplateID);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_OwnedSkillID_int, OwnedSkill);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_UniqueID_int, BuffUniqueID);
        PMHelper.SetFsmParamter(this.MainControllerModule, FSM_Character_Variable_Name.Chararcter_FsmVarName_HitedBuff_BuffIsReStart_bool, _isRestart);

        PMHelper.SendEvent(this.MainControllerModule, FSM_Character_Event_Name.Character_BuffEvent_Character_HitedBuff);

        this.Master.m_pBehaveControl.SetBuffBehaveData(BuffTemplateID, OwnedSkill, BuffUniqueID, _isRestart);
        this.Master.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_BUFF, true);

    }
}
