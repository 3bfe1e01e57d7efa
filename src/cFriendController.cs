/// <summary>
/// 友方伙伴（出战的侠客与受保护的NPC），由AI控制
/// </summary>
public class cFriendController : cAIPlayerController
{
    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_FRIEND;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_NPC;
        }
    }

    /// <summary>
    /// In battle a hero runs its friend controller, driven by the AI executors.
    /// </summary>
    public override void AcitvedCharacterController()
    {
        AcitvedFsmController = Friend_FsmController;
    }

    /// <summary>
    /// The AI executors drive the agents; they are set before the base bind, which may use them.
    /// </summary>
    public override void BindToCharacter(CharacterConfigDefine config, ulong _characterID, UnityEngine.Vector3 _Position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, bool isBattle = false, int _aiBindID = 0, bool localAI = false, bool _isPreLoad = false)
    {
        SkillExecModule.Executor = AI_SkillExecutor;
        HitedReceiverAgent.Executor = AI_HitExecutor;
        CommandInterfaceAgent.Executor = AI_CommandExecutor;
        EvniDataSupportSyncModule.Executor = AI_EvniExecutor;
        base.BindToCharacter(config, _characterID, _Position, scale, eulerAngleY, BornSkill, _camp, isBattle, _aiBindID, localAI, _isPreLoad);
    }
}
