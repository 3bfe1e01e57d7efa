using System.Collections.Generic;

/// <summary>
/// 战斗空间进度的基类：记录空间中的NPC、敌方侠客与友方侠客、战斗区域进度和阵型；各类战斗空间在此基础上实现进入、更新与退出
/// </summary>
public class SpaceBattleProgress
{
    /// <summary>
    /// 已创建的NPC
    /// </summary>
    protected Dictionary<ulong, SpaceNPCProperty> _CreateSpaceNPC = new Dictionary<ulong, SpaceNPCProperty>();
    /// <summary>
    /// 空间中列出的全部NPC
    /// </summary>
    protected Dictionary<ulong, SpaceNPCProperty> _ListSpaceNPC = new Dictionary<ulong, SpaceNPCProperty>();
    /// <summary>
    /// 敌方侠客
    /// </summary>
    protected Dictionary<ulong, ServantInPlayerProperty> _kEnemies = new Dictionary<ulong, ServantInPlayerProperty>();
    /// <summary>
    /// 已到达的战斗区域
    /// </summary>
    protected List<int> _Progress = new List<int>();
    /// <summary>
    /// 已创建敌人的战斗区域
    /// </summary>
    protected List<int> _HasCreateBattleArea = new List<int>();
    /// <summary>
    /// 当前战斗区域（-1 为无）
    /// </summary>
    protected int _CurArea = -1;

    /// <summary>
    /// 阵型
    /// </summary>
    public HayBattleFormation m_pBattleFormation = null;

    /// <summary>
    /// 当前触发器
    /// </summary>
    public int TrigerID = 0;

    private ServantInPlayerProperty mFriend = new ServantInPlayerProperty();
    private List<int> mOnFightShipSkills = new List<int>();
    private bool mFormationOpenGuardState = false;
    private bool mFormationOpenGuardHeroState = false;
    private ulong mAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;

    #region Space lifetime
    /// <summary>
    /// Starts the battle: hero AI runs and the level conditions begin.
    /// </summary>
    public virtual void EnterSpace()
    {
        _CurArea = 0;
        AIDecisionManager.HeroExecAI = true;
        LevelConditionManager.StartLevelCondition();
    }

    public virtual void ExitSpace()
    {
        _CurArea = -1;
        _Progress.Clear();
        _HasCreateBattleArea.Clear();
        HideAttackTargetEffect();
        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Clear();
        }
    }

    public virtual void Update()
    {
        if (m_pBattleFormation != null)
        {
            m_pBattleFormation.Update();
        }
    }

    /// <summary>
    /// The heroes head for the next battle area.
    /// </summary>
    public virtual void MoveToBattleArea()
    {
        if (_CurArea < 0)
        {
            _CurArea = 0;
        }
    }

    /// <summary>
    /// The current battle area is reached; the next move goes to the one after it.
    /// </summary>
    public void ReachBattleArea()
    {
        if (_CurArea >= 0 && !_Progress.Contains(_CurArea))
        {
            _Progress.Add(_CurArea);
            _CurArea++;
        }
    }

    /// <summary>
    /// Spaces that place characters inside their battle area say so; the base does not.
    /// </summary>
    public virtual bool ShouldChoosePosInBattleArea(ViVector3 kHostPos, ViVector3 kTargetPos)
    {
        return false;
    }
    #endregion

    #region NPCs
    public void AddNpc(SpaceNPCProperty _property)
    {
        if (_property != null)
        {
            _ListSpaceNPC[_property.ID] = _property;
        }
    }

    public SpaceNPCProperty GetNpsByID(ulong _id)
    {
        SpaceNPCProperty _property = null;
        _ListSpaceNPC.TryGetValue(_id, out _property);
        return _property;
    }

    public void AddCreateNpc(SpaceNPCProperty _property)
    {
        if (_property != null)
        {
            _CreateSpaceNPC[_property.ID] = _property;
        }
    }

    /// <summary>
    /// Queues every listed NPC that is not on the field again (after the player is revived).
    /// </summary>
    public void AddInListSpaceNPC()
    {
        foreach (KeyValuePair<ulong, SpaceNPCProperty> _pair in _ListSpaceNPC)
        {
            if (!_CreateSpaceNPC.ContainsKey(_pair.Key))
            {
                LocalPlayerControler.Instance.AddCreateNpcList(_pair.Value);
            }
        }
    }

    public virtual void KillNPC(ulong uiNpcID)
    {
        _CreateSpaceNPC.Remove(uiNpcID);
    }
    #endregion

    #region Servants
    public void AddEnemy(ServantInPlayerProperty _property)
    {
        if (_property != null)
        {
            _kEnemies[(ulong)_property.ID] = _property;
        }
    }

    public bool IsEnemy(ulong _heroID)
    {
        return _kEnemies.ContainsKey(_heroID);
    }

    public List<ServantInPlayerProperty> GetEnemyList()
    {
        return new List<ServantInPlayerProperty>(_kEnemies.Values);
    }

    public virtual ServantInPlayerProperty GetEnimyProperty(ulong heroID)
    {
        ServantInPlayerProperty _property = null;
        _kEnemies.TryGetValue(heroID, out _property);
        return _property;
    }

    public virtual void AddFriend(ServantInPlayerProperty kPropertty)
    {
        mFriend = kPropertty;
    }

    public virtual ServantInPlayerProperty GetFriend()
    {
        return mFriend;
    }

    public virtual void AddOnFightShipSkill(int shipSkillID)
    {
        if (!mOnFightShipSkills.Contains(shipSkillID))
        {
            mOnFightShipSkills.Add(shipSkillID);
        }
    }

    /// <summary>
    /// Servant skills start with their cool downs; the base space has none to set.
    /// </summary>
    public virtual void SetServantSkillInitCd()
    {
    }
    #endregion

    #region Formation
    public void ChangeBattleFormation(EN_BATTLESTATE _state, bool _useCd)
    {
        if (m_pBattleFormation == null)
        {
            m_pBattleFormation = new HayBattleFormation();
        }
        m_pBattleFormation.ChangeFormation(_state, _useCd);
    }

    public bool IsCurFormationState(EN_BATTLESTATE _state)
    {
        return m_pBattleFormation != null && m_pBattleFormation.GetFormation() != null && m_pBattleFormation.State == _state;
    }

    /// <summary>
    /// Re-reads the formation's members after the team changed.
    /// </summary>
    public void ReInformation()
    {
        if (m_pBattleFormation != null && m_pBattleFormation.GetFormation() != null)
        {
            m_pBattleFormation.GetFormation().ReFormationInfo();
        }
    }

    /// <summary>
    /// The hero at a formation place: 0 the leading hero, 1 to 3 the friends; 0 when unknown.
    /// </summary>
    public ulong GetHeroIdByIndex(int _index)
    {
        if (m_pBattleFormation == null || m_pBattleFormation.GetFormation() == null)
        {
            return 0;
        }
        FormationInfo _info = m_pBattleFormation.GetFormation().GetFormationInfo();
        if (_info == null)
        {
            return 0;
        }
        switch (_index)
        {
            case 0: return _info.m_ulHeroId;
            case 1: return _info.m_uiFriendId1;
            case 2: return _info.m_uiFriendId2;
            case 3: return _info.m_uiFriendId3;
        }
        return 0;
    }

    /// <summary>
    /// The first formation friend still alive, or the error id.
    /// </summary>
    public ulong GetNextLiveFriendId()
    {
        for (int i = 1; i <= 3; ++i)
        {
            ulong _id = GetHeroIdByIndex(i);
            iCharacterControllerBaseInterface _friend = _id != 0 ? cCharacterManager.Instance.GetFriendCharacter(_id) : null;
            if (_friend != null && !_friend.IsDead)
            {
                return _id;
            }
        }
        return cCharacterManager.ErrorUniqueCharacterID;
    }

    public bool IsFriendByTampletId(ulong _templateID)
    {
        return m_pBattleFormation != null && m_pBattleFormation.GetFormation() != null
            && m_pBattleFormation.GetFormation().IsFirendByTampletId(_templateID);
    }

    /// <summary>
    /// In the guard formation the hero-type monsters hold their place.
    /// </summary>
    public void FormationOpenGuardState(bool _open)
    {
        mFormationOpenGuardState = _open;
    }

    public bool IsFormationOpenGuardState()
    {
        return mFormationOpenGuardState;
    }

    /// <summary>
    /// In the guard formation the manual hero holds its place.
    /// </summary>
    public void FormationOpenGuardHeroState(bool _open)
    {
        mFormationOpenGuardHeroState = _open;
    }

    public bool IsFormationOpenGuardHeroState()
    {
        return mFormationOpenGuardHeroState;
    }
    #endregion

    #region Attack target mark
    /// <summary>
    /// Marks the character picked as the attack target.
    /// </summary>
    public void SetAttackTargetEffect(ulong _targetID)
    {
        mAttackTargetID = _targetID;
    }

    public void HideAttackTargetEffect()
    {
        mAttackTargetID = cCharacterManager.ErrorUniqueCharacterID;
    }

    public ulong AttackTargetID
    {
        get { return mAttackTargetID; }
    }
    #endregion
}
