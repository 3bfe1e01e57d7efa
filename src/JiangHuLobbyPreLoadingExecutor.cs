/*
 * Switches the game into the JiangHu lobby and then places the lobby's fixed NPCs. StartPreLoad
 * runs PreLoading_JiangHu as a coroutine. It enters the preloading scene, unloads assets, releases
 * characters and pools, clears the inherited preload lists, loads the target scene and waits for
 * it, then calls PreLoadingIsFinished. That call notifies the lobby module and starts LoadNPC,
 * which spawns neutral characters from the JiangHu map's trigger objects, gives them head labels
 * and triggers, and refreshes mission heads. The loading bar moves forward by a fixed fraction
 * after each finished step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JiangHuLobbyPreLoadingExecutor : PreLoadingExecutor
{
    /// <summary>
    /// PreLoading_JiangHu makes ten AddLoadingStep calls, so a run with no exceptions adds 10 ×
    /// 0.07 = 70% of MaxProcessPercent.
    /// </summary>
    private const float LoadingStepPercent = 0.07f;

    public override void PreLoadingIsFinished()
    {
        JiangHuLobbyPreLoadingModule.PreLoadIsFinished();
        // NPC spawning starts only after the lobby module has been told that preloading is done.
        StartCoroutine(LoadNPC());
    }

    private IEnumerator LoadNPC()
    {
        // The trigger list always comes from the JiangHu map, but nothing is spawned unless the
        // current world is a JiangHu space.
        List<TriggerObjectStruct> datas = LevelMainLogicModule.GetTriggerObjectListByMap(ConstValue.JiangHuSpaceID.Value);
        int judianCount = 0;
        if (GameWorld.Instance.IsJiangHuSpace())
        {
            foreach (TriggerObjectStruct it in datas)
            {
                if (it == null)
                    continue;

                // Trigger objects of any other type are ignored here.
                if (it.Type == 5)
                {
                    NPCTypeStruct npcType = ViSealedDB<NPCTypeStruct>.GetData(it.ID);
                    // Entries with no NPCTypeStruct, and NPC types listed in IsDynamicLoadNPC, are
                    // not created by this loop.
                    if (npcType == null || IsDynamicLoadNPC(npcType.NPCTypeID.Value))
                        continue;
                    int bFrontFacing = 0;
                    // Map coordinates are scaled by 0.01, so a Pos.X of 1250 places the NPC at
                    // 12.5. Only the Y rotation is used.
                    cCharacterManager.Instance.CreateNeutralCharacter((ulong)it.ID, (uint)it.MonsterID
                        , new Vector3(it.Pos.X * 0.01f, it.Pos.Y * 0.01f, it.Pos.Z * 0.01f)
                        , 1f, it.Rot.Y, bFrontFacing);
                    cCharacterManager.Instance.ShowNpc((uint)it.ID);
                    iCharacterControllerBaseInterface npcCharacter = cCharacterManager.Instance.GetNpc((uint)it.ID);
                    // The cast gives null for NPCs that are not function NPCs, and those get no
                    // JiangHu idle animations.
                    cFunctionNpcCharacterController npcCharacterController = npcCharacter as cFunctionNpcCharacterController;
                    if (npcCharacterController != null)
                        npcCharacterController.StartJiangHuIdle(npcType.JiangHuNormalAnim, npcType.JiangHuSpecialAnim);
                    if (npcCharacter != null)
                    {
                        npcCharacter.SetCharacterUUID((uint)it.ID);
                        CreateHead(it, npcCharacter);

                        npcCharacter.AddCharacterTrigger(typeof(NPCTrigger));

                    }
                    judianCount++;
                }
            }

            // Mission head labels are refreshed only after every NPC above exists, and only when a
            // MissionManager instance is present.
            if (MissionManager.Instance)
            {
                MissionManager.Instance.RefreshTopRankNPCHead();
                MissionManager.Instance.UpdateJudianNPCHead();
            }
        }
        // The whole loop runs in the first frame of the coroutine because there is no yield before
        // this point.
        yield break;
    }

    public override void StartPreLoad()
    {
        StartCoroutine(PreLoading_JiangHu());
    }

    private static void AddLoadingStep()
    {
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * LoadingStepPercent, 0f);
    }

    private IEnumerator PreLoading_JiangHu()
    {
        PreLoadingWnd.Percent = 0f;
        // Way points and the old scene are dropped before any assets are unloaded.
        WayPointManager.Instance.Destroy();
        cSceneManager.Instance.EnterPreLoadingScene();
        // Each yield gives one frame to the loading screen before the next heavy step.
        yield return null;

        AddLoadingStep();
        yield return null;

        Resources.UnloadUnusedAssets();
        AddLoadingStep();
        yield return null;

        // Each cleanup block logs only the exception message and carries on, so one failure does
        // not stop the scene switch.
        try
        {
            LevelMainLogicModule.CleanLevelCachedGameObj();
            cCharacterManager.Instance.ReleaseAllCharacter();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        AddLoadingStep();
        yield return null;

        try
        {
            PoolManager.Instance.ClearAllPool();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        AddLoadingStep();
        yield return null;

        try
        {
            GameObjectPoolManager.Instance.ClearAllPool();
            // This step is skipped if ClearAllPool throws, so the bar then ends one step short.
            AddLoadingStep();
            AudioClipManager.Instance.ReleaseEffectSound();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
        AddLoadingStep();
        yield return null;

        // Clears the lists inherited from PreLoadingExecutor, so the lobby starts with no queued
        // preload entries.
        mPreLoadCharacterList.Clear();
        mPreLoadEffectList.Clear();
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadDropItemList.Clear();
        mMiscPreLoadPrefabList.Clear();
        yield return null;

        cSceneManager.Instance.EnterScene(cGameChiefDispatcher.Instance.Scene);
        // Polls once per frame until ResourceModule reports that the level has finished loading.
        while (ResourceModule.isLoadingLevel)
            yield return null;

        AddLoadingStep();
        yield return null;

        // A second unload runs after the new scene is in place to release assets that only the old
        // scene still referenced.
        Resources.UnloadUnusedAssets();
        AddLoadingStep();
        yield return null;

        GC.Collect();
        try
        {
            NavigationDataDefine.ActiveAllSpaceLayer();
            AddLoadingStep();
            // If ActiveAllSpaceLayer throws, PreLoadingIsFinished is never reached and no NPCs are
            // loaded.
            PreLoadingIsFinished();
            AddLoadingStep();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    bool IsDynamicLoadNPC(int npcTypeID)
    {
        // Returns true for each listed NPC type, and LoadNPC skips those types.
        return npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_USER || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_GUIDE
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_PENDANT
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_TREE
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_BATTLE_SENIOR
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_BATTLE
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_OBSTACLE
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_TIDE
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_TOUR
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_BURIAL
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_DELIVER
             || npcTypeID == (int)NPCTypeStruct.NPCType.NPC_TYPE_PLAY_DRAMA;
    }

    #region ADD NPC HEAD RESPONSE CODE
    /// <summary>
    /// npcHead is always first in the list. For mine NPCs a second label holding the stronghold
    /// name is added, and npcHead is left without SetData.
    /// </summary>
    void CreateHead(TriggerObjectStruct data, iCharacterControllerBaseInterface characteror)
    {
        // Looked up with the same ID that LoadNPC has already checked for null.
        NPCTypeStruct npcType = ViSealedDB<NPCTypeStruct>.GetData(data.ID);
        List<RoleHeadBaseData> headDatas = new List<RoleHeadBaseData>();
        RoleHeadTextData juDianHead = new RoleHeadTextData();
        RoleHeadTextData npcHead = new RoleHeadTextData();
        headDatas.Add(npcHead);
        switch ((NPCTypeStruct.NPCType)npcType.NPCTypeID.Value)
        {
            case NPCTypeStruct.NPCType.NPC_TYPE_MINE:
                juDianHead.SetData(0, GetJuDianName(data), RoleHeadComp.JudianColor, 22);
                headDatas.Add(juDianHead);
                break;
            default:
                npcHead.SetData((int)HeadLocation.HeadTop, data.Name, RoleHeadComp.NpcColor, 22);
                break;
        }
        characteror.CreateHeadName(data.Name, headDatas);
    }

    /// <summary>
    /// Linear search for the first stronghold whose NpcID matches. Returns null when there is no
    /// match, otherwise the stronghold's JudianStruct.
    /// </summary>
    JudianStruct GetJudianStructFromNPCID(int npcID)
    {
        StrongholdStruct sHStruct = null;
        foreach (StrongholdStruct it in ViSealedDB<StrongholdStruct>.Datas)
        {
            if (it.NpcID == npcID)
            {
                sHStruct = it;
                break;
            }
        }

        if (sHStruct != null)
            return PlayerJudianInfo_Extend.GetJudianStruct(sHStruct);

        return null;
    }
    /// <summary>
    /// Returns the name of the first stronghold linked to this NPC, or an empty string if there is
    /// none.
    /// </summary>
    string GetJuDianName(TriggerObjectStruct data)
    {
        foreach (StrongholdStruct it in ViSealedDB<StrongholdStruct>.Datas)
        {
            if (it.NpcID == data.ID)
            {
                return it.Name;
            }
        }
        return string.Empty;
    }
    #endregion
}
