/// <summary>
/// 会移动、能攻击也能被攻击的敌方NPC（普通怪物、精英与首领）
/// </summary>
public class cEnemyCharacterController : iCharacterController_BasicNPC
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }

    protected CharacterCommandInterfaceExecutor_AI AI_CommandExecutor;
    protected CharacterHitedReceiverExecutor_AI AI_HitExecutor;
    protected EvniDataSupportSyncExecutor_AI AI_EvniExecutor;
    protected SkillExecExecutor_AI AI_SkillExecutor;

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
}
