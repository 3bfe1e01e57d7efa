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
            // Same ResType as cResourceCharacterController; Cate is what tells the two apart.
            return ResType.T_NPC;
        }
    }

    /// <summary>
    /// These four stay null until the matching Process hooks run; BindToCharacter hands them to the
    /// agents, so those hooks must come first or the agents get null executors.
    /// </summary>
    protected CharacterCommandInterfaceExecutor_AI AI_CommandExecutor;
    protected CharacterHitedReceiverExecutor_AI AI_HitExecutor;
    protected EvniDataSupportSyncExecutor_AI AI_EvniExecutor;
    protected SkillExecExecutor_AI AI_SkillExecutor;

    public override void ProcessSkillExecExecutor()
    {
        // Each hook runs the base setup first and then builds and initialises its executor; the
        // hooks below follow the same order.
        base.ProcessSkillExecExecutor();
        AI_SkillExecutor = new SkillExecExecutor_AI(this, SkillExecModule);
        AI_SkillExecutor.InitObject();
    }

    public override void ProcessEvniDataSupportExecutor()
    {
        base.ProcessEvniDataSupportExecutor();
        // This executor also receives the character root and AcitvedFsmController.
        AI_EvniExecutor = new EvniDataSupportSyncExecutor_AI(this, EvniDataSupportSyncModule, mCharacterRootGameObjectRef, AcitvedFsmController);
        AI_EvniExecutor.InitObject();
    }

    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        // Wraps HitedReceiverAgent, the same agent whose Executor BindToCharacter later sets to
        // this object.
        AI_HitExecutor = new CharacterHitedReceiverExecutor_AI(this, HitedReceiverAgent);
        AI_HitExecutor.InitObject();
    }

    public override void ProcessCharacterAnimationExecutor()
    {
        base.ProcessCharacterAnimationExecutor();
        // Only a local, so this executor is not among those BindToCharacter assigns.
        CharacterAnimationExecutor_Mecanim Executor = new CharacterAnimationExecutor_Mecanim(this, AnimationModuleAgent, mCharacterRootGameObjectRef);
        Executor.InitObject();
    }

    public override void ProcessCharacterCommandInterfaceExecutor()
    {
        base.ProcessCharacterCommandInterfaceExecutor();
        AI_CommandExecutor = new CharacterCommandInterfaceExecutor_AI(this, CommandInterfaceAgent, AcitvedFsmController);
        AI_CommandExecutor.InitObject();
    }

    /// <summary>
    /// The AI executors drive the agents; they are set before the base bind, which may use them.
    /// </summary>
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, UnityEngine.Vector3 _Position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, bool isBattle = false, int _aiBindID = 0, bool localAI = false, bool _isPreLoad = false)
    {
        // Binding again reuses the same executor instances; new ones come only from calling the
        // Process hooks again.
        SkillExecModule.Executor = AI_SkillExecutor;
        HitedReceiverAgent.Executor = AI_HitExecutor;
        CommandInterfaceAgent.Executor = AI_CommandExecutor;
        EvniDataSupportSyncModule.Executor = AI_EvniExecutor;
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);
    }
}
