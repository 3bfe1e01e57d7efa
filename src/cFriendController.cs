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
    /// dead or alive, until it is unbound; it leaves before the base unbind clears its ID. The manual friend
    /// hands the manual back to the player first, as its sibling the helper NPC does.
    /// </summary>
    public override void UnbindCharacter()
    {
        if (this.Manual)
        {
            cCharacterManager.Instance.ManualFriendIsDestory(this);
        }
        RemoveFromFriendDict();
        base.UnbindCharacter();
    }

    /// <summary>
    /// A drag's release moves the hero along the navigation path to the point, as the player's and the AI NPC's manual
    /// move do (a path end within 0.1 of the hero is no move).
    /// </summary>
    public override void Inner_MoveTo_Unity_ManualCommand(UnityEngine.Vector3 TargetPos)
    {
        mMovePath.Clear();
        NavigationCommon.CalcPath(RootPosition, TargetPos, ref mMovePath);
        if (mMovePath.Count == 0)
        {
            return;
        }
        UnityEngine.Vector2 PathEnd2D = new UnityEngine.Vector2(mMovePath[mMovePath.Count - 1].x, mMovePath[mMovePath.Count - 1].z);
        UnityEngine.Vector2 Self2D = new UnityEngine.Vector2(RootPosition.x, RootPosition.z);
        if (UnityEngine.Vector2.Distance(Self2D, PathEnd2D) < 0.1f)
        {
            return;
        }
        CommandInterfaceAgent.SetMovePath(mMovePath, mMovePath[mMovePath.Count - 1], 0.05f, true);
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
