/*
 * Pools GameObjects that carry an AudioSource and uses them to play one looping background track
 * plus scene, UI and effect sounds. Each sound is scaled by its category volume, the listener-wide
 * main volume and a per-call factor floored at 0.1. Init must run first: it builds the root and
 * pool nodes and the first batch of 32 agents, and further batches are created whenever the free
 * stack runs empty. Play calls pop a controller, fetch the clip from AudioClipManager and hand
 * both to SoundController, while Discard stops an agent, releases its clip, deactivates it and
 * pushes it back. The unique-mode variants track the playing controller per name in static
 * dictionaries that the finished handlers clear.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 游戏中声音相关的统一管理针
/// </summary>
public class SoundManager : iMemoryEventInterface
{

   
    /// <summary>
    /// 可用的声音对象
    /// </summary>
    private Stack<SoundController> mAvailableSoundObjectStack = new Stack<SoundController>();
    /// <summary>
    /// Every agent ever created. Nothing here removes entries, so its count is the pool's full
    /// size, always a multiple of 32.
    /// </summary>
    private List<SoundController> mAllSoundObject = new List<SoundController>();
    /// <summary>
    /// Batch size for pool growth. Once Init's first 32 agents are all taken, the next GetInstance
    /// builds 32 more, making 64 in all.
    /// </summary>
    private static readonly uint mAutoCreateStepCount = 32;

    /// <summary>
    /// 声音事件
    /// </summary>
    public delegate void SoundFinishedEvent(string _soundName, SoundController _controller);

    /// <summary>
    /// 缓存全局唯一的声音
    /// </summary>
    public static Dictionary<string, SoundController> GlobalUniqueEffectSoundDict = new Dictionary<string, SoundController>();

    /// <summary>
    /// 缓存全局唯一的UI声音
    /// </summary>
    public static Dictionary<string, SoundController> GlobalUniqueUISoundDict = new Dictionary<string, SoundController>();

    /// <summary>
    /// 缓存全局唯一的场景声音
    /// </summary>
    public static Dictionary<string, SoundController> GlobalUniqueSceneSoundDict = new Dictionary<string, SoundController>();


    //Volume setting 
    //设置背景的大小
    private static float mBGVolume = 0.7f;
    /// <summary>
    /// Clamped to [0,1]. If the background agent exists, the new value is applied at once as
    /// BGVolume × MainVolume, so 0.5 with main 0.8 gives 0.4. This live update leaves out the
    /// per-track factor that PlayBG used.
    /// </summary>
    public static float BGVolume
    {
        get { return mBGVolume; }
        set
        {
            mBGVolume = value;
            mBGVolume = Mathf.Clamp(mBGVolume, 0.0f, 1.0f);
            if (mBGMusicObject != null)
            {
                AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
                audio.volume = mBGVolume * MainVolume;
            }
        }
    }
    //设置UI的大小
    private static float mUIVolume = 0.9f;
    /// <summary>
    /// Only stored after clamping. Sounds already playing keep their volume, and the new value is
    /// used from the next PlayUISound call on.
    /// </summary>
    public static float UIVolume
    {
        get { return mUIVolume; }
        set
        {
            mUIVolume = value;
            mUIVolume = Mathf.Clamp(mUIVolume, 0.0f, 1.0f);
        }
    }
    //设置Effect的大小
    private static float mEffectVolume = 0.75f;
    /// <summary>
    /// Like UIVolume, this is only stored and is read by the effect play methods when a sound
    /// starts.
    /// </summary>
    public static float EffectVolume
    {
        get { return mEffectVolume; }
        set
        {
            mEffectVolume = value;
            mEffectVolume = Mathf.Clamp(mEffectVolume, 0.0f, 1.0f);
        }
    }
    //设置主的大小
    public static float MainVolume
    {
        // Main volume lives in Unity's AudioListener, not in a field of this class.
        get { return AudioListener.volume; }
        set
        {
            // Because agents keep ignoreListenerVolume off, the listener volume scales every
            // source on top of per-source volumes that already include MainVolume. The background
            // agent is refreshed here to BGVolume × the new main volume.
            AudioListener.volume = Mathf.Clamp(value, 0.0f, 1.0f);
            if (mBGMusicObject != null)
            {
                AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
                audio.volume = mBGVolume * AudioListener.volume;
            }
        }
    }
    //Sound Type setting
    //主要的背景音乐控制，假定背景音乐只有一个，因此针对背景音乐专门进行了优化
    private static readonly int mBGMusicPriority = 50;
    /// <summary>
    /// The single background agent, taken from the pool on the first PlayBG and kept. StopBG only
    /// deactivates it, and neither PlayBG nor StopBG pushes it back, so later calls reuse the same
    /// object.
    /// </summary>
    private static GameObject mBGMusicObject = null;
    /// <summary>
    /// Set only by PlayEffectSoundUniqueMode to the last agent it started, and it is the only agent
    /// StopEffectSound acts on.
    /// </summary>
    private static GameObject mEffectSoundObject = null;

    public static readonly string mBGMusicAgentName = "BGMusic";
    /// <summary>
    /// Name given to every pooled agent GameObject, including the one that ends up playing
    /// background music.
    /// </summary>
    public static readonly string mEffectSoundAgentName = "SoundAgent";

    //声音管理根节点
    public static GameObject mSoundManagerRootObjectRef = null;
    //所有会变源管理池节点
    public static GameObject mSoundAgentPoolObjectRef = null;

    /// <summary>
    /// Applied to the root and pool nodes through UnityLayerAndTags in Init.
    /// </summary>
    public static readonly string mSoundManagerRootName = "SoundManagerRoot";
    public static readonly string mSoundAgentPoolName = "SoundAgentPool";

    private static SoundManager _mInstance = null;

    /// <summary>
    /// 全局唯一的声音管理实例
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                // Created lazily on first access. Init still has to be called separately before
                // any sound is played.
                _mInstance = new SoundManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// 播放背景音乐，功能很简单
    /// 如果存在背景音乐对象，就强制重用此背景声音
    /// 内部不存储引用与声音对象的唯一对应关系，仅仅存在唯一一个背景声音对象
    /// </summary>

    /// <summary>
    /// 播放一段背景音乐
    /// </summary>
    /// <param name="bgName">播放的背景音乐名称</param>
    /// <param name="volumFactor">播放的背景音乐的声音因子(这个随着不同的背景音会有不同的调整)</param>
    public void PlayBG(string bgName, float volumFactor = 1.0f)
    {
        // The factor is floored so a caller can lower the track but not silence it this way, and 0
        // becomes 0.1. Example: BG 0.7, main 1.0, factor 0.5 gives a volume of 0.35.
        volumFactor = Mathf.Max(0.1f, volumFactor);
        //第一次访问
        if (mBGMusicObject == null)
        {
            SoundController control = GetInstance();
            if (control != null)
            {
                control.mAudio.volume = SoundManager.mBGVolume * MainVolume * volumFactor;
                control.mAudio.loop = true;//始终保持背景循环
                // Unity treats lower priority numbers as more important, so 50 ranks above the
                // default of 128 when voices run short.
                control.mAudio.priority = mBGMusicPriority;
            }
            mBGMusicObject = control.gameObject;
        }
        // StopBG deactivates the object, so it is switched back on before use.
        if (mBGMusicObject.activeSelf == false)
        {
            mBGMusicObject.SetActive(true);
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        //如果之前的声音已经播放或者正在播放，关闭之前的声音
        if (audio.isPlaying == true)
        {
            //是否声音没有更新
            if (audio.clip.name == bgName)
            {
                // The same clip name is already playing, so nothing changes here. Even a different
                // volumFactor is ignored in this case.
                return; //继续进行先去的操作
            }
            audio.Stop(); //关闭源
            if (null != audio.clip)
            {
                // The old clip goes back through the music-specific release path, which matches
                // GetMusic below.
                AudioClipManager.Instance.DiscardMusic(audio.clip);
                audio.clip = null;
            }
        }

        // A missing clip only logs a warning. Any previously playing track has already been
        // stopped, and the agent stays active with no clip.
        AudioClip clip = AudioClipManager.Instance.GetMusic(bgName);
        if (clip != null)
        {
            audio.clip = clip;
            audio.volume = mBGVolume * MainVolume * volumFactor;
            audio.Play();
        }
        else
        {
            //背景音乐丢失
            Debug.LogWarning("Cann's find the background music : " + bgName);
        }
    }

    /// <summary>
    /// 关闭背景声音
    /// </summary>
    public void StopBG()
    {
        if (mBGMusicObject == null)
        {
            return;
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        if (audio.isPlaying == true)
        {
            audio.Stop();
        }
        // The clip is released even when nothing is playing, for example after PauseBG paused it.
        if (null != audio.clip)
        {
            AudioClipManager.Instance.DiscardMusic(audio.clip);
            audio.clip = null;
        }
        if (mBGMusicObject.activeSelf == true)
        {
            // Deactivating the object is what lets PlayBG detect a stopped background and
            // reactivate it.
            mBGMusicObject.SetActive(false);
        }
    }
    /// <summary>
    /// 暂停背景声音
    /// </summary>
    public void PauseBG(bool pause = false)
    {
        if (mBGMusicObject == null)
        {
            return;
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        if (null != audio)
        {
            // pause defaults to false, so a call with no argument resumes the source by calling
            // Play instead of pausing it.
            if (pause == true)
            {
                audio.Pause();
            }
            else
            {
                audio.Play();
            }
        }
    }

    /// <summary>
    /// 获取场景下的声音控制器
    /// </summary>
    public SoundController GetSceneSoundController(string _soundName,int _priority)
    {
        // The clip is fetched before a controller is popped, so a missing clip takes nothing from
        // the pool. The controller is handed to PlaySoundManual at MainVolume with no category
        // volume, and the caller keeps it until it gives it back through
        // DiscardSceneSoundController.
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        if (null == clip)
        {
            return null;
        }
        SoundController controller = GetInstance();
        controller.PlaySoundManual(clip, _priority, SoundManager.MainVolume, true);
        return controller;
    }

    /// <summary>
    /// 丢弃场景下的声音控制器
    /// </summary>
    public void DiscardSceneSoundController(SoundController _controller)
    {
        // A null controller is ignored. Otherwise Discard stops the controller, releases its clip
        // and returns it to the free stack.
        if (null == _controller)
        {
            return ;
        }
        this.Discard(_controller);
    }


    /// <summary>
    /// 播放一段场景声音
    /// </summary>
    /// <param name="_soundName">声音名称</param>
    /// <param name="_priority">声音优先级，不会随着不同的PRIORITY而造成覆盖式的播放模式</param>
    /// <param name="volumFactor">声音效果的播放因子</param>
    public void PlaySceneSound(string _soundName, int _priority,float volumFactor = 1.0f)
    {
		// Scene sounds use only MainVolume × factor and have no category volume of their own.
		volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        float length = AudioClipManager.SceneSoundLenght(_soundName);
        if (null != clip)
        {
            // A length equal to float.MinValue selects the PlayShotSound overload without a
            // length, and a positive length is passed on. Zero or any other negative value only
            // logs an error.
            if (length == float.MinValue)
            {
                // waitTime is cleared because pooled controllers keep whatever value an earlier
                // PlayEffectSound stored on them.
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, MainVolume * volumFactor, length, 0);
            }
            else
            {
                Debug.LogError("PlaySceneSound with error length :" + __FILE__() + __LINE__());
            }
        }
        else
        {
            Debug.LogWarning("Unexist scene sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }

    /// <summary>
    /// 播放全局唯一式的场景声音
    /// </summary>
    /// <param name="_ReplaceMode">是否替换正在播放的同名的声音控制器</param>
    public void PlaySceneSoundUniqueMode(string _soundName, int _priority, float volumFactor = 1.0f, bool _ReplaceMode = false)
    {
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        float length = AudioClipManager.SceneSoundLenght(_soundName);
        if (null != clip)
        {
            // If the name is already tracked and _ReplaceMode is off, the freshly popped
            // controller goes straight back onto the stack unused and the call ends. In replace
            // mode, the tracked controller is shut down and the new one takes its place.
            if (GlobalUniqueSceneSoundDict.ContainsKey(_soundName))
            {
                if (false == _ReplaceMode)
                {
                    mAvailableSoundObjectStack.Push(controller);
                    return;
                }
                SoundController c = GlobalUniqueSceneSoundDict[_soundName];
                c.Shutdown();
            }

            if (length == float.MinValue)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, MainVolume * volumFactor, length, 0);
            }
            else
            {
                Debug.LogError("PlaySceneSound with error length :" + __FILE__() + __LINE__());
            }
            // Dictionary.Add throws if the name is still a key at this point.
            GlobalUniqueSceneSoundDict.Add(_soundName, controller);
            // When the registered callback runs, SceneSoundFinishedHandle removes the name, which
            // lets the next unique call for it play instead of being dropped.
            controller.RegisterEvent(SceneSoundFinishedHandle, _soundName);
        }
        else
        {
            Debug.LogWarning("Unexist scene sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }

    /// <summary>
    /// 播放按钮点击
    /// </summary>
    public void PlayButtonClickSound()
    {
        // Plays entry 27 of the shared UI sound name table, the same entry UIListenerSoundPlay
        // plays on button release.
        this.PlayUISound(CommonResourceName.UISoundNames[27]); 
    }

    /// <summary>
    /// 播放一段UI声音
    /// </summary>
    /// <param name="_soundName">声音名称</param>
    /// <param name="_priority">声音优先级，不会随着不同的PRIORITY而造成覆盖式的播放模式</param>
    /// <param name="volumFactor">声音效果的播放因子</param>
    public void PlayUISound(string _soundName, int _priority = 150, float volumFactor = 1.0f)
    {
        // A null or empty name returns before any controller leaves the pool.
        volumFactor = Mathf.Max(0.1f, volumFactor);
        if (string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_UISound);
        float length = AudioClipManager.UISoundLenght(_soundName);
        if (null != clip)
        {
            if (length == float.MinValue)
            {
                controller.waitTime = 0;
                // Example: UI 0.9, main 1.0, factor 1.0 gives 0.9. A factor of 0.05 is raised to
                // 0.1 by the floor, giving 0.09.
                controller.PlayShotSound(clip, _priority, SoundManager.mUIVolume * SoundManager.MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, SoundManager.mUIVolume * SoundManager.MainVolume * volumFactor, length, 0);
            }
            else
            {
                Debug.LogWarning("PlaySceneSound with error length :" + __FILE__() + __LINE__());
            }
        }
        else
        {
            Debug.LogWarning("Unexist scene sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }

    /// <summary>
    /// 播放全局唯一式的UI声音
    /// </summary>
    /// <param name="_ReplaceMode">是否替换正在播放的同名的声音控制器</param>
    public void PlayUISoundUniqueMode(string _soundName, int _priority = 150, float volumFactor = 1.0f,bool _ReplaceMode = false)
    {
		volumFactor = Mathf.Max(0.1f, volumFactor);
        if (string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_UISound);
        float length = AudioClipManager.UISoundLenght(_soundName);
        if (null != clip)
        {
            // Same replace-or-drop rule as the scene variant, applied to the UI dictionary.
            if (GlobalUniqueUISoundDict.ContainsKey(_soundName))
            {
                if (false == _ReplaceMode)
                {
                    mAvailableSoundObjectStack.Push(controller);
                    return;
                }
                SoundController c = GlobalUniqueUISoundDict[_soundName];
                c.Shutdown();
            }
            if (length == float.MinValue)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, SoundManager.mUIVolume * SoundManager.MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, SoundManager.mUIVolume * SoundManager.MainVolume * volumFactor, length, 0);
            }
            else
            {
                Debug.LogWarning("PlaySceneSound with error length :" + __FILE__() + __LINE__());
            }
            GlobalUniqueUISoundDict.Add(_soundName, controller);
            // UISoundFinishedHandle later frees the name so the next unique UI call can play.
            controller.RegisterEvent(UISoundFinishedHandle, _soundName);
        }
        else
        {
            Debug.LogWarning("Unexist scene sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }
    
    /// <summary>
    /// 播放效果声音
    /// </summary>
    /// <param name="_soundName">声音名称</param>
    /// <param name="_priority">声音优先级，不会随着不同的PRIORITY而造成覆盖式的播放模式</param>
    /// <param name="volumFactor">声音效果的播放因子</param>
    public void PlayEffectSound(string _soundName, int _priority, float volumFactor = 1.0f,float waitTime = 0)
    {
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_EffectSound);
        float length = AudioClipManager.EffectSoundLenght(_soundName);
        if (null != clip)
        {
            if (length == float.MinValue)
            {
                // waitTime is stored on the controller in both branches, but it is passed to
                // PlayShotSound only in the positive-length branch.
                controller.waitTime = waitTime;
                // Example: effect 0.75 × main 0.8 × factor 1.0 gives 0.6.
                controller.PlayShotSound(clip, _priority, SoundManager.mEffectVolume * SoundManager.MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = waitTime;
                controller.PlayShotSound(clip, _priority, SoundManager.mEffectVolume * SoundManager.MainVolume * volumFactor, length, waitTime);
            }
            else
            {
                Debug.LogWarning("PlayEffectSound with error length :" + __FILE__() + __LINE__());
            }
        }
        else
        {
            Debug.LogWarning("Unexist effect sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }

    /// <summary>
    /// 播放全局唯一式的特效声音(原理是存储部分正在播放的声音的控制器)
    /// </summary>
    /// <param name="_ReplaceMode">是否替换正在播放的同名的声音控制器</param>
    public void PlayEffectSoundUniqueMode(string _soundName, int _priority, float volumFactor = 1.0f,bool _ReplaceMode = false)
    {
		// Unlike PlayEffectSound, this variant takes no delay and always clears waitTime.
		volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController controller = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_EffectSound);
        float length = AudioClipManager.EffectSoundLenght(_soundName);
        if (null != clip)
        {
            if (GlobalUniqueEffectSoundDict.ContainsKey(_soundName))
            {
                if (false == _ReplaceMode)
                {
                    mAvailableSoundObjectStack.Push(controller);
                    return;
                }
                SoundController c = GlobalUniqueEffectSoundDict[_soundName];
                c.Shutdown();
            }

            if (length == float.MinValue)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, SoundManager.mEffectVolume * SoundManager.MainVolume * volumFactor, 0);
            }
            else if (length > 0)
            {
                controller.waitTime = 0;
                controller.PlayShotSound(clip, _priority, SoundManager.mEffectVolume * SoundManager.MainVolume * volumFactor, length, 0);
            }
            else
            {
                Debug.LogWarning("PlayEffectSound with error length :" + __FILE__() + __LINE__());
            }
            GlobalUniqueEffectSoundDict.Add(_soundName, controller);
            controller.RegisterEvent(EffectSoundFinishedHandle, _soundName);
            // Remembered so that StopEffectSound can stop this sound. Only the most recent unique
            // effect is kept.
            mEffectSoundObject = controller.gameObject;
        }
        else
        {
            Debug.LogWarning("Unexist effect sound :" + _soundName + " --" + __FILE__() + __LINE__());
        }
    }



    /// <summary>
    /// Receives the name given to RegisterEvent. A null controller is ignored; otherwise the name
    /// is removed so the next unique effect call for it can play.
    /// </summary>
    private static void EffectSoundFinishedHandle(string _soundName,SoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        if (GlobalUniqueEffectSoundDict.ContainsKey(_soundName))
        {
            GlobalUniqueEffectSoundDict.Remove(_soundName);
        }
    }

    /// <summary>
    /// UI counterpart of EffectSoundFinishedHandle, which frees the name in the UI dictionary.
    /// </summary>
    private static void UISoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        if (GlobalUniqueUISoundDict.ContainsKey(_soundName))
        {
            GlobalUniqueUISoundDict.Remove(_soundName);
        }
    }

    /// <summary>
    /// Scene counterpart of EffectSoundFinishedHandle, which frees the name in the scene
    /// dictionary.
    /// </summary>
    private static void SceneSoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        if (GlobalUniqueSceneSoundDict.ContainsKey(_soundName))
        {
            GlobalUniqueSceneSoundDict.Remove(_soundName);
        }
    }
    /// <summary>
    /// 停止播放效果声音
    /// </summary>
    public void StopEffectSound()
    {
        // This only stops playback. The agent is not deactivated, its clip is not released and it
        // is not returned to the pool here.
        if (mEffectSoundObject == null)
        {
            return;
        }
        AudioSource soundNode = mEffectSoundObject.GetComponent<AudioSource>();
        if (soundNode.isPlaying == true)
        {
            soundNode.Stop();
        }
    }

    /// <summary>
    /// 获取空闲的声音对象
    /// </summary>
    private SoundController GetInstance()
    {
        // An empty stack grows by a batch of 32 first, so the Pop below always has an entry. This
        // relies on Init having created the pool node.
        if (mAvailableSoundObjectStack.Count == 0)
        {
            CreateNewSoundObject();
        }
        SoundController controller = mAvailableSoundObjectStack.Pop();
        return controller;
    }

    /// <summary>
    /// 丢弃占用的声音对象
    /// </summary>
    public void Discard(SoundController _audioAgent)
    {
        if (_audioAgent == null)
        {
            Debug.LogWarning("Discard a empty sound agent! -- " + __FILE__() + __LINE__());
            return;
        }
        // Stops the agent, releases its clip, deactivates it, runs its event, then pushes it back,
        // in that order.
        if (_audioAgent.mAudio.isPlaying == true)
        {
            _audioAgent.mAudio.Stop();
        }
        //回收clip
        if (null != _audioAgent.mAudio.clip)
        {
            // The clip goes through AudioClipManager's general Discard, while background music
            // uses DiscardMusic.
            AudioClipManager.Instance.Discard(_audioAgent.mAudio.clip);
            _audioAgent.mAudio.clip = null;
        }

        if (_audioAgent.gameObject.activeSelf == true)
        {
            _audioAgent.gameObject.SetActive(false);
        }
        // TriggerEvent runs after the agent is stopped and deactivated but before it is pushed
        // back, so anything it runs sees an idle agent that is not yet on the free stack.
        _audioAgent.TriggerEvent();
        //入栈
        mAvailableSoundObjectStack.Push(_audioAgent);
    }

    /// <summary>
    /// 创建一批新的声音对象
    /// </summary>
    private void CreateNewSoundObject()
    {
        // Each agent survives scene loads, is parented under the pool node and starts inactive.
        // mSoundAgentPoolObjectRef must already be set by Init, or the parenting step fails.
        for (int i = 0; i < mAutoCreateStepCount; i++)
        {
            //创建物件
            //需要挂载声音源组件
            GameObject obj = new GameObject();
            GameObject.DontDestroyOnLoad(obj);
            obj.isStatic = true;
            obj.name = mEffectSoundAgentName;
            obj.transform.parent = mSoundAgentPoolObjectRef.transform;
            // A new GameObject has only a Transform, so both components are always added here.
            SoundController sc = obj.GetComponent<SoundController>();
            if (sc == null)
            {
                sc = obj.AddComponent<SoundController>();
            }
            //添加声音源
            AudioSource audio = obj.GetComponent<AudioSource>();
            if (audio == null)
            {
                audio = obj.AddComponent<AudioSource>();
            }
            //设置相关组件
            sc.mManager = this;
            sc.mAudio = audio;
            CheckAudioSetting(audio);
            //设置为关闭
            if (obj.activeSelf == true)
            {
                obj.SetActive(false);
            }
            //入栈
            mAvailableSoundObjectStack.Push(sc);
            // Each agent is recorded in the full list as well as the free stack.
            mAllSoundObject.Add(sc);
        }
    }

    //检测AudioSource的参数（以后参数变化的话，需要将参数都统一归类）
    private void CheckAudioSetting(AudioSource _audio)
    {
        if (_audio == null)
        {
            return;
        }
        if (_audio.isPlaying == true)
        {
            _audio.Stop();
        }
        _audio.clip = null;
        // ignoreListenerPause keeps these sources audible while AudioListener.pause is set.
        // Priority 0 is Unity's highest, and PlayBG overrides it with 50.
        _audio.ignoreListenerPause = true;
        _audio.ignoreListenerVolume = false;
        _audio.mute = false;
        _audio.loop = false;
        _audio.priority = 0;
        _audio.playOnAwake = false;
        _audio.bypassEffects = true;
        _audio.pan = 0.0f;
        // A panLevel of 0 makes the source fully 2D, so position and distance have no effect.
        // Spread and Doppler are zeroed along with it.
        _audio.panLevel = 0.0f;

        _audio.spread = 0.0f;
        _audio.dopplerLevel = 0.0f;
        _audio.bypassListenerEffects = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        mSoundManagerRootObjectRef = new GameObject();
        mSoundAgentPoolObjectRef = new GameObject();
        //设置相关属性，每个节点只能挂载了声音源组件
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mSoundManagerRootObjectRef, mSoundManagerRootName);
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mSoundAgentPoolObjectRef, mSoundAgentPoolName);
        // The hierarchy is root, then the pool node, then every agent that CreateNewSoundObject
        // parents under the pool node.
        mSoundAgentPoolObjectRef.transform.parent = mSoundManagerRootObjectRef.transform;
        //创建声音源
        CreateNewSoundObject();
    }

    /// <summary>
    /// 音效类型到音效文件夹的映射
    /// </summary>
    private static AudioClip GetAudioClip(string _clipName, ResType _type)
    {
        // Loading is left to AudioClipManager. The ResType selects which category of clip is
        // looked up.
        return AudioClipManager.Instance.GetAudioClip(_clipName, _type);
    }

    //场景声音的缓存模式

    /// <summary>
    /// 缓存已有的场景声音控制器方便将来对于场景声音进行控制
    /// </summary>
    private static Dictionary<SceneSoundController, GameObject> SceneSoundControllerDict
     = new Dictionary<SceneSoundController, GameObject>();

    /// <summary>
    /// Keyed by controller instance. Registering the same controller twice keeps the first entry,
    /// and null is ignored.
    /// </summary>
    public static void RegisterSceneSoundController(SceneSoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        if (!SceneSoundControllerDict.ContainsKey(_controller))
        {
            SceneSoundControllerDict.Add(_controller, _controller.gameObject);
        }
    }

    /// <summary>
    /// 取消缓存的场景声音
    /// </summary>
    public static void UnregisterSceneSoundController(SceneSoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        // Unknown or null controllers are ignored.
        if (SceneSoundControllerDict.ContainsKey(_controller))
        {
            SceneSoundControllerDict.Remove(_controller);
        }
    }


    /// <summary>
    /// 重设场景声音控制器
    /// </summary>
    public static void ResetSceneSound()
    {
        // Only controllers flagged GlobalOnce whose GameObject is currently active are reset. All
        // others are left as they are.
        if (SceneSoundControllerDict.Count > 0)
        {
            // A Dictionary must not change during foreach, so Reset must not register or
            // unregister controllers.
            foreach (KeyValuePair<SceneSoundController, GameObject> controllerPair in SceneSoundControllerDict)
            {
                if (true == controllerPair.Key.GlobalOnce && controllerPair.Value.activeSelf)
                {
                    controllerPair.Key.Reset();
                }
            }
        }
    }
}
