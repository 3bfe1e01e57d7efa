using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡条件：统计关卡中各模板角色的存活与死亡数、英雄与敌人的死亡数，并在结算时记录胜负
/// </summary>
public class LevelConditionManager
{
    /// <summary>
    /// 按角色模板统计的存活数
    /// </summary>
    public static Dictionary<uint, int> Alive = new Dictionary<uint, int>();
    /// <summary>
    /// 按角色模板统计的死亡数
    /// </summary>
    public static Dictionary<uint, int> Dead = new Dictionary<uint, int>();

    /// <summary>
    /// 死亡的英雄（主角与友方）数
    /// </summary>
    public static int DeadHero = 0;
    /// <summary>
    /// 本次战斗死亡的敌人数
    /// </summary>
    public static int EnemyDeadCount = 0;
    /// <summary>
    /// 整个关卡死亡的敌人数（跨战斗区域累计）
    /// </summary>
    public static int mEnemyDeadTotalCount = 0;
    /// <summary>
    /// 关卡敌人总数
    /// </summary>
    public static uint mTotalEnemyCount = 0;
    /// <summary>
    /// 最后死亡的敌人模型
    /// </summary>
    public static GameObject DeadEnemy = null;
    /// <summary>
    /// 首领已死亡
    /// </summary>
    public static bool mBossDeadEvent = false;
    /// <summary>
    /// 是否显示战斗计时（非限时关卡）
    /// </summary>
    public static bool mShowBattleTime = false;

    /// <summary>
    /// 关卡正在结算
    /// </summary>
    public static bool IsSettle = false;
    public static bool LevelIsVictory = false;
    public static bool levelResultIsVictory = false;
    /// <summary>
    /// 结算上报的完成事件（1 胜利，0 失败）
    /// </summary>
    public static int _FinishedEvent = 0;

    private static HashSet<ulong> mHeroes = new HashSet<ulong>();
    private static Dictionary<ulong, CharacterCamp> mCharacters = new Dictionary<ulong, CharacterCamp>();
    private static bool mConditionStarted = false;

    /// <summary>
    /// Clears everything when a space is entered.
    /// </summary>
    public static void ResetLevelCondition()
    {
        DisposeLevelCondition();
        mTotalEnemyCount = 0;
        mEnemyDeadTotalCount = 0;
        mShowBattleTime = false;
    }

    /// <summary>
    /// Drops the counts of the last battle.
    /// </summary>
    public static void DisposeLevelCondition()
    {
        Alive.Clear();
        Dead.Clear();
        mHeroes.Clear();
        mCharacters.Clear();
        DeadHero = 0;
        EnemyDeadCount = 0;
        DeadEnemy = null;
        mBossDeadEvent = false;
        IsSettle = false;
        LevelIsVictory = false;
        levelResultIsVictory = false;
        _FinishedEvent = 0;
        mConditionStarted = false;
    }

    public static void BeginCondition()
    {
        IsSettle = false;
        mConditionStarted = false;
    }

    /// <summary>
    /// From here on a fully dead team ends the level in defeat.
    /// </summary>
    public static void StartLevelCondition()
    {
        mConditionStarted = true;
    }

    public static void RegisterHero(ulong _id, uint _templateID, CharacterCamp _camp)
    {
        mHeroes.Add(_id);
        RegisterCharacter(_id, _templateID, _camp);
    }

    public static void RegisterCharacter(ulong _id, uint _templateID, CharacterCamp _camp)
    {
        if (mCharacters.ContainsKey(_id))
        {
            return;
        }
        mCharacters.Add(_id, _camp);
        int _count;
        Alive.TryGetValue(_templateID, out _count);
        Alive[_templateID] = _count + 1;
    }

    /// <summary>
    /// Counts a death; when every hero is dead after the condition started, the level script is told that the battle is lost.
    /// </summary>
    public static void DeadEvent(iCharacterControllerBaseInterface _character)
    {
        if (_character == null || IsSettle)
        {
            return;
        }
        uint _templateID = _character.TemplateID;
        int _count;
        if (Alive.TryGetValue(_templateID, out _count) && _count > 0)
        {
            Alive[_templateID] = _count - 1;
        }
        Dead.TryGetValue(_templateID, out _count);
        Dead[_templateID] = _count + 1;
        mCharacters.Remove(_character.ID);

        if (mHeroes.Remove(_character.ID))
        {
            DeadHero++;
            if (mConditionStarted && mHeroes.Count == 0)
            {
                LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_BattleFinishFail);
            }
        }
        else if (_character.Camp == CharacterCamp.Camp_Enemy)
        {
            EnemyDeadCount++;
            mEnemyDeadTotalCount++;
        }
    }

    /// <summary>
    /// Records the result once and starts the challenge settlement; a union maze space sends its result as the level
    /// script's LevelFinishSendResult does.
    /// </summary>
    public static void SettleLevel(bool _victory)
    {
        if (IsSettle)
        {
            return;
        }
        IsSettle = true;
        LevelIsVictory = _victory;
        levelResultIsVictory = _victory;
        _FinishedEvent = _victory ? 1 : 0;
        if (GameWorld.Instance.IsFactionCopySpace())
        {
            cGameChiefDispatcher.Instance.StartSendMessageProgress();
            return;
        }
        cGameChiefDispatcher.Instance.EnterChallengeSellte(_victory,
            _victory ? cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_VICTORY : cGameChiefDispatcher.ChallengeSellteMode.CHALLENGE_NORMAL_FAIL);
    }

    /// <summary>
    /// Skipping a local fight clears the field: it is settled as won.
    /// </summary>
    public static void OnLocalFightSkip()
    {
        SettleLevel(true);
    }
}
