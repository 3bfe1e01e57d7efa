/*
 * TimeEffectManager drives the global Time.timeScale to produce slow-motion or freeze effects. The
 * two-argument PlayTimeEffect sets the scale at once and schedules TimeEffectHandler through
 * TimeDispatcher, which snaps the scale back to 1. The three-argument overload stores its
 * parameters in statics and starts a TimeEffectHelpler coroutine. That coroutine holds the scale,
 * eases back to 1 over the recover length, and then calls the same handler. Init must run first,
 * since it creates the Helper the coroutine path needs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 时间扭曲效果控制器(注意，用过这个方式控制时间后要使用recover方法来恢复正常！！) 
/// 该类用来播放时间效果，实现子弹时间或者时间瞬停等效果，从而弥补受击提示
/// 
/// 使用折中版本，不实现time.timeScale的成长函数，但是可以通过上层方法调用数次来完成时间扭曲效果
/// </summary>
public class TimeEffectManager:iMemoryEventInterface
{
    /// <summary>
    /// Set when an effect starts and cleared only by TimeEffectHandler.
    /// </summary>
    static public bool TimeEffectIsPorcessing = false;
    static public float TimeEffectLenght = 0;
    static public float TimeEffectTimeScale;
    static public float TimeEffectRecoverLenght = 0;

    private static TimeEffectManager _mInstance;
    static public GameObject TimeEffectObject = null;
    static public TimeEffectHelpler Helper = null;

    static public readonly string TimeEffectObjectName = "TimeEffectManager";

    /// <summary>
    /// 播放时间效果
    /// </summary>
    /// <param name="_lenght">效果持续时间</param>
    /// <param name="_timeScale">播放期间的时间扭曲参数</param>
    public void PlayTimeEffect(float _lenght, float _timeScale)
    {
        // Rejects non-positive values and overlapping effects; the three-argument overload does
        // not check the flag.
        if (_lenght <= 0 ||
            _timeScale <=0 ||
            TimeEffectIsPorcessing)
        {
            return;
        }
        TimeEffectIsPorcessing = true;
        // When the timer fires, TimeEffectHandler restores a scale of 1 and clears the flag.
        TimeDispatcher.Instance.Timer(TimeEffectHandler,null, _lenght, false);
        Time.timeScale = _timeScale;
    }

    public void PlayTimeEffect(float _lenght,float _timeScale,float _recoverLenght)
    {
        if (_lenght <= 0 ||
            _timeScale <= 0 || 
            _recoverLenght <=0)
        {
            return;
        }

        // The helper coroutine reads these statics, so they must be set before StartTimeEffect.
        TimeEffectLenght = _lenght;
        TimeEffectTimeScale = _timeScale;
        TimeEffectRecoverLenght = _recoverLenght;
        TimeEffectIsPorcessing = true;

        // Helper is created only by Init; if Init has not run, it is null here.
        Helper.StartTimeEffect();
    }

    /// <summary>
    /// Both the timer path and the coroutine path end here, restoring normal time.
    /// </summary>
    public void TimeEffectHandler(float time, BaseEventObject _deadEvent)
    {
        Time.timeScale = 1;
        TimeEffectIsPorcessing = false;
    }

    /// <summary>
    /// Lazily created on first access.
    /// </summary>
    public static TimeEffectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new TimeEffectManager();
            }
            return _mInstance;
        }
    }


    public void Init()
    {
        // A new GameObject carries the TimeEffectHelpler component that hosts the coroutine; it is
        // named and parented under MainRoot.
        TimeEffectObject = new GameObject();
        Helper = TimeEffectObject.AddComponent<TimeEffectHelpler>();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(TimeEffectObject, TimeEffectObjectName);
        TimeEffectObject.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform; ;

    }
}

//============================================================
//
// 辅助函数，涉及到上面全局时间扭曲恢复所需要的处理
//
//============================================================
public class TimeEffectHelpler : MonoBehaviour
{
    public void StartTimeEffect()
    {
        this.StartCoroutine(TimeEffectProcess());
    }

    IEnumerator TimeEffectProcess()
    {
        Time.timeScale = TimeEffectManager.TimeEffectTimeScale;
        // WaitForSeconds counts scaled time, so the hold lasts length / scale in real seconds.
        // Example: 0.5 at a scale of 0.25 lasts 2 real seconds.
        yield return new WaitForSeconds(TimeEffectManager.TimeEffectLenght);

        // Recovery is measured in unscaledTime, so the slowed scale does not stretch it.
        float _recoverTimeStart = Time.unscaledTime;
        float _currentTime = _recoverTimeStart;
        float _endTime = _recoverTimeStart + TimeEffectManager.TimeEffectRecoverLenght;
        while(_currentTime <= _endTime)
        {
            yield return null;
            _currentTime = Time.unscaledTime;
            // Example: scale 0.2 and recover 1s; 0.5s into recovery the scale is Lerp(0.2, 1, 0.5)
            // = 0.6.
            Time.timeScale = Mathf.Lerp(TimeEffectManager.TimeEffectTimeScale, 1.0f, Mathf.Clamp((_currentTime - _recoverTimeStart) / TimeEffectManager.TimeEffectRecoverLenght, 0, 1f));
        }
        // The last lerped value may fall just short of 1; the handler sets exactly 1 and clears
        // the flag.
        TimeEffectManager.Instance.TimeEffectHandler(0, null);
    }
}
