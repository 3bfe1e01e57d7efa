/*
 * Runs scene-transition preloading as a Unity coroutine: the static lists are filled elsewhere,
 * then StartPreLoad enters the preloading scene, releases cached characters, pools and effect
 * sounds, and preloads each listed category. It then empties the lists, enters the target scene
 * and waits for it to finish loading. Once the scene is loaded it preloads effect sounds,
 * activates the navigation layers and calls the subclass's PreLoadingIsFinished. Progress is
 * pushed to ResourceLoadWnd in fixed fractions of MaxProcessPercent. Each stage has its own
 * try/catch, so a failure skips the rest of that stage but later stages still run. The main-city
 * executor advances progress without preloading the lists, and the challenge executor only
 * supplies its finish callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 预加载执行器基类，各个具体的执行器都必须从这里继承
/// </summary>
public abstract class PreLoadingExecutor : MonoBehaviour
{
    /// <summary>
    /// Copy count requested for every drop item name, since mPreLoadDropItemList holds names only
    /// and no per-item count.
    /// </summary>
    protected static readonly int mDropItemPreLoadCount = 16;
    protected static readonly int mPreLoadCountStepIdle = 20;
    #region 需要预加载的对象的列表
    /// <summary>
    /// 需要预加载的角色列表
    /// </summary>
    public static List<CharacterPreLoadingUnit> mPreLoadCharacterList = new List<CharacterPreLoadingUnit>();
    /// <summary>
    /// 需要预加载的技能列表
    /// </summary>
    public static List<SkillPreLoadningUnit> mPreLoadSkillList = new List<SkillPreLoadningUnit>();
    /// <summary>
    /// 需要预加载的Buff列表
    /// </summary>
    public static List<BuffPreLoadingUnit> mPreLoadBuffList = new List<BuffPreLoadingUnit>();
    /// <summary>
    /// 需要预加载的光效列表
    /// </summary>
    public static List<EffectPreLoadingUnit> mPreLoadEffectList = new List<EffectPreLoadingUnit>();
    /// <summary>
    /// 需要预加载的攻击体列表
    /// </summary>
    public static List<AttackObjectPreLoadingUnit> mPreLoadAttackObjectList = new List<AttackObjectPreLoadingUnit>();
    /// <summary>
    /// 需要预加载的窗口Prefab列表
    /// </summary>
    public static List<string> mPreLoadWndPrefabList = new List<string>();
    /// <summary>
    /// 需要预加载的动态UI界面例如物品Tips列表
    /// </summary>
    public static List<UIDynamicPreLoadingUnit> mPreLoadUIDynamicPrefabList = new List<UIDynamicPreLoadingUnit>();
    /// <summary>
    /// 需要预加载的音频列表
    /// </summary>
    public static List<string> mPreLoadEffectSoundList = new List<string>();
    /// <summary>
    /// 需要预加载的掉落物列表
    /// </summary>
    public static List<string> mPreLoadDropItemList = new List<string>();
    /// <summary>
    /// 需要预加载的杂项预制物列表
    /// </summary>
    public static List<MiscPrefabPreLoadingUnit> mMiscPreLoadPrefabList = new List<MiscPrefabPreLoadingUnit>();
    #endregion

    /// <summary>
    /// 清除所有预加载列表
    /// </summary>
    public static void ClearAll()
    {
        // Empties all ten lists, including the effect and effect-sound lists. The end of
        // PreLoading clears those two at other points.
        mPreLoadCharacterList.Clear();
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadEffectList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadEffectSoundList.Clear();
        mPreLoadDropItemList.Clear();
        mMiscPreLoadPrefabList.Clear();
    }

    /// <summary>
    /// 开始预加载
    /// </summary>
    public virtual void StartPreLoad()
    {
        // Starts the coroutine on this MonoBehaviour, so it stops if the component or its
        // GameObject is destroyed or disabled before it finishes.
        StartCoroutine(PreLoading());
    }
    /// <summary>
    /// 预加载协程
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator PreLoading()
    {
        // Start of the current timing window. RecordLoadingDetailTime logs the time elapsed since
        // this value, and the value is reset after some stages.
        var currentTime = Time.realtimeSinceStartup;
        // Second argument passed to every AddPercent call. Through most of the run it equals the
        // running total of the fixed amounts added so far, as a fraction of MaxProcessPercent.
        var loadingMaxStep = 0f;
        try
        {
            // Clears way points and the level's current trigger and enemy IDs before leaving the
            // current scene, so the next level starts from zero.
            WayPointManager.Instance.Destroy();
            LevelMainLogicModule.CurrentTriggerID = 0;
            LevelMainLogicModule.CurrentEnemyID = 0;
            //先进入预加载场景
            cSceneManager.Instance.EnterPreLoadingScene();
            // First stage adds 0.1 and passes 0.1. Later stages follow the same running sum:
            // 0.1+0.02=0.12, then 0.14, then 0.16.
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.1f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            // The exception is recorded and not rethrown, so the coroutine continues to the frame
            // wait and the next stage.
            StatManager.RecordLoadingError("load_PreLoadingScene1:" + ex.Message);
        }

        //可以等一帧，让界面渲染出来
        yield return null;

        // Measures only the first stage. currentTime is not reset here, so the later
        // load_PreLoadCharacter entry also includes this interval.
        StatManager.RecordLoadingDetailTime("load_PreLoadingScene1", Time.realtimeSinceStartup - currentTime);


        // C# does not allow yield return inside a try that has a catch, so each stage is a
        // separate try block followed by a one-frame wait outside it.
        try
        {
            //删除已经预加载的资源
            LevelMainLogicModule.CleanLevelCachedGameObj(); //清除关卡相关的缓存
            cCharacterManager.Instance.ReleaseAllCharacter();
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.12f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_ReleaseAllCharacter:" + ex.Message);
        }
        yield return null;

        try
        {
            PoolManager.Instance.ClearAllPool();
            GameObjectPoolManager.Instance.ClearAllPool();
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.14f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_ClearAllPool:" + ex.Message);
        }

        //可以等一帧，让界面渲染出来
        yield return null;

        try
        {
            AudioClipManager.Instance.ReleaseEffectSound();
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.16f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("ReleaseEffectSound:" + ex.Message);
        }

        //可以等一帧，让界面渲染出来
        yield return null;

        //计算总共加载的对象数
        float _objectResStep = ResourceLoadWnd.MaxProcessPercent * 0.7f;
        // Sum of all ten list sizes, taken before any list is cleared. The effect list is still
        // full here because its coroutine has not started yet.
        int _maxObjectCount = mPreLoadCharacterList.Count + mPreLoadEffectList.Count + mPreLoadSkillList.Count +
            mPreLoadAttackObjectList.Count + mPreLoadWndPrefabList.Count + mPreLoadUIDynamicPrefabList.Count +
            mPreLoadEffectSoundList.Count + mPreLoadDropItemList.Count + mPreLoadBuffList.Count +
            mMiscPreLoadPrefabList.Count;

        float _objectAddStep = _objectResStep / _maxObjectCount;
        try
        {
            //预加载要加载的资源
            //预加载光效
            if (mPreLoadEffectList.Count > 0)
            {
                // The effect coroutine is started but not awaited. It loads one effect per frame
                // while the stages below continue in parallel.
                StartCoroutine(PreloadEffectList_Coroutine());
            }

            // Adds 0.1 for the effect stage right away, whether or not the effect coroutine has
            // finished. 0.16+0.1=0.26.
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.26f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.1f, loadingMaxStep);

            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.46f;
            //预加载角色
            if (mPreLoadCharacterList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadCharacterList.Count; _i++)
                {
                    // The current player's own template is skipped, and no progress is added for
                    // it. With no player, every listed character is preloaded.
                    if (cCharacterManager.Instance.Player != null &&
                        mPreLoadCharacterList[_i].mCharacterTemplateID == cCharacterManager.Instance.Player.TemplateID)
                        continue;
                    cCharacterManager.Instance.PreLoadCharacter(
                        mPreLoadCharacterList[_i].mCharacterTemplateID, (uint)mPreLoadCharacterList[_i].mPreLoadCount);
                    ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
                }
            }
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.2f, loadingMaxStep);

            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.56f;
            //预加载技能
            if (mPreLoadSkillList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadSkillList.Count; _i++)
                {
                    SkillControllerContextManager.Instance.PreLoadSkill(
                        mPreLoadSkillList[_i].mSkillTemplateID, mPreLoadSkillList[_i].mPreLoadCount);
                    // Each skill adds 0.005 and then 0.02 is added at the end. An exception
                    // anywhere from the effect launch down to here skips the rest of this block
                    // and is logged as load_PreLoadCharacter.
                    ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.005f, loadingMaxStep);
                }
            }
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.02f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_PreLoadCharacter:" + ex.Message);
        }
        yield return null;

        // Because currentTime was last set at the start, this figure covers everything from the
        // beginning of the coroutine. It is reset right after.
        StatManager.RecordLoadingDetailTime("load_PreLoadCharacter", Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;


        try
        {
            //预加载Buff
            if (mPreLoadBuffList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadBuffList.Count; _i++)
                {
                    // Buffs add no per-item progress. The block adds a flat 0.01, bringing the
                    // second argument to 0.58.
                    BuffControllerContextManager.Instance.PreLoadBuff(
                        mPreLoadBuffList[_i].mBuffTemplateID, mPreLoadBuffList[_i].mPreLoadCount);
                }
            }

            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.58f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_PreLoadBuff:" + ex.Message);
        }
        //可以等一帧，让界面渲染出来
        yield return null;

        try
        {
            //预加载攻击体
            if (mPreLoadAttackObjectList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadAttackObjectList.Count; _i++)
                {
                    // Attack objects are keyed by name, not template ID. This block adds a flat
                    // 0.01, bringing the total to 0.59.
                    DynamicSkillAttackObjectManager.Instance.PreLoadAttackObject(
                        mPreLoadAttackObjectList[_i].mAttackObjectName, mPreLoadAttackObjectList[_i].mPreLoadCount);
                }
            }

            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.59f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.01f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_PreLoadAttackObject:" + ex.Message);
        }
        //可以等一帧，让界面渲染出来
        yield return null;

        try
        {
            //预加载窗口Prefab
            if (mPreLoadWndPrefabList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadWndPrefabList.Count; _i++)
                {
                    // Window prefabs are preloaded by name only, with no count. UI dynamic prefabs
                    // below go through the GameObject pool with their own counts.
                    cWndManager.Instance.PreLoadWnd(mPreLoadWndPrefabList[_i]);
                }
            }
            //预加载UI动态Prefab
            if (mPreLoadUIDynamicPrefabList.Count > 0)

            {
                for (int _i = 0; _i < mPreLoadUIDynamicPrefabList.Count; _i++)
                {
                    GameObjectPoolManager.Instance.PreLoad(mPreLoadUIDynamicPrefabList[_i].mUIPrefabName, ResType.T_DynamicUIPrefab, mPreLoadUIDynamicPrefabList[_i].mPreLoadCount);
                }
            }

            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.62f;
            // Window and UI dynamic prefabs together add 0.03, bringing the total to 0.62.
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.03f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_WndPrefab:" + ex.Message);
        }

        //可以等一帧，让界面渲染出来
        yield return null;

        StatManager.RecordLoadingDetailTime("load_WndPrefab", Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;

        //预加载掉落物
        try
        {
            if (mPreLoadDropItemList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadDropItemList.Count; _i++)
                {
                    // Every drop item name gets mDropItemPreLoadCount (16) copies.
                    DropItemObjectCreater.Instance.PreLoadDropItem(
                        mPreLoadDropItemList[_i], mDropItemPreLoadCount);
                }
            }

            //预加载杂项预制物
            if (mMiscPreLoadPrefabList.Count > 0)
            {
                for (int _i = 0; _i < mMiscPreLoadPrefabList.Count; _i++)
                {
                    // Every misc prefab is preloaded with 2 copies, using the ResType stored in
                    // its entry rather than a fixed type.
                    GameObjectPoolManager.Instance.PreLoad(mMiscPreLoadPrefabList[_i].mMiscPrefabName,
                        mMiscPreLoadPrefabList[_i].mResType, 2);
                }
            }
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.72f;
            // Drop items and misc prefabs add 0.1, bringing the total to 0.72.
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.1f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_MiscPreLoadPrefab:" + ex.Message);
        }
        //可以等一帧，让界面渲染出来
        yield return null;
        StatManager.RecordLoadingDetailTime("load_MiscPreLoadPrefab", Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;

        //加载完成，清空预加载列表
        mPreLoadCharacterList.Clear();
        // The effect list is not cleared here; PreloadEffectList_Coroutine clears it after its
        // last item. The effect-sound list is also kept, because it is used after the target scene
        // loads.
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadDropItemList.Clear();
        mMiscPreLoadPrefabList.Clear();

        //清理内存
        Resources.UnloadUnusedAssets();
        // Runs right after asset unloading, and the one-frame wait below follows before the target
        // scene is entered.
        GC.Collect();
        yield return null;

        StatManager.RecordLoadingDetailTime("load_UnloadUnusedAssets1", Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;

        //进入目标场景
        cSceneManager.Instance.EnterScene(cGameChiefDispatcher.Instance.Scene);
        // The scene to enter comes from cGameChiefDispatcher. The wait below polls
        // ResourceModule.isLoadingLevel once per frame.
        loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.82f;

        //等待场景加载完成
        while (ResourceModule.isLoadingLevel)
        {
            // Adds 0.005 per frame while the level loads, always with 0.82 as the second argument,
            // so a long load calls AddPercent many times with the same value.
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.005f, loadingMaxStep);
            yield return null;
        }

        // Adds a fixed 0.04 once loading ends, with the second argument still 0.82. It is not
        // inside a try, so an exception here stops the coroutine.
        ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.04f, loadingMaxStep);

        StatManager.RecordLoadingDetailTime("load_PreLoadingScene2",  Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;

        try
        {
            //上一帧占用的内存现在释放（进入游戏场景有上帧内存的保持，所以这里先等一帧释放内存）
            Resources.UnloadUnusedAssets();
            // Second argument moves to 0.86 after a further 0.04.
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.86f;
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.04f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_UnloadUnusedAssets2:" + ex.Message);
        }
        yield return null;

        StatManager.RecordLoadingDetailTime("load_UnloadUnusedAssets2",  Time.realtimeSinceStartup - currentTime);
        currentTime = Time.realtimeSinceStartup;

        try
        {
            loadingMaxStep = ResourceLoadWnd.MaxProcessPercent * 0.9f;
            //预加载音效需要与进入游戏场景等待同步，因为播放进入音效需要音效管理器预加载了音效片段
            if (mPreLoadEffectSoundList.Count > 0)
            {
                for (int _i = 0; _i < mPreLoadEffectSoundList.Count; _i++)
                {
                    // Each sound is loaded as ResType.T_EffectSound and adds 0.005 with 0.9 as the
                    // second argument. Another 0.04 follows after the loop.
                    AudioClipManager.Instance.PreLoadAudioClip(mPreLoadEffectSoundList[_i], ResType.T_EffectSound);
                    ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.005f, loadingMaxStep);
                }
            }
            ResourceLoadWnd.AddPercent(ResourceLoadWnd.MaxProcessPercent * 0.04f, loadingMaxStep);
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_PreLoadEffectSound:" + ex.Message);
        }
        
        // Cleared outside the try, so the sound list is emptied even if a load above threw.
        mPreLoadEffectSoundList.Clear();

        yield return null;

        //内存2次整理
        GC.Collect();


        try
        {
            // Shares a try with the finish callback. If activating the space layers throws,
            // PreLoadingIsFinished is not called and only the error is recorded.
            NavigationDataDefine.ActiveAllSpaceLayer();

            //调用预加载完成的函数
            PreLoadingIsFinished();
        }
        catch (Exception ex)
        {
            StatManager.RecordLoadingError("load_PreLoadingIsFinished:" + ex.Message);
        }
        yield return null;
    }

    /// <summary>
    /// 预加载特效列表
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator PreloadEffectList_Coroutine()
    {
        // Count is read on every pass, so items added during the run are also loaded. If ClearAll
        // runs mid-way, the loop ends early.
        for (int _i = 0; _i < mPreLoadEffectList.Count; _i++)
        {
            //动态预加载光效
            StartCoroutine(DynamicEffectManager.Instance.PreLoadEffect(
            mPreLoadEffectList[_i].mEffectName, mPreLoadEffectList[_i].mPreLoadCount));
            // Starts one effect's own coroutine per frame without waiting for it to finish, so
            // several effect loads can overlap.
            yield return null;
        }
        // Runs only after the last effect has been started, not after every effect load has
        // completed.
        mPreLoadEffectList.Clear();
    }

    /// <summary>
    /// 完成预加载（包括加载进度也是100%）后调用的函数
    /// </summary>
    public abstract void PreLoadingIsFinished();
}

/// <summary>
/// 主城预加载执行器
/// </summary>
public class MainCityPreLoadingExecutor : PreLoadingExecutor
{
    /// <summary>
    /// 预加载完成后调用的函数
    /// </summary>
    public override void PreLoadingIsFinished()
    {
        // Hands completion to MainCityPreLoadingModule.
        MainCityPreLoadingModule.PreLoadIsFinished();
    }

    /// <summary>
    /// 开始预加载
    /// </summary>
    public override void StartPreLoad()
    {
        // Replaces the base sequence entirely. The base PreLoading coroutine is not started for
        // the main city.
        StartCoroutine(PreLoadingMainCity());
    }

    /// <summary>
    /// 主城预加载协程
    /// </summary>
    /// <returns></returns>
    private System.Collections.IEnumerator PreLoadingMainCity()
    {
        // Resets PreLoadingWnd's percent. Progress below is still sent through
        // ResourceLoadWnd.AddPercent, always with 0 as the second argument.
        PreLoadingWnd.Percent = 0f;
        try
        {
            WayPointManager.Instance.Destroy();
            LevelMainLogicModule.CurrentTriggerID = 0;
            LevelMainLogicModule.CurrentEnemyID = 0;
            //先进入预加载场景
            cSceneManager.Instance.EnterPreLoadingScene();
        }
        catch (Exception ex)
        {
            // Errors here go to the Unity console instead of StatManager. The coroutine still
            // continues.
            Debug.LogError(ex.Message);
        }

        //可以等一帧，让界面渲染出来
        yield return null;

        // 0.2*0.2 = 0.04 of MaxProcessPercent. Each of the three release stages adds this amount.
        float _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        try
        {
            //删除已经预加载的资源
            LevelMainLogicModule.CleanLevelCachedGameObj();//清除关卡相关的缓存
            cCharacterManager.Instance.ReleaseAllCharacter();
            ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        //可以等一帧，让界面渲染出来
        yield return null;

        try
        {
            PoolManager.Instance.ClearAllPool();
            GameObjectPoolManager.Instance.ClearAllPool();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;

        try
        {
            AudioClipManager.Instance.ReleaseEffectSound();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;

        //计算总共加载的对象数
        float _objectResStep = ResourceLoadWnd.MaxProcessPercent * 0.7f;
        int _maxObjectCount = mPreLoadCharacterList.Count + mPreLoadEffectList.Count + mPreLoadSkillList.Count +
            mPreLoadAttackObjectList.Count + mPreLoadWndPrefabList.Count + mPreLoadUIDynamicPrefabList.Count +
            mPreLoadEffectSoundList.Count + mPreLoadDropItemList.Count + mPreLoadBuffList.Count + mMiscPreLoadPrefabList.Count;
        // The count and step are computed, but the lists themselves are never preloaded in this
        // executor.
        float _objectAddStep = _objectResStep / _maxObjectCount;
        try
        {
            _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
            ResourceLoadWnd.AddPercent(_releaseResStep, 0);
            _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
            ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;
        _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.1f;
        ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        //可以等一帧，让界面渲染出来
        yield return null;

        //加载完成，清空预加载列表
        mPreLoadCharacterList.Clear();
        // Unlike the base, these lists are emptied without their contents ever being loaded. The
        // effect list is not cleared here.
        mPreLoadSkillList.Clear();
        mPreLoadBuffList.Clear();
        mPreLoadAttackObjectList.Clear();
        mPreLoadWndPrefabList.Clear();
        mPreLoadUIDynamicPrefabList.Clear();
        mPreLoadDropItemList.Clear();
        mMiscPreLoadPrefabList.Clear();

        //清理内存
        Resources.UnloadUnusedAssets();
        GC.Collect();

        //进入目标场景
        cSceneManager.Instance.EnterScene(cGameChiefDispatcher.Instance.Scene);
        // Waits one frame after EnterScene before the first check of isLoadingLevel. Nothing is
        // added to progress while waiting.
        yield return null;
        //等待场景加载完成
        while (ResourceModule.isLoadingLevel)
        {
            yield return null;
        }
        try
        {
            //上一帧占用的内存现在释放（进入游戏场景有上帧内存的保持，所以这里先等一帧释放内存）
            Resources.UnloadUnusedAssets();
            _releaseResStep = ResourceLoadWnd.MaxProcessPercent * 0.2f * 0.2f;
            // Adds 0.04 after the target scene finishes loading.
            ResourceLoadWnd.AddPercent(_releaseResStep, 0);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
        //可以等一帧，让界面渲染出来
        yield return null;
        // Final 0.05, added outside any try.
        ResourceLoadWnd.AddPercent(
            ResourceLoadWnd.MaxProcessPercent * 0.05f, 0);
        
        // Effect sounds are dropped without being preloaded, unlike the base sequence.
        mPreLoadEffectSoundList.Clear();

        //内存2次整理
        GC.Collect();

        yield return null;

        try
        {
            // As in the base, a throw from the space layer activation skips the finish callback.
            // Here the error is only written to the console.
            NavigationDataDefine.ActiveAllSpaceLayer();

            //调用预加载完成的函数
            PreLoadingIsFinished();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    
}

/// <summary>
/// 竞技预加载执行器
/// </summary>
public class ChallengePreLoadingExecutor : PreLoadingExecutor
{
    /// <summary>
    /// 预加载完成后调用的函数
    /// </summary>
    public override void PreLoadingIsFinished()
    {
        // Supplies only the completion hook. Challenge preloading runs the base PreLoading
        // coroutine unchanged and then notifies ChallengePreLoadingModule.
        ChallengePreLoadingModule.PreLoadIsFinished();
    }
}
