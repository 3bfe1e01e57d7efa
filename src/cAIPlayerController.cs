using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 由AI控制的玩家角色：技能、受击、环境数据与指令都交给AI执行器；本地玩家（cPlayerController）在此基础上加入手动控制
/// </summary>
public class cAIPlayerController : iCharacterController_Player_Basic
{
    protected CharacterCommandInterfaceExecutor_AI AI_CommandExecutor;
    protected CharacterHitedReceiverExecutor_AI AI_HitExecutor;
    protected EvniDataSupportSyncExecutor_AI AI_EvniExecutor;
    protected SkillExecExecutor_AI AI_SkillExecutor;

    /// <summary>
    /// 死亡表现控制（模型上有时）
    /// </summary>
    protected CharacterDeadActionController mCharacterDeadActionControllerRef;

    /// <summary>
    /// 寻路得到的移动路径（重复使用，计算前需清空）
    /// </summary>
    protected List<Vector3> mMovePath = new List<Vector3>();

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_PLAYER;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_Player;
        }
    }

    public override void ProcessComponentInnerRefence()
    {
        base.ProcessComponentInnerRefence();
        mCharacterDeadActionControllerRef = mCharacterRootGameObjectRef != null
            ? mCharacterRootGameObjectRef.GetComponentInChildren<CharacterDeadActionController>()
            : null;
    }

    /// <summary>
    /// A hero's death is no discard: the hero stays on the field with its dead object shown until it is revived or the
    /// battle ends, as the local player and the function NPC stay.
    /// </summary>
    public override void DeadActionIsFinished()
    {
        if (mCharacterDeadActionControllerRef != null && mCharacterDeadActionControllerRef.DeadObject != null)
        {
            mCharacterDeadActionControllerRef.DeadObject.SetActive(true);
        }
    }

    public override void ProcessSkillExecExecutor()
    {
        base.ProcessSkillExecExecutor();
        AI_SkillExecutor = new SkillExecExecutor_AI(this, SkillExecModule);
        AI_SkillExecutor.InitObject();
    }

    public override void ProcessEvniDataSupportExecutor()
    {
        base.ProcessEvniDataSupportExecutor();
        AI_EvniExecutor = new EvniDataSupportSyncExecutor_AI(this, EvniDataSupportSyncModule, mCharacterRootGameObjectRef, AcitvedFsmController);
        AI_EvniExecutor.InitObject();
    }

    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        AI_HitExecutor = new CharacterHitedReceiverExecutor_AI(this, HitedReceiverAgent);
        AI_HitExecutor.InitObject();
    }

    public override void ProcessCharacterAnimationExecutor()
    {
        base.ProcessCharacterAnimationExecutor();
        CharacterAnimationExecutor_Mecanim Executor = new CharacterAnimationExecutor_Mecanim(this, AnimationModuleAgent, mCharacterRootGameObjectRef);
        Executor.InitObject();
    }

    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        base.ProcessCharacterCommandInterfaceExecutor();
        AI_CommandExecutor = new CharacterCommandInterfaceExecutor_AI(this, CommandInterfaceAgent, AcitvedFsmController);
        AI_CommandExecutor.InitObject();
    }

    // The AI's commands reach the controller FSM through the command agent, as they do for the AI-driven NPC
    // (iCharacterController_BasicNPC).
    public override void Inner_MoveTo_Logic_AICommand(Vector3 TargetPos, float speed = 0.2f, float enddistance = 0.05f)
    {
        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            AI_Enter_STBY();
            return;
        }
        Vector2 TargetPath = new Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        if (Vector2.Distance(new Vector2(RootPosition.x, RootPosition.z), TargetPath) < 0.2f)
        {
            AI_Enter_STBY();
            return;
        }
        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], enddistance, false);
    }

    public override void Inner_DirectSyncPosition_AICommand(Vector3 _position)
    {
        CommandInterfaceAgent.DirectSyncPosition_AICommand(_position);
    }

    public override void Inner_RotateTo_AICommand(float eulerAngles = 0f, float MaxRotateSpeed = 30f)
    {
        CommandInterfaceAgent.RotateTo_AICommand(eulerAngles, MaxRotateSpeed);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, ulong TargetCharacterID)
    {
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, TargetCharacterID);
        EvniDataSupportSyncModule.SetLockedAttackTargetID(TargetCharacterID);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID, Vector3 SkillTargetPosition)
    {
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID, SkillTargetPosition);
    }

    public override void Inner_Attack_AICommand(int SkillTemplateID)
    {
        CommandInterfaceAgent.Attack_AICommand(SkillTemplateID);
    }
}
