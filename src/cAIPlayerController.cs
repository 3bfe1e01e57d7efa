/*
 * Sets up a player character run by AI: each Process…Executor override first lets the base class
 * do its setup, then builds the matching executor over a module or agent of the controller and
 * calls InitObject on it. These are AI executors, except for animation, which gets a Mecanim
 * executor. ProcessComponentInnerRefence finds the death display controller under the character
 * root, and DeadActionIsFinished later uses it to show the dead object. Cate and CharacterResType
 * report this character as a player.
 */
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
        // Null when there is no root object or no CharacterDeadActionController beneath it;
        // DeadActionIsFinished then does nothing.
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
        // The base version is not called, so this is the whole end-of-death handling for this
        // class.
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
        // Besides the module, this executor gets the root object and AcitvedFsmController.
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
        // Kept only in a local, unlike the four AI executors held in fields.
        CharacterAnimationExecutor_Mecanim Executor = new CharacterAnimationExecutor_Mecanim(this, AnimationModuleAgent, mCharacterRootGameObjectRef);
        Executor.InitObject();
    }

    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        base.ProcessCharacterCommandInterfaceExecutor();
        AI_CommandExecutor = new CharacterCommandInterfaceExecutor_AI(this, CommandInterfaceAgent, AcitvedFsmController);
        AI_CommandExecutor.InitObject();
    }
}
