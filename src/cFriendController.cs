/// <summary>
/// 友方伙伴（出战的侠客与受保护的NPC），由AI控制
/// </summary>
public class cFriendController : cAIPlayerController
{
    private bool mIsInFriendDict = false;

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
        AddToFriendDict();
    }

    /// <summary>
    /// A bound friend is in the manager's friend group (the manager takes only the friend camps),
    /// dead or alive, until it is unbound; it leaves before the base unbind clears its ID.
    /// </summary>
    public override void UnbindCharacter()
    {
        RemoveFromFriendDict();
        base.UnbindCharacter();
    }

    public void AddToFriendDict()
    {
        if (!mIsInFriendDict)
        {
            cCharacterManager.Instance.AddFriendToFriendDict(this);
            mIsInFriendDict = true;
        }
    }

    public void RemoveFromFriendDict()
    {
        if (mIsInFriendDict)
        {
            cCharacterManager.Instance.DelFriendToFriendDict(this);
            mIsInFriendDict = false;
        }
    }
}
