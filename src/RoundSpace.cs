/*
 * Runs a series of one-on-one rounds between friendly and enemy servants. EnterSpace resets state
 * and spawns both sides inert, keeping their IDs in creation order. StartRoundByFriendAndEnemyID
 * activates one pair, pauses everyone else and sets the level time to 30. Update (on a death) or
 * HandleRoundTimeCompleted ends the round through FinishOneRound, which records the result, makes
 * the pair inert and raises an FSM event. When the started-round count reaches
 * ConstValue.RoundHeroMaxCount, Update waits three seconds and then reports the win count via
 * HandleRoundFightOver.
 */
using System.Collections.Generic;
using Assets.Script.Game;

public class RoundSpace : SpaceBattleProgress
{
    /// <summary>
    /// One entry per recorded round, true when the hero won; the result window receives this same
    /// list object.
    /// </summary>
    public List<bool> m_nFightWinerRequest = new List<bool>();
    private static float RoundFightEndWaitTime = 3.0f;
    private List<ulong> m_ArrayHero = new List<ulong>(); //当它轮的队友
    private List<ulong> m_ArrayEnemy = new List<ulong>(); //当它轮的敌人
    /// <summary>
    /// The current fighting pair; both are null between rounds, which stops Update's death checks.
    /// </summary>
    public iCharacterControllerBaseInterface m_pCurHero;
    public iCharacterControllerBaseInterface m_pCurEnemy;
    /// <summary>
    /// Counts calls to StartRoundByFriendAndEnemyID, aborted ones included; FinishOneRound compares
    /// it with the round limit.
    /// </summary>
    public int m_nCurFightRoundIndex;

    bool IsAllEnd = false;
    float RoundFightEndTimer = 0f;

    public ulong GetFriendIDByIndex(int index)
    {
        // Indexes follow CreateFriend's order; one past the end returns 0.
        if (index >= m_ArrayHero.Count)
        {
            return 0;
        }

        iCharacterControllerBaseInterface feiXian = cCharacterManager.Instance.GetFriendCharacter(m_ArrayHero[index]);
        return feiXian.ID;
    }

    public void HandleRoundTimeCompleted()
    {
        bool bHeroWin = false;
        // The side with the larger HP fraction wins and the hero takes ties: hero 300/1000 = 0.3
        // against enemy 450/1500 = 0.3 goes to the hero. If either fighter is null the hero loses.
        if (null != m_pCurEnemy && null != m_pCurHero)
        {
            float heroRate = (float) m_pCurHero.HP / (float) m_pCurHero.MaxHP;
            float enemyRate = (float) m_pCurEnemy.HP / (float) m_pCurEnemy.MaxHP;
            if (heroRate >= enemyRate)
            {
                bHeroWin = true;
            }
        }

        // The loser's battle entity is set to 0 HP before FinishOneRound records the result.
        if (bHeroWin)
        {
            if (null != m_pCurEnemy)
            {
                GameBattleEntity battleEntity = GameEntityManager.Get(m_pCurEnemy.ID);
                battleEntity.SetHP(0);
            }
        }
        else
        {
            if (null != m_pCurHero)
            {
                GameBattleEntity battleEntity = GameEntityManager.Get(m_pCurHero.ID);
                battleEntity.SetHP(0);
            }
        }

        FinishOneRound(bHeroWin);
    }

    public ulong GetEnemyIDByIndex(int index)
    {
        if (index >= m_ArrayEnemy.Count)
        {
            return 0;
        }

        iCharacterControllerBaseInterface feiXian = cCharacterManager.Instance.GetEnemyCharacter(m_ArrayEnemy[index]);
        return feiXian.ID;
    }

    public void StartRoundByFriendAndEnemyID(ulong friendID, ulong enemyID)
    {
        // The count rises before the lookup, so a round that aborts still counts.
        m_nCurFightRoundIndex++;
        m_pCurHero = cCharacterManager.Instance.GetCharacterInAllGroup(friendID);
        m_pCurEnemy = cCharacterManager.Instance.GetCharacterInAllGroup(enemyID);

        // If either ID matches no character, no round starts and the series result is reported at
        // once.
        if (m_pCurHero == null || m_pCurEnemy == null)
        {
            HandleRoundFightOver();
            return;
        }

        // These flags undo the inert setup from CreateEnemy and FinishOneRound.
        m_pCurEnemy.AI.ExecAI = true;
        m_pCurEnemy.FreeMode = true;
        m_pCurEnemy.SetCheckAttackTarget(true);
        m_pCurEnemy.AvailableTarget = true;
        m_pCurEnemy.SetHPActive(true);
        m_pCurEnemy.MainControllerState = true;
        m_pCurEnemy.SetPause(false);
        AllWndInstance.Instance.HPWndWndInstance.HudComp.SetShowHp(m_pCurEnemy.ID, true); //显示血条

        m_pCurHero.AI.ExecAI = true;
        // The hero's FreeMode is the reverse of the enemy's: false in a round, true when idle.
        m_pCurHero.FreeMode = false;
        m_pCurHero.SetCheckAttackTarget(true);
        m_pCurHero.AvailableTarget = true; //发现目标激活
        m_pCurHero.SetHPActive(true);
        m_pCurHero.MainControllerState = true;
        m_pCurHero.AnimationModuleAgent.SetAniSpeed(1.0f);
        m_pCurHero.SetPause(false);
        AllWndInstance.Instance.HPWndWndInstance.HudComp.SetShowHp(m_pCurHero.ID, true); //显示血条

        cCharacterManager.Instance.SwitchManualToFriend(m_pCurHero.ID);
        AllWndInstance.Instance.BattleWndInstance.ChangeHeadCom();
        AIDecisionManager.GlobalExecAI = true;

        //其余为AI无视状态
        ResetPlayerState();
        // ResetPlayerState has to follow the assignments above because it skips the pair by ID;
        // the level time is then reset and started, and FinishOneRound stops it.
        LevelTimeModule.SetLevelTime(30f);
        LevelTimeModule.StartLevelTime();
    }

    // 重置角色状态
    private void ResetPlayerState()
    {
        // Needs both fighters non-null, as the caller ensures. Every other character with an AI is
        // paused and loses main control and its HP bar; those without an AI are skipped.
        foreach (iCharacterControllerBaseInterface cha in cCharacterManager.All)
        {
            if (cha.ID == m_pCurEnemy.ID || cha.ID == m_pCurHero.ID)
            {
                continue;
            }

            if (null == cha.AI)
            {
                continue;
            }

            cha.SetPause(true);
            cha.PauseAI();
            cha.MainControllerState = false;
            AllWndInstance.Instance.HPWndWndInstance.HudComp.SetShowHp(cha.ID, false); //隐藏血条
        }
    }

    public override void EnterSpace()
    {
        // Clearing m_nFightWinerRequest also empties the list held by the result window, as it is
        // the same object.
        IsAllEnd = false;
        m_nFightWinerRequest.Clear();
        m_ArrayHero.Clear();
        m_ArrayEnemy.Clear();
        m_pCurHero = null;
        m_pCurEnemy = null;
        m_nCurFightRoundIndex = 0;

        // Neither BattleStart nor base.EnterSpace is called; fighting begins only when a round is
        // started.
        GameEntityManager.ClearEnemyEntity();
        CreateEnemy();
        CreateFriend();
        UIDropPosDAL.Instance.Init();
        cMainCameraManager.SetEnableFieldViewAutoFit(false);
        cMainCameraManager.SetFlowCharacter(false);
        AllWndInstance.Instance.UIRoudnFightScoreWndInstance.SetScore(0, 0);
    }

    public void CreateEnemy()
    {
        foreach (KeyValuePair<ulong, ServantInPlayerProperty> kEnemy in _kEnemies)
        {
            LocalPlayerControler.Instance.CreateServantEntity(kEnemy.Value, Faction.ENEMY);
            // Slot 0 always resolves to EmenyEnterPos, so every enemy spawns there and logs a
            // warning.
            iCharacterControllerBaseInterface servantCharacter = LocalPlayerControler.Instance.CreateServantCharacter(kEnemy.Value, _GetEnemyServantPos(0), true);
            servantCharacter.Show();
            // Enemies stay visible but have no AI, no targeting and no HP bar until their round.
            servantCharacter.AI.ExecAI = false;
            servantCharacter.FreeMode = false;
            servantCharacter.SetCheckAttackTarget(false);
            servantCharacter.AvailableTarget = false;
            servantCharacter.SetHPActive(false);
            // This order, the dictionary's enumeration order, is what GetEnemyIDByIndex indexes.
            m_ArrayEnemy.Add(servantCharacter.ID);
        }
    }

    public void CreateFriend()
    {
        List<ServantInPlayerProperty> listHero = new List<ServantInPlayerProperty>();
        BattleFormationManager.Instance.InitFormationServants(ref listHero);
        CharacterCamp _CampToCreate = CharacterCamp.Camp_Friend;
        for (int i = 0; i < listHero.Count; ++i)
        {
            ServantInPlayerProperty heroProperty = listHero[i];
            var heroStruct = ViSealedDB<HeroStruct>.GetData(heroProperty.TemplateID);
            ViVector3 vEnterPosition = ((ViVector3) (GameWorld.Instance.Info.EnterPosition));
            GameBattleEntity servantEntity = GameEntityManager.Get((ulong) heroProperty.ID);
            servantEntity = LocalPlayerControler.Instance.CreateFriendServant((ulong) heroProperty.ID);
            // Template Scale is multiplied by 0.01, so 120 gives 1.2.
            cCharacterManager.Instance.CreateCharacter((ulong) heroProperty.ID, heroProperty.TemplateID,
                MathConvert.Convert(vEnterPosition), heroStruct.Scale*0.01f, 0.0f, 0, _CampToCreate, 0, true);
            iCharacterControllerBaseInterface character = GameWorld.Instance.GetCharacter((ulong) heroProperty.ID);
            // A hero whose character is not found is skipped and left out of m_ArrayHero, so that
            // list can hold fewer heroes than the formation.
            if (null != character)
            {
                // HP is filled to max on both entity and character before the hero is made inert,
                // with FreeMode true.
                servantEntity.SetHP(servantEntity.GetHPMax());
                character.SetMaxHP(servantEntity.GetHPMax());
                character.SetElement(heroStruct.ElementType);
                character.AI.ExecAI = false;
                character.SetCheckAttackTarget(false);
                character.AvailableTarget = false;
                character.SetHPActive(false);
                character.FreeMode = true;
                //刷新武魂特效
                cCharacterManager.Instance.EnterBattlefield((ulong) heroProperty.ID, MathConvert.Convert(vEnterPosition), 0f, 0, false);
                WeaponEffectController.CheckWeaponSuiteEffect(character.Root, heroStruct, heroProperty.ConverMagicStarRank(),
                                                              heroProperty.GetSuiteRank(), false);

                m_ArrayHero.Add(character.ID);
            }
        }
    }

    public void HandleRoundFightOver()
    {
        int nHeroWinCount = 0;
        foreach (bool b in m_nFightWinerRequest)
        {
            if (true == b)
            {
                nHeroWinCount++;
            }
        }

        // The reported IDs come from CheLunZhanWnd's selection, cast to uint, not from
        // m_ArrayHero.
        List<uint> _ListHead = new List<uint>();
        for (int i = 0; i < AllWndInstance.Instance.CheLunZhanWnd.selectHeroId.Count; i++)
        {
            _ListHead.Add((uint)AllWndInstance.Instance.CheLunZhanWnd.selectHeroId[i]);
        }
        PlayerCellInvoker.PlayerRequestNotifyRoundFightResult(Player.LocalPlayer,nHeroWinCount, _ListHead);


        AllWndInstance.Instance.RoundResultWnd.RoundResultArr = m_nFightWinerRequest;
    }

    private void FinishOneRound(bool roundwin)
    {
        LevelTimeModule.StopLevelTime();
        int nRoundMaxCount = ConstValue.RoundHeroMaxCount.Value;
        // Results are recorded only while fewer than RoundHeroMaxCount exist, so extra rounds
        // change neither list nor score.
        if (m_nFightWinerRequest.Count < nRoundMaxCount)
        {
            m_nFightWinerRequest.Add(roundwin);
            int i1 = 0;//胜点
            int i2 = 0; //败点
            // The score is recounted over the whole list: true, false, true shows 2 to 1.
            for (int i = 0; i < m_nFightWinerRequest.Count; i++)
            {
                if (m_nFightWinerRequest[i])
                {
                    i1++;
                }
                else
                {
                    i2++;
                }
            }
            AllWndInstance.Instance.UIRoudnFightScoreWndInstance.SetScore(i1, i2);
        }

        // Both fighters go back to the inert setup from CreateFriend and CreateEnemy, and each
        // found battle entity gets ClearBuff(2).
        if (null != m_pCurHero)
        {
            m_pCurHero.AI.ExecAI = false;
            m_pCurHero.SetCheckAttackTarget(false); //活动无视
            m_pCurHero.AvailableTarget = false; //活动无视
            m_pCurHero.SetHPActive(false);
            m_pCurHero.FreeMode = true;
            GameBattleEntity battleEntity = GameEntityManager.Get(m_pCurHero.ID);
            if (null != battleEntity)
            {
                battleEntity.ClearBuff(2);
            }
        }

        if (m_pCurEnemy != null)
        {
            m_pCurEnemy.AI.ExecAI = false;
            m_pCurEnemy.FreeMode = false;
            m_pCurEnemy.SetCheckAttackTarget(false);
            m_pCurEnemy.AvailableTarget = false;
            m_pCurEnemy.SetHPActive(false);
            GameBattleEntity battleEntity = GameEntityManager.Get(m_pCurEnemy.ID);
            if (null != battleEntity)
            {
                battleEntity.ClearBuff(2);
            }
        }

        m_pCurEnemy = null;
        m_pCurHero = null;

        if (roundwin)
        {
            LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_RoundFightRoundWin);
        }
        else
        {
            LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_RoundFightRoundLose);
        }
        // The end depends on rounds started, not results recorded; reaching the limit starts
        // Update's countdown from 0.
        if (m_nCurFightRoundIndex >= nRoundMaxCount)
        {
            IsAllEnd = true;
            RoundFightEndTimer = 0.0f;
        }
    }

    private void OnRoundFightEnd()
    {
        LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_RoundFightRoundEnd);
        HandleRoundFightOver();
    }

    public override void Update()
    {
        if (IsAllEnd)
        {
            // deltaTime builds up to 3 seconds; OnRoundFightEnd then runs once, since the timer
            // stays at or above the limit and is not added to again.
            if (RoundFightEndTimer < RoundFightEndWaitTime)
            {
                RoundFightEndTimer += UnityEngine.Time.deltaTime;
                if (RoundFightEndTimer >= RoundFightEndWaitTime)
                {
                    OnRoundFightEnd();
                }
            }
        }
        else
        {
            if (null == m_pCurEnemy || null == m_pCurHero)
            {
                return;
            }

            // The enemy is checked first, so if both die in the same frame the hero wins.
            if (true == m_pCurEnemy.IsDead || true == m_pCurHero.IsDead)
            {
                bool roundwin = false;
                if (true == m_pCurEnemy.IsDead)
                {
                    roundwin = true;
                }
                FinishOneRound(roundwin);
            }
            else
            {
                m_pCurEnemy.AvailableTarget = true;
                m_pCurHero.AvailableTarget = true;
            }
        }
    }

    private ViVector3 _GetEnemyServantPos(int idx)
    {
        // Slots 1 and 3 use the first ghost servant point, 2 and 4 the second, and every other
        // slot uses EmenyEnterPos with a warning.
        if (idx == 1)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos1));
        }
        else if (idx == 2)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos2));
        }
        else if (idx == 3)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos1));
        }
        else if (idx == 4)
        {
            return ((ViVector3)(GameWorld.Instance.Info.GhostServantEnterPos2));
        }
        else
        {
            UnityEngine.Debug.LogWarning("GameWorld.Instance.Info.EmenyEnterPos:" + MathConvert.Convert(GameWorld.Instance.Info.EmenyEnterPos.ToViVector()));
            return ((ViVector3)(GameWorld.Instance.Info.EmenyEnterPos));
        }
    }

    /// <summary>
    /// An unknown hero ID gives a new empty property, not null.
    /// </summary>
    public override ServantInPlayerProperty GetEnimyProperty(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return _kEnemies[heroID];
        }
        return new ServantInPlayerProperty();
    }

    public bool IsHero(ulong heroID)
    {
        if (_kEnemies.ContainsKey(heroID))
        {
            return true;
        }
        return false;
    }
}
