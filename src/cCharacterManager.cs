/*
 * Keeps every live character controller in static dictionaries and lists keyed by a unique ulong
 * ID and split by camp (enemy, damageable enemy, friend, neutral, player camp, remote slave). It
 * creates, pauses, updates, kills and recycles those controllers through the pool manager. Init
 * builds the character templates from the hero and monster tables into mCharacterConfigDict, along
 * with animation lengths, action sequence units, hit tables and resource dependencies. The Create*
 * methods read that dictionary, take a pooled controller and call BindToCharacter.
 * AddCharacterToActivedDict and DelCharacterFromAcitvedDict keep the camp collections, the
 * string/ulong ID maps, the trigger-group counters and the single-entry lookup caches in step.
 * Removal is deferred through timers: DeadMe, DestroyFriend and DestroyNeutral park controllers in
 * waiting dictionaries, and the timer handlers unbind them and return them to their typed pools.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Almost all state is static, so Instance and the static members share one set of collections; a
/// second cCharacterManager object would not get separate data.
/// </summary>
public class cCharacterManager : iMemoryEventInterface
{
    public long virtualPersonID;
    //----- character unique id define -----
    //角色单元的全局唯一标识ID（用于在独立于角色元素之外的层面标识一个角色）
    private static ulong AttackTargetID = ErrorUniqueCharacterID;
    /// <summary>
    /// Empty because the shared collections are static and initialised with the type; Instance
    /// creates the single object and registers it for memory events.
    /// </summary>
    public cCharacterManager()
    {
    }


    /// <summary>
    /// Target the user picked by hand; TryReleaseUserSelectTarget resets it to
    /// ErrorUniqueCharacterID, but only when the released ID matches.
    /// </summary>
    private static ulong mUserSelectedTarget = ErrorUniqueCharacterID;
    /// <summary>
    /// ID of the character that currently shows the lock marker; SetLastLocked unlocks it before
    /// locking a new one, and UnLocked forgets it.
    /// </summary>
    private static ulong mLastLockedCharacter = ErrorUniqueCharacterID;

    //判断是否暂停ai
    public static bool m_s_bIsPauseAi = false;
    public static HayCharacterShipSkillAnger m_s_pManualSkillShip = new HayCharacterShipSkillAnger(null);
    public static HayCharacterShipSkillAnger m_s_pPlayerSkillShip = null;

    /// <summary>
    /// Backing cache for PlayerCenter; once resolved it stays set until the setter assigns
    /// something else.
    /// </summary>
    public static GameObject PlayerCenterDummyObject = null;
    public static Vector3 ManualPosition = Vector3.zero;
    /// <summary>
    /// Position at which PreLoadCharacter binds its warm-up instances, 10000 units out on every
    /// axis.
    /// </summary>
    public static readonly Vector3 PreloadPos = new Vector3(10000.0f, 10000.0f, 10000.0f);

    /// <summary>
    /// Sends each player-camp character that is currently an AvailableTarget to its reset spot for
    /// the given group, facing _lookTargetID; characters that are not available targets stay where
    /// they are.
    /// </summary>
    public static void ResetAllHeroToStandedPosoition(int _groupID, ulong _lookTargetID)
    {
        List<iCharacterControllerBaseInterface> charaters = Instance.LocalPlayerCampCharactersList;
        for (int i = 0; i < charaters.Count; i++)
        {
            if (charaters[i].AvailableTarget)
            {
                charaters[i].ResetToSpecialPosition(_groupID, _lookTargetID);
            }
        }
    }
    /// <summary>
    /// Returns the prefab name of a loaded template, or string.Empty when InitCharacterDict never
    /// produced a config for that ID.
    /// </summary>
    public string GetCharacterConfigPrefabName(uint _characterTemplateID)
    {
        CharacterConfigDefine retData = null;
        if (mCharacterConfigDict.TryGetValue(_characterTemplateID, out retData))
        {
            return retData.mCharacterPrefabName;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// Makes a detached copy of the local player's model. The whole Root hierarchy is instantiated,
    /// every object named MianControllerObjectName in the copy is switched off, and the copy is
    /// placed at the origin with no rotation. Returns null when there is no player or it has no
    /// root.
    /// </summary>
    public GameObject ClonePlayer()
    {
        if (Player == null)
        {
            return null;
        }
        if (Player.Root == null)
        {
            return null;
        }
        GameObject retObj = GameObject.Instantiate(Player.Root) as GameObject;
        // Passing true includes inactive children, so controller objects under disabled branches
        // are also found and switched off.
        Transform[] CloneTransforms = retObj.GetComponentsInChildren<Transform>(true);
        foreach (var item in CloneTransforms)
        {
            if (item.gameObject.name == iCharacterControllerBaseInterface.MianControllerObjectName)
            {
                item.gameObject.SetActive(false);
            }
        }
        // The parent is cleared first, so the zero position and identity local rotation that
        // follow are world values.
        retObj.transform.parent = null;
        retObj.transform.position = Vector3.zero;
        retObj.transform.localRotation = Quaternion.identity;
        return retObj;
    }

    /// <summary>
    /// Stores the target in the static AttackTargetID and issues the attack through a one-shot
    /// TimeDispatcher timer with a delay argument of 1, not directly. If this is called again
    /// before the timer fires, the later ID overwrites the earlier one, and both timers then attack
    /// that later target.
    /// </summary>
    public static void SendPlayerNormalAttackCommand(ulong _id)
    {
        cCharacterManager.AttackTargetID = _id;
        TimeDispatcher.Instance.Timer(SendPlayerNormalAttackCommandHandler,null,1,false);
    }

    private static void SendPlayerNormalAttackCommandHandler(float time, BaseEventObject _deadEvent)
    {
        // The target may have been removed while the timer waited, so the handler checks again
        // that the player exists and that the ID is still registered as active.
        if (cCharacterManager.Instance.Player != null && cCharacterManager.HasCharacter(AttackTargetID))
        {
            cCharacterManager.Instance.Player.NormalAttack_ManualCommand(AttackTargetID);
        }
    }

    //判断当前敌人存储的List 不经常使用
    public List<iCharacterController_Damaged_Interface> DamagedableEnemyList
    {
        get
        {
            // Returns the live list, not a copy; a caller that adds or removes entries changes the
            // manager's own state.
            return mAllActivedDamagedEnemyCharacterList;
        }
    }

    public List<iCharacterControllerBaseInterface> LocalPlayerCampCharactersList
    {
        get
        {
            // Holds characters of Camp_Player, Camp_Friend, Camp_GuardFrend and Camp_ProTected as
            // filled by AddCharacterToActivedDict; ReleaseAllCharacter empties it.
            return mAllActivedPlayerCampCharacterList;
        }
    }

    static public List<iCharacterControllerBaseInterface> EnemyCharactersList
    {
        get
        {
            // Static, unlike the neighbouring properties, so it can be read without Instance;
            // SetPauseAllAniAndEffectNot gives element 0 special treatment.
            return mAllActivedEnemyCharacterList;
        }
    }

    public List<cFriendController> FriendsList
    {
        get
        {
            // Only cFriendController instances added through AddFriendToFriendDict appear here;
            // GuardFrend characters of another controller type are left out.
            return mAllActivedFriendCharacterList;
        }
    }

    /// <summary>
    /// Clears the manual selection only while it still points at _id, so releasing another
    /// character keeps the user's choice intact.
    /// </summary>
    public static void TryReleaseUserSelectTarget(ulong _id)
    {
        if (cCharacterManager.mUserSelectedTarget == _id)
        {
            cCharacterManager.mUserSelectedTarget = cCharacterManager.ErrorUniqueCharacterID;
        }
    }

    //解决无法锁定场景隐藏的Npc
    public static ulong ManualSelectedTarget
    {
        get
        {
            return cCharacterManager.mUserSelectedTarget;
        }
        set
        {
            cCharacterManager.mUserSelectedTarget = value;
        }
    }

    /// <summary>
    /// Same test as the static HasCharacter: ID 0 (ErrorUniqueCharacterID) never counts as active,
    /// and any other ID must be in the active dictionary.
    /// </summary>
    public bool CharacterActived(ulong _id)
    {
        if (_id == ErrorUniqueCharacterID)
        {
            return false;
        }
        return mAllActivedCharacterDict.ContainsKey(_id);
    }

    /// <summary>
    /// Moves the lock marker from the previously locked character to _lockID. The previous
    /// character gets Unlocked if it is still found in any group, and the new one gets Locked if
    /// found. The new ID is recorded even when no controller exists for it.
    /// </summary>
    public void SetLastLocked(ulong _lockID)
    {
        if (_lockID == ErrorUniqueCharacterID)
        {
            return;
        }
        // Re-locking the same ID is ignored only while the formation window's space is of type
        // ACTIVITY_TYPE_LIANJINTA; anywhere else the same character is unlocked and locked again.
        if (_lockID == mLastLockedCharacter && AllWndInstance.Instance.FormationWndInstance.space != null && AllWndInstance.Instance.FormationWndInstance.space.ActivityType.Value == (int)ActivitySpace.ActivitySpaceType.ACTIVITY_TYPE_LIANJINTA)
        {
            return;
        }

        iCharacterControllerBaseInterface target = null;

        if (mLastLockedCharacter != ErrorUniqueCharacterID)
        {
            target = GetCharacterInAllGroup(mLastLockedCharacter);
            if (target != null)
            {
                target.Unlocked();
            }
        }

        target = GetCharacterInAllGroup(_lockID);
        if (target != null)
        {
            target.Locked();
        }
        mLastLockedCharacter = _lockID;
    }

    /// <summary>
    /// Forgets the lock and hides the boss HP bar only when _lockID is the recorded one; Unlocked
    /// is not called on the character here.
    /// </summary>
    public void UnLocked(ulong _lockID)
    {
        if (_lockID == mLastLockedCharacter)
        {
            mLastLockedCharacter = ErrorUniqueCharacterID;
            if(AllWndInstance.Instance.BattleWndInstance != null)AllWndInstance.Instance.BattleWndInstance.SetBossHPActive(false);
        }
    }

    /// <summary>
    /// Sets every living Camp_Enemy character in the enemy list to 0 HP and then runs its death
    /// command with argument 0.
    /// </summary>
    public void KillAllEnmey()
    {
        List<iCharacterControllerBaseInterface> enemylist = GetAllActivedEnemyCharacterList();
        if (enemylist != null)
        {
            if (enemylist.Count > 0)
            {
                for (int i = 0; i < enemylist.Count; i++)
                {
                    iCharacterControllerBaseInterface target = enemylist[i];
                    if (target.Camp == CharacterCamp.Camp_Enemy && !target.IsDead)
                    {
                        target.SetHP(0);
                        target.Dead_Command(0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the local player from a template. Nothing happens when the ID is already active or
    /// the template is unknown. A new cPlayerController is created directly instead of being taken
    /// from the pool, bound in Camp_Player, flagged as the local player and made the manual
    /// (controlled) character.
    /// </summary>
    public void CreatePlayer(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, int _aiBindID = 0, bool localAI = true, bool _isBattle = false)
    {
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }
        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        CharacterConfigDefine config = mCharacterConfigDict[characterTemplateID];
        mPlayerController = new cPlayerController();
        mPlayerController.InitObject(config.mCharacterPrefabName, null);
        mPlayerController.BindToCharacter(config, CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_Player, _isBattle, _aiBindID, localAI);
        // 角色单元标志为本地玩家
        mPlayerController.LocalPlayer = true;
        //默认玩家为操控者
        Manual = mPlayerController;
    }

    public static GameObject PlayerCenter
    {
        get
        {
            // Resolved lazily from the current Manual character's "center" dummy. Once found, it
            // is kept even if Manual changes later, until the setter replaces it; with no Manual
            // the getter returns null and caches nothing.
            if (PlayerCenterDummyObject == null)
            {
                if (cCharacterManager.Instance.Manual == null)
                {
                    return null;
                }
                PlayerCenterDummyObject = cCharacterManager.Instance.Manual.GetDummyObject("center");
            }
            return PlayerCenterDummyObject;
        }
        set
        {
            PlayerCenterDummyObject = value;
        }
    }

    /// <summary>
    /// Freezes the scene except for unRoleId. Active characters other than
    /// LevelMainLogicModule.CurrentEnemyID that have AI and a root are handled. Those executing AI
    /// are paused, their AI is stopped and their main controller state is turned off, and all of
    /// them get their animation paused. While cInputCommandDist reports an enemy relation skill,
    /// element 0 of EnemyCharactersList is skipped too. Root objects of characters in both dead
    /// dictionaries are hidden. SetEndPauseAllAniAndEffect undoes the active part.
    /// </summary>
    public void SetPauseAllAniAndEffectNot(ulong unRoleId)
    {
        if (0 < mAllActivedCharacterDict.Count)
        {
            foreach (iCharacterControllerBaseInterface icharacter in mAllActivedCharacterDict.Values)
            {
                if (unRoleId == icharacter.ID)
                {
                    // The excluded character is only logged by prefab name and skipped.
                    HayDebug.Log(icharacter.mCharacterPrefabName);
                    continue;
                }
                if (icharacter.AI != null && null != icharacter.mCharacterRootGameObjectRef
                    && icharacter.ID != LevelMainLogicModule.CurrentEnemyID)
                {
                    //裹剑箭雨
                    if (EnemyCharactersList.Count > 0 && EnemyCharactersList[0].ID == icharacter.ID 
                        && cInputCommandDist.Instance.InEnemyRalationSkill) continue;
                    
                    // Characters whose AI is not executing keep their pause and controller state;
                    // only their animation is paused below.
                    if (icharacter.AI.ExecAI)
                    {
                        icharacter.SetPause(true);
                        icharacter.PauseAI();
                        icharacter.MainControllerState = false;
                    }

                    if (null != icharacter.AnimationModuleAgent)
                    {
                        icharacter.AnimationModuleAgent.BeginPauseAni();
                    }
                }
            }
        }

        // Dead characters are hidden outright instead of paused; the two dead dictionaries are
        // handled the same way.
        if (0 < mAlldeadCharacterDic.Count)
        {
            foreach (iCharacterControllerBaseInterface icharacter in mAlldeadCharacterDic.Values)
            {
                if (unRoleId == icharacter.ID)
                {
                    HayDebug.Log(icharacter.mCharacterPrefabName);
                    continue;
                }
                if (null != icharacter.mCharacterRootGameObjectRef)
                {
                    icharacter.mCharacterRootGameObjectRef.SetActive(false);
                }
            }
        }
        if (0 < mAlldeadCharacter.Count)
        {
            foreach (iCharacterControllerBaseInterface icharacter in mAlldeadCharacter.Values)
            {
                if (unRoleId == icharacter.ID)
                {
                    HayDebug.Log(icharacter.mCharacterPrefabName);
                    continue;
                }
                if (null != icharacter.mCharacterRootGameObjectRef)
                {
                    icharacter.mCharacterRootGameObjectRef.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Reverses SetPauseAllAniAndEffectNot for active characters with a root, other than
    /// CurrentEnemyID. Paused ones are unpaused, their AI resumed and their main controller state
    /// restored. All of them get their main controller object turned on and their animation
    /// resumed, whether or not they were paused. Hidden dead characters stay hidden.
    /// </summary>
    public void SetEndPauseAllAniAndEffect()
    {
        if (0 < mAllActivedCharacterDict.Count)
        {
            foreach (iCharacterControllerBaseInterface icharacter in mAllActivedCharacterDict.Values)
            {
                if (null != icharacter.mCharacterRootGameObjectRef && icharacter.ID != LevelMainLogicModule.CurrentEnemyID)
                {
                    if (icharacter.IsPause())
                    {
                        icharacter.SetPause(false);
                        icharacter.ResumeAI();
                        icharacter.MainControllerState = true;
                    }
                    // Cleared on each iteration that passes the check, so it stays true when no
                    // active character qualifies.
                    m_s_bIsPauseAi = false;
                    icharacter.MainControllerObject.SetActive(true);
                    if (null != icharacter.AnimationModuleAgent)
                    {
                        icharacter.AnimationModuleAgent.EndPauseAni();
                    }
                }
            }
        }
    }
    //狂暴技巧切换
    public bool SwitchManual()
    { 
        // Proceeds only when the current Manual character is dead; a living Manual makes the
        // method return false with no change.
        if(!Manual.IsDead)
        {
            return false;
        }


        SpaceBattleProgress pbrogress = GameWorld.Instance.Scene.GetBattleProgress();
        if (pbrogress == null)
        {
            return false;
        }

        //获得当前领队
        if (Manual != null)
        {
            // Runs the death command on the already dead Manual, then hands control to the next
            // live friend reported by the battle progress. If no friend controller exists for that
            // ID, Manual stays as it is, yet the method still refreshes progress and returns true.
            Manual.Dead_Command(0);

            ulong id = pbrogress.GetNextLiveFriendId();
            iCharacterControllerBaseInterface newCharacter = Instance.GetFriendCharacter(id);
            if (newCharacter != null)
            {
                Manual = newCharacter;
                // The new Manual is given back its configured speed.
                Manual.Speed = Manual.ConfigSpeed;
            }
        }
        pbrogress.ReInformation();

        return true;
    }

    /// <summary>
    /// Rebuilds the local player with another template while keeping its identity and situation.
    /// Nothing happens without a player, for the same template, for an unknown template, or when
    /// the new template uses the same prefab. Scale, ID, facing, position, weapons, AI binding,
    /// manual flag, death state and main-city mode are saved. The old controller is then unbound
    /// and destroyed, a fresh one is bound with the saved values, and the flags, death state and
    /// weapons are applied again.
    /// </summary>
    public void SwitchPlayer(uint characterTemplateID)
    {
        if (mPlayerController == null)
        {
            return;
        }

        if (mPlayerController.TemplateID == characterTemplateID)
        {
            return;
        }

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }

        CharacterConfigDefine config = mCharacterConfigDict[characterTemplateID];

        if (config.mCharacterPrefabName == mPlayerController.PrefabName)
        {
            return;
        }

        //记录信息
        float scale = mPlayerController.Scale;
        ulong chracterID = mPlayerController.ID;
        float eulerAngleY = mPlayerController.eulerAngleY;
        Vector3 pos = mPlayerController.RootPosition;
        int rightWeaponID = mPlayerController.RightHandWeaponID;
        int leftWeaponID = mPlayerController.LeftHandWeaponID;


        bool IsBindLocalAI = mPlayerController.IsBindLocalAI;
        bool IsManual = mPlayerController.Manual;
        bool IsDead = mPlayerController.IsDead;
        bool MainCityMode = mPlayerController.MainCityMode;

        // Manual is cleared before the old controller is destroyed, so the setter drops the manual
        // flag on it; the new controller takes the role again below if the old one had it.
        if (mPlayerController.Manual)
        {
            Manual = null;
        }
        mPlayerController.LocalPlayer = false;

        mPlayerController.UnbindCharacter();
        mPlayerController.Destroy();
        mPlayerController = null;
        mPlayerController = new cPlayerController();
        mPlayerController.InitObject(config.mCharacterPrefabName, null);
        // Born skill 0, not-in-battle and AIContextManager.ErrorAITemplateID are passed instead of
        // the old values; of the AI settings, only the local-AI flag is carried over.
        mPlayerController.BindToCharacter(config, chracterID, pos, scale, eulerAngleY, 0, CharacterCamp.Camp_Player, false, AIContextManager.ErrorAITemplateID, IsBindLocalAI);
        // 角色单元标志为本地玩家
        mPlayerController.LocalPlayer = true;

        mPlayerController.MainCityMode = MainCityMode;

        if (IsManual)
        {
            Manual = mPlayerController;
        }
        // A dead player stays dead after the swap because the death command runs on the new
        // controller.
        if (IsDead)
        {
            mPlayerController.Dead_Command(0);
        }

        SpaceBattleProgress progress = GameWorld.Instance.Scene.GetBattleProgress();
        if (progress != null)
        {
            progress.ReInformation();
        }
        // Weapons are reloaded last, on the newly bound controller, from the IDs saved before the
        // teardown.
        mPlayerController.LoadAndActiveRightHandWeapon(rightWeaponID);
        mPlayerController.LoadAndActiveLeftHandWeapon(leftWeaponID);
    }

    /// <summary>
    /// Forwards to CreateAIPlayer; the only difference is that localAI defaults to false here.
    /// </summary>
    public void CreateRemotePlayer(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, int leftWeaponID = 0, int rightWeaponID = 0, int _aiBindID = 0, bool localAI = false)
    {
        CreateAIPlayer(CharacterID, characterTemplateID, position, scale, eulerAngleY, BornSkill, _camp, leftWeaponID, rightWeaponID, _aiBindID, localAI);
    }

    /// <summary>
    /// Warms the pool for a template. It creates preLoadCount controllers, binds each at PreloadPos
    /// in Camp_Unkown, then unbinds them and discards them back to their typed pool. Temporary IDs
    /// start from 100000000 and are pre-incremented, so three instances get 100000001, 100000002
    /// and 100000003.
    /// </summary>
    public void PreLoadCharacter(uint characterTemplateID, uint preLoadCount)
    {
        if (preLoadCount < 1)
        {
            return;
        }

        ulong CharacterID = 100000000;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }

        List<iCharacterControllerBaseInterface> preloaded = new List<iCharacterControllerBaseInterface>();

        for (int i = 0; i < preLoadCount; i++)
        {
            iCharacterControllerBaseInterface ic = CreateAICharacterInstance(mCharacterConfigDict[characterTemplateID]);
            if (ic == null)
            {
                // A category with no controller type gives null on the first pass, and the method
                // returns before anything is bound or discarded.
                return;
            }
            ic.BindToCharacter(mCharacterConfigDict[characterTemplateID], ++CharacterID, cCharacterManager.PreloadPos, 1.0f, 0.0f, 0, CharacterCamp.Camp_Unkown, false, 0, false, true);
            preloaded.Add(ic);
        }

        if (preloaded.Count > 0)
        {
            // This loops preLoadCount times over preloaded, so it assumes every instance was created.
            for (int i = 0; i < preLoadCount; i++)
            {
                // The category is read before UnbindCharacter, so DiscardAIController picks the
                // pool from the bound state.
                CharacterConfigDefine.CharacterCategory cata = preloaded[i].Cate;
                preloaded[i].UnbindCharacter();
                DiscardAIController(preloaded[i], cata);
            }
        }
    }

    /// <summary>
    /// Asks the asynchronous object pool for the template's prefab preLoadCount times as an NPC
    /// resource; the objects it returns are not kept here.
    /// </summary>
    public void PreLoadAsynCharacter( uint characterTemplateID, uint preLoadCount )
    {
        if ( preLoadCount < 1 )
        {
            return;
        }

        if ( !mCharacterConfigDict.ContainsKey( characterTemplateID ) )
        {
            return;
        }

        for ( int i = 0; i < preLoadCount; i++ )
        {
            AsynGameObjectPoolManager.Instance.GetObject( mCharacterConfigDict[characterTemplateID].mCharacterPrefabName, ResType.T_NPC );
        }
    }

    /// <summary>
    /// Turns on the root object of every neutral character. The null test is on the dictionary,
    /// while the loop walks the matching list.
    /// </summary>
    public void ShowMainCityNpc()
    {
        if (mAllActivedNeutralCharacterDict == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            mAllActivedNeutralCharacterList[i].Root.SetActive(true);
        }
    }
    /// <summary>
    /// Turns off every neutral character's root; the characters stay registered and keep their AI
    /// state.
    /// </summary>
    public void HideMainCityNpc()
    {
        if (mAllActivedNeutralCharacterDict == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            mAllActivedNeutralCharacterList[i].Root.SetActive(false);
        }
    }
    /// <summary>
    /// Hides the first neutral character with that ID; unknown IDs are ignored.
    /// </summary>
    public void HideNpc(ulong npcId)
    {
        if (mAllActivedNeutralCharacterDict == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            if (mAllActivedNeutralCharacterList[i].ID == npcId)
            {
                mAllActivedNeutralCharacterList[i].Root.SetActive(false);
                break;
            }
        }
    }

    /// <summary>
    /// Reports the root's own active flag (activeSelf), so an NPC shown under an inactive parent
    /// still reads as shown; unknown IDs give false.
    /// </summary>
    public bool NpcIsShow(ulong npcId)
    {
        bool isShow = false;

        if (mAllActivedNeutralCharacterDict == null)
        {
            return isShow;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            if (mAllActivedNeutralCharacterList[i].ID == npcId)
            {
                isShow = mAllActivedNeutralCharacterList[i].Root.gameObject.activeSelf;
                break;
            }
        }

        return isShow;
    }

    public void ShowNpc(ulong npcId)
    {
        if (mAllActivedNeutralCharacterDict == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            if (mAllActivedNeutralCharacterList[i].ID == npcId)
            {
                mAllActivedNeutralCharacterList[i].Root.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search of the neutral list; returns null when the ID is not a registered neutral
    /// character.
    /// </summary>
    public iCharacterControllerBaseInterface GetNpc(ulong npcId)
    {
        if (mAllActivedNeutralCharacterDict == null)
        {
            return null;
        }
        for (int i = 0; i < mAllActivedNeutralCharacterList.Count; i++)
        {
            if (mAllActivedNeutralCharacterList[i].ID == npcId)
            {
                return mAllActivedNeutralCharacterList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 所有玩家方的角色是否均已处于激活状态
    /// </summary>
    /// <returns></returns>
    public bool IsActiveCampPlayer()
    {
        if (mAllActivedPlayerCampCharacterList == null)
        {
            return true;
        }

        for (int i = 0; i < mAllActivedPlayerCampCharacterList.Count; i++)
        {
            // Uses activeInHierarchy, so a character counts as hidden when any parent is inactive;
            // an empty list gives true.
            if (!mAllActivedPlayerCampCharacterList[i].Root.activeInHierarchy)
            {
                return false;                
            }
        }

        return true;
    }

    /// <summary>
    /// Only root objects are toggled; registration and AI state are unchanged, and ShowCampPlayer
    /// below reverses it.
    /// </summary>
    public void HideCampPlayer()
    {
        if (mAllActivedPlayerCampCharacterList == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedPlayerCampCharacterList.Count; i++)
        {
            mAllActivedPlayerCampCharacterList[i].Root.SetActive(false);
        }
    }

    public void ShowCampPlayer()
    {
        if (mAllActivedPlayerCampCharacterList == null)
        {
            return;
        }
        for (int i = 0; i < mAllActivedPlayerCampCharacterList.Count; i++)
        {
            mAllActivedPlayerCampCharacterList[i].Root.SetActive(true);
        }
    }

    /// <summary>
    /// Creates a character of any camp. The switch sends the Neutral, Friend, ProTected, GuardFrend
    /// and Unkown camps to their dedicated creators. The generic part below then runs for every
    /// camp: it stops if the ID is already active or the template is unknown. Otherwise it takes a
    /// pooled controller chosen by the template's category, prepares its fade components and binds
    /// it in _camp. A bound boss becomes the locked target.
    /// </summary>
    public void CreateCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, int _aiBindID = 0, bool localAI = true)
    {
        switch (_camp)
        {
            case CharacterCamp.Camp_Neutral:
                {
                    // Neutral characters get born skill 0, not-in-battle, AI 0 and no local AI,
                    // whatever the arguments say.
                    CreateNeutralCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, 0, false, 0, false);
                }
                break;
            case CharacterCamp.Camp_Friend:
                {
                    CreateFriendCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, BornSkill, false, _aiBindID, localAI);
                }
                break;
            case CharacterCamp.Camp_ProTected:
                {   
                    CreateProTectedNPCCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, 0, false, 0, true);
                }
                break;
            case CharacterCamp.Camp_GuardFrend:
                {
                    CreateFriendGuardCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, BornSkill, false, _aiBindID, localAI);
                }
                break;
            case CharacterCamp.Camp_Unkown:
                {
                    CreateUnknowCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, BornSkill, false, _aiBindID, localAI);
                }
                break;
        }

        // Camp_Enemy and Camp_Player have no case above, so this generic path is the one that
        // creates them.
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        targetCharacter = CreateAICharacterInstance(mCharacterConfigDict[characterTemplateID]);

        if (targetCharacter == null)
        {
            return;
        }

        InitShaderQulity(targetCharacter);

        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, _camp, false, _aiBindID, localAI);

        // Locking a boss moves the lock marker away from any earlier target, as SetLastLocked
        // always does.
        if (targetCharacter.Boss)
        {
            SetLastLocked(CharacterID);
        }
    }

    ///不显示的时候没有动画  联机状态重登时处理
    public void ResetCharacterMeshRenderer(iCharacterControllerBaseInterface icharacter)
    {
        // Resets fade state on a character's skinned meshes. Fade-in components are finished and
        // destroyed, and fade-out components are disabled. A TileGhost on the root, if any, then
        // gets EnterFade.
        SkinnedMeshRenderer[] renderers = icharacter.mCharacterRootGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer item in renderers)
        {
            if (item.renderer != null)
            {
                ProgressFadeIn fadeIn = item.GetComponent<ProgressFadeIn>();
                if (fadeIn != null)
                {
                    // ProgressDiscard is called before Destroy; Object.Destroy removes the
                    // component only at the end of the frame.
                    fadeIn.ProgressDiscard();
                    GameObject.Destroy(fadeIn);
                }
                ProgressFadeOut fadeOut = item.GetComponent<ProgressFadeOut>();
                if (fadeOut != null)
                {
                    fadeOut.enabled = false;
                }
            }
        }
        TileGhost tile = icharacter.mCharacterRootGameObjectRef.GetComponent<TileGhost>();
        if (tile != null)
        {
            tile.EnterFade();
        }
    }

    /// <summary>
    /// 初始化Shader质量
    /// </summary>
    /// <param name="icharacter"></param>
    public void InitShaderQulity(iCharacterControllerBaseInterface icharacter)
    {
        // Toggles fade components on each skinned mesh. A fade-in is discarded and destroyed. An
        // existing fade-out is disabled and destroyed; otherwise a new, enabled fade-out is added.
        // Calling this twice on one character therefore removes the fade-out that the first call
        // added.
        SkinnedMeshRenderer[] renderers = icharacter.mCharacterRootGameObjectRef.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer item in renderers)
        {
            if (item.renderer != null)
            {
                if (item.GetComponents<ProgressFadeIn>() != null)
                {
                    ProgressFadeIn fadeIn = item.GetComponent<ProgressFadeIn>();
                    if (fadeIn != null)
                    {
                        fadeIn.ProgressDiscard();
                        GameObject.Destroy(fadeIn);
                    }
                }

                ProgressFadeOut fadeOut = item.GetComponent<ProgressFadeOut>();
                if (fadeOut != null)
                {
                    fadeOut.enabled = false;
                    GameObject.Destroy(fadeOut);
                }
                else
                {
                    ProgressFadeOut addedFadeOut = item.gameObject.AddComponent<ProgressFadeOut>();
                    addedFadeOut.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// 创建中立阵营AI角色
    /// </summary>
    /// <param name="CharacterID"></param>
    /// <param name="characterTemplateID"></param>
    /// <param name="position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    public void CreateNeutralCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, bool isBattle = false, int _aiBindID = 0, bool localAI = false)
    {
        // Neutral characters always come from the cFunctionNpcCharacterController pool, whatever
        // the template category, and get no fade setup. Their AI is paused right after binding.
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        CharacterConfigDefine ccfd = mCharacterConfigDict[characterTemplateID];
        targetCharacter = PoolManager.Instance.GetObject<cFunctionNpcCharacterController>(ccfd.mCharacterPrefabName);

        if (targetCharacter == null)
        {
            return;
        }

        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_Neutral, isBattle, _aiBindID, localAI);
        //npc不进行战斗
        targetCharacter.PauseAI();

    }

    /// <summary>
    /// 创建空围阵营AI角色
    /// </summary>
    /// <param name="CharacterID"></param>
    /// <param name="characterTemplateID"></param>
    /// <param name="position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    public void CreateProTectedNPCCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, bool isBattle = false, int _aiBindID = 0, bool localAI = true)
    {
        // Protected NPCs are pooled as cFriendController regardless of category and bound in
        // Camp_ProTected, without the fade setup that the friend creators do.
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        CharacterConfigDefine ccfd = mCharacterConfigDict[characterTemplateID];
        targetCharacter = PoolManager.Instance.GetObject<cFriendController>(ccfd.mCharacterPrefabName);

        if (targetCharacter == null)
        {
            return;
        }
        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_ProTected, isBattle, _aiBindID, localAI);

    }

    /// <summary>
    /// Like CreateFriendCharacter but bound in Camp_GuardFrend. Before binding, the template's
    /// monster table row, when present, drives WeaponEffectController's suite check on the root.
    /// </summary>
    public void CreateFriendGuardCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, bool isBattle = false, int _aiBindID = 0, bool localAI = true)
    {
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        CharacterConfigDefine ccfd = mCharacterConfigDict[characterTemplateID];
        targetCharacter = PoolManager.Instance.GetObject<cFriendController>(ccfd.mCharacterPrefabName);

        if (targetCharacter == null)
        {
            return;
        }
        InitShaderQulity(targetCharacter);
        // Looked up with the character template ID; a template with no monster row simply gets no
        // weapon suite effect.
        MonsterBasic monsterBasic = ViSealedDB<MonsterBasic>.Data(characterTemplateID);
        if (monsterBasic != null)
        {
            WeaponEffectController.CheckWeaponSuiteEffect(targetCharacter.Root, monsterBasic, false);
        }
        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_GuardFrend, isBattle, _aiBindID, localAI);

    }

    /// <summary>
    /// 创建战斗员（友方）AI角色
    /// </summary>
    /// <param name="CharacterID"></param>
    /// <param name="characterTemplateID"></param>
    /// <param name="position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    public void CreateFriendCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, bool isBattle = false, int _aiBindID = 0, bool localAI = true)
    {
        // Takes a pooled cFriendController, prepares its fade components and binds it in
        // Camp_Friend. Entry into the friend dictionary is AddFriendToFriendDict's job, and this
        // method does not call it.
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        CharacterConfigDefine ccfd = mCharacterConfigDict[characterTemplateID];
        targetCharacter = PoolManager.Instance.GetObject<cFriendController>(ccfd.mCharacterPrefabName);

        if (targetCharacter == null)
        {
            return;
        }

        InitShaderQulity(targetCharacter);
        

        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_Friend, isBattle, _aiBindID, localAI);
    }

    /// <summary>
    /// 创建战斗员（友方）AI角色
    /// </summary>
    /// <param name="CharacterID"></param>
    /// <param name="characterTemplateID"></param>
    /// <param name="position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    public void CreateUnknowCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, bool isBattle = false, int _aiBindID = 0, bool localAI = true)
    {
        // Same steps as CreateFriendCharacter but bound in Camp_Unkown. AddCharacterToActivedDict
        // has no case for this camp, so if registered there, such a character only enters the
        // all-character collections.
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
      
        CharacterConfigDefine ccfd = mCharacterConfigDict[characterTemplateID];  
        targetCharacter = PoolManager.Instance.GetObject<cFriendController>( ccfd.mCharacterPrefabName );

        if (targetCharacter == null)
        {
            return;
        }

        InitShaderQulity(targetCharacter);

        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_Unkown, isBattle, _aiBindID, localAI);

    }

    /// <summary>
    /// Creates a player-type character driven by AI or remotely. For Camp_Friend, a throw-away
    /// config with category CATE_FRIEND and the template's prefab is used only to pick the
    /// cFriendController pool; binding still uses the real template config. Weapons are loaded only
    /// for IDs above 0.
    /// </summary>
    public void CreateAIPlayer(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, CharacterCamp _camp = CharacterCamp.Camp_Unkown, int leftWeaponID = 0, int rightWeaponID = 0, int _aiBindID = 0, bool localAI = true)
    {
        HayDebug.LogWarning("CreateAIPlayer:" + CharacterID + "," + characterTemplateID);
        if (mAllActivedCharacterDict.ContainsKey(CharacterID))
        {
            return;
        }

        iCharacterControllerBaseInterface targetCharacter = null;

        if (!mCharacterConfigDict.ContainsKey(characterTemplateID))
        {
            return;
        }
        if (_camp == CharacterCamp.Camp_Friend)
        {
            CharacterConfigDefine cf = new CharacterConfigDefine(0, null);
            cf.mCharacterCategory = CharacterConfigDefine.CharacterCategory.CATE_FRIEND;
            cf.mCharacterPrefabName = mCharacterConfigDict[characterTemplateID].mCharacterPrefabName;
            targetCharacter = CreateAICharacterInstance(cf);
        }
        else
        {
            targetCharacter = CreateAICharacterInstance(mCharacterConfigDict[characterTemplateID]);
        }

        if (targetCharacter == null)
        {
            return;
        }

        targetCharacter.BindToCharacter(mCharacterConfigDict[characterTemplateID], CharacterID, position, scale, eulerAngleY, BornSkill, _camp, false, _aiBindID, localAI);

        //切换武器
        if (leftWeaponID > 0)
        {
            targetCharacter.LoadAndActiveLeftHandWeapon(leftWeaponID);
        }
        if (rightWeaponID > 0)
        {
            targetCharacter.LoadAndActiveRightHandWeapon(rightWeaponID);
        }

    }
    /// <summary>
    /// 创建敌人阵营AI角色
    /// </summary>
    /// <param name="CharacterID"></param>
    /// <param name="characterTemplateID"></param>
    /// <param name="position"></param>
    /// <param name="scale"></param>
    /// <param name="eulerAngleY"></param>
    public void CreateEnemyCharacter(ulong CharacterID, uint characterTemplateID, Vector3 position, float scale = 1.0f, float eulerAngleY = 0.0f, int BornSkill = 0, int _aiBindID = 0, bool localAI = true)
    {
        // Thin wrapper that fixes the camp to Camp_Enemy, which CreateCharacter serves through its
        // generic path.
        CreateCharacter(CharacterID, characterTemplateID, position, scale, eulerAngleY, BornSkill, CharacterCamp.Camp_Enemy, _aiBindID, localAI);
    }

    /// <summary>
    /// Brings everyone to a stop on a snapshot of the active dictionary. Moving characters with a
    /// position sync agent stop both movement and movement animation. Each character with a
    /// behaviour controller is then forced into the idle state, updated once right away, and has
    /// its AI paused.
    /// </summary>
    public void StopToIdle()
    {
        if (mAllActivedCharacterDict != null)
        {
            // The copy keeps the enumeration valid if anything called below adds or removes active
            // characters.
            Dictionary<ulong, iCharacterControllerBaseInterface> list = new Dictionary<ulong, iCharacterControllerBaseInterface>(mAllActivedCharacterDict);
            foreach (iCharacterControllerBaseInterface icharacter in list.Values)
            {
                if (icharacter == null)
                {
                    continue;
                }
                if (icharacter.m_pBehaveControl != null)
                {
                    if (icharacter.IsMove && icharacter.PositionSyncAgent != null)
                    {
                        icharacter.PositionSyncAgent.StopMove();
                        icharacter.AnimationModuleAgent.StopMove();
                    }
                    icharacter.m_pBehaveControl.AttachBehave(En_CharacterStateMask.ENCHARACTERSTATE_IDLE, true);
                    icharacter.m_pBehaveControl.Update();
                    icharacter.PauseAI();
                }
            }
        }
    }
    /// <summary>
    /// Ticks all active characters on a snapshot of the active dictionary. For each one it updates
    /// the behaviour controller, runs AI for living active units, snaps idle units back onto
    /// navigation ground, and hides or shows friends and enemies around ship and relation skills.
    /// Afterwards it checks whether the first two heroes or the manual character still hold a valid
    /// manual target equal to cInputCommandDist.m_ulAttackJiHuoId, and clears that ID when none
    /// does.
    /// </summary>
    public void Update()
    {
        if (mAllActivedCharacterDict != null)
        {
            Dictionary<ulong, iCharacterControllerBaseInterface> list = new Dictionary<ulong, iCharacterControllerBaseInterface>(mAllActivedCharacterDict);
            foreach (iCharacterControllerBaseInterface icharacter in list.Values)
            {
                if (icharacter == null)
                {
                    continue;
                }

                // Non-virtual characters update whenever they have a behaviour controller; virtual
                // persons known to SeperatePersonMgr update only while their AI is executing.
                if ((icharacter.m_pBehaveControl != null && SeperatePersonMgr.instance.IsVirtualPerson(icharacter.ID) == false) ||
                    (SeperatePersonMgr.instance.IsVirtualPerson(icharacter.ID) && icharacter.AI.ExecAI))
                {
                    icharacter.m_pBehaveControl.Update();
                }
                if (!icharacter.IsDead && icharacter.IsActived)
                {
                    if (icharacter.AI != null && icharacter.AI.ExecAI)
                    {
                        icharacter.AI.Update();
                    }
                    // The ground snap runs only for idle characters outside round-based fights. A
                    // ground height of exactly -100 skips it. Otherwise the root moves only when
                    // more than 1 unit off: y 5.0 over ground 3.5 differs by 1.5 and is set to
                    // 3.5, while y 4.5 over ground 4.0 stays.
                    if (icharacter.IDLE && !GameWorld.Instance.IsRoundFightBattle())
                    {
                        float gh = NavigationCommon.GetNavGroundHeight(icharacter.Root.transform.position.x, icharacter.Root.transform.position.z);
                        if (gh != -100)
                        {
                            if (Math.Abs(gh - icharacter.Root.transform.position.y) > 1.0f)
                            {
                                icharacter.Root.transform.position = new Vector3(icharacter.Root.transform.position.x, gh, icharacter.Root.transform.position.z);
                            }
                        }
                    }
                }
                //绝技隐藏 
                if(icharacter.Friend || icharacter.Enemy)
                {
                    // While a ship skill runs outside a relation skill, friends and enemies are
                    // hidden. During a relation skill, every friend or enemy except the manual one
                    // is shown again. Otherwise nothing changes.
                    if (GameSkillSelect.m_s_bIsExceShipSkill && !cInputCommandDist.Instance.InRalationSkill)
                    {
                        icharacter.Hidden();
                    }
                    else if(cInputCommandDist.Instance.InRalationSkill && !icharacter.Manual)
                    {
                        icharacter.Show();
                    }
                }
            }

            // dp and dr are scratch outputs shared by the three ValidManualTarget calls below;
            // their values are not read afterwards.
            Vector3 dp = Vector3.zero;
            float dr = 0.0f;

            // Counts how many of the three checked characters still target the marked JiHuo ID;
            // zero means the mark is dropped.
            int isJiHuo = 0;

            // Without battle progress the method returns here, which also skips
            // DynamicAttackObjectFollowHelper.update at the end.
            if (GameWorld.Instance.Scene.GetBattleProgress() == null)
            {
                return;
            }

            // Heroes are found by index 1 and 2 in the battle progress and then in the friend
            // dictionary; an index without a friend controller is skipped.
            ulong firstHeroID = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(1);
            ulong secondHeroID = GameWorld.Instance.Scene.GetBattleProgress().GetHeroIdByIndex(2);
            iCharacterControllerBaseInterface friend;
            
            friend = cCharacterManager.Instance.GetFriendCharacter(firstHeroID);
            if (friend != null)
            {
                // Only the first hero is pre-filtered on having a manual target; the second hero
                // and Manual go straight to ValidManualTarget.
                if (friend.ManualTarget != cCharacterManager.ErrorUniqueCharacterID)
                {
                    if (friend.ValidManualTarget(ref dp, ref dr))
                    {
                        if (friend.ManualTarget == cInputCommandDist.m_ulAttackJiHuoId)
                        {
                            isJiHuo++;
                        }
                    }
                }
            }
            friend = cCharacterManager.Instance.GetFriendCharacter(secondHeroID);
            if (friend != null)
            {
                if (friend.ValidManualTarget(ref dp, ref dr))
                {
                    if (friend.ManualTarget == cInputCommandDist.m_ulAttackJiHuoId)
                    {
                        isJiHuo++;
                    }
                }
            }
            if (cCharacterManager.Instance.Manual != null)
            {
                if (cCharacterManager.Instance.Manual.ValidManualTarget(ref dp, ref dr))
                {
                    if (cCharacterManager.Instance.Manual.ManualTarget == cInputCommandDist.m_ulAttackJiHuoId)
                    {
                        isJiHuo++;
                    }
                }
            }
            // With isJiHuo at 0, the shared target ID is reset to ErrorUniqueCharacterID and its
            // marker is hidden through UseInputFlagManager.
            if (0 >= isJiHuo)
            {
                cInputCommandDist.m_ulAttackJiHuoId = cCharacterManager.ErrorUniqueCharacterID;
                UseInputFlagManager.HideJiHuo();
            }
        }
        DynamicAttackObjectFollowHelper.update();   //处理需要玩家位置、翻转时机等信息的动态攻击对象位置和特效同步
    }

    //编辑器模式下使用(模拟)
    public void EditUpdate()
    {
        // Calls AI.Think on living, active characters whose AI executes. The loop iterates the
        // live dictionary without a copy, so Think must not add or remove active characters or the
        // enumeration throws.
        if (mAllActivedCharacterDict != null)
        {
            foreach (iCharacterControllerBaseInterface icharacter in mAllActivedCharacterDict.Values)
            {
                if (!icharacter.IsDead && icharacter.IsActived && icharacter.AI != null && icharacter.AI.ExecAI)
                {
                    icharacter.AI.Think();
                }
            }
        }
    }

    /// <summary>
    /// 销毁所有死亡的角色
    /// </summary>
    public void DestoryAllDead()
    {
        // Unbinds every character waiting in mDeadCharacterDict and empties both it and
        // mAlldeadCharacterDic. The controllers are not returned to their pools here. Any pending
        // death timers later find no entry and only recycle their event.
        if (mDeadCharacterDict.Count == 0)
        {
            return;
        }

        foreach (var key in mDeadCharacterDict)
        {
            key.Value.UnbindCharacter();
        }
        mAlldeadCharacterDic.Clear();
        mDeadCharacterDict.Clear();
    }

    /// <summary>
    /// 销毁所有切换场景时未被顶层销毁的角色
    /// </summary>
    public void DestoryAllDeactived()
    {
        // Unbinds and forgets every deactivated character still waiting; they are not discarded to
        // their pools here.
        if (mDeactivedCharacterDict.Count == 0)
        {
            return;
        }
        foreach (var key in mDeactivedCharacterDict)
        {
            key.Value.UnbindCharacter();
        }
        mDeactivedCharacterDict.Clear();
    }

    //卸载所有角色
    public void DestoryAllUnusedCharacter()
    {
        // Dying characters are forced to finish their death action before the dead and deactivated
        // waiting dictionaries are unbound and emptied.
        ForceReleaseAllDeadActionCharacter();
        DestoryAllDead();
        DestoryAllDeactived();
    }



    /// <summary>
    /// 释放所有濒死状态的英雄
    /// 只有英雄才会濒死
    /// </summary>
    public void ReleaseAllFriendCharacter()
    {
        // Hands each registered friend to DestroyFriend, which deactivates living ones and
        // schedules their unbinding; the loop walks the live list by index.
        if (mAllActivedFriendCharacterList.Count > 0)
        {
            for (int i = 0; i < mAllActivedFriendCharacterList.Count; i++)
            {
                DestroyFriend(mAllActivedFriendCharacterList[i]);
            }
        }
    }

    /// <summary>
    /// 释放所有的NPC
    /// 必须复制一份列表进行操作，否则会引起队列修改异常
    /// </summary>
    public void ReleaseAllNeutralCharacter()
    {
        List<iCharacterControllerBaseInterface> list = new List<iCharacterControllerBaseInterface>();
        list.AddRange(mAllActivedNeutralCharacterList);

        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                DestroyNeutral(list[i]);
            }
        }
    }

    /// <summary>
    /// Deactivates a living neutral character, parks it in mDestroyNeutalCharacterDict and
    /// schedules DestroyNeutalHandler after mDestroyFriendCharacterDelayTime. The dictionary Add
    /// throws if the same character ID is queued twice before its timer fires.
    /// </summary>
    public void DestroyNeutral(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (!_character.IsDead)
        {
            _character.Deactived();
        }

        // Timer events come from TimerEventCreater's own pool; if none is returned, no timer is
        // set, but the character is still parked below.
        CharacterDestroyEvent DestroyEvent = TimerEventCreater.Timer<CharacterDestroyEvent>();
        if (DestroyEvent != null)
        {
            DestroyEvent.mCharacterID = _character.mCharacterID;
            TimeDispatcher.Instance.Timer(DestroyNeutalHandler, DestroyEvent, mDestroyFriendCharacterDelayTime, false);
        }
        mDestroyNeutalCharacterDict.Add(_character.mCharacterID, _character);
    }

    ///  中立npc角色
    public iCharacterControllerBaseInterface GetNeutralCharacter(ulong characterID)
    {
        // Each group lookup keeps a one-entry cache of its last hit, so repeated queries for one
        // ID skip the dictionary. The cache stays correct only because DelCharacterFromAcitvedDict
        // and the other removal methods reset it when that ID leaves; any new removal path has to
        // do the same.
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_NeutralGroup == characterID)
        {
            return _mLastCachedCharacterController_NeutralGroup;
        }
        if (mAllActivedNeutralCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedNeutralCharacterDict[characterID];
            _mLastCachedCharacterID_NeutralGroup = characterID;
            _mLastCachedCharacterController_NeutralGroup = ret;
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Returns the live friend dictionary, not a copy.
    /// </summary>
    public static Dictionary<ulong, cFriendController> GetFriendCharacterDic()
    {
        return mAllActivedFriendCharacterDict;
    }


    /// 友方角色
    public iCharacterControllerBaseInterface GetFriendCharacter(ulong characterID)
    {
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_FriendGroup == characterID)
        {
            return _mLastCachedCharacterController_FriendGroup;
        }
        if (mAllActivedFriendCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedFriendCharacterDict[characterID];
            _mLastCachedCharacterID_FriendGroup = characterID;
            _mLastCachedCharacterController_FriendGroup = ret;
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Linear scan of active enemies for the first whose template matches. The template ID is typed
    /// ulong here, and 0 is rejected as ErrorUniqueCharacterID. With several enemies of one
    /// template, the one returned depends on dictionary enumeration order.
    /// </summary>
    public iCharacterControllerBaseInterface GetEnemyCharacterByTemplateID(ulong templateID)
    {
        if (templateID == ErrorUniqueCharacterID)
        {
            return null;
        }
        
        foreach (var item in mAllActivedEnemyCharacterDict)
        {
            iCharacterControllerBaseInterface target = item.Value;
            if (target.TemplateID == templateID)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan over the friend dictionary.
    /// </summary>
    public iCharacterControllerBaseInterface GetFriendCharacterByTemplateID(ulong templateID)
    {
        if (templateID == ErrorUniqueCharacterID)
        {
            return null;
        }

        foreach (var item in mAllActivedFriendCharacterDict)
        {
            iCharacterControllerBaseInterface target = item.Value;
            if (target.TemplateID == templateID)
            {
                return item.Value;
            }
        }
        return null;
    }

    public iCharacterControllerBaseInterface GetEnemyCharacter(ulong characterID)
    {
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_EnemyGroup == characterID)
        {
            return _mLastCachedCharacterController_EnemyGroup;
        }
        if (mAllActivedEnemyCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedEnemyCharacterDict[characterID];
            _mLastCachedCharacterID_EnemyGroup = characterID;
            _mLastCachedCharacterController_EnemyGroup = ret;
            return ret;
        }
        return null;
    }

    /// 可以通过被击打到的敌人角色
    public iCharacterControllerBaseInterface GetDamagedEnemyCharacter(ulong characterID)
    {
        // Only enemies that implement iCharacterController_Damaged_Interface can be found here.
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_DamagedEnemyGroup == characterID)
        {
            return _mLastCachedCharacterController_DamagedEnemyGroup;
        }
        if (mAllActivedDamagedEnemyCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedDamagedEnemyCharacterDict[characterID];
            _mLastCachedCharacterID_DamagedEnemyGroup = characterID;
            _mLastCachedCharacterController_DamagedEnemyGroup = ret;
            return ret;
        }
        return null;
    }

    /// 大木桩，序列化场管理器调用
    public List<ulong> GetCharacterIDsInCamp(CharacterCamp _camp)
    {
        // Builds a new list of the IDs of all active characters in _camp, in dictionary order; the
        // list is empty when none match.
        List<ulong> retIDs = new List<ulong>();
        foreach (var item in mAllActivedCharacterDict)
        {
            if (item.Value.Camp == _camp)
            {
                retIDs.Add(item.Key);
            }
        }
        return retIDs;
    }
    /// 在所有阵营中寻找角色
    public iCharacterControllerBaseInterface GetCharacterInAllGroup(ulong characterID)
    {
        // The local player is checked first and never goes through the all-group cache, so it is
        // found even when it is missing from the active dictionary.
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (mPlayerController != null)
        {
            if (Player.ID == characterID)
            {
                return Player;
            }
        }

        if (_mLastCachedCharacterID_AllGroup == characterID)
        {
            return _mLastCachedCharacterController_AllGroup;
        }
        if (mAllActivedCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedCharacterDict[characterID];
            _mLastCachedCharacterID_AllGroup = characterID;
            _mLastCachedCharacterController_AllGroup = ret;
            return ret;
        }
        return null;
    }

    /// 在本地阵营中寻找角色
    public iCharacterControllerBaseInterface GetCharacterInOwnCamp(ulong characterID)
    {
        // Searches the player-camp dictionary, which ReleaseAllCharacter empties while leaving the
        // other groups intact.
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_PlayerCamp == characterID)
        {
            return _mLastCachedCharacterController_PlayerCamp;
        }
        if (mAllActivedPlayerCampCharacterDict.ContainsKey(characterID))
        {
            iCharacterControllerBaseInterface ret = mAllActivedPlayerCampCharacterDict[characterID];
            _mLastCachedCharacterID_PlayerCamp = characterID;
            _mLastCachedCharacterController_PlayerCamp = ret;
            return ret;
        }

        return null;
    }

    #region AIContext Event



    /// <summary>
    /// Forwards a hit on the local player to each friend whose ProcessCommand is true.
    /// </summary>
    public void AIEventLocalPlayerHited(ulong attackerID)
    {
        if (mAllActivedFriendCharacterList.Count > 0)
        {
            for (int i = 0; i < mAllActivedFriendCharacterList.Count; i++)
            {
                if (mAllActivedFriendCharacterList[i].ProcessCommand)
                {
                    mAllActivedFriendCharacterList[i].AIEventLocalPlayerHited(attackerID);
                }
            }
        }
    }

    /// <summary>
    /// Tells every other friend that accepts commands that a friend was hit, skipping the friend
    /// with hitedID, and also tells the player whenever one exists.
    /// </summary>
    public void AIEventFriendHited(ulong attackerID, ulong hitedID)
    {
        if (mAllActivedFriendCharacterList.Count > 0)
        {
            for (int i = 0; i < mAllActivedFriendCharacterList.Count; i++)
            {
                if (hitedID != mAllActivedFriendCharacterList[i].ID && mAllActivedFriendCharacterList[i].ProcessCommand)
                {
                    mAllActivedFriendCharacterList[i].AIEventFriendHited(attackerID);
                }
            }
        }
        if (Player != null)
        {
            Player.AIEventFriendHited(attackerID);
        }
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// ID 0 is ErrorUniqueCharacterID and always gives false; otherwise membership in the active
    /// dictionary decides.
    /// </summary>
    public static bool HasCharacter(ulong _id)
    {
        if (_id == ErrorUniqueCharacterID)
        {
            return false;
        }
        return mAllActivedCharacterDict.ContainsKey(_id);
    }

    /// <summary>
    /// Same rule as HasCharacter.
    /// </summary>
    public static bool ValidCharacter(ulong _id)
    {
        if (_id == ErrorUniqueCharacterID)
        {
            return false;
        }
        return mAllActivedCharacterDict.ContainsKey(_id);
    }

    /// <summary>
    /// String IDs match only through the map built in AddCharacterToActivedDict from
    /// ulong.ToString(), so "42" finds character 42 but "042" does not. Strings longer than
    /// CharacterIDStrLenght are rejected before the lookup.
    /// </summary>
    public static bool ValidCharacter(string _id)
    {
        if (string.IsNullOrEmpty(_id))
        {
            return false;
        }
        if (_id.Length > CharacterIDStrLenght)
        {
            return false;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id))
        {
            ulong uid = mActivedCharacterIDstringToulongLookbackDict[_id];
            return ValidCharacter(uid);
        }
        return false;
    }

    /// <summary>
    /// Stricter than ValidCharacter: the character must also report AvailableTarget.
    /// </summary>
    public static bool SkillValidCharacter(ulong _id)
    {
        if (_id == ErrorUniqueCharacterID)
        {
            return false;
        }
        else
        {
            if (mAllActivedCharacterDict.ContainsKey(_id))
            {
                iCharacterControllerBaseInterface target = mAllActivedCharacterDict[_id];
                return target.AvailableTarget;
            }
            else
            {
                return false;
            }
        }
    }

    public static bool SkillValidCharacter(string _id)
    {
        if (string.IsNullOrEmpty(_id))
        {
            return false;
        }
        if (_id.Length > CharacterIDStrLenght)
        {
            return false;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id))
        {
            ulong uid = mActivedCharacterIDstringToulongLookbackDict[_id];
            return SkillValidCharacter(uid);
        }
        return false;
    }

    /// <summary>
    /// No ErrorUniqueCharacterID test; the answer is plain membership in the enemy dictionary.
    /// </summary>
    public static bool ValidEnemyCharacter(ulong _id)
    {
        if (mAllActivedEnemyCharacterDict.ContainsKey(_id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the player-camp dictionary, which also holds the player, guard friends and protected
    /// NPCs, not the friend dictionary.
    /// </summary>
    public static bool ValidFriendCharacter(ulong _id)
    {
        if (mAllActivedPlayerCampCharacterDict.ContainsKey(_id))
        {
            return true;
        }
        return false;
    }
  
    /// <summary>
    /// Calls Hidden on every active character, and Show below reverses it; neither changes
    /// registration or AI.
    /// </summary>
    public static void Hide()
    {
        if (mAllActivedCharacterList.Count > 0)
        {
            for (int i = 0; i < mAllActivedCharacterList.Count; i++)
            {
                mAllActivedCharacterList[i].Hidden();
            }
        }
    }

    public static void Show()
    {
        if (mAllActivedCharacterList.Count > 0)
        {
            for (int i = 0; i < mAllActivedCharacterList.Count; i++)
            {
                mAllActivedCharacterList[i].Show();
            }
        }
    }
    #endregion

    #region Static Property

    /// <summary>
    /// True when at least one character is active.
    /// </summary>
    public static bool HasValidCharacter
    {
        get
        {
            return mAllActivedCharacterDict.Count > 0;
        }
    }

    public static List<iCharacterControllerBaseInterface> All
    {
        get
        {
            return mAllActivedCharacterList;
        }
    }

    public static List<iCharacterControllerBaseInterface> GetAllActivedEnemyCharacterList()
    {
        return mAllActivedEnemyCharacterList;
    }

    /// <summary>
    /// Average root position of the living player-camp characters, skipping those whose HeroPos is
    /// HeroPosEnum.Inf. For two members at (0,0,0) and (4,0,2) the result is (2,0,1); with none, it
    /// is Vector3.zero.
    /// </summary>
    public Vector3 GetSelfTeamCenterPos()
    {
        Vector3 pos = Vector3.zero;
        int nLiveNum = 0;
        foreach (iCharacterControllerBaseInterface character in LocalPlayerCampCharactersList)
        {
            if (null == character || character.IsDead)
                continue;


            if(character.HeroPos == HeroPosEnum.Inf)
            continue;

            pos += character.Root.transform.position;
            nLiveNum += 1;
        }
        if (nLiveNum > 0)
            pos /= nLiveNum;

        return pos;
    }
    #endregion

    #region Friend Character
    public static List<cFriendController> GetAllActivedFriendCharacterList()
    {
        return mAllActivedFriendCharacterList;
    }

    /// <summary>
    /// cast us id to trigger id
    /// </summary>
    /// <param name="_id">character id in client</param>
    /// <returns>trigger id in server</returns>
    public static int GetTriggerID(ulong _id)
    {
        // A ulong cannot be negative, so this test only catches 0. IDs at or above int.MaxValue
        // also give int.MinValue, the value AddToTriggerGroup and DelFromTriggerGroup treat as no
        // group.
        if (_id <= 0)
        {
            return int.MinValue;
        }
        if (_id >= int.MaxValue)
        {
            return int.MinValue;
        }
        // Integer division groups IDs by TriggerIDFilterFactor (100): IDs 12300 to 12399 all map
        // to trigger 123.
        return (int)(_id / TriggerIDFilterFactor);
    }

    /// <summary>
    /// The int overload follows the same rule: non-positive IDs give int.MinValue, and others are
    /// divided by 100.
    /// </summary>
    public static int GetTriggerID(int _id)
    {
        if (_id <= 0)
        {
            return int.MinValue;
        }
        return (int)(_id / TriggerIDFilterFactor);
    }

    /// <summary>
    /// Returns the live list of characters sharing that trigger ID, or null when no such group is
    /// registered.
    /// </summary>
    public static List<iCharacterControllerBaseInterface> GetTriggerGroup(int _triggerID)
    {
        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(_triggerID))
        {
            return mTriggerCharacterGroupBindCharacterInstanceDict[_triggerID];
        }
        return null;
    }

    /// <summary>
    /// Counts a new active character into its trigger group. The group is ID / 100 for every
    /// category except CATE_FRIEND_NPC, and also for templates whose MonsterBasic.MonsterType is
    /// 10. Friend NPCs of any other type stay in group 0. The count dictionary and the
    /// instance-list dictionary are updated together so DelFromTriggerGroup can tell when a group
    /// empties.
    /// </summary>
    public static void AddToTriggerGroup(iCharacterControllerBaseInterface _character)
    {
        int triggerID = 0;

        if (_character.Cate != CharacterConfigDefine.CharacterCategory.CATE_FRIEND_NPC)
        {
            triggerID = GetTriggerID(_character.ID);
        }
        if (ViSealedDB<MonsterBasic>.Data(_character.TemplateID).MonsterType == 10)
        {
            triggerID = GetTriggerID(_character.ID);
        }
        if (triggerID == int.MinValue)
        {
            return;
        }

        if (mTriggerCharacterGroupDict.ContainsKey(triggerID))
        {
            mTriggerCharacterGroupDict[triggerID]++;
        }
        else
        {
            mTriggerCharacterGroupDict.Add(triggerID, 1);
        }

        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(triggerID))
        {
            mTriggerCharacterGroupBindCharacterInstanceDict[triggerID].Add(_character);
        }
        else
        {
            mTriggerCharacterGroupBindCharacterInstanceDict[triggerID] = new List<iCharacterControllerBaseInterface>();
            mTriggerCharacterGroupBindCharacterInstanceDict[triggerID].Add(_character);
        }
    }

    /// <summary>
    /// Undoes AddToTriggerGroup with the same group rule and runs the death side effects. When a
    /// group's count reaches 0, the group is removed, and LevelMainLogicModule is told it is gone
    /// unless the level is settling or the character is a friend. The character's root becomes
    /// LevelConditionManager.DeadEnemy. Outside JiangHu spaces, drop items are prepared for
    /// non-virtual characters unless settling, with bosses excepted from that condition. A boss
    /// outside tower spaces also raises the group event.
    /// </summary>
    public static void DelFromTriggerGroup(iCharacterControllerBaseInterface _character)
    {
        int triggerID = 0;

        if (_character.Cate != CharacterConfigDefine.CharacterCategory.CATE_FRIEND_NPC)
        {
            triggerID = GetTriggerID(_character.ID);
        }
        if (ViSealedDB<MonsterBasic>.Data(_character.TemplateID).MonsterType == 10)
        {
            triggerID = GetTriggerID(_character.ID);
        }
        if (triggerID == int.MinValue)
        {
            return;
        }

        if (mTriggerCharacterGroupDict.ContainsKey(triggerID))
        {
            mTriggerCharacterGroupDict[triggerID]--;
            if (mTriggerCharacterGroupDict[triggerID] <= 0)
            {
                mTriggerCharacterGroupDict.Remove(triggerID);
                if (!(LevelConditionManager.IsSettle) && !_character.Friend)
                {
                    LevelMainLogicModule.TriggerGroupInvalidEvent(triggerID);
                }
            }
        }
        LevelConditionManager.DeadEnemy = _character.mCharacterRootGameObjectRef;
        if (!GameWorld.Instance.IsJiangHuSpace())
        {
            if (!LevelConditionManager.IsSettle || _character.Boss)
            {
                if (!SeperatePersonMgr.instance.IsVirtualPerson(_character.ID))
                    EnemyDropItemMgr.Instance.InitCanUseItem(cGameChiefDispatcher.MapID, (int)_character.ID, _character.Root.transform.position);
            }
        }
        if (_character.Boss && !GameWorld.Instance.IsTowerSpace())
        {
            LevelMainLogicModule.TriggerGroupInvalidEvent(triggerID);
        }
        if (mTriggerCharacterGroupBindCharacterInstanceDict.ContainsKey(triggerID))
        {
            mTriggerCharacterGroupBindCharacterInstanceDict[triggerID].Remove(_character);
            if (mTriggerCharacterGroupBindCharacterInstanceDict[triggerID].Count == 0)
            {
                mTriggerCharacterGroupBindCharacterInstanceDict.Remove(triggerID);
            }
        }
    }

    /// <summary>
    /// Clears only the count dictionary; the instance lists in
    /// mTriggerCharacterGroupBindCharacterInstanceDict are kept.
    /// </summary>
    public static void CleanTriggerGroup()
    {
        mTriggerCharacterGroupDict.Clear();
    }

    //以角色的查找字典为存储队列。
    public void AddCharacterToDeadActionDict(iCharacterControllerBaseInterface _character)
    {
        // Adding a character that is already present is ignored, so each dying character appears
        // once.
        if (_character == null)
        {
            return;
        }
        if (mDeadActionCharacterDict.ContainsKey(_character))
        {
            return;
        }
        mDeadActionCharacterDict.Add(_character, _character);
    }

    public void DelCharacterFromDeadActionDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (mDeadActionCharacterDict.ContainsKey(_character))
        {
            mDeadActionCharacterDict.Remove(_character);
        }
    }

    //强制释放死亡表经行中的角色
    //一般用于地图切换
    public void ForceReleaseAllDeadActionCharacter()
    {
        // Each dying character is told to finish its death action at once, and then the set is
        // emptied.
        if (mDeadActionCharacterDict.Count > 0)
        {
            foreach (var entry in mDeadActionCharacterDict)
            {
                entry.Key.ForceFinishDeadAction();
            }
        }
        mDeadActionCharacterDict.Clear();
    }

    /// <summary>
    /// Registers a newly bound character in every collection that applies; a duplicate ID is
    /// ignored. The trigger group is counted first. The character then enters the all-character
    /// dictionary and list, both ID text maps, and its camp collections: enemies (plus the
    /// damageable lists when the controller implements the damaged interface), neutrals, or the
    /// player camp for Player, Friend, GuardFrend and ProTected. Other camps, such as Camp_Unkown,
    /// get no camp entry.
    /// </summary>
    public void AddCharacterToActivedDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (mAllActivedCharacterDict.ContainsKey(_character.ID))
        {
            return;
        }

        AddToTriggerGroup(_character);

        mAllActivedCharacterDict.Add(_character.ID, _character);
        mAllActivedCharacterList.Add(_character);
        // The string form is stored once and reused as the key of the reverse map, so both maps
        // hold the same text for an ID.
        mActivedCharacterIDulongTostringLookbackDict.Add(_character.ID, _character.ID.ToString());
        mActivedCharacterIDstringToulongLookbackDict.Add(mActivedCharacterIDulongTostringLookbackDict[_character.ID], _character.ID);

        switch (_character.Camp)
        {
            case CharacterCamp.Camp_Enemy:
                {
                    mAllActivedEnemyCharacterDict.Add(_character.ID, _character);
                    mAllActivedEnemyCharacterList.Add(_character);
                    if ((_character as iCharacterController_Damaged_Interface) != null)
                    {
                        mAllActivedDamagedEnemyCharacterDict.Add(_character.ID, (_character as iCharacterController_Damaged_Interface));
                        mAllActivedDamagedEnemyCharacterList.Add((_character as iCharacterController_Damaged_Interface));
                    }
                }
                break;
            case CharacterCamp.Camp_Neutral:
                {
                    mAllActivedNeutralCharacterDict.Add(_character.ID, _character);
                    mAllActivedNeutralCharacterList.Add(_character);
                }
                break;
            case CharacterCamp.Camp_Player:
            case CharacterCamp.Camp_Friend:
            case CharacterCamp.Camp_GuardFrend:
                {
                    mAllActivedPlayerCampCharacterDict.Add(_character.ID, _character);
                    mAllActivedPlayerCampCharacterList.Add(_character);
                }
                break;
            case CharacterCamp.Camp_ProTected:
                {
                    mAllActivedPlayerCampCharacterDict.Add(_character.ID, _character);
                    mAllActivedPlayerCampCharacterList.Add(_character);
                }
                break;
        }
    }

    /// <summary>
    /// Adds Friend or GuardFrend characters to the friend dictionary and list only when they are
    /// cFriendController instances; other controller types and duplicate IDs are ignored.
    /// </summary>
    public void AddFriendToFriendDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }

        if (_character.Camp == CharacterCamp.Camp_Friend || _character.Camp == CharacterCamp.Camp_GuardFrend)
        {
            //逻辑上Camp_Friend为cFriendController的实例，GuardFriend为cFunctionNpcCharacterController的实例
            if (_character is cFriendController)
            {
                if (!mAllActivedFriendCharacterDict.ContainsKey(_character.ID))
                {
                    mAllActivedFriendCharacterDict.Add(_character.ID, (_character as cFriendController));
                    mAllActivedFriendCharacterList.Add((_character as cFriendController));
                }
            }
        }
    }
    /// <summary>
    /// Counts from the end of the player-camp list: index 1 gives the last element and index Count
    /// the first. With three members, index 1 returns element 2 and index 3 returns element 0;
    /// index 0 or an index above Count gives null.
    /// </summary>
    public iCharacterControllerBaseInterface GetFriendCharactorByIndex(int index)
    {
        if (mAllActivedPlayerCampCharacterList != null && mAllActivedPlayerCampCharacterList.Count >= index && index != 0)
        {
            return mAllActivedPlayerCampCharacterList[mAllActivedPlayerCampCharacterList.Count - index];
        }
        return null;
    }
    /// <summary>
    /// 在切换大段场景时调用
    /// </summary>
    public void ReleaseAllCharacter()
    {
        // First clears dead, deactivated and dying characters, sends friends and neutrals to their
        // delayed destroy, and clears LocalPlayerControler's NPC list. Every remaining active
        // character except the player is then deactivated from a copied list. The player-camp
        // collections are emptied at the end, while the player stays in the all-character
        // dictionary.
        DestoryAllUnusedCharacter();
        
        ReleaseAllFriendCharacter();
        ReleaseAllNeutralCharacter();
        

        LocalPlayerControler.Instance.ClearNPCList();
        if (mAllActivedCharacterList.Count == 0)
        {
            return;
        }
        List<iCharacterControllerBaseInterface> list = new List<iCharacterControllerBaseInterface>();
        for (int i = 0; i < mAllActivedCharacterList.Count; i++)
        {
            if (mAllActivedCharacterList[i] != Player)
            {
                list.Add(mAllActivedCharacterList[i]);
            }
        }
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Deactived();
            }
        }
        mAllActivedPlayerCampCharacterDict.Clear();
        mAllActivedPlayerCampCharacterList.Clear();
    }

    /// <summary>
    /// Removes a cFriendController from the friend collections, and resets the all-group and friend
    /// caches when they point at its ID.
    /// </summary>
    public void DelFriendToFriendDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (_mLastCachedCharacterID_AllGroup == _character.ID)
        {
            _mLastCachedCharacterID_AllGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_AllGroup = null;
        }
        if (_mLastCachedCharacterID_FriendGroup == _character.ID)
        {
            _mLastCachedCharacterID_FriendGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_FriendGroup = null;
        }
        if (_character.Camp == CharacterCamp.Camp_Friend|| _character.Camp == CharacterCamp.Camp_GuardFrend)
        {
            //逻辑上Camp_Friend为cFriendController的实例，GuardFriend为cFunctionNpcCharacterController的实例
            if (_character is cFriendController)
            {
                if (mAllActivedFriendCharacterDict.ContainsKey(_character.ID))
                {
                    mAllActivedFriendCharacterDict.Remove(_character.ID);
                    mAllActivedFriendCharacterList.Remove((_character as cFriendController));
                }
            }
        }

    }

    /// <summary>
    /// Inverse of AddCharacterToActivedDict. Trigger-group bookkeeping and its death side effects
    /// run first. Every single-entry cache holding this ID is then reset, and the character is
    /// removed from each collection that contains it. The friend dictionary is handled separately
    /// by DelFriendToFriendDict.
    /// </summary>
    public void DelCharacterFromAcitvedDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (_character.ID == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        DelFromTriggerGroup(_character);


        if (_mLastCachedCharacterID_NeutralGroup == _character.ID)
        {
            _mLastCachedCharacterID_NeutralGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_NeutralGroup = null;
        }
        if (_mLastCachedCharacterID_EnemyGroup == _character.ID)
        {
            _mLastCachedCharacterID_EnemyGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_EnemyGroup = null;
        }
        if (_mLastCachedCharacterID_FriendGroup == _character.ID)
        {
            _mLastCachedCharacterID_FriendGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_FriendGroup = null;
        }
        if (_mLastCachedCharacterID_DamagedEnemyGroup == _character.ID)
        {
            _mLastCachedCharacterID_DamagedEnemyGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_DamagedEnemyGroup = null;
        }
        if (_mLastCachedCharacterID_AllGroup == _character.ID)
        {
            _mLastCachedCharacterID_AllGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_AllGroup = null;
        }
        if (_mLastCachedCharacterID_PlayerCamp == _character.ID)
        {
            _mLastCachedCharacterID_PlayerCamp = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_PlayerCamp = null;
        }

        if (mAllActivedCharacterDict.ContainsKey(_character.ID))
        {
            mAllActivedCharacterDict.Remove(_character.ID);
            mAllActivedCharacterList.Remove(_character);
            // The string entry is removed before the ulong entry, because its key is read from the
            // ulong map.
            mActivedCharacterIDstringToulongLookbackDict.Remove(mActivedCharacterIDulongTostringLookbackDict[_character.ID]);
            mActivedCharacterIDulongTostringLookbackDict.Remove(_character.ID);
        }

        if (mAllActivedEnemyCharacterDict.ContainsKey(_character.ID))
        {
            // An enemy's last world position is handed to UIDropPosDAL as it leaves.
            UIDropPosDAL.Instance.Add(_character.ID, _character.mWorldPosition);
            mAllActivedEnemyCharacterDict.Remove(_character.ID);
            mAllActivedEnemyCharacterList.Remove(_character);
        }
        if (mAllActivedNeutralCharacterDict.ContainsKey(_character.ID))
        {
            mAllActivedNeutralCharacterDict.Remove(_character.ID);
            mAllActivedNeutralCharacterList.Remove(_character);
        }
        if (mAllActivedDamagedEnemyCharacterDict.ContainsKey(_character.ID))
        {
            mAllActivedDamagedEnemyCharacterDict.Remove(_character.ID);
            mAllActivedDamagedEnemyCharacterList.Remove((_character as iCharacterController_Damaged_Interface));
        }
        if (mAllActivedPlayerCampCharacterDict.ContainsKey(_character.ID))
        {
            mAllActivedPlayerCampCharacterDict.Remove(_character.ID);
            mAllActivedPlayerCampCharacterList.Remove(_character);
        }
    }

    /// <summary>
    /// Gives string.Empty for IDs that are not active.
    /// </summary>
    public string GetCharacterStringIDFromUlongID(ulong _id)
    {
        if (mActivedCharacterIDulongTostringLookbackDict.ContainsKey(_id))
        {
            return mActivedCharacterIDulongTostringLookbackDict[_id];
        }
        return string.Empty;
    }

    /// <summary>
    /// Null, empty or unknown strings give ErrorUniqueCharacterID.
    /// </summary>
    public ulong GetCharacterUlongIDFromStringID(string _id)
    {
        if (string.IsNullOrEmpty(_id))
        {
            return cCharacterManager.ErrorUniqueCharacterID;
        }
        if (mActivedCharacterIDstringToulongLookbackDict.ContainsKey(_id))
        {
            return mActivedCharacterIDstringToulongLookbackDict[_id];
        }
        return cCharacterManager.ErrorUniqueCharacterID;
    }
    #endregion

    #region public static readonly fields and properties
    /// <summary>
    /// Template ID 0 marks "no template"; Valid and ValidTemplate reject it.
    /// </summary>
    public const uint ErrorCharacterTemplateID = 0;

    /// <summary>
    /// This is the digit count of ulong.MaxValue (20). String IDs are checked against this length
    /// before the dictionary lookup.
    /// </summary>
    public static readonly int CharacterIDStrLenght = ulong.MaxValue.ToString().Length;

    /// <summary>
    /// Because this is a property returning 0, the static field initialisers in this class can use
    /// it regardless of their textual order.
    /// </summary>
    public static ulong ErrorUniqueCharacterID
    {
        get
        {
            return 0;
        }
    }

    /// <summary>
    /// Only checks that the string is non-empty; the text is not parsed.
    /// </summary>
    public static bool ValidUniqueIDStr(string _idStr)
    {
        if (string.IsNullOrEmpty(_idStr))
        {
            return false;
        }
        return true;
    }

    public static readonly string ErrorUniqueCharacterIDStr = ErrorUniqueCharacterID.ToString();

    private static string mErrorCharacterTemplateIDStr = null;
    /// <summary>
    /// Built on first read and reused afterwards.
    /// </summary>
    public static string ErrorCharacterTemplateIDStr
    {
        get
        {
            if (mErrorCharacterTemplateIDStr == null)
            {
                mErrorCharacterTemplateIDStr = cCharacterManager.ErrorCharacterTemplateID.ToString();
            }
            return mErrorCharacterTemplateIDStr;
        }
    }
    #endregion

    #region Character Pool Control
    /// <summary>
    /// Returns a controller to the pool that matches its category, cast to that pool's type;
    /// categories without a pool are destroyed instead. The category is passed in because callers
    /// read it before UnbindCharacter.
    /// </summary>
    private void DiscardAIController(iCharacterControllerBaseInterface _character, CharacterConfigDefine.CharacterCategory CharacterCategory)
    {
        if (_character == null)
        {
            return;
        }
        switch (CharacterCategory)
        {
            case CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
                PoolManager.Instance.Discard<cEnemyCharacterController>(_character as cEnemyCharacterController);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
                PoolManager.Instance.Discard<StaticDamagedAttackable_EnemyNPC>(_character as StaticDamagedAttackable_EnemyNPC);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC:
                PoolManager.Instance.Discard<StaticNoDamagedAttackable_EnemyNPC>(_character as StaticNoDamagedAttackable_EnemyNPC);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_FUNCTION_NPC:
                PoolManager.Instance.Discard<cFunctionNpcCharacterController>(_character as cFunctionNpcCharacterController);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_PLAYER:
                PoolManager.Instance.Discard<cAIPlayerController>(_character as cAIPlayerController);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_RESOURCE_NPC:
                PoolManager.Instance.Discard<cResourceCharacterController>(_character as cResourceCharacterController);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_GUARD_NPC:
                PoolManager.Instance.Discard<cGuardCharacterController>(_character as cGuardCharacterController);
                break;
            case CharacterConfigDefine.CharacterCategory.CATE_FRIEND:
                PoolManager.Instance.Discard<cFriendController>(_character as cFriendController);
                break;
            default:
                _character.Destroy();
                break;
        }
    }

    /// <summary>
    /// Returns null for categories not listed, and creators treat that as "do not create".
    /// </summary>
    private iCharacterControllerBaseInterface CreateAICharacterInstance(CharacterConfigDefine _config)
    {
        switch (_config.mCharacterCategory)
        {
            case CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
                return PoolManager.Instance.GetObject<cEnemyCharacterController>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_STATIC_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC:
                return PoolManager.Instance.GetObject<StaticDamagedAttackable_EnemyNPC>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_STATIC_NODAMAGED_ATTACKABLE_ENEMY_NPC:
                return PoolManager.Instance.GetObject<StaticNoDamagedAttackable_EnemyNPC>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_FUNCTION_NPC:
                return PoolManager.Instance.GetObject<cFunctionNpcCharacterController>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_PLAYER:
                return PoolManager.Instance.GetObject<cAIPlayerController>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_RESOURCE_NPC:
                return PoolManager.Instance.GetObject<cResourceCharacterController>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_GUARD_NPC:
                return PoolManager.Instance.GetObject<cGuardCharacterController>(_config.mCharacterPrefabName);
            case CharacterConfigDefine.CharacterCategory.CATE_FRIEND:
                return PoolManager.Instance.GetObject<cFriendController>(_config.mCharacterPrefabName);
            default:
                return null;
        }
    }

    /// <summary>
    /// Deactivates a living friend, parks it in mDestroyFriendCharacterDict and schedules
    /// DestroyFriendHandler after mDestroyFriendCharacterDelayTime. A friend already queued is not
    /// added twice, but another timer is still set.
    /// </summary>
    public void DestroyFriend(cFriendController _character)
    {
        if (_character == null)
        {
            return;
        }
        if (!_character.IsDead)
        {
            _character.Deactived();
        }

        CharacterDestroyEvent destroyEvent = TimerEventCreater.Timer<CharacterDestroyEvent>();
        if (destroyEvent != null)
        {
            destroyEvent.mCharacterID = _character.mCharacterID;
            TimeDispatcher.Instance.Timer(DestroyFriendHandler, destroyEvent, mDestroyFriendCharacterDelayTime, false);
        }
        if (!mDestroyFriendCharacterDict.ContainsKey(_character.mCharacterID))
        {
            mDestroyFriendCharacterDict.Add(_character.mCharacterID, _character);
        }
    }

    /// <summary>
    /// Timer callback: if the friend is still queued, it is removed, unbound and discarded to the
    /// cFriendController pool. The event object goes back to TimerEventCreater in every case, so
    /// extra timers for the same ID only recycle their events.
    /// </summary>
    private void DestroyFriendHandler(float time, BaseEventObject _deadEvent)
    {
        CharacterDestroyEvent destroyEvent = _deadEvent as CharacterDestroyEvent;
        if (mDestroyFriendCharacterDict.ContainsKey(destroyEvent.mCharacterID))
        {
            cFriendController friend = mDestroyFriendCharacterDict[destroyEvent.mCharacterID];
            mDestroyFriendCharacterDict.Remove(destroyEvent.mCharacterID);
            friend.UnbindCharacter();
            PoolManager.Instance.Discard<cFriendController>(friend);
        }
        TimerEventCreater.Discard<CharacterDestroyEvent>(destroyEvent);
    }

    /// <summary>
    /// Neutral counterpart of DestroyFriendHandler; the character goes back to the pool under the
    /// interface type instead of a concrete controller type.
    /// </summary>
    private void DestroyNeutalHandler(float time, BaseEventObject _deadEvent)
    {
        CharacterDestroyEvent destroyEvent = _deadEvent as CharacterDestroyEvent;
        if (mDestroyNeutalCharacterDict.ContainsKey(destroyEvent.mCharacterID))
        {
            iCharacterControllerBaseInterface neutral = mDestroyNeutalCharacterDict[destroyEvent.mCharacterID];
            mDestroyNeutalCharacterDict.Remove(destroyEvent.mCharacterID);
            neutral.UnbindCharacter();
            PoolManager.Instance.Discard<iCharacterControllerBaseInterface>(neutral);
        }
        TimerEventCreater.Discard<CharacterDestroyEvent>(destroyEvent);
    }

    /// <summary>
    /// Schedules a dead character for recycling. Unless _directMode is set, a timer fires
    /// DeadCharacterHandler after the character's DeadDelayTime when that is positive, otherwise
    /// after mCharacterDeadDelayTime. The character leaves mAlldeadCharacterDic and enters
    /// mDeadCharacterDict under mCharacterID. In direct mode it is processed at once, without a
    /// timer.
    /// </summary>
    public void DeadMe(iCharacterControllerBaseInterface _character, bool _directMode = false)
    {
        // If the camera's death shot follows this character, it is stopped first.
        if (SceneLogicObjectManager.DeadAnimCharacterID == _character.ID)
        {
            SceneLogicObjectManager.Instance.StopCameraDeadAction();
        }
        if (!_directMode)
        {
            CharacterDestroyEvent deadEvent = TimerEventCreater.Timer<CharacterDestroyEvent>();
            if (deadEvent != null)
            {
                deadEvent.mCharacterID = _character.mCharacterID;
                if (_character.DeadDelayTime > 0.0f)
                {
                    TimeDispatcher.Instance.Timer(DeadCharacterHandler, deadEvent, _character.DeadDelayTime, false);
                }
                else
                {
                    TimeDispatcher.Instance.Timer(DeadCharacterHandler, deadEvent, mCharacterDeadDelayTime, false);
                }
            }
        }
        if (mAlldeadCharacterDic.ContainsKey(_character.ID))
        {
            mAlldeadCharacterDic.Remove(_character.ID);
        }
        if (!mDeadCharacterDict.ContainsKey(_character.mCharacterID))
        {
            mDeadCharacterDict.Add(_character.mCharacterID, _character);
        }
        if (_directMode)
        {
            DeadCharacterProcess(_character.mCharacterID);
        }
    }

    /// <summary>
    /// Shared end of the death path: removes the entry, reads the category before unbinding and
    /// discards the controller to the matching pool. IDs no longer present, for example after
    /// DestoryAllDead, cause nothing to happen.
    /// </summary>
    private void DeadCharacterProcess(ulong _id)
    {
        if (mDeadCharacterDict.ContainsKey(_id))
        {
            iCharacterControllerBaseInterface deadCharacter = mDeadCharacterDict[_id];
            mDeadCharacterDict.Remove(_id);
            CharacterConfigDefine.CharacterCategory category = deadCharacter.Cate;
            deadCharacter.UnbindCharacter();
            DiscardAIController(deadCharacter, category);
        }
    }

    private void DeadCharacterHandler(float time, BaseEventObject _deadEvent)
    {
        CharacterDestroyEvent deadEvent = _deadEvent as CharacterDestroyEvent;
        DeadCharacterProcess(deadEvent.mCharacterID);
        TimerEventCreater.Discard<CharacterDestroyEvent>(deadEvent);
    }

    /// <summary>
    /// Recycles at once, with no timer and no waiting dictionary.
    /// </summary>
    public void DeactivedMe(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        CharacterConfigDefine.CharacterCategory category = _character.Cate;
        _character.UnbindCharacter();
        DiscardAIController(_character, category);
    }

    /// <summary>
    /// Timer callback for deactivated characters: recycles the entry from mDeactivedCharacterDict
    /// if it is still there, then returns the event object.
    /// </summary>
    private void DeactivedCharacterHandler(float time, TimerEventObject _deactivedEvent)
    {
        CharacterDestroyEvent deactivedEvent = _deactivedEvent as CharacterDestroyEvent;
        if (mDeactivedCharacterDict.ContainsKey(deactivedEvent.mCharacterID))
        {
            iCharacterControllerBaseInterface deactived = mDeactivedCharacterDict[deactivedEvent.mCharacterID];
            mDeactivedCharacterDict.Remove(deactivedEvent.mCharacterID);
            CharacterConfigDefine.CharacterCategory category = deactived.Cate;
            deactived.UnbindCharacter();
            DiscardAIController(deactived, category);
        }
        TimerEventCreater.Discard<CharacterDestroyEvent>(deactivedEvent);
    }
    #endregion

    #region Init
    /// <summary>
    /// Loads all shared tables, in this order. InitActionSequenceUnitDict and
    /// InitHitActionSequenceTable read the lengths filled by InitAnimationLenghtDict, so they must
    /// run after it. These methods Add to static dictionaries that are not cleared here, so a
    /// second Init in the same process can throw on a key already present.
    /// </summary>
    public void Init()
    {
        InitFsmGlobal();
        InitAnimationLenghtDict();
        InitActionSequenceUnitDict();
        InitHitActionSequenceTable();
        InitMonsterActionDict();
        InitCharacterDict();
        InitDependDict();
        // _linkSkillFilters is scratch state of GetLinkSkills and is left empty for later callers.
        _linkSkillFilters.Clear();
    }

    /// <summary>
    /// Pushes global state machine parameters. First come the name/value pairs from the
    /// GlobalMecanimaStateVars arrays; these are indexed in parallel, so the value array must be at
    /// least as long as the name array. Then physics gravity is set. Last come fixed assignments of
    /// constants and navigation layer names to chosen entries of GlobalVarsName.
    /// </summary>
    private static void InitFsmGlobal()
    {
        if (GlobalDataDefine.GlobalMecanimaStateVarsName.Length > 0)
        {
            for (int i = 0; i < GlobalDataDefine.GlobalMecanimaStateVarsName.Length; i++)
            {
                PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalMecanimaStateVarsName[i], GlobalDataDefine.GlobalMecanimaStateVarsValue[i]);
            }
        }
        // Gravity is set globally for the whole physics scene, not per character.
        Physics.gravity = RootRigidbodyController.DefaultGravityValue;

        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[19], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[15], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[16], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[17], 4);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[13], 6);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[18], 5);

        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[66], 0);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[63], 1);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[59], 2);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[58], 3);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[62], 4);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[60], 5);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[65], 6);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[64], 7);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[61], 9);

        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[5], MecanimaControlParameter.MecanimaState_TransitionDuration);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[3], MecanimaControlParameter.MecanimaState_NormalizedTime);

        // Navigation layer names 0 to 19 are bound, in order, to GlobalVarsName entries 198, 199,
        // 210 to 217 and 200 to 209.
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[198], NavigationDataDefine.SpaceLayer_Name[0]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[199], NavigationDataDefine.SpaceLayer_Name[1]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[210], NavigationDataDefine.SpaceLayer_Name[2]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[211], NavigationDataDefine.SpaceLayer_Name[3]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[212], NavigationDataDefine.SpaceLayer_Name[4]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[213], NavigationDataDefine.SpaceLayer_Name[5]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[214], NavigationDataDefine.SpaceLayer_Name[6]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[215], NavigationDataDefine.SpaceLayer_Name[7]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[216], NavigationDataDefine.SpaceLayer_Name[8]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[217], NavigationDataDefine.SpaceLayer_Name[9]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[200], NavigationDataDefine.SpaceLayer_Name[10]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[201], NavigationDataDefine.SpaceLayer_Name[11]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[202], NavigationDataDefine.SpaceLayer_Name[12]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[203], NavigationDataDefine.SpaceLayer_Name[13]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[204], NavigationDataDefine.SpaceLayer_Name[14]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[205], NavigationDataDefine.SpaceLayer_Name[15]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[206], NavigationDataDefine.SpaceLayer_Name[16]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[207], NavigationDataDefine.SpaceLayer_Name[17]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[208], NavigationDataDefine.SpaceLayer_Name[18]);
        PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[209], NavigationDataDefine.SpaceLayer_Name[19]);
    }

    /// <summary>
    /// 获取以起始技能开始、同类型且不循环的连招技能序列
    /// </summary>
    public static List<int> GetLinkSkills(int _startSkillTemplate, uint _characterTemplateID)
    {
        // _linkSkillFilters is shared static scratch state. Init clears it after
        // InitCharacterDict runs.
        if (_linkSkillFilters.Count > 0)
        {
            _linkSkillFilters.Clear();
        }
        // Follows LinkSkill from the start skill and collects a chain of valid skills of the same
        // SkillType. The walk stops at ErrorSkillTemplateID, at an invalid skill, at a skill
        // already collected, or at a type change. If 101 links to 102, 102 to 103 and 103 back to
        // 101, the result is [101, 102, 103]. An invalid start gives an empty list.
        List<int> linkSkills = new List<int>();
        if (!SkillControllerContextManager.Instance.Valid(_startSkillTemplate))
        {
            return linkSkills;
        }
        int skillID = _startSkillTemplate;
        SkillControllerContextConfigData.SkillType startType = SkillControllerContextManager.Instance.SkillType(skillID);
        linkSkills.Add(skillID);
        _linkSkillFilters.Add(skillID, null);
        while (true)
        {
            skillID = SkillControllerContextManager.Instance.LinkSkill(skillID);
            if (skillID == SkillControllerContextManager.ErrorSkillTemplateID)
            {
                break;
            }
            if (!SkillControllerContextManager.Instance.Valid(skillID))
            {
                return linkSkills;
            }
            if (_linkSkillFilters.ContainsKey(skillID))
            {
                return linkSkills;
            }
            if (SkillControllerContextManager.Instance.SkillType(skillID) != startType)
            {
                return linkSkills;
            }
            linkSkills.Add(skillID);
            _linkSkillFilters.Add(skillID, null);
        }
        return linkSkills;
    }

    /// <summary>
    /// Builds a CharacterConfigDefine for each usable hero row and monster row and stores it by
    /// template ID. Rows with ID of 0 or less, or an empty prefab name, are skipped. An empty hero
    /// table returns before monsters are read, and an empty monster table returns before the link
    /// filter is cleared; Init clears it afterwards.
    /// </summary>
    private void InitCharacterDict()
    {
        List<int> skillIDs = new List<int>();
        List<List<int>> linkSkillGroups = new List<List<int>>();
        List<List<List<int>>> sectionSkillGroups = new List<List<List<int>>>();
        CharacterConfigDefine config = null;

        //英雄表
        List<HeroStruct> heroes = ViSealedDB<HeroStruct>.Datas;
        if (heroes.Count == 0)
        {
            return;
        }
        foreach (HeroStruct hero in heroes)
        {
            if (hero.ID <= 0)
            {
                continue;
            }
            if (hero.PrefabName == string.Empty)
            {
                continue;
            }

            config = new CharacterConfigDefine((uint)hero.ID, hero.PrefabName);
            config.mStrName = hero.Name;
            // Table distances are in hundredths: Radius 150 gives 1.5. SECTIONCELLLENGTHHALF is
            // then added, the sum is truncated to a whole number, and the result is held at 1 or
            // more.
            config.mCharacterRadius = hero.Radius / 100.0f;
            config.mCharacterRadius = (int)(config.mCharacterRadius + SectionCell.SECTIONCELLLENGTHHALF);
            config.mCharacterRadius = Mathf.Clamp(config.mCharacterRadius, 1.0f, float.MaxValue);
            config.m_fRadius = hero.ColRadius / 100.0f;
            config.ChararcterType = CharacterConfigDefine.MonsterType.MonsterType_Hero;
            config.mCharacterBaseMoveSpeed = hero.Battle.MoveSpeed / 100.0f;
            // A zero or negative table speed falls back to CharacterConfigDefine.DefaultMoveSpeed.
            if (config.mCharacterBaseMoveSpeed <= 0.0f)
            {
                config.mCharacterBaseMoveSpeed = CharacterConfigDefine.DefaultMoveSpeed;
            }

            // An empty name and the EmptyDeadResName marker both mean "no resource" and are stored
            // as string.Empty; the same rule applies to all four death effects and sounds.
            if (string.IsNullOrEmpty(hero.DeathEffect1) || hero.DeathEffect1 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadEffectName_Standard = string.Empty;
            }
            else
            {
                config.mCharacterDeadEffectName_Standard = hero.DeathEffect1;
            }
            config.mCharacterDeadEffectTimeLenght_Standard = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
            if (string.IsNullOrEmpty(hero.DeathSound1) || hero.DeathSound1 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadSoundName_Standard = string.Empty;
            }
            else
            {
                config.mCharacterDeadSoundName_Standard = hero.DeathSound1;
            }
            if (string.IsNullOrEmpty(hero.DeathEffect2) || hero.DeathEffect2 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadEffectName_HeavyHit = string.Empty;
            }
            else
            {
                config.mCharacterDeadEffectName_HeavyHit = hero.DeathEffect2;
            }
            config.mCharacterDeadEffectTimeLenght_HeavyHit = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
            if (string.IsNullOrEmpty(hero.DeathSound2) || hero.DeathSound2 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadSoundName_HeavyHit = string.Empty;
            }
            else
            {
                config.mCharacterDeadSoundName_HeavyHit = hero.DeathSound2;
            }

            config.IsPlayer = false;
            config.HitEffectScale = hero.EffectScale / 100.0f;
            // Clamps only from below: scales under MinHitEffectScaleLimit are raised to it, and
            // larger ones are kept.
            config.HitEffectScale = Mathf.Clamp(config.HitEffectScale, CharacterConfigDefine.MinHitEffectScaleLimit, config.HitEffectScale);
            config.mAntiHeavyHitDownEvent = false;
            config.mAntiPush = false;
            // Heroes get the movable, damageable, attackable enemy category, so the CATA_UNKOWN
            // test further down always passes for them.
            config.mCharacterCategory = CharacterConfigDefine.CharacterCategory.CATE_MOVABLE_DAMAGEDABLE_ATTACKABLE_ENEMY_NPC;
            config.mCharacterTableType = CharacterConfigDefine.CharacterTableType.TABLE_HERO;

            //主动技能
            skillIDs.Clear();
            // Only the first four active skill nodes are read; positive, valid IDs not yet seen
            // are kept in table order.
            for (int i = 0; i < 4; i++)
            {
                int spellID = hero.ActiveSkillNodeList[i].SpellNode.Value;
                if (spellID > 0 && SkillControllerContextManager.Instance.Valid(spellID) && !skillIDs.Contains(spellID))
                {
                    skillIDs.Add(spellID);
                }
            }

            // Heroes allocate MAX_SECTION + 1 sections but fill only section 0; the others stay
            // null.
            config.BindSkills = new int[MonsterAction.MAX_SECTION + 1][][];
            linkSkillGroups.Clear();
            if (skillIDs.Count > 0)
            {
                // Each kept skill is expanded to its link chain. Skills already placed in an
                // earlier chain are then removed from later chains, and chains left empty are
                // dropped. With skills A and B, where A links to B and B to C, the chains [A,B,C]
                // and [B,C] become the single group [A,B,C].
                Dictionary<int, int> usedSkills = new Dictionary<int, int>();
                List<List<int>> uniqueGroups = new List<List<int>>();
                foreach (int skillID in skillIDs)
                {
                    linkSkillGroups.Add(GetLinkSkills(skillID, (uint)hero.ID));
                }
                for (int groupIndex = 0; groupIndex < linkSkillGroups.Count; groupIndex++)
                {
                    List<int> uniqueSkills = new List<int>();
                    for (int skillIndex = 0; skillIndex < linkSkillGroups[groupIndex].Count; skillIndex++)
                    {
                        int linkSkillID = linkSkillGroups[groupIndex][skillIndex];
                        if (!usedSkills.ContainsKey(linkSkillID))
                        {
                            uniqueSkills.Add(linkSkillID);
                            usedSkills.Add(linkSkillID, linkSkillID);
                        }
                    }
                    if (uniqueSkills.Count > 0)
                    {
                        uniqueGroups.Add(uniqueSkills);
                    }
                }
                linkSkillGroups = uniqueGroups;
                config.BindSkills[0] = new int[linkSkillGroups.Count][];
                for (int groupIndex = 0; groupIndex < linkSkillGroups.Count; groupIndex++)
                {
                    config.BindSkills[0][groupIndex] = linkSkillGroups[groupIndex].ToArray();
                }
            }

            config.BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
            // The roll skill becomes the sprint skill only when it is positive and valid.
            if (hero.RollSkill.Value > 0 && SkillControllerContextManager.Instance.Valid(hero.RollSkill.Value))
            {
                config.SprintSkill = hero.RollSkill.Value;
            }
            else
            {
                config.SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
            }
            config.CameraDistance = CharacterConfigDefine.DefaultCharacterRadius;
            config.HitedEffectName = string.Empty;
            config.HitedEffectTiemLenght = 0.0f;
            config.HitDownIdleTimeLenght = CharacterConfigDefine.DefaultHitDownIdleTimeLenght;

            if (config.mCharacterCategory != CharacterConfigDefine.CharacterCategory.CATA_UNKOWN)
            {
                config.AIConfig = new AIConfigDataDefine();
                config.AIConfig.AI = CharacterConfigDefine.GetAIType(config.ChararcterType);
                config.AIConfig.Skip_SpecialEvent = AIConfigDataDefine.Skip_SpecialEvent_Default;
                config.AIConfig.Skip_FriendBlock1 = AIConfigDataDefine.Skip_FriendBlock1_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock1 = AIConfigDataDefine.SkillTypeFilter_FriendBlock1_Default;
                config.AIConfig.Skip_FriendBlock2 = AIConfigDataDefine.Skip_FriendBlock2_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock2 = AIConfigDataDefine.SkillTypeFilter_FriendBlock2_Default;
                config.AIConfig.Skip_FriendBlock3 = AIConfigDataDefine.Skip_FriendBlock3_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock3 = AIConfigDataDefine.SkillTypeFilter_FriendBlock3_Default;
                config.AIConfig.Skip_FriendBlock4 = AIConfigDataDefine.Skip_FriendBlock4_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock4 = AIConfigDataDefine.SkillTypeFilter_FriendBlock4_Default;
                config.AIConfig.Skip_FriendBlock5 = AIConfigDataDefine.Skip_FriendBlock5_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock5 = AIConfigDataDefine.SkillTypeFilter_FriendBlock5_Default;

                // View range in hundredths, raised to at least radius + 1, then increased by 1 and
                // truncated. HeroView 500 with radius 2 gives 5, stays 5 after the clamp to 3, and
                // ends as 6.
                config.AIConfig.ManualField = hero.HeroView / 100.0f;
                config.AIConfig.ManualField = Mathf.Clamp(config.AIConfig.ManualField, config.mCharacterRadius + 1.0f, config.AIConfig.ManualField);
                config.AIConfig.ManualField = (int)(config.AIConfig.ManualField + 1.0f);

                config.AIConfig.AIDisposition_EnableHitAndRun = hero.HitAndRun != 0;
                config.AIConfig.AIDisposition_SafeMoveType = hero.HitAndRun;
                // A positive safe range is measured from the character's edge by adding the
                // radius: SafeRange 300 with radius 2 gives 5. Zero or negative values become 0.
                config.AIConfig.AIDisposition_SafeRang = hero.SafeRange / 100.0f;
                if (config.AIConfig.AIDisposition_SafeRang > 0.0f)
                {
                    config.AIConfig.AIDisposition_SafeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_SafeRang;
                }
                else
                {
                    config.AIConfig.AIDisposition_SafeRang = 0.0f;
                }
                // The disposition block is skipped only when there is neither hit-and-run nor a
                // safe range.
                config.AIConfig.Skip_AIDisposition = !(config.AIConfig.AIDisposition_EnableHitAndRun || config.AIConfig.AIDisposition_SafeRang > 0.0f);

                // Dodge follows the same edge rule, and dodging is turned on only for a positive
                // range.
                config.AIConfig.AIDisposition_DodgeRang = hero.DodgeRang / 100.0f;
                if (config.AIConfig.AIDisposition_DodgeRang > 0.0f)
                {
                    config.AIConfig.AIDisposition_EnableDodge = true;
                    config.AIConfig.AIDisposition_DodgeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_DodgeRang;
                }
                else
                {
                    config.AIConfig.AIDisposition_EnableDodge = false;
                    config.AIConfig.AIDisposition_DodgeRang = 0.0f;
                }

                config.AIConfig.Skip_EnemyBlock1 = AIConfigDataDefine.Skip_EnemyBlock1_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock1 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock1_Default;
                config.AIConfig.Skip_EnemyBlock2 = AIConfigDataDefine.Skip_EnemyBlock2_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock2 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock2_Default;
                config.AIConfig.Skip_EnemyBlock3 = AIConfigDataDefine.Skip_EnemyBlock3_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock3 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock3_Default;
                config.AIConfig.Skip_EnemyBlock4 = AIConfigDataDefine.Skip_EnemyBlock4_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock4 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock4_Default;
                config.AIConfig.Skip_EnemyBlock5 = AIConfigDataDefine.Skip_EnemyBlock5_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock5 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock5_Default;

                AddCharacterConfigDataToDict(config);
            }
        }

        //怪物表
        List<MonsterBasic> monsters = ViSealedDB<MonsterBasic>.Datas;
        if (monsters.Count == 0)
        {
            return;
        }
        foreach (MonsterBasic monster in monsters)
        {
            if (monster.ID <= 0)
            {
                continue;
            }
            if (monster.PrefabName == string.Empty)
            {
                continue;
            }

            config = new CharacterConfigDefine((uint)monster.ID, monster.PrefabName);
            // Same hundredths conversion and truncation as heroes, but without the lower clamp of
            // 1.
            config.mCharacterRadius = monster.Radius / 100.0f;
            config.mCharacterRadius = (int)(config.mCharacterRadius + SectionCell.SECTIONCELLLENGTHHALF);
            config.mStrName = monster.Name;
            config.m_fRadius = monster.ColRadius / 100.0f;
            // Monster types that translate to the enum's default value are skipped entirely.
            config.ChararcterType = CharacterConfigDefine.MonsterTypeTran(monster.MonsterType);
            if (config.ChararcterType == default(CharacterConfigDefine.MonsterType))
            {
                continue;
            }
            // MoveType 0 sets the run flag; any other value leaves it false.
            config.m_bIsRun = monster.MoveType == 0;
            config.mCharacterBaseMoveSpeed = monster.MoveSpeed / 100.0f;
            if (config.mCharacterBaseMoveSpeed <= 0.0f)
            {
                config.mCharacterBaseMoveSpeed = CharacterConfigDefine.DefaultMoveSpeed;
            }

            if (string.IsNullOrEmpty(monster.DeathEffect1) || monster.DeathEffect1 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadEffectName_Standard = string.Empty;
            }
            else
            {
                config.mCharacterDeadEffectName_Standard = monster.DeathEffect1;
            }
            config.mCharacterDeadEffectTimeLenght_Standard = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
            if (string.IsNullOrEmpty(monster.DeathSound1) || monster.DeathSound1 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadSoundName_Standard = string.Empty;
            }
            else
            {
                config.mCharacterDeadSoundName_Standard = monster.DeathSound1;
            }
            if (string.IsNullOrEmpty(monster.DeathEffect2) || monster.DeathEffect2 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadEffectName_HeavyHit = string.Empty;
            }
            else
            {
                config.mCharacterDeadEffectName_HeavyHit = monster.DeathEffect2;
            }
            config.mCharacterDeadEffectTimeLenght_HeavyHit = CharacterConfigDefine.DeadEffectDefaultTimeLenght;
            if (string.IsNullOrEmpty(monster.DeathSound2) || monster.DeathSound2 == CharacterConfigDefine.EmptyDeadResName)
            {
                config.mCharacterDeadSoundName_HeavyHit = string.Empty;
            }
            else
            {
                config.mCharacterDeadSoundName_HeavyHit = monster.DeathSound2;
            }

            // Any non-zero KnockBack makes the monster resist both heavy-hit knock-down and push.
            config.mAntiHeavyHitDownEvent = monster.KnockBack != 0;
            config.mAntiPush = monster.KnockBack != 0;
            config.IsPlayer = false;
            config.HitEffectScale = monster.EffectScale / 100.0f;
            config.HitEffectScale = Mathf.Clamp(config.HitEffectScale, CharacterConfigDefine.MinHitEffectScaleLimit, config.HitEffectScale);
            // The category comes from the translated type; rows whose type has no category are
            // skipped.
            config.mCharacterCategory = CharacterConfigDefine.CharacterCategoryTran(config.ChararcterType);
            if (config.mCharacterCategory == CharacterConfigDefine.CharacterCategory.CATA_UNKOWN)
            {
                continue;
            }
            config.mCharacterTableType = CharacterConfigDefine.CharacterTableType.TABLE_MONSTER;

            // The scratch lists are shared across rows and reset here for each monster.
            sectionSkillGroups.Clear();
            skillIDs.Clear();
            linkSkillGroups.Clear();
            // Every SkillList slot up to SKILLID_MAX is read with the same keep rule as hero
            // skills.
            for (int i = 0; i < MonsterBasic.SKILLID_MAX; i++)
            {
                int skillID = (int)monster.SkillList[i].SkillID;
                if (skillID > 0 && SkillControllerContextManager.Instance.Valid(skillID) && !skillIDs.Contains(skillID))
                {
                    skillIDs.Add(skillID);
                }
            }

            if (skillIDs.Count > 0)
            {
                List<List<int>> groups = new List<List<int>>();
                foreach (int skillID in skillIDs)
                {
                    groups.Add(GetLinkSkills(skillID, (uint)monster.ID));
                }
                // A monster produces exactly one section: its chain groups, or null when no skill
                // survived.
                sectionSkillGroups.Add(groups);
            }
            else
            {
                sectionSkillGroups.Add(null);
            }

            //去除重复的技能
            if (sectionSkillGroups.Count > 0)
            {
                // Duplicates are removed per section, each with its own used-skill set, so the
                // first chain that contains a skill keeps it; sections left empty become null.
                List<List<List<int>>> uniqueSections = new List<List<List<int>>>();
                for (int sectionIndex = 0; sectionIndex < sectionSkillGroups.Count; sectionIndex++)
                {
                    List<List<int>> section = sectionSkillGroups[sectionIndex];
                    if (section == null || section.Count == 0)
                    {
                        uniqueSections.Add(null);
                        continue;
                    }
                    Dictionary<int, int> usedSkills = new Dictionary<int, int>();
                    List<List<int>> uniqueGroups = new List<List<int>>();
                    for (int groupIndex = 0; groupIndex < section.Count; groupIndex++)
                    {
                        List<int> uniqueSkills = new List<int>();
                        for (int skillIndex = 0; skillIndex < section[groupIndex].Count; skillIndex++)
                        {
                            int linkSkillID = section[groupIndex][skillIndex];
                            if (!usedSkills.ContainsKey(linkSkillID))
                            {
                                uniqueSkills.Add(linkSkillID);
                                usedSkills.Add(linkSkillID, linkSkillID);
                            }
                        }
                        if (uniqueSkills.Count > 0)
                        {
                            uniqueGroups.Add(uniqueSkills);
                        }
                    }
                    if (uniqueGroups.Count > 0)
                    {
                        uniqueSections.Add(uniqueGroups);
                    }
                    else
                    {
                        uniqueSections.Add(null);
                    }
                }
                sectionSkillGroups = uniqueSections;
            }

            if (sectionSkillGroups.Count > 0)
            {
                // BindSkills gets one entry per section; null sections and empty groups leave
                // their slots null.
                config.BindSkills = new int[sectionSkillGroups.Count][][];
                for (int sectionIndex = 0; sectionIndex < sectionSkillGroups.Count; sectionIndex++)
                {
                    List<List<int>> section = sectionSkillGroups[sectionIndex];
                    if (section != null && section.Count > 0)
                    {
                        config.BindSkills[sectionIndex] = new int[section.Count][];
                        for (int groupIndex = 0; groupIndex < section.Count; groupIndex++)
                        {
                            List<int> group = section[groupIndex];
                            if (group != null && group.Count > 0)
                            {
                                config.BindSkills[sectionIndex][groupIndex] = group.ToArray();
                            }
                        }
                    }
                }
            }

            int bornSkill = (int)monster.BornSkill;
            if (bornSkill > 0 && SkillControllerContextManager.Instance.Valid(bornSkill))
            {
                config.BornSkill = bornSkill;
            }
            else
            {
                config.BornSkill = SkillControllerContextManager.ErrorSkillTemplateID;
            }
            config.SprintSkill = SkillControllerContextManager.ErrorSkillTemplateID;
            config.CameraDistance = CharacterConfigDefine.DefaultCharacterRadius;
            config.HitedEffectName = string.Empty;
            // Monsters use a fixed 3.0 hit effect time, where heroes use 0.
            config.HitedEffectTiemLenght = 3.0f;
            config.HitDownIdleTimeLenght = CharacterConfigDefine.DefaultHitDownIdleTimeLenght;

            if (config.mCharacterCategory != CharacterConfigDefine.CharacterCategory.CATA_UNKOWN)
            {
                config.AIConfig = new AIConfigDataDefine();
                // Monsters use AIConfigDataDefine.AI_Default and, below, ManualFieldDefault,
                // instead of values from the table.
                config.AIConfig.AI = AIConfigDataDefine.AI_Default;
                config.AIConfig.Skip_SpecialEvent = AIConfigDataDefine.Skip_SpecialEvent_Default;
                config.AIConfig.Skip_FriendBlock1 = AIConfigDataDefine.Skip_FriendBlock1_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock1 = AIConfigDataDefine.SkillTypeFilter_FriendBlock1_Default;
                config.AIConfig.Skip_FriendBlock2 = AIConfigDataDefine.Skip_FriendBlock2_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock2 = AIConfigDataDefine.SkillTypeFilter_FriendBlock2_Default;
                config.AIConfig.Skip_FriendBlock3 = AIConfigDataDefine.Skip_FriendBlock3_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock3 = AIConfigDataDefine.SkillTypeFilter_FriendBlock3_Default;
                config.AIConfig.Skip_FriendBlock4 = AIConfigDataDefine.Skip_FriendBlock4_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock4 = AIConfigDataDefine.SkillTypeFilter_FriendBlock4_Default;
                config.AIConfig.Skip_FriendBlock5 = AIConfigDataDefine.Skip_FriendBlock5_Default;
                config.AIConfig.SkillTypeFilter_FriendBlock5 = AIConfigDataDefine.SkillTypeFilter_FriendBlock5_Default;

                config.AIConfig.ManualField = AIConfigDataDefine.ManualFieldDefault;

                config.AIConfig.AIDisposition_EnableHitAndRun = monster.HiAndRun != 0;
                config.AIConfig.AIDisposition_SafeMoveType = monster.HiAndRun;
                // A positive safe range gets the radius added. Unlike in the hero branch, zero or
                // negative values are kept unchanged, and they then fail the greater-than-zero
                // test below.
                config.AIConfig.AIDisposition_SafeRang = monster.SafeRand / 100.0f;
                if (config.AIConfig.AIDisposition_SafeRang > 0.0f)
                {
                    config.AIConfig.AIDisposition_SafeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_SafeRang;
                }
                config.AIConfig.Skip_AIDisposition = !(config.AIConfig.AIDisposition_EnableHitAndRun || config.AIConfig.AIDisposition_SafeRang > 0.0f);

                config.AIConfig.AIDisposition_DodgeRang = monster.DodgeRang / 100.0f;
                if (config.AIConfig.AIDisposition_DodgeRang > 0.0f)
                {
                    config.AIConfig.AIDisposition_EnableDodge = true;
                    config.AIConfig.AIDisposition_DodgeRang = config.mCharacterRadius + config.AIConfig.AIDisposition_DodgeRang;
                }
                else
                {
                    config.AIConfig.AIDisposition_EnableDodge = false;
                    config.AIConfig.AIDisposition_DodgeRang = 0.0f;
                }

                config.AIConfig.Skip_EnemyBlock1 = AIConfigDataDefine.Skip_EnemyBlock1_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock1 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock1_Default;
                config.AIConfig.Skip_EnemyBlock2 = AIConfigDataDefine.Skip_EnemyBlock2_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock2 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock2_Default;
                config.AIConfig.Skip_EnemyBlock3 = AIConfigDataDefine.Skip_EnemyBlock3_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock3 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock3_Default;
                config.AIConfig.Skip_EnemyBlock4 = AIConfigDataDefine.Skip_EnemyBlock4_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock4 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock4_Default;
                config.AIConfig.Skip_EnemyBlock5 = AIConfigDataDefine.Skip_EnemyBlock5_Default;
                config.AIConfig.SkillTypeFilter_EnemyBlock5 = AIConfigDataDefine.SkillTypeFilter_EnemyBlock5_Default;

                AddCharacterConfigDataToDict(config);
            }
        }

        // Leaves the shared link filter empty after the last GetLinkSkills call.
        if (_linkSkillFilters.Count > 0)
        {
            _linkSkillFilters.Clear();
        }
    }

    /// <summary>
    /// Dictionary.Add throws on a template ID that is already loaded, including a hero and a
    /// monster that share an ID.
    /// </summary>
    private void AddCharacterConfigDataToDict(CharacterConfigDefine _configData)
    {
        if (_configData == null)
        {
            return;
        }
        mCharacterConfigDict.Add(_configData.mCharacterTemplateID, _configData);
    }
    #endregion

    #region Character Config Query
    /// <summary>
    /// Null for unknown templates. The returned object is the shared config, so changes to it
    /// affect every later creation from that template.
    /// </summary>
    public CharacterConfigDefine GetCharacterConfig(uint _characterTemplateID)
    {
        if (mCharacterConfigDict.ContainsKey(_characterTemplateID))
        {
            return mCharacterConfigDict[_characterTemplateID];
        }
        return null;
    }

    /// <summary>
    /// Falls back to ErrorSkillTemplateID for unknown templates.
    /// </summary>
    public int GetBornSkill(uint _characterTemplateID)
    {
        if (mCharacterConfigDict.ContainsKey(_characterTemplateID))
        {
            return mCharacterConfigDict[_characterTemplateID].BornSkill;
        }
        return SkillControllerContextManager.ErrorSkillTemplateID;
    }

    /// <summary>
    /// InitCharacterDict sets CameraDistance to DefaultCharacterRadius for every template, so known
    /// and unknown templates give the same value unless a config is edited later.
    /// </summary>
    public float GetCharacterCameraFactor(uint _characterTemplateID)
    {
        if (mCharacterConfigDict.ContainsKey(_characterTemplateID))
        {
            return mCharacterConfigDict[_characterTemplateID].CameraDistance;
        }
        return CharacterConfigDefine.DefaultCharacterRadius;
    }
    #endregion

    #region Player And Manual
    public cPlayerController Player
    {
        get
        {
            return mPlayerController;
        }
    }

    /// <summary>
    /// Casts a ray straight down from y = 1000 over the given x and z onto the navigation data and
    /// returns the hit point. When nothing is found, the input is returned with its y already
    /// changed to 1000.
    /// </summary>
    public Vector3 GetValidPos(Vector3 V3Pos)
    {
        V3Pos.y = 1000.0f;
        Ray ray = new Ray(V3Pos, new Vector3(0.0f, -1.0f, 0.0f));
        Vector3 navPos = NavigationCommon.GetValidNavPosition(ray);
        if (navPos != SectionCell.ERRORPOSITIONVEC3)
        {
            return navPos;
        }
        return V3Pos;
    }

    public iCharacterControllerBaseInterface Manual
    {
        get
        {
            return mManualController;
        }
        // Assigning a different non-null character clears the Manual flag on the old one, sets it
        // on the new one and copies the current auto-play flag. Assigning the same character again
        // changes nothing, so the auto flag is not refreshed. Null clears the flag on the current
        // one.
        set
        {
            if (value != null)
            {
                if (mManualController != value)
                {
                    if (mManualController != null)
                    {
                        mManualController.Manual = false;
                    }
                    mManualController = value;
                    mManualController.Manual = true;
                    mManualController.Auto = ManualAutoPlayModuleManager.mAutoPlayFlag;
                }
            }
            else
            {
                if (mManualController != null)
                {
                    mManualController.Manual = false;
                }
                mManualController = null;
            }
        }
    }

    public CharacterTrggerBase ManualCharacterTriggerBase
    {
        get
        {
            // Null when no character is being controlled.
            if (Manual == null)
            {
                return null;
            }
            return Manual.CharTriggerBase;
        }
    }

    /// <summary>
    /// Sends the main player toward the NPC of a trigger object. The trigger position is stored in
    /// hundredths, so (1250, 0, -300) becomes (12.5, 0, -3). The end point is pulled back 2.5 units
    /// along the final path direction so the player stops short of the NPC; an empty path leaves
    /// the end point unchanged.
    /// </summary>
    public void MainPlayerMoveToNPC(uint monsterObjectID)
    {
        TriggerObjectStruct triggerObject = ViSealedDB<TriggerObjectStruct>.GetData((int)monsterObjectID);
        if (triggerObject == null)
        {
            return;
        }
        iCharacterControllerBaseInterface npc = Instance.GetNpc((uint)triggerObject.ID);
        if (npc == null || Manual == null)
        {
            return;
        }
        List<Vector3> path = new List<Vector3>();
        Vector3 startPos = Manual.RootPosition;
        Vector3 targetPos = new Vector3(triggerObject.Pos.X * 0.01f, triggerObject.Pos.Y * 0.01f, triggerObject.Pos.Z * 0.01f);
        NavigationCommon.CalcPath(startPos, targetPos, ref path);
        //停在NPC前方一段距离
        if (path.Count == 1)
        {
            Vector3 dir = (targetPos - startPos).normalized;
            targetPos += -dir * 2.5f;
        }
        else if (path.Count > 1)
        {
            // If the last two path points are (0,0,0) and (10,0,0), the direction is (1,0,0) and
            // the target moves 2.5 units back along x.
            Vector3 dir = (path[path.Count - 1] - path[path.Count - 2]).normalized;
            targetPos += -dir * 2.5f;
        }
        RemoteSlavePlayerManager.BeingMainPlayerNav(targetPos, npc);
    }

    /// <summary>
    /// Same lookups as MainPlayerMoveToNPC, but navigates to the given tarPos with no offset.
    /// </summary>
    public void MainPlayMoveToWordBoss(uint monsterObjectID, Vector3 tarPos)
    {
        TriggerObjectStruct triggerObject = ViSealedDB<TriggerObjectStruct>.GetData((int)monsterObjectID);
        if (triggerObject == null)
        {
            return;
        }
        iCharacterControllerBaseInterface npc = Instance.GetNpc((uint)triggerObject.ID);
        if (npc == null || Manual == null)
        {
            return;
        }
        RemoteSlavePlayerManager.BeingMainPlayerNav(tarPos, npc);
    }

    /// <summary>
    /// A moving manual character is stopped by a move command to a point 0.5 units ahead of it; the
    /// auto-pathing effect in the JiangHu lobby window is hidden either way.
    /// </summary>
    public void StopMainPlayerMove()
    {
        if (Manual != null && Manual.Root != null)
        {
            if (Manual.IsMove)
            {
                cInputCommandDist.Instance.MoveToCommand(Manual, Manual.RootPosition + Manual.Root.transform.forward * 0.5f, false);
            }
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.ShowZiDongXunLuEffect(false);
        }
    }

    /// <summary>
    /// The battle entity is notified before the ID check, so it is told to enter even when the ID
    /// is 0 or no controller exists.
    /// </summary>
    public void EnterBattlefield(ulong _friendID, Vector3 _position, float eulerAngleY = 0.0f, int BattleSkill = 0, bool isManual = false)
    {
        GameBattleEntity entity = GameEntityManager.Get(_friendID);
        if (entity != null)
        {
            entity.EnterBattle();
        }
        if (_friendID == ErrorUniqueCharacterID)
        {
            return;
        }
        iCharacterControllerBaseInterface target = GetCharacterInAllGroup(_friendID);
        if (target == null)
        {
            return;
        }
        target.EnterBattlefield(_position, eulerAngleY, BattleSkill, isManual);
    }

    /// <summary>
    /// Mirror of EnterBattlefield, with the same order: the entity exits before the ID and
    /// controller checks.
    /// </summary>
    public void ExitBattlefield(ulong _friendID)
    {
        GameBattleEntity entity = GameEntityManager.Get(_friendID);
        if (entity != null)
        {
            entity.ExitBattle();
        }
        if (_friendID == ErrorUniqueCharacterID)
        {
            return;
        }
        iCharacterControllerBaseInterface target = GetCharacterInAllGroup(_friendID);
        if (target == null)
        {
            return;
        }
        target.ExitBattlefield();
    }

    /// <summary>
    /// Makes the found character the controlled one, then refreshes battle progress and the HUD;
    /// nothing happens if it already is the controlled one.
    /// </summary>
    public void SwitchManualToFriend(ulong _friendID)
    {
        if (_friendID == ErrorUniqueCharacterID)
        {
            return;
        }
        iCharacterControllerBaseInterface target = GetCharacterInAllGroup(_friendID);
        if (target == null)
        {
            return;
        }
        if (Manual != target)
        {
            Manual = target;
            SpaceBattleProgress progress = GameWorld.Instance.Scene.GetBattleProgress();
            if (progress != null)
            {
                progress.ReInformation();
            }
            if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
            {
                AllWndInstance.Instance.BattleWndInstance.HudComp.SetControlledID(target.ID, target.TemplateID);
            }
        }
    }

    /// <summary>
    /// Looks the character up in all groups; unknown IDs are ignored, here and in HideIndicator.
    /// </summary>
    public void ShowIndicator(ulong _id, Color _maskColor)
    {
        iCharacterControllerBaseInterface target = Instance.GetCharacterInAllGroup(_id);
        if (target != null)
        {
            target.ShowIndicator(_maskColor);
        }
    }

    public void HideIndicator(ulong _id)
    {
        iCharacterControllerBaseInterface target = Instance.GetCharacterInAllGroup(_id);
        if (target != null)
        {
            target.HideIndicator();
        }
    }

    /// <summary>
    /// Refreshes the HUD only when SwitchManual reports that control actually moved.
    /// </summary>
    public void SwitchManualToLocalPlayer()
    {
        bool switched = SwitchManual();
        if (switched && AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.SetControlledID(Manual.ID, Manual.TemplateID);
        }
    }

    /// <summary>
    /// Returns control to the player. mManualController is cleared directly first, so the setter
    /// finds no previous character and leaves the departing friend's Manual flag untouched.
    /// </summary>
    public void ManualFriendIsDestory(iCharacterControllerBaseInterface _friend)
    {
        if (Manual == Player)
        {
            return;
        }
        mManualController = null;
        Manual = Player;
    }

    public static cCharacterManager Instance
    {
        // Lazy singleton: the object is created and registered for memory events once, on first
        // access.
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cCharacterManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }
    #endregion

    #region Template Query
    public static Dictionary<uint, CharacterConfigDefine> ConfigDict
    {
        get
        {
            return mCharacterConfigDict;
        }
    }

    /// <summary>
    /// True only for loaded templates whose type is MonsterType_Normal; false when the dictionary
    /// is missing or empty.
    /// </summary>
    public static bool IsNormalEnemy(uint _templateID)
    {
        if (mCharacterConfigDict == null)
        {
            return false;
        }
        if (mCharacterConfigDict.Count == 0)
        {
            return false;
        }
        if (mCharacterConfigDict.ContainsKey(_templateID))
        {
            return mCharacterConfigDict[_templateID].ChararcterType == CharacterConfigDefine.MonsterType.MonsterType_Normal;
        }
        return false;
    }

    /// <summary>
    /// Valid and ValidTemplate share one rule: 0 is rejected, and any other ID must be loaded.
    /// </summary>
    public bool Valid(uint _templateID)
    {
        if (_templateID == ErrorCharacterTemplateID)
        {
            return false;
        }
        return mCharacterConfigDict.ContainsKey(_templateID);
    }

    public bool ValidTemplate(uint _templateID)
    {
        if (_templateID == ErrorCharacterTemplateID)
        {
            return false;
        }
        return mCharacterConfigDict.ContainsKey(_templateID);
    }

    public bool ValidMonsterAction(int _actionID)
    {
        return mMonsterActionDict.ContainsKey(_actionID);
    }

    public MonsterAction GetMonsterAction(int _actionID)
    {
        if (mMonsterActionDict.ContainsKey(_actionID))
        {
            return mMonsterActionDict[_actionID];
        }
        return null;
    }

    /// <summary>
    /// Loads monster actions by ID; the first row with a given ID wins, and later duplicates are
    /// ignored.
    /// </summary>
    public void InitMonsterActionDict()
    {
        List<MonsterAction> actions = ViSealedDB<MonsterAction>.Datas;
        if (actions.Count == 0)
        {
            return;
        }
        foreach (MonsterAction action in actions)
        {
            if (!mMonsterActionDict.ContainsKey(action.ID))
            {
                mMonsterActionDict.Add(action.ID, action);
            }
        }
    }
    #endregion

    #region Character Controller LookBack
    /// <summary>
    /// Maps a character's main controller object back to the character. Characters without that
    /// object are skipped, and Add throws if the object is already mapped.
    /// </summary>
    public void AddInLookBackDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (_character.MainControllerObject == null)
        {
            return;
        }
        mLookBackCharacterAndControllerDict.Add(_character.MainControllerObject, _character);
    }

    /// <summary>
    /// Clears the one-entry object cache when it refers to this character, so
    /// GetCharacterFromMainController cannot return a removed controller.
    /// </summary>
    public void DelFromLookBackDict(iCharacterControllerBaseInterface _character)
    {
        if (_character == null)
        {
            return;
        }
        if (_character.MainControllerObject == null)
        {
            return;
        }
        if (mLastCachedController_mLookBackCharacterAndControllerDict == _character)
        {
            mLastCachedObject = null;
            mLastCachedController_mLookBackCharacterAndControllerDict = null;
        }
        if (mLookBackCharacterAndControllerDict.ContainsKey(_character.MainControllerObject))
        {
            mLookBackCharacterAndControllerDict.Remove(_character.MainControllerObject);
        }
    }

    /// <summary>
    /// Checks the last-hit cache first, then the dictionary; null and unknown objects give null.
    /// </summary>
    public iCharacterControllerBaseInterface GetCharacterFromMainController(GameObject _obj)
    {
        if (_obj == null)
        {
            return null;
        }
        if (mLastCachedObject == _obj)
        {
            return mLastCachedController_mLookBackCharacterAndControllerDict;
        }
        if (mLookBackCharacterAndControllerDict.ContainsKey(_obj))
        {
            iCharacterControllerBaseInterface ret = mLookBackCharacterAndControllerDict[_obj];
            mLastCachedObject = _obj;
            mLastCachedController_mLookBackCharacterAndControllerDict = ret;
            return ret;
        }
        return null;
    }
    #endregion

    #region Character Animation
    /// <summary>
    /// For each character's animation lengths, creates one unit per clip that plays once, returns
    /// to idle and starts at MecanimaState_ActionStartTime. The clip length is used as both the
    /// source and the remaining length.
    /// </summary>
    public void InitActionSequenceUnitDict()
    {
        foreach (var characterAnims in CharacterAnimationLenghtDict)
        {
            Dictionary<string, ActionSequenceUnit> unitDict = new Dictionary<string, ActionSequenceUnit>();
            CharacterActionSequenceUnitDict.Add(characterAnims.Key, unitDict);
            foreach (var anim in characterAnims.Value)
            {
                ActionSequenceUnit unit = new ActionSequenceUnit();
                unit.ActionName = anim.Key;
                unit.AdditionParameter = float.MinValue;
                unit.OnceMode = true;
                unit.StopToIdleMode = true;
                unit.AnimationStartTime = MecanimaControlParameter.MecanimaState_ActionStartTime;
                unit.AnimationSourceLenght = anim.Value;
                unit.AnimationLenghtRemaind = anim.Value;
                unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(anim.Key);
                unitDict.Add(anim.Key, unit);
            }
        }
    }

    /// <summary>
    /// Loads the animation config prefab, copies each clip length into CharacterAnimationLenghtDict
    /// under the character name, then destroys the loaded object. Descriptions without clips are
    /// skipped, and a repeated clip name overwrites the earlier length. A missing prefab returns
    /// with no change.
    /// </summary>
    public static void InitAnimationLenghtDict()
    {
        GameObject configObject = ResourceModule.LoadGameObject(AnimationConfigDataPrefab, ResType.T_ConfigData);
        if (configObject == null)
        {
            return;
        }
        AnimationDescDataSerialization serialization = configObject.GetComponent<AnimationDescDataSerialization>();
        if (serialization == null || serialization.CharacterAnimationClipDataDesc == null || serialization.CharacterAnimationClipDataDesc.Length == 0)
        {
            GameObject.DestroyImmediate(configObject);
            return;
        }
        foreach (CharacterAnimationClipDesc clipDesc in serialization.CharacterAnimationClipDataDesc)
        {
            if (clipDesc == null || clipDesc.ClipAttribute == null || clipDesc.ClipAttribute.Length == 0)
            {
                continue;
            }
            if (!CharacterAnimationLenghtDict.ContainsKey(clipDesc.Name))
            {
                CharacterAnimationLenghtDict.Add(clipDesc.Name, new Dictionary<string, float>());
            }
            Dictionary<string, float> lenghtDict = CharacterAnimationLenghtDict[clipDesc.Name];
            foreach (CharacterAnimationClipAttribute clipAttribute in clipDesc.ClipAttribute)
            {
                if (lenghtDict.ContainsKey(clipAttribute.Name))
                {
                    lenghtDict[clipAttribute.Name] = clipAttribute.Lenght;
                }
                else
                {
                    lenghtDict.Add(clipAttribute.Name, clipAttribute.Lenght);
                }
            }
        }
        GameObject.DestroyImmediate(configObject);
    }

    /// <summary>
    /// Builds the hit and death table for each character from MecanimaState_Name entries 2, 3, 0
    /// and 1, for Hit_1, Hit_2, StandardDead and HeavyHitDead. The hit units return to idle and the
    /// death units do not. Missing clips get ErrorCharacterAnimationLenght (float.MinValue) as
    /// their length instead of the default.
    /// </summary>
    public void InitHitActionSequenceTable()
    {
        ActionSequenceUnit unit = null;
        foreach (var characterAnims in CharacterAnimationLenghtDict)
        {
            string characterName = characterAnims.Key;
            HitActionSequenceDesc desc = new HitActionSequenceDesc();

            string actionName = MecanimaControlParameter.MecanimaState_Name[2];
            unit = new ActionSequenceUnit();
            unit.ActionName = actionName;
            unit.AdditionParameter = float.MinValue;
            unit.OnceMode = true;
            unit.StopToIdleMode = true;
            unit.AnimationStartTime = MecanimaControlParameter.MecanimaState_ActionStartTime;
            unit.AnimationSourceLenght = GetAnimationLenghtWithError(characterName, actionName);
            unit.AnimationLenghtRemaind = unit.AnimationSourceLenght;
            unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(actionName);
            desc.Hit_1 = unit;

            actionName = MecanimaControlParameter.MecanimaState_Name[3];
            unit = new ActionSequenceUnit();
            unit.ActionName = actionName;
            unit.AdditionParameter = float.MinValue;
            unit.OnceMode = true;
            unit.StopToIdleMode = true;
            unit.AnimationStartTime = MecanimaControlParameter.MecanimaState_ActionStartTime;
            unit.AnimationSourceLenght = GetAnimationLenghtWithError(characterName, actionName);
            unit.AnimationLenghtRemaind = unit.AnimationSourceLenght;
            unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(actionName);
            desc.Hit_2 = unit;

            actionName = MecanimaControlParameter.MecanimaState_Name[0];
            unit = new ActionSequenceUnit();
            unit.ActionName = actionName;
            unit.AdditionParameter = float.MinValue;
            unit.OnceMode = true;
            unit.StopToIdleMode = false;
            unit.AnimationStartTime = MecanimaControlParameter.MecanimaState_ActionStartTime;
            unit.AnimationSourceLenght = GetAnimationLenghtWithError(characterName, actionName);
            unit.AnimationLenghtRemaind = unit.AnimationSourceLenght;
            unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(actionName);
            desc.StandardDead = unit;

            actionName = MecanimaControlParameter.MecanimaState_Name[1];
            unit = new ActionSequenceUnit();
            unit.ActionName = actionName;
            unit.AdditionParameter = float.MinValue;
            unit.OnceMode = true;
            unit.StopToIdleMode = false;
            unit.AnimationStartTime = MecanimaControlParameter.MecanimaState_ActionStartTime;
            unit.AnimationSourceLenght = GetAnimationLenghtWithError(characterName, actionName);
            unit.AnimationLenghtRemaind = unit.AnimationSourceLenght;
            unit.FullActionName = MecanimaControlParameter.GetFullMecanimaStateName(actionName);
            desc.HeavyHitDead = unit;

            CharacterHitActionSequenceUnitDict.Add(characterName, desc);
        }
    }

    public Dictionary<string, ActionSequenceUnit> GetActionSequenceUnitDict(string _name)
    {
        if (CharacterActionSequenceUnitDict.ContainsKey(_name))
        {
            return CharacterActionSequenceUnitDict[_name];
        }
        return null;
    }

    public Dictionary<string, float> GetAnimationLenghtDict(string _name)
    {
        if (CharacterAnimationLenghtDict.ContainsKey(_name))
        {
            return CharacterAnimationLenghtDict[_name];
        }
        return null;
    }

    public HitActionSequenceDesc GetHitActionSequenceDesc(string _name)
    {
        if (CharacterHitActionSequenceUnitDict.ContainsKey(_name))
        {
            return CharacterHitActionSequenceUnitDict[_name];
        }
        return null;
    }

    /// <summary>
    /// Empty names or a missing clip give DefaultCharacterAnimationLenght;
    /// GetAnimationLenghtWithError returns float.MinValue in the same cases, so callers that need
    /// to detect a miss use that instead.
    /// </summary>
    public static float GetAnimationLenght(string _characterName, string _actionName)
    {
        if (_characterName == string.Empty || _actionName == string.Empty)
        {
            return DefaultCharacterAnimationLenght;
        }
        if (CharacterAnimationLenghtDict.ContainsKey(_characterName))
        {
            Dictionary<string, float> lenghtDict = CharacterAnimationLenghtDict[_characterName];
            if (lenghtDict.ContainsKey(_actionName))
            {
                return lenghtDict[_actionName];
            }
        }
        return DefaultCharacterAnimationLenght;
    }

    public static bool HasAnimation(string _characterName, string _actionName)
    {
        if (_characterName == string.Empty || _actionName == string.Empty)
        {
            return false;
        }
        if (CharacterAnimationLenghtDict.ContainsKey(_characterName))
        {
            return CharacterAnimationLenghtDict[_characterName].ContainsKey(_actionName);
        }
        return false;
    }

    public static float GetAnimationLenghtWithError(string _characterName, string _actionName)
    {
        if (_characterName == string.Empty || _actionName == string.Empty)
        {
            return ErrorCharacterAnimationLenght;
        }
        if (CharacterAnimationLenghtDict.ContainsKey(_characterName))
        {
            Dictionary<string, float> lenghtDict = CharacterAnimationLenghtDict[_characterName];
            if (lenghtDict.ContainsKey(_actionName))
            {
                return lenghtDict[_actionName];
            }
        }
        return ErrorCharacterAnimationLenght;
    }
    #endregion

    #region Character Depend
    /// <summary>
    /// Never returns null: unknown templates get a new empty CharacterResDepDesc on each call.
    /// </summary>
    public static CharacterResDepDesc GetDepend(uint _TemplateID)
    {
        if (CharacterSkillDependDict.ContainsKey(_TemplateID))
        {
            return CharacterSkillDependDict[_TemplateID];
        }
        return new CharacterResDepDesc();
    }

    public static bool HasDepend(uint _TemplateID)
    {
        return CharacterSkillDependDict.ContainsKey(_TemplateID);
    }

    /// <summary>
    /// Each description is merged before being stored by template ID; a repeated template ID makes
    /// Dictionary.Add throw.
    /// </summary>
    public static void InitDependDict()
    {
        if (CharacterResDependDesc.ResDependDesc == null)
        {
            return;
        }
        if (CharacterResDependDesc.ResDependDesc.Length == 0)
        {
            return;
        }
        foreach (CharacterResDepDesc depDesc in CharacterResDependDesc.ResDependDesc)
        {
            depDesc.Merge();
            CharacterSkillDependDict.Add((uint)depDesc.TemplateID, depDesc);
        }
    }
    #endregion

    #region Remote Slave Player
    public static bool DisplayRemoteSlavePlayer
    {
        get
        {
            return mDisplayRemoteSlavePlayerFlag;
        }
        // Acts only on a real change; it then shows or hides every registered remote slave player,
        // skipping null entries.
        set
        {
            if (mDisplayRemoteSlavePlayerFlag == value)
            {
                return;
            }
            mDisplayRemoteSlavePlayerFlag = value;
            if (mAllLocalRemoteSlavePlayerCharacterList.Count == 0)
            {
                return;
            }
            for (int i = 0; i < mAllLocalRemoteSlavePlayerCharacterList.Count; i++)
            {
                if (mAllLocalRemoteSlavePlayerCharacterList[i] == null)
                {
                    continue;
                }
                if (mDisplayRemoteSlavePlayerFlag)
                {
                    mAllLocalRemoteSlavePlayerCharacterList[i].Show();
                }
                else
                {
                    mAllLocalRemoteSlavePlayerCharacterList[i].Hidden();
                }
            }
        }
    }

    /// <summary>
    /// Same single-entry cache pattern as the other group lookups; it is reset by
    /// UnregisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict.
    /// </summary>
    public static RemotePlayerController GetRemoteSlavePlayerCharacter(ulong characterID)
    {
        if (characterID == ErrorUniqueCharacterID)
        {
            return null;
        }
        if (_mLastCachedCharacterID_RemoteSlavePlayerGroup == characterID)
        {
            return _mLastCachedCharacterController_RemoteSlavePlayerGroup;
        }
        if (mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(characterID))
        {
            RemotePlayerController ret = mAllLocalRemoteSlavePlayerCharacterDict[characterID];
            _mLastCachedCharacterID_RemoteSlavePlayerGroup = characterID;
            _mLastCachedCharacterController_RemoteSlavePlayerGroup = ret;
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Duplicate IDs are ignored, so the dictionary and list stay in step.
    /// </summary>
    public void RegisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(RemotePlayerController _character)
    {
        if (_character == null)
        {
            return;
        }
        if (!mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(_character.ID))
        {
            mAllLocalRemoteSlavePlayerCharacterDict.Add(_character.ID, _character);
            mAllLocalRemoteSlavePlayerCharacterList.Add(_character);
        }
    }

    /// <summary>
    /// Also resets the all-group cache when it holds this ID.
    /// </summary>
    public void UnregisterRemoteSlavePlayerInstanceToLocalRemoteSlavePlayerDict(RemotePlayerController _character)
    {
        if (_character == null)
        {
            return;
        }
        if (_mLastCachedCharacterID_AllGroup == _character.ID)
        {
            _mLastCachedCharacterID_AllGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_AllGroup = null;
        }
        if (_mLastCachedCharacterID_RemoteSlavePlayerGroup == _character.ID)
        {
            _mLastCachedCharacterID_RemoteSlavePlayerGroup = ErrorUniqueCharacterID;
            _mLastCachedCharacterController_RemoteSlavePlayerGroup = null;
        }
        if (mAllLocalRemoteSlavePlayerCharacterDict.ContainsKey(_character.ID))
        {
            mAllLocalRemoteSlavePlayerCharacterDict.Remove(_character.ID);
            mAllLocalRemoteSlavePlayerCharacterList.Remove(_character);
        }
    }
    #endregion

    #region Static Data
    #region Private Data Members
    #region Character Life Control
    /// <summary>
    /// Primary registry of active characters. The list mirrors the dictionary for index-based
    /// loops, and AddCharacterToActivedDict and DelCharacterFromAcitvedDict always change both
    /// together.
    /// </summary>
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static List<iCharacterControllerBaseInterface> mAllActivedCharacterList = new List<iCharacterControllerBaseInterface>();

    //所有敌人阵营中的角色
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedEnemyCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static List<iCharacterControllerBaseInterface> mAllActivedEnemyCharacterList = new List<iCharacterControllerBaseInterface>();

    //所有敌人阵营中，定义为被击打的角色(本地角色可以攻击他1)
    private static Dictionary<ulong, iCharacterController_Damaged_Interface> mAllActivedDamagedEnemyCharacterDict = new Dictionary<ulong, iCharacterController_Damaged_Interface>();
    private static List<iCharacterController_Damaged_Interface> mAllActivedDamagedEnemyCharacterList = new List<iCharacterController_Damaged_Interface>();

    //所有友方阵营中的角色
    private static Dictionary<ulong, cFriendController> mAllActivedFriendCharacterDict = new Dictionary<ulong, cFriendController>();
    private static List<cFriendController> mAllActivedFriendCharacterList = new List<cFriendController>();

    //所有中立阵营中的角色
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedNeutralCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static List<iCharacterControllerBaseInterface> mAllActivedNeutralCharacterList = new List<iCharacterControllerBaseInterface>();

    //当前场景中的所有剧情NPC角色
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedNPCCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static List<iCharacterControllerBaseInterface> mAllActivedNPCCharacterList = new List<iCharacterControllerBaseInterface>();

    //本地阵营中的角色
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAllActivedPlayerCampCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static List<iCharacterControllerBaseInterface> mAllActivedPlayerCampCharacterList = new List<iCharacterControllerBaseInterface>();

    /// <summary>
    /// Two separate dead-character dictionaries. mAlldeadCharacterDic is filled by
    /// AddToDeadCharacter and emptied by DeadMe and DestoryAllDead. mAlldeadCharacter is filled by
    /// AddDeadCharacter and emptied by ClearDeadMsg. SetPauseAllAniAndEffectNot hides the
    /// characters in both.
    /// </summary>
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAlldeadCharacterDic = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mAlldeadCharacter = new Dictionary<ulong, iCharacterControllerBaseInterface>();

    //同Trigger ID 角色重生组及数量字典
    private static Dictionary<int, int> mTriggerCharacterGroupDict = new Dictionary<int, int>();
    private static Dictionary<int, List<iCharacterControllerBaseInterface>> mTriggerCharacterGroupBindCharacterInstanceDict = new Dictionary<int, List<iCharacterControllerBaseInterface>>();

    /// <summary>
    /// Divisor in GetTriggerID: IDs that differ only in their last two decimal digits share a
    /// trigger group.
    /// </summary>
    public static readonly uint TriggerIDFilterFactor = 100;
    #endregion

    #region
    /// <summary>
    /// Two-way ID text maps built from ulong.ToString(); the string overloads of ValidCharacter and
    /// SkillValidCharacter go through them.
    /// </summary>
    private static Dictionary<ulong, string> mActivedCharacterIDulongTostringLookbackDict = new Dictionary<ulong, string>();
    private static Dictionary<string, ulong> mActivedCharacterIDstringToulongLookbackDict = new Dictionary<string, ulong>();
    #endregion
    #region for agar.io test
    /// <summary>
    /// Set of characters in a death action, keyed and valued by the controller itself.
    /// </summary>
    private static Dictionary<iCharacterControllerBaseInterface, iCharacterControllerBaseInterface> mDeadActionCharacterDict = new Dictionary<iCharacterControllerBaseInterface, iCharacterControllerBaseInterface>();   
    #endregion
    #region  Character Destroy Control
    /// <summary>
    /// Friends and neutrals waiting for their delayed destroy timer, keyed by mCharacterID.
    /// </summary>
    private static Dictionary<ulong, cFriendController> mDestroyFriendCharacterDict = new Dictionary<ulong, cFriendController>();
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mDestroyNeutalCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();

    /// <summary>
    /// Delay given to TimeDispatcher for both friend and neutral destruction.
    /// </summary>
    private static readonly  uint mDestroyFriendCharacterDelayTime = 5;
    #endregion

    #region Character Dead Control
    /// <summary>
    /// Dead characters waiting for DeadCharacterHandler or direct processing; DestoryAllDead
    /// unbinds and empties it.
    /// </summary>
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mDeadCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    /// <summary>
    /// Fallback death delay used when a character's DeadDelayTime is not positive.
    /// </summary>
    private static readonly uint mCharacterDeadDelayTime = 1;
    #endregion

    #region character deactived control
    private static Dictionary<ulong, iCharacterControllerBaseInterface> mDeactivedCharacterDict = new Dictionary<ulong, iCharacterControllerBaseInterface>();
    private static readonly float mDeactivedToDestoryTimeLenght = 5.0f;
    #endregion

    #region character manger link skill filter
    /// <summary>
    /// Scratch set used by GetLinkSkills to stop at a skill already in the chain; only the keys
    /// matter.
    /// </summary>
    private static Dictionary<int, SkillControllerContext> _linkSkillFilters = new Dictionary<int, SkillControllerContext>();
    #endregion
    #endregion
    //缓存 最后一个被访问的角色，避免连续多次查找字典
    private static ulong _mLastCachedCharacterID_NeutralGroup = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_NeutralGroup = null;

    private static ulong _mLastCachedCharacterID_FriendGroup = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_FriendGroup = null;

    private static ulong _mLastCachedCharacterID_EnemyGroup = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_EnemyGroup = null;

    private static ulong _mLastCachedCharacterID_DamagedEnemyGroup = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_DamagedEnemyGroup = null;

    /// <summary>
    /// The all-group cache is also reset by DelFriendToFriendDict and by the remote slave
    /// unregister method, since several removal paths can leave it pointing at a departed ID.
    /// </summary>
    private static ulong _mLastCachedCharacterID_AllGroup = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_AllGroup = null;

    private static ulong _mLastCachedCharacterID_PlayerCamp = 0;
    private static iCharacterControllerBaseInterface _mLastCachedCharacterController_PlayerCamp = null;

    /// <summary>
    /// The local player; CreatePlayer creates it, SwitchPlayer replaces it, and
    /// GetCharacterInAllGroup checks it before any dictionary.
    /// </summary>
    private static cPlayerController mPlayerController = null;

    /// <summary>
    /// Backing field of Manual; ManualFriendIsDestory writes it directly to bypass the setter's
    /// flag handling.
    /// </summary>
    private static iCharacterControllerBaseInterface mManualController = null;


    private static cCharacterManager _mInstance = null;
    #endregion

    #region Character Configs
    /// <summary>
    /// Template ID to config, filled by InitCharacterDict; every Create method needs the template
    /// to be present here.
    /// </summary>
    private static Dictionary<uint, CharacterConfigDefine> mCharacterConfigDict = new Dictionary<uint, CharacterConfigDefine>();
    #endregion

    #region Monster Action Config
    private static Dictionary<int, MonsterAction> mMonsterActionDict = new Dictionary<int, MonsterAction>();
    #endregion

    #region Character  controller Index
    /// <summary>
    /// Main controller GameObject to character, with a one-entry cache in the two fields below.
    /// </summary>
    private static Dictionary<GameObject, iCharacterControllerBaseInterface> mLookBackCharacterAndControllerDict = new Dictionary<GameObject, iCharacterControllerBaseInterface>();

    private static GameObject mLastCachedObject = null;
    private static iCharacterControllerBaseInterface mLastCachedController_mLookBackCharacterAndControllerDict = null;
    #endregion


    #region Character Action Anims Lenght
    /// <summary>
    /// Prefab name that InitAnimationLenghtDict loads from the config data resources.
    /// </summary>
    public static readonly string AnimationConfigDataPrefab = "AnimationConfig";
    //动作长度描述表
    public static Dictionary<string, Dictionary<string /*动作描述*/, float /*动作时长*/>> CharacterAnimationLenghtDict = new Dictionary<string, Dictionary<string, float>>();
    //角色动作序列单元
    public static Dictionary<string /*角色描述*/, Dictionary<string/*动作描述*/, ActionSequenceUnit>> CharacterActionSequenceUnitDict = new Dictionary<string, Dictionary<string, ActionSequenceUnit>>();
    //系统默认动画时长
    public static readonly float DefaultCharacterAnimationLenght = 0.016666668f;
    /// <summary>
    /// Returned by GetAnimationLenghtWithError for a missing clip, so it can be told apart from a
    /// real length.
    /// </summary>
    public static readonly float ErrorCharacterAnimationLenght = float.MinValue;
    //打击描述表
    public static Dictionary<string /*动作描述*/, HitActionSequenceDesc> CharacterHitActionSequenceUnitDict = new Dictionary<string, HitActionSequenceDesc>();

    #endregion

    #region Character Asset Depend             
    /// <summary>
    /// Template ID to merged resource dependency description, filled by InitDependDict.
    /// </summary>
    public static Dictionary<uint /*角色模板id*/, CharacterResDepDesc> CharacterSkillDependDict = new Dictionary<uint, CharacterResDepDesc>();
    #endregion

    #region public wtate member
    // 本地的所有远程从机玩家，只能由远程从机角色才能调用
    private static Dictionary<ulong, RemotePlayerController> mAllLocalRemoteSlavePlayerCharacterDict = new Dictionary<ulong, RemotePlayerController>();
    private static List<RemotePlayerController> mAllLocalRemoteSlavePlayerCharacterList = new List<RemotePlayerController>();

    // 本地从机玩家的角色是否显示
    private static bool mDisplayRemoteSlavePlayerFlag = true;

    // 本地从机玩家组缓存角色
    private static ulong _mLastCachedCharacterID_RemoteSlavePlayerGroup = ErrorUniqueCharacterID;
    private static RemotePlayerController _mLastCachedCharacterController_RemoteSlavePlayerGroup = null;
    #endregion

    /// <summary>
    /// Collects the player-camp characters whose m_IsLockMoveToEnemy flag is set into a new list,
    /// in list order.
    /// </summary>
    public List<iCharacterControllerBaseInterface> GetLockMovetoSkill()
    {
        List<iCharacterControllerBaseInterface> ret = new List<iCharacterControllerBaseInterface>();
        foreach (iCharacterControllerBaseInterface item in Instance.LocalPlayerCampCharactersList)
        {
            if (item.m_IsLockMoveToEnemy)
            {
                ret.Add(item);
            }
        }
        return ret;
    }

    public Dictionary<ulong, iCharacterControllerBaseInterface> GetDeadCharacterDic()
    {
        return mAlldeadCharacterDic;
    }

    /// <summary>
    /// The first registration of an ID wins; later calls with the same ID are ignored, here and in
    /// AddDeadCharacter.
    /// </summary>
    public void AddToDeadCharacter(ulong id, iCharacterControllerBaseInterface icharacter)
    {
        if (!mAlldeadCharacterDic.ContainsKey(id))
        {
            mAlldeadCharacterDic.Add(id, icharacter);
        }
    }

    public Dictionary<ulong, iCharacterControllerBaseInterface> GetDeadCharacter()
    {
        return mAlldeadCharacter;
    }

    public void AddDeadCharacter(ulong id, iCharacterControllerBaseInterface icharacter)
    {
        if (!mAlldeadCharacter.ContainsKey(id))
        {
            mAlldeadCharacter.Add(id, icharacter);
        }
    }

    /// <summary>
    /// Only mAlldeadCharacter is cleared; mAlldeadCharacterDic keeps its entries.
    /// </summary>
    public void ClearDeadMsg()
    {
        mAlldeadCharacter.Clear();
    }

    /// <summary>
    /// 设置好友的朝向，使之朝向第一个妖王
    /// </summary>
    public void SetFriendLookAt()
    {
        // The enemy entry position from the world info is converted to ViVector3 and back to an
        // engine vector, and then each friend with a root object turns toward it.
        ViVector3 lookAtPos = GameWorld.Instance.Info.EmenyEnterPos.ToViVector();
        if (FriendsList != null)
        {
            foreach (cFriendController item in FriendsList)
            {
                if (item != null && item.mCharacterRootGameObjectRef != null)
                    item.LookAt(MathConvert.Convert(lookAtPos));
            }
        }
    }

    /// <summary>
    /// True as soon as any active character reports InBigSkill; false when none does or none is
    /// active.
    /// </summary>
    public bool InBigSkill()
    {
        foreach (var cha in All)
        {
            if (cha.InBigSkill)
                return true;
        }

        return false;
    }
}
