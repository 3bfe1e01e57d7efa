/*
 * Holds the client's single world state and answers space and target queries for battle AI.
 * LoadMap moves the current space ID into _LastSpaceID before switching, so the Is...Space checks
 * read the current space's FightSpaceType from ViSealedDB<SpaceStruct> and the LastSpace... checks
 * read the previous one. LoadMap also saves the fog, skybox and fog colour that ResetFog later
 * restores after SetFogBlackBackColor has blanked them, so LoadMap has to run before ResetFog. The
 * target finders walk GameEntityManager.EntitieList, pick the friend or enemy side through
 * GetEnemyFaction, and pass each candidate through CheckValidGameUnit before comparing distance,
 * HP, lost HP, HP percent or magic attack.
 */
using System.Collections.Generic;
using Assets.Script.Game;
using UnityEngine;

internal class GameWorld
{
    /// <summary>
    /// Snapshot of RenderSettings taken at the end of each LoadMap; it is created on the first load
    /// and reused after that, and ResetFog reads it without a null check, so ResetFog must not run
    /// before the first LoadMap.
    /// </summary>
    public GameWorld.SenceFog m_pSenceFogInfo;
    /// <summary>
    /// Read by the IsActivity...Space checks for its ActivityType; this class never assigns it, so
    /// it must be set before those checks reach a space of type 400.
    /// </summary>
    public ActivitySpace activitySpace;
    /// <summary>
    /// Born position returned by GetBornPos; together with _yaw it is only read in this class and
    /// keeps its initial value unless something changes it through reflection or a partial
    /// declaration.
    /// </summary>
    private ViVector3 _newSpacePos = new ViVector3();
    private float _yaw;
    private uint _spaceID;
    /// <summary>
    /// Receives the outgoing _spaceID on every LoadMap, so it is 0 before the second load and
    /// always names the space loaded just before the current one.
    /// </summary>
    private uint _LastSpaceID;
    private SpaceStruct _Info;
    private GameSence _Scene = new GameSence();
    /// <summary>
    /// Starts true and PauseAI sets it true again; no shown member sets it to false.
    /// </summary>
    private bool _AIPause = true;
    private uint _DisplayGrid;
    private uint _DisplayBlock;
    private uint _DisplayPath;
    /// <summary>
    /// Next ID handed out by GetNewID; starts at 100000 and grows by one per call.
    /// </summary>
    private ulong _NewGameEntityID = 100000UL;
    /// <summary>
    /// Static mode read by CombatantMode; it is shared by all code and is not reset by LoadMap.
    /// </summary>
    public static LocalClientBattleMainMode GameMode_LocalClientBattleMainMode;

    /// <summary>
    /// The private constructor leaves Instance as the only way to get a GameWorld.
    /// </summary>
    private GameWorld() { }

    private static GameWorld _Instance = null;
    /// <summary>
    /// Creates the single GameWorld on its first read and returns that same object on every later
    /// read; creation takes no lock.
    /// </summary>
    public static GameWorld Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new GameWorld();
            }
            return _Instance;
        }
    }

    public GameSence Scene { get { return _Scene; } }

    public uint SpaceID { get { return _spaceID; } }

    public SpaceStruct Info { get { return _Info; } }

    public uint DisplayGrid
    {
        get { return _DisplayGrid; }
        set { _DisplayGrid = value; }
    }


    public uint DisplayBlock
    {
        get { return _DisplayBlock; }
        set { _DisplayBlock = value; }
    }


    public uint DisplayPath
    {
        get { return _DisplayPath; }
        set { _DisplayPath = value; }
    }

    public uint LastSpaceID { get { return _LastSpaceID; } }

    /// <summary>
    /// Switches the world to spaceID: records the old ID, looks up the space and its SpaceConfig,
    /// and gives the scene a rectangle made by scaling the config bounds by 0.01. Example: MinX
    /// 1000, MinY 2000, WidthX 5000, WidthY 3000 give a rect at (10, 20) sized 50 by 30.
    /// </summary>
    public void LoadMap(uint spaceID, cGameChiefDispatcher.MainState mainState = cGameChiefDispatcher.MainState.NOTREADY)
    {
        // Has to come before _spaceID is overwritten, or the previous ID would be lost and every
        // LastSpace... check would test the new space.
        _LastSpaceID = _spaceID;
        _spaceID = spaceID;
        // The space record is read without a null check, so spaceID must exist in the space table.
        var space = ViSealedDB<SpaceStruct>.Data(spaceID);
        var config = space.SpaceConfig.Data;
        Rect rect = new Rect(config.MinX * 0.01f, config.MinY * 0.01f, config.WidthX * 0.01f, config.WidthY * 0.01f);
        Scene.Active = false;
        Scene.LoadMap(config.NavMap, rect, config, space, mainState);
        // _Info is set only after Scene.LoadMap returns, so during that call the Info property
        // still returns the previous space.
        _Info = space;

        if (m_pSenceFogInfo == null)
        {
            m_pSenceFogInfo = new GameWorld.SenceFog();
        }
        // Captures the render settings in force right after the scene load; these are the values
        // ResetFog puts back.
        m_pSenceFogInfo.BIsOpen = RenderSettings.fog;
        m_pSenceFogInfo.PSkyBox = RenderSettings.skybox;
        m_pSenceFogInfo.PBackColor = RenderSettings.fogColor;
    }

    /// <summary>
    /// Turns fog off, clears the skybox and makes the fog colour black, leaving the saved snapshot
    /// untouched so ResetFog can undo it.
    /// </summary>
    public void SetFogBlackBackColor()
    {
        RenderSettings.fog = false;
        RenderSettings.skybox = null;
        RenderSettings.fogColor = new Color(0, 0, 0);
    }

    public void ResetFog()
    {
        RenderSettings.fog = m_pSenceFogInfo.BIsOpen;
        // A saved null skybox is not written back, so a skybox cleared by SetFogBlackBackColor
        // stays cleared when none was present at load.
        if (null != m_pSenceFogInfo.PSkyBox)
        {
            RenderSettings.skybox = m_pSenceFogInfo.PSkyBox;
        }
        RenderSettings.fogColor = m_pSenceFogInfo.PBackColor;
    }

    /// <summary>
    /// Hands out the stored born position converted from ViVector3 through MathConvert, plus the
    /// stored yaw.
    /// </summary>
    public void GetBornPos(ref Vector3 pos, ref float yaw)
    {
        pos = MathConvert.Convert(_newSpacePos);
        yaw = _yaw;
    }

    /// <summary>
    /// Plain holder for the three render values; its colour is white only until LoadMap overwrites
    /// it.
    /// </summary>
    public class SenceFog
    {
        private bool m_bIsOpen;
        private Material m_pSkyBox;
        private Color m_pBackColor = new Color(1.0f, 1.0f, 1.0f);
        public bool BIsOpen
        {
            get { return m_bIsOpen; }
            set { m_bIsOpen = value; }
        }
        public Material PSkyBox
        {
            get { return m_pSkyBox; }
            set { m_pSkyBox = value; }
        }
        public Color PBackColor
        {
            get { return m_pBackColor; }
            set { m_pBackColor = value; }
        }
    }

    /// <summary>
    /// Looks the ID up in GameEntityManager.Entities and returns null when it is absent instead of
    /// throwing.
    /// </summary>
    public GameBattleEntity GetGameBattleUnit(ulong ID)
    {
        var entities = GameEntityManager.Entities;
        GameBattleEntity kUnit;
        if (entities.TryGetValue(ID, out kUnit))
        {
            return kUnit;
        }
        return null;
    }

    public static bool CombatantMode
    {
        get
        {
            return (GameMode_LocalClientBattleMainMode == LocalClientBattleMainMode.LCBMM_CombatantMode);
        }
    }

    public iCharacterControllerBaseInterface GetCharacter(ulong uiID)
    {
        ulong tempTargetID = uiID;
        // Searches every group of the character manager, not only friends or enemies.
        iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(tempTargetID);

        return target;
    }


    /// <summary>
    /// 是否游戏中的大场景
    /// </summary>
    public bool IsInBigSpace()
    {
        // Compares the space ID itself, not FightSpaceType, with the same test as the static
        // IsBigSpace.
        return (_spaceID == 1);
    }

    /// <summary>
    /// 当前场景是否为礼包洞穴场景
    /// </summary>
    public bool IsCaveSpace()
    {
        return false;
    }

    /// <summary>
    /// 引导副本Boss战
    /// </summary>
    public bool IsGuideSpace()
    {
        // Each single-code check below asks GetSpaceType, so a missing space record yields 0 and
        // every one of them returns false.
        return GetSpaceType() == 50;
    }

    //当前场景是否为竞技场场景
    public bool IsArenaSpace()
    {
        return GetSpaceType() == 200;
    }

    //当前场景是否为世界Boss场景
    public bool IsWorldSpace()
    {
        // Tests the same code as IsFightBossSpace, so the two always give the same answer.
        return GetSpaceType() == 1400;
    }

    public bool IsFactionCopySpace()
    {
        return GetSpaceType() == 1401;
    }

    //当前场景是否为奇门遁甲场景
    public bool IsJudianSpace()
    {
        return GetSpaceType() == 800;
    }

    //当前场景是否为武道会场景
    public bool IsWuDaoHuiSpace()
    {
        return GetSpaceType() == 900;
    }

    //当前场景是否为双修seneceId场景
    public bool IsDualSpace()
    {
        return GetSpaceType() == 1000;
    }

    //当前场景是否为剧情副本场景
    public bool IsStorySpace()
    {
        // True for code 100 or 700, so it covers both IsBattleSpace and IsStoryFightSpace; it runs
        // the table lookup twice when the first test fails.
        return (GetSpaceType() == 100) || (GetSpaceType() == 700);
    }

    //当前场景是否为普通副本场景
    public bool IsBattleSpace()
    {
        return GetSpaceType() == 100;
    }

    //当前场景是否为精英副本场景
    public bool IsEliteSpace()
    {
        return GetSpaceType() == 150;
    }
    //当前场景是否为挂机场景
    public bool IsGuaJi()
    {
        return GetSpaceType() == 601;
    }
    //当前场景是否为挂机战斗场景
    public bool IsGuaJiBattle()
    {
        return GetSpaceType() == 600;
    }

    //当前场景是否为车轮战场景
    public bool IsRoundFightBattle()
    {
        return GetSpaceType() == 1200;
    }

    public bool IsGrabSpace()
    {
        return GetSpaceType() == 300;
    }

    public bool IsActivitySpace()
    {
        return GetSpaceType() == 400;
    }

    public bool IsFightNpcSpace()
    {
        return GetSpaceType() == 1300;
    }

    public bool IsFightHeroSpace()
    {
        return GetSpaceType() == 1301;
    }

    public bool IsFightBossSpace()
    {
        return GetSpaceType() == 1400;
    }

    /// <summary>
    /// Queries the table itself instead of using GetSpaceType; because &amp;&amp; short-circuits,
    /// activitySpace is only read when the space has type 400, and ActivityType 1 then decides the
    /// result.
    /// </summary>
    public bool IsActivityMoneySpace()
    {
        bool isMoney = false;
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            isMoney = space.FightSpaceType == 400 && Instance.activitySpace.ActivityType.Value == 1;
        }
        return isMoney;
    }

    public bool IsActivityGouyuSpace()
    {
        bool isGouyu = false;
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            // Same shape as IsActivityMoneySpace, with ActivityType 7.
            isGouyu = space.FightSpaceType == 400 && Instance.activitySpace.ActivityType.Value == 7;
        }
        return isGouyu;
    }


    public bool IsActivityFlourSpace()
    {
        bool isFlour = false;
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            // Same shape again, with ActivityType 2.
            isFlour = (space.FightSpaceType == 400) && (Instance.activitySpace.ActivityType.Value == 2);
        }
        return isFlour;
    }

    //当前场景是否为通天塔场景
    public bool IsTowerSpace()
    {
        return GetSpaceType() == 500;
    }

    //当前场景是否为江湖场景
    public bool IsJiangHuSpace()
    {
        return GetSpaceType() == 1100;
    }

    //当前场景是否为剧情探索场景
    public bool IsStoryFightSpace()
    {
        return GetSpaceType() == 700;
    }

    //上一个场景是否为挂机场景
    public bool LastIsGuaJi()
    {
        // Each Last... check looks up _LastSpaceID and returns false when that ID has no record,
        // including the 0 held before a second LoadMap if ID 0 has no entry.
        bool isGuaji = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isGuaji = space.FightSpaceType == 601;
        }
        return isGuaji;
    }

    public bool LastIsGrab()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 300;
        }
        return last;
    }

    public bool LastSpaceIsStory()
    {
        bool isStory = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isStory = space.FightSpaceType == 100;
        }
        return isStory;
    }

    public bool LastSpaceIsStoryGrab()
    {
        bool isStory = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isStory = space.FightSpaceType == 700;
        }
        return isStory;
    }

    public bool LastSpaceIsEliteSpace()
    {
        bool isElite = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isElite = space.FightSpaceType == 150;
        }
        return isElite;
    }

    public bool LastSpaceIsTower()
    {
        bool isTower = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isTower = space.FightSpaceType == 500;
        }
        return isTower;
    }

    //上一个场景是否为活动场景
    public bool LastSpaceIsActivity()
    {
        bool isActivity = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isActivity = space.FightSpaceType == 400;
        }
        return isActivity;
    }


    /// <summary>
    /// True when the previous space had type 100 or 150; each half performs its own lookup.
    /// </summary>
    public bool LastSpaceIsChapter()
    {
        return LastSpaceIsStory() || LastSpaceIsEliteSpace();
    }

    public bool LastSpaceIsArena()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 200;
        }
        return last;
    }

    public bool LastSpaceIsWuDaoHui()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 900;
        }
        return last;
    }

    public bool LastSpaceIsJudian()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 800;
        }
        return last;
    }

    public bool LastSpaceIsRound()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 1200;
        }
        return last;
    }

    public bool LastSpaceIsWorld()
    {
        bool last = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            last = space.FightSpaceType == 1400;
        }
        return last;
    }

    public bool LastSpaceIsDual()
    {
        bool isArena = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isArena = space.FightSpaceType == 1000;
        }
        return isArena;
    }

    public bool LastSpaceIsJiangHuLobby()
    {
        bool isJiangHu = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isJiangHu = space.FightSpaceType == 1100;
        }
        return isJiangHu;
    }

    public bool LastSpaceIsFactionCopy()
    {
        bool isFactionCopy = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isFactionCopy = space.FightSpaceType == 1401;
        }
        return isFactionCopy;
    }

    /// <summary>
    /// Unlike GetSpaceType's fallback, a missing record here gives false; only an existing record
    /// whose type is 0 returns true.
    /// </summary>
    public bool LastSpaceIsMainCity()
    {
        bool isMain = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isMain = space.FightSpaceType == 0;
        }
        return isMain;
    }

    /// <summary>
    /// Tests 601, the same code as LastIsGuaJi.
    /// </summary>
    public bool LastSpaceIsGuaJiShow()
    {
        bool isGuaJiShow = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isGuaJiShow = (space.FightSpaceType == 601);
        }
        return isGuaJiShow;
    }


    /// <summary>
    /// Tests 600, while LastIsGuaJi and LastSpaceIsGuaJiShow test 601.
    /// </summary>
    public bool LastSpaceIsGuaJi()
    {
        bool isGuaJi = false;
        var space = ViSealedDB<SpaceStruct>.Data(_LastSpaceID);
        if (space != null)
        {
            isGuaJi = (space.FightSpaceType == 600);
        }
        return isGuaJi;
    }

    /// <summary>
    /// Returns 0 when the current ID has no record, a value none of the single-code checks match.
    /// </summary>
    public int GetSpaceType()
    {
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            return space.FightSpaceType;
        }
        return 0;
    }

    /// <summary>
    /// Same test as IsArenaSpace, code 200, with false for a missing record.
    /// </summary>
    public bool IsPvpSpace()
    {
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            return space.FightSpaceType == 200;
        }
        return false;
    }

    /// <summary>
    /// Returns 0 when the current space has no record.
    /// </summary>
    public int GetSpaceFightTimeLimit()
    {
        var space = ViSealedDB<SpaceStruct>.Data(_spaceID);
        if (space != null)
        {
            return space.FightTimeLimit;
        }
        return 0;
    }

    public static bool IsBigSpace(uint spaceID)
    {
        return spaceID == 1;
    }

    public bool AIPause()
    {
        return _AIPause;
    }

    /// <summary>
    /// Sets the flag, then asks every non-null entry of the static enemy list and of the manager's
    /// friend list to pause its AI; null slots are skipped, not removed.
    /// </summary>
    public void PauseAI()
    {
        _AIPause = true;

        for (int i = 0; i < cCharacterManager.EnemyCharactersList.Count; i++)
        {
            var entity = cCharacterManager.EnemyCharactersList[i];
            if (entity != null)
            {
                entity.PauseAI();
            }
        }

        for (int i = 0; i < cCharacterManager.Instance.FriendsList.Count; i++)
        {
            var entity = cCharacterManager.Instance.FriendsList[i];
            if (entity != null)
            {
                entity.PauseAI();
            }
        }
    }

    public void PauseAI(ulong uiGameUnitID)
    {
    }

    public void ResumeAI()
    {

    }

    public void ResumeAI2()
    {
    }

    public void ResumeAI(ulong uiGameUnitID)
    {
    }

    /// <summary>
    /// The result depends only on the unit existing and having faction ENEMY.
    /// </summary>
    public bool IsEnemyServant(ulong id)
    {
        GameBattleEntity kTarget = GetGameBattleUnit(id);
        if (kTarget != null)
        {
            GameBattleEntity target = kTarget;
            if (target != null)
            {
                return target.GetFaction() == Faction.ENEMY;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks the unit of kFaction with the most LostHP, reading raw list entries without
    /// CheckValidGameUnit, so dead or untargetable units also count. The running best starts at 0
    /// and uses &gt;=, so any unit with 0 or more qualifies and ties go to the later one; LostHP
    /// 30, 50, 50 picks the third.
    /// </summary>
    public ulong GetWeakestGameUnitID(ulong Id, Faction kFaction)
    {
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        int weakestEntityPoints = 0;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (target == null) continue;
            if (target.GetFaction() != kFaction) continue;
            if (target.LostHP >= weakestEntityPoints)
            {
                retID = target.ID;
                weakestEntityPoints = target.LostHP;
            }
        }
        return retID;
    }

    /// <summary>
    /// 把一方的转换为另一方（玩家转换为敌人）（敌人转换玩家）。
    /// </summary>
    private Faction GetEnemyFaction(Faction faction)
    {
        // ENEMY maps to FRIEND, and every other faction, PLAYER and PLAYER_FRIEND included, maps
        // to ENEMY.
        if (faction == Faction.ENEMY)
        {
            return Faction.FRIEND;
        }
        return Faction.ENEMY;
    }

    private int GetBuffType(uint uiBuffTemplate)
    {
        // Buff keys on an entity are template IDs; the table row for that template supplies the
        // type compared by the buff scans.
        var table = ViSealedDB<BuffStruct3>.Data(uiBuffTemplate);
        return table.BuffType;
    }

    /// <summary>
    /// Collects valid units of uiFaction that carry a buff of type uiBuffType. An ID is added once
    /// per matching buff, so a unit with two such buffs appears twice in the list.
    /// </summary>
    private List<ulong> TargetsByBuff(GameBattleEntity uiTarget, Faction uiFaction, int uiBuffType)
    {
        List<ulong> retList = new List<ulong>();
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, uiFaction)) continue;
            foreach (var tempBuff in target.Buffs.Keys)
            {
                if (uiBuffType == GetBuffType(tempBuff))
                {
                    retList.Add(target.ID);
                }
            }
        }
        return retList;
    }
    /// <summary>
    /// Same scan as TargetsByBuff but returns at the first match; with withOutMe the unit whose ID
    /// equals uiTarget's is skipped before the validity check runs.
    /// </summary>
    private bool IsTargetsByBuff(GameBattleEntity uiTarget, Faction uiFaction, int uiBuffType, bool withOutMe = false)
    {
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (withOutMe)
            {
                if (target.ID == uiTarget.ID) continue;
            }
            if (!CheckValidGameUnit(target, uiFaction)) continue;
            foreach (var tempBuff in target.Buffs.Keys)
            {
                if (uiBuffType == GetBuffType(tempBuff))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the listed ID closest to uiSelf, but only among those nearer than 1000; an empty
    /// list, or one whose units are all at 1000 or more, leaves ErrorUniqueCharacterID. Strict &lt;
    /// keeps the first of equal distances.
    /// </summary>
    private ulong NearestTargets(GameBattleEntity uiSelf, List<ulong> uiList)
    {
        float minDis = 1000;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        foreach (var tempID in uiList)
        {
            GameBattleEntity target = GameEntityManager.Get(tempID);
            float curDis = ViVector3.Distance(uiSelf.Position, target.Position);
            if (curDis < minDis)
            {
                minDis = curDis;
                retID = target.ID;
            }
        }
        return retID;
    }

    /// <summary>
    /// The shared filter for every target finder. It rejects a unit with no character controller, a
    /// trap, one whose controller refuses attack targeting or is not an AvailableTarget, and a
    /// main-city NPC. A PLAYER-faction unit outside the battle formation then survives only as a
    /// servant, the level's current enemy or a virtual person. Dead, wrong-faction, exited and
    /// IsBorn units are rejected last, so a unit of the other faction still goes through every
    /// lookup above.
    /// </summary>
    public bool CheckValidGameUnit(GameBattleEntity kTarget, Faction kTargetFaction)
    {
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(kTarget.Info._ID);
        //检测角色是否存在.
        if (character == null)
        {
            return false;
        }

        //检查是否是陷阱
        if (kTarget.GetFaction() == Faction.AllTrap)
        {
            return false;
        }

        //检测是否是该角色是否可攻击
        if (character != null)
        {
            if (!character.IsCheckAttackTarget() || !character.AvailableTarget)
            {
                return false;
            }
        }

        //不考虑主城npc
        if (character != null && character.Config.ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_MainCityNPC)
        {
            return false;
        }

        // A missing MonsterBasic row leaves isServant false.
        var monsterBasic = ViSealedDB<MonsterBasic>.Data(kTarget.Info._TemplateID);

        bool isServant = false;

        if (monsterBasic != null)
        {
            isServant = monsterBasic.MonsterType == 8;
        }

        // Example: a PLAYER unit not in the formation, whose template has MonsterType 3, is
        // neither the current enemy nor a virtual person, so it is rejected here even when it is
        // alive and of the asked faction.
        if (!BattleFormationManager.Instance.IsplayerInFormation(kTarget.Info._ID))
        {
            if (kTarget.Info._eFaction == Faction.PLAYER && !isServant)
            {
                if (kTarget.Info._ID != LevelMainLogicModule.CurrentEnemyID && !SeperatePersonMgr.instance.IsVirtualPerson(kTarget.ID))
                {
                    return false;
                }
            }
        }

        if (kTarget == null) return false;
        if (kTarget.IsDead) return false;
        if (kTarget.GetFaction() != kTargetFaction) return false;
        if (kTarget.IsExitBattle()) return false;
        if (kTarget.IsBorn()) return false;
        return true;
    }
    /// <summary>
    /// Casts a ray from the first argument's root transform toward the second's world position,
    /// over the distance between them, against only the SceneNodeHidden layer; true means a
    /// collider on that layer lies in between. Despite its name, targetCharac holds kCaster's
    /// controller. Either side lacking a controller or Root gives false.
    /// </summary>
    public bool CheckobstaclBetween(GameBattleEntity kCaster, GameBattleEntity kTarget)
    {
        iCharacterControllerBaseInterface targetCharac = cCharacterManager.Instance.GetCharacterInAllGroup(kCaster.ID);
        iCharacterControllerBaseInterface selfCharac = cCharacterManager.Instance.GetCharacterInAllGroup(kTarget.ID);
        if (targetCharac != null && targetCharac.Root != null &&
            selfCharac != null && selfCharac.Root != null)
        {
            Vector3 dir = (selfCharac.mWorldPosition - targetCharac.mWorldPosition).normalized;
            float dis = Vector3.Distance(targetCharac.mWorldPosition, selfCharac.mWorldPosition);
            // Turns the layer index into a one-bit mask; layer 9 would give 512.
            int mask = 1 << UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden);
            return UnityEngine.Physics.Raycast(targetCharac.Root.transform.position, dir, dis, mask);
        }
        return false;
    }

    /// <summary>
    /// Nearest valid unit of the opposing faction, counted only when closer than 1000; strict &lt;
    /// keeps the first of equal distances, and none in range gives ErrorUniqueCharacterID.
    /// </summary>
    public ulong GetNearestEnemy(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        float minDis = 1000;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            float tempDis = ViVector3.Distance(self.Position, target.Position);
            if (tempDis < minDis)
            {
                minDis = tempDis;
                retID = target.ID;
            }
        }
        return retID;
    }

    //找出离我最近的NPC
    public ulong GetNearestNPC(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        float minDis = 1000;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        List<ulong> characters = cCharacterManager.Instance.GetCharacterIDsInCamp(CharacterCamp.Camp_GuardFrend);
        foreach (ulong Id in characters)
        {
            GameBattleEntity target = GameEntityManager.Get(Id);
            float tempDis = ViVector3.Distance(self.Position, target.Position);
            if (tempDis < minDis)
            {
                minDis = tempDis;
                retID = target.ID;
            }
        }
        return retID;
    }

    //找出离我最远的敌方
    public ulong GetFurthestEnemy(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        float maxDis = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            float tempDis = ViVector3.Distance(self.Position, target.Position);
            if (tempDis > maxDis)
            {
                maxDis = tempDis;
                retID = target.ID;
            }
        }
        return retID;
    }

    //找出损血比例最高的友军
    public ulong GetFriendByLostHPPercent(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        int minPct = 100;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempPct = target.HPPercent;
            if (tempPct <= minPct)
            {
                minPct = tempPct;
                retID = target.ID;
            }
        }
        return retID;
    }
    /// <summary>
    /// 找出损血比例最高的友军(不包括自己)
    /// </summary>
    /// <param name="uiSelfID">自己的ID</param>
    /// <returns>损血比例最高的友军ID</returns>
    public ulong GetFriendByLostHPPercent2(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        int minPct = 100;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            // Self is dropped by ID before the validity check, so it is never returned even when
            // it is the most hurt.
            if (target.ID == uiSelfID) continue;
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempPct = target.HPPercent;
            if (tempPct <= minPct)
            {
                minPct = tempPct;
                retID = target.ID;
            }
        }
        return retID;
    }

    //找出损血值最大的友军
    public ulong GetFriendByLostHP(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        int maxHp = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempHp = target.LostHP;
            if (tempHp > maxHp)
            {
                maxHp = tempHp;
                retID = target.ID;
            }
        }
        return retID;
    }
    //找出损血值最大的友军(不包括自己)
    public ulong GetFriendByLostHP2(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        int maxHp = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            // Self is dropped by ID before the validity check.
            if (target.ID == uiSelfID) continue;
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempHp = target.LostHP;
            if (tempHp > maxHp)
            {
                maxHp = tempHp;
                retID = target.ID;
            }
        }
        return retID;
    }
    //找出血量最高的友军
    public ulong GetFriendByMaxHP(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        int maxHp = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempHp = target.HP;
            if (tempHp > maxHp)
            {
                maxHp = tempHp;
                retID = target.ID;
            }
        }
        return retID;
    }
    //找出血量最高的敌人
    public ulong GetEnemyByHP(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        int maxHp = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempHp = target.HP;
            if (tempHp > maxHp)
            {
                maxHp = tempHp;
                retID = target.ID;
            }
        }
        return retID;
    }

    /// <summary>
    /// Starting at 99999999 lets any lower HP qualify; strict &lt; keeps the first of equal HP
    /// values.
    /// </summary>
    public ulong GetEnemyByMinHP(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        int minHp = 99999999;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            int tempHp = target.HP;
            if (tempHp < minHp)
            {
                minHp = tempHp;
                retID = target.ID;
            }
        }
        return retID;
    }

    public ulong GetMagicEnemyByMaxDamage(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = GetEnemyFaction(self.GetFaction());
        int nMaxAttack = 0;
        ulong retID = cCharacterManager.ErrorUniqueCharacterID;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            // The property value is truncated to int; a unit whose magic attack truncates to 0 is
            // never chosen.
            int tempAttack = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, target.GetProprty(), target.GetBaseProprty());
            if (tempAttack > nMaxAttack)
            {
                nMaxAttack = tempAttack;
                retID = target.ID;
            }
        }

        return retID;
    }

    /// <summary>
    /// Finds the highest-HP valid unit of the target's own faction and checks whether it is the
    /// target. Ties go to the first in the list, so a target tied with an earlier unit gets false;
    /// a target rejected by CheckValidGameUnit also gets false.
    /// </summary>
    public bool IsHighestHP(ulong uiTargetID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        if (self == null) return false;
        int curHp = 0;
        ulong targetID = 0;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, self.GetFaction())) continue;
            int tempHp = target.HP;
            if (tempHp > curHp)
            {
                curHp = tempHp;
                targetID = target.ID;
            }
        }
        return targetID == uiTargetID;
    }

    /// <summary>
    /// Mirror of IsHighestHP with strict &lt;, so a tie again favours the earlier unit.
    /// </summary>
    public bool IsLowestHP(ulong uiTargetID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        if (self == null) return false;
        int curHp = 99999999;
        ulong targetID = 0;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, self.GetFaction())) continue;
            int tempHp = target.HP;
            if (tempHp < curHp)
            {
                curHp = tempHp;
                targetID = target.ID;
            }
        }
        return targetID == uiTargetID;
    }
    /// <summary>
    /// Mirror of IsHighestHP using truncated magic attack; if every valid unit has attack 0,
    /// targetID stays 0 and the result is false unless the target's ID is 0.
    /// </summary>
    public bool IsHighestMagicAttack(ulong uiTargetID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        if (self == null) return false;
        int curAttack = 0;
        ulong targetID = 0;
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, self.GetFaction())) continue;
            int tempAttack = (int)BattlePropertyHelper.GetValue(PropertyIndex.MagicAttack, target.GetProprty(), target.GetBaseProprty());
            if (tempAttack > curAttack)
            {
                curAttack = tempAttack;
                targetID = target.ID;
            }
        }
        return targetID == uiTargetID;
    }
    /// <summary>
    /// 两个人是否是友军
    /// </summary>
    public bool IsFriend(ulong uiSelfID, ulong uiTargetID)
    {
        // Only a missing target returns false; self is read directly.
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        GameBattleEntity target = GameEntityManager.Get(uiTargetID);
        if (target == null) return false;
        if (target.GetFaction() == self.GetFaction())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否玩家阵营
    /// </summary>
    public bool IsOurCamp(ulong uiTargetID)
    {
        GameBattleEntity target = GameEntityManager.Get(uiTargetID);
        if (target == null) return false;
        // PLAYER and PLAYER_FRIEND count as this side; every other faction returns false.
        if (target.GetFaction() == Faction.PLAYER || target.GetFaction() == Faction.PLAYER_FRIEND)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true at the first valid opposing unit found.
    /// </summary>
    public bool EnemyIsAlive(ulong uiSelfID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return false;
        Faction faction = GetEnemyFaction(self.GetFaction());
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the nearest same-faction unit carrying the buff type, or ErrorUniqueCharacterID when
    /// none carries it; a match at 1000 or farther also yields the error ID because NearestTargets
    /// drops it. The second scan in IsTargetsByBuff repeats the work of the list.
    /// </summary>
    public ulong GetFriendByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        Faction faction = self.GetFaction();
        List<ulong> becastlist = TargetsByBuff(self, faction, uiBuffType);
        ulong nearestID = NearestTargets(self, becastlist);
        if (IsTargetsByBuff(self, faction, uiBuffType))
        {
            return nearestID;
        }
        return cCharacterManager.ErrorUniqueCharacterID;
    }

    /// <summary>
    /// The list may contain self and may repeat an ID once per matching buff.
    /// </summary>
    public List<ulong> GetFriendsByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = self.GetFaction();
        List<ulong> becastlist = TargetsByBuff(self, faction, uiBuffType);
        return becastlist;
    }
    /// <summary>
    /// Removes every occurrence of self, but repeats of other IDs remain.
    /// </summary>
    public List<ulong> GetFriendsByBuff2(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = self.GetFaction();
        List<ulong> becastlist = TargetsByBuff(self, faction, uiBuffType);
        List<ulong> retlist = new List<ulong>();
        for (int i = 0; i < becastlist.Count; i++)
        {
            if (becastlist[i] == uiSelfID) continue;
            retlist.Add(becastlist[i]);
        }
        return retlist;
    }
    /// <summary>
    /// Same as GetFriendByBuff on the opposing faction.
    /// </summary>
    public ulong GetEnemyByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = GetEnemyFaction(self.GetFaction());
        List<ulong> becastlist = TargetsByBuff(self, faction, uiBuffType);
        ulong nearestID = NearestTargets(self, becastlist);
        if (IsTargetsByBuff(self, faction, uiBuffType))
        {
            return nearestID;
        }
        return cCharacterManager.ErrorUniqueCharacterID;
    }

    /// <summary>
    /// Opposing-faction list, with the same possible repeats.
    /// </summary>
    public List<ulong> GetEnemysByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = GetEnemyFaction(self.GetFaction());
        List<ulong> becastlist = TargetsByBuff(self, faction, uiBuffType);
        return becastlist;
    }

    public bool IsFriendByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = self.GetFaction();
        return IsTargetsByBuff(self, faction, uiBuffType);
    }

    public bool IsFriendByBuff2(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = self.GetFaction();
        // Passes withOutMe so self is skipped.
        return IsTargetsByBuff(self, faction, uiBuffType, true);
    }

    public bool IsEnemyByBuff(ulong uiSelfID, int uiBuffType)
    {
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        Faction faction = GetEnemyFaction(self.GetFaction());
        return IsTargetsByBuff(self, faction, uiBuffType);
    }

    /// <summary>
    /// True as soon as any buff on the target has the wanted type; a target with no buffs gives
    /// false.
    /// </summary>
    public bool ContainBuff(ulong uiTargetID, int uiBuffType)
    {
        GameBattleEntity target = GameEntityManager.Get(uiTargetID);
        foreach (var tempBuff in target.Buffs.Keys)
        {
            if (uiBuffType == GetBuffType(tempBuff))
            {
                return true;
            }
        }
        return false;
    }

    public bool BloodIsFull(ulong uiTargetID)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        // Counts HP at or above the maximum as full.
        if (self.HP >= self.GetHPMax())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Valid same-faction units within uiRadius inclusive, measured between entity positions with
    /// ViVector3.Distance; self is included when it passes the filter.
    /// </summary>
    public List<ulong> RadiusFriends(ulong uiTargetID, float uiRadius)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        List<ulong> retList = new List<ulong>();
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, self.GetFaction())) continue;
            if (ViVector3.Distance(target.Position, self.Position) <= uiRadius)
            {
                retList.Add(target.ID);
            }
        }
        return retList;
    }

    /// <summary>
    /// Valid opposing units whose controller RootPosition is within uiRadius of uiPos, inclusive,
    /// using ViVector3.DistanceH; units without a controller are left out, and a missing self gives
    /// an empty list.
    /// </summary>
    public List<ulong> RadiusEnemys(ulong uiTargetID, Vector3 uiPos, float uiRadius)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        if (self == null)
        {
            return new List<ulong>();
        }
        Faction faction = GetEnemyFaction(self.GetFaction());
        // Swaps y and z when moving from Unity's Vector3 into ViVector3: (3, 5, 8) becomes (3, 8,
        // 5), the same axis order the comparison uses after MathConvert.
        ViVector3 pos;
        pos.x = uiPos.x;
        pos.y = uiPos.z;
        pos.z = uiPos.y;
        List<ulong> retList = new List<ulong>();
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            var cha = Instance.GetCharacter(target.ID);
            if (cha != null)
            {
                float distance = ViVector3.DistanceH(MathConvert.Convert(cha.RootPosition), pos);
                if (distance <= uiRadius)
                {
                    retList.Add(target.ID);
                }
            }
        }
        return retList;
    }

    /// <summary>
    /// Returns every valid enemy with a character controller, regardless of uiRadius. Self is read
    /// without a null guard, so uiTargetID must exist.
    /// </summary>
    public List<ulong> RadiusEnemysIngoreDistance(ulong uiTargetID, Vector3 uiPos, float uiRadius)
    {
        GameBattleEntity self = GameEntityManager.Get(uiTargetID);
        Faction faction = GetEnemyFaction(self.GetFaction());
        ViVector3 pos;
        pos.x = uiPos.x;
        pos.y = uiPos.z;
        pos.z = uiPos.y;
        List<ulong> retList = new List<ulong>();
        for (int i = 0; i < GameEntityManager.EntitieList.Count; i++)
        {
            GameBattleEntity target = GameEntityManager.EntitieList[i];
            if (!CheckValidGameUnit(target, faction)) continue;
            var cha = Instance.GetCharacter(target.ID);
            if (cha != null)
            {
                retList.Add(target.ID);
            }
        }
        return retList;
    }

    public ulong GetMockID(ulong uiSelfID)
    {
        // A MockID of 0 is treated as none and turned into ErrorUniqueCharacterID.
        GameBattleEntity self = GameEntityManager.Get(uiSelfID);
        if (self == null) return cCharacterManager.ErrorUniqueCharacterID;
        if (self.MockID != 0)
        {
            return self.MockID;
        }
        return cCharacterManager.ErrorUniqueCharacterID;
    }

    public ulong GetNewID()
    {
        // Post-increment returns the current value before advancing: first call 100000, next
        // 100001.
        return _NewGameEntityID++;
    }
}
