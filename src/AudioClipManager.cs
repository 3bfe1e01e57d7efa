// 音乐资源三阶缓冲池

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reference-counted cache of AudioClips keyed by ResType and asset name. GetAudioClip loads or
/// reuses a clip and counts one more user. Discard counts one fewer and stamps the time. The
/// release methods drop entries that nobody is using. The pools are static, so every instance
/// shares them.
/// </summary>
public class AudioClipManager : iMemoryEventInterface
{
    // 资源

    private class AudioClipTraceUnit
    {
        public AudioClip mClip;
        public int mRefCount;
        /// <summary>
        /// Discard stamps this with Time.realtimeSinceStartup when the count drops to zero, and
        /// AutoReleaseAuidoClip measures the idle delay from it.
        /// </summary>
        public float mReleaseTime = float.MinValue;
        public string mAssetName = string.Empty;
        public ResType mResType = ResType.T_UnkownType;

        public bool IsUsing
        {
            get
            {
                // Any nonzero count means the clip is in use. Only an exact zero lets the release
                // methods drop the entry.
                if (mRefCount == 0) return false;

                return true;
            }
        }
    }

    /// <summary>
    /// The outer key is the resource type and the inner key is the asset name. An inner pool is
    /// created on the first successful load of that type.
    /// </summary>
    private static Dictionary<ResType, Dictionary<string, AudioClipTraceUnit>> mAudioResourceDict
        = new Dictionary<ResType, Dictionary<string, AudioClipTraceUnit>>();

    /// <summary>
    /// Reverse index from clip to its unit, so Discard can find the count from the clip alone.
    /// Entries are removed together with their pool entry.
    /// </summary>
    private static Dictionary<AudioClip, AudioClipTraceUnit> mAudioLookBackDict
        = new Dictionary<AudioClip, AudioClipTraceUnit>();

    /// <summary>
    /// Scratch list reused by the release methods. Keys are gathered during the foreach and removed
    /// afterwards, because removing from a Dictionary while enumerating it throws
    /// InvalidOperationException.
    /// </summary>
    private List<string> mNeedReleaseAudioKey = new List<string>();

    /// <summary>
    /// Idle seconds before auto release. Example: a clip discarded at 100 s of real time becomes
    /// eligible once more than 220 s have passed, and the helper removes it at its first 30 s check
    /// after that.
    /// </summary>
    private static readonly float mAudioClipReleaseTimeDelay = 120.0f;  // 缓冲2分钟（交换地图时间基准）

    private static AudioClipManager _mInstance = null;

    #region 接口

    /// <summary>
    /// Creates the shared instance lazily on first access.
    /// </summary>
    public static AudioClipManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AudioClipManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        // 创建自动释放不用AudioClip的一个Object
        ReleaseUnusedAudioObject = new GameObject();
        // AddComponent on an active object runs OnEnable at once, so the release coroutine starts
        // before the next line sets mAudioClipManager. The coroutine's first 30 s wait lets that
        // assignment land before AutoReleaseAuidoClip is called.
        var _tmpAudioReleaseHelper = ReleaseUnusedAudioObject.AddComponent<cReleaseUnusedAudioClipHelper>();
        _tmpAudioReleaseHelper.mAudioClipManager = this;
        UnityLayerAndTags.ProcessLogicGameObjectSetting(ReleaseUnusedAudioObject, typeof(AudioClipManager).Name);
        // This goes through _mInstance rather than this, so Init must be called on the Instance
        // singleton.
        _mInstance.RegisterListenMemoryEvent();

        // SoundManager.mSoundManagerRootObjectRef must already exist when Init runs.
        ReleaseUnusedAudioObject.transform.parent = SoundManager.mSoundManagerRootObjectRef.transform;

        // The length dictionaries are static and filled with Add, so running Init a second time
        // would throw ArgumentException on the first repeated name.
        InitEffectSoundDict();
        InitUISoundDict();
        InitSceneSoundDict();
    }

    /// <summary>
    /// 检查特效音效名称的合法性
    /// </summary>
    public static bool ValidEffectSound(string _clipName)
    {
        if (_clipName == null) return false;

        // A null name returns false here instead of reaching ContainsKey, which would throw on
        // null.
        return EffectSoundLenghtDict.ContainsKey(_clipName);
    }

    /// <summary>
    /// 获得特效音聘的持续时间
    /// </summary>
    public static float EffectSoundLenght(string _clipName)
    {
        // Returns float.MinValue as the not-found sentinel. Unlike ValidEffectSound there is no
        // null check, so a null name throws from ContainsKey.
        if (EffectSoundLenghtDict.ContainsKey(_clipName)) return EffectSoundLenghtDict[_clipName];

        return float.MinValue;
    }

    /// <summary>
    /// 获得UI音效的持续时间
    /// </summary>
    public static float UISoundLenght(string _clipName)
    {
        if (UISoundLenghtDict.ContainsKey(_clipName)) return UISoundLenghtDict[_clipName];

        return float.MinValue;
    }

    /// <summary>
    /// 获得场景音效的持续时间
    /// </summary>
    public static float SceneSoundLenght(string _clipName)
    {
        if (SceneSoundLenghtDict.ContainsKey(_clipName)) return SceneSoundLenghtDict[_clipName];

        return float.MinValue;
    }

    /// <summary>
    /// 获得背景音
    /// </summary>
    public AudioClip GetMusic(string _clipName)
    {
        // Loads straight through ResourceModule without creating a pool entry. The clip is
        // therefore not reference counted, and Discard ignores it.
        return LoadAudioClipAsset(_clipName, ResType.T_Music);
    }

    /// <summary>
    /// 回收背景音
    /// </summary>
    public void DiscardMusic(AudioClip _clip)
    {
        _clip = null;
    }

    /// <summary>
    /// 预加载音频资源
    /// </summary>
    public void PreLoadAudioClip(string _clipName, ResType _type)
    {
        // Getting and then discarding leaves the clip cached with a count of zero and a fresh
        // release time, so it stays until the release delay passes. A failed load returns null,
        // and Discard ignores null.
        var _clip = GetAudioClip(_clipName, _type);
        Discard(_clip);
    }

    /// <summary>
    /// 获得音频资源
    /// </summary>
    public AudioClip GetAudioClip(string _clipName, ResType _type)
    {
        // A hit only increments the count. A miss loads the clip, creates a unit with count one
        // and registers it in both dictionaries. A failed load returns null and records nothing,
        // so the next call tries again.
        if (mAudioResourceDict.ContainsKey(_type))
        {
            var _audioPool = mAudioResourceDict[_type];
            if (_audioPool.ContainsKey(_clipName))
            {
                var _clip = _audioPool[_clipName];
                _clip.mRefCount++;
                return _clip.mClip;
            }
            else
            {
                var _clip = LoadAudioClipAsset(_clipName, _type);
                if (_clip != null)
                {
                    var _unit = new AudioClipTraceUnit();
                    _unit.mClip = _clip;
                    ++_unit.mRefCount;
                    _unit.mResType = _type;
                    _unit.mAssetName = _clipName;
                    _audioPool.Add(_clipName, _unit);
                    mAudioLookBackDict.Add(_clip, _unit);
                    return _clip;
                }
            }
        }
        else
        {
            // First clip of this type: the inner pool is built around the new unit.
            var _clip = LoadAudioClipAsset(_clipName, _type);
            if (_clip != null)
            {
                var _unit = new AudioClipTraceUnit();
                _unit.mClip = _clip;
                ++_unit.mRefCount;
                _unit.mResType = _type;
                _unit.mAssetName = _clipName;
                var _dict = new Dictionary<string, AudioClipTraceUnit>();
                _dict.Add(_clipName, _unit);
                mAudioLookBackDict.Add(_clip, _unit);
                mAudioResourceDict.Add(_type, _dict);
                return _clip;
            }
        }
        return null;
    }

    public void Discard(AudioClip _clip)
    {
        if (_clip == null) return;

        // Clips not loaded through GetAudioClip, or already released, are ignored.
        if (mAudioLookBackDict.ContainsKey(_clip))
        {
            var _unit = mAudioLookBackDict[_clip];
            _unit.mRefCount--;
            // Only the drop to zero stamps the time, so the idle delay counts from the moment the
            // last user let go.
            if (!_unit.IsUsing) _unit.mReleaseTime = Time.realtimeSinceStartup;
        }
        else
        {
            // do nothing
        }
    }

    /// <summary>
    /// 手动释放非使用的特效音效Clip
    /// </summary>
    public void ReleaseEffectSound()
    {
        // Drops every unused effect-sound entry at once, with no idle delay. Entries that are
        // still counted are kept.
        if (mAudioResourceDict.ContainsKey(ResType.T_EffectSound))
        {
            var _audioPool = mAudioResourceDict[ResType.T_EffectSound];
            if (_audioPool.Count > 0)
            {
                mNeedReleaseAudioKey.Clear();
                foreach (var _temp in _audioPool)
                {
                    if (_temp.Value.IsUsing) continue;  // 正在使用中

                    if (mAudioLookBackDict.ContainsKey(_temp.Value.mClip)) mAudioLookBackDict.Remove(_temp.Value.mClip);
                    // Clearing mClip leaves the unit holding no reference to the clip.
                    _temp.Value.mClip = null;
                    mNeedReleaseAudioKey.Add(_temp.Value.mAssetName);
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        _audioPool.Remove(mNeedReleaseAudioKey[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 周期性释放已经没有使用的音频资源
    /// </summary>
    public void AutoReleaseAuidoClip()
    {
        // Nothing is released while the dispatcher is in challenge mode. The next periodic check
        // tries again.
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
            return;

        // Only the music and UI sound pools are swept here. Effect sounds go through
        // ReleaseEffectSound, and neither method touches any other type.
        Dictionary<string, AudioClipTraceUnit> _audioPool = null;

        // 背景音乐
        if (mAudioResourceDict.ContainsKey(ResType.T_Music))
        {
            _audioPool = mAudioResourceDict[ResType.T_Music];
            if (_audioPool.Count > 0)
            {
                mNeedReleaseAudioKey.Clear();
                foreach (var _temp in _audioPool)
                {
                    if (_temp.Value.IsUsing) continue;

                    // Example: a clip released at 500 s and checked at 610 s gives 110, so it is
                    // kept. Checked at 640 s it gives 140, so it is released.
                    if (Time.realtimeSinceStartup - _temp.Value.mReleaseTime > mAudioClipReleaseTimeDelay)
                    {
                        if (mAudioLookBackDict.ContainsKey(_temp.Value.mClip)) mAudioLookBackDict.Remove(_temp.Value.mClip);
                        _temp.Value.mClip = null;
                        mNeedReleaseAudioKey.Add(_temp.Value.mAssetName);
                    }
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        _audioPool.Remove(mNeedReleaseAudioKey[i]);
                    }
                }
            }
        }

        // UI音效-----------------
        if (mAudioResourceDict.ContainsKey(ResType.T_UISound))
        {
            _audioPool = mAudioResourceDict[ResType.T_UISound];
            if (_audioPool.Count > 0)
            {
                mNeedReleaseAudioKey.Clear();
                foreach (var _temp in _audioPool)
                {
                    if (_temp.Value.IsUsing) continue;

                    if (Time.realtimeSinceStartup - _temp.Value.mReleaseTime > mAudioClipReleaseTimeDelay)
                    {
                        if (mAudioLookBackDict.ContainsKey(_temp.Value.mClip)) mAudioLookBackDict.Remove(_temp.Value.mClip);
                        _temp.Value.mClip = null;
                        mNeedReleaseAudioKey.Add(_temp.Value.mAssetName);
                    }
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        _audioPool.Remove(mNeedReleaseAudioKey[i]);
                    }
                }
            }
        }
    }

    #endregion

    #region 副作用

    private static GameObject ReleaseUnusedAudioObject = null;

    private static Dictionary<string, float> EffectSoundLenghtDict = new Dictionary<string, float>();

    private static Dictionary<string, float> UISoundLenghtDict = new Dictionary<string, float>();

    private static Dictionary<string, float> SceneSoundLenghtDict = new Dictionary<string, float>();

    /// <summary>
    /// Names and lengths are paired by index, so the length array must be at least as long as the
    /// name array. Duplicate names make Add throw.
    /// </summary>
    private static void InitEffectSoundDict()
    {
        if (CommonResourceName.EffectSoundNames.Length > 0)
        {
            for (int i = 0; i < CommonResourceName.EffectSoundNames.Length; i++)
            {
                EffectSoundLenghtDict.Add(CommonResourceName.EffectSoundNames[i], CommonResourceName.EffectSoundLenght[i]);
            }
        }
    }

    private static void InitUISoundDict()
    {
        if (CommonResourceName.UISoundNames.Length > 0)
        {
            for (int i = 0; i < CommonResourceName.UISoundNames.Length; i++)
            {
                UISoundLenghtDict.Add(CommonResourceName.UISoundNames[i], CommonResourceName.UISoundLenght[i]);
            }
        }
    }

    private static void InitSceneSoundDict()
    {
        if (CommonResourceName.SceneSoundNames.Length > 0)
        {
            for (int i = 0; i < CommonResourceName.SceneSoundNames.Length; i++)
            {
                SceneSoundLenghtDict.Add(CommonResourceName.SceneSoundNames[i], CommonResourceName.SceneSoundLenght[i]);
            }
        }
    }

    public static readonly string[] mEffectAudioResSubfix = new[] { ".wav", ".ogg" };

    public static readonly string[] mMusicAudioResSubfix = new[] { ".mp3", ".ogg" };

    /// <summary>
    /// Returns whatever ResourceModule.LoadAsset gives. GetAudioClip treats a null result as a
    /// failed load and caches nothing.
    /// </summary>
    private AudioClip LoadAudioClipAsset(string _clipName, ResType _type)
    {
        AudioClip _clip = null;

        _clip = ResourceModule.LoadAsset<AudioClip>(_clipName, _type);

        return _clip;
    }

    #endregion
}

/// <summary>
/// Calls AutoReleaseAuidoClip on a fixed period. It lives on the GameObject that
/// AudioClipManager.Init creates.
/// </summary>
public class cReleaseUnusedAudioClipHelper : MonoBehaviour
{
    public AudioClipManager mAudioClipManager;

    void OnEnable()
    {
        // Coroutines stop when the object is disabled, and each re-enable starts a fresh loop
        // here.
        StartCoroutine(ReleaseUnusedAudio());
    }

    private static readonly float mCheckTimeStep = 30.0f;
    /// <summary>
    /// 每30秒检测一次AudioClip的释放
    /// </summary>
    private IEnumerator ReleaseUnusedAudio()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so the checks pause while Time.timeScale is zero,
            // even though release times are measured in real time.
            yield return new WaitForSeconds(mCheckTimeStep);
            mAudioClipManager.AutoReleaseAuidoClip();
        }
    }
}
