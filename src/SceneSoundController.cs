/*
 * Positional ambient sound placed in a scene. On enable it registers with SoundManager, records
 * its own XZ position and picks one of three coroutines from its flags. With GlobalOnce it plays
 * once when the player first comes within the radius. With Loop it holds a SoundController whose
 * volume follows distance. Otherwise it plays on each entry and re-arms after the player moves
 * away. Distance is measured against cCharacterManager.ManualPosition on the horizontal plane.
 * Disabling hands back any held controller and unregisters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneSoundController : MonoBehaviour
{
    [Tooltip("资源位置 Assets/ResourcesWorkspace/GameObjectRes/Audio/Sound/SceneSound/"), Header("Scene Sound 名称"), SerializeField]
    public string SceneSoundName;
    [Header("声音影响范围半径"), Range(1.0f, 200.0f), SerializeField, Tooltip("1.0f - 200.0f")]
    public float SceneSoundRadius = 10f;
    [Tooltip("0.1 - 0.9"), SerializeField, Range(0.1f, 0.9f), Header("最大音量半径")]
    public float MaxVolumeDistanceFactor = 0.4f;
    [SerializeField, Header("音效播放优先级"), Range(10f, 200f), Tooltip("10 - 200")]
    public int SoundPriority = 10;
    [SerializeField, Header("循环模式")]
    public bool Loop = true;
    [Header("全局单次播放"), SerializeField]
    public bool GlobalOnce = false;

    /// <summary>
    /// Used only as a yielded value. Unity resumes a coroutine that yields a plain object on the
    /// next frame, so each mode checks distance once per frame.
    /// </summary>
    public static readonly uint mAutoCheckRate = 3u;
    public static readonly float MinVolume = 0.02f;
    /// <summary>
    /// Multiplies SceneSoundRadius. In loop mode the held controller goes back to SoundManager once
    /// the player is more than three radii away.
    /// </summary>
    public static readonly float AutoDiscardClipDistanceFactor = 3f;
    public static readonly float AutoAllowPlayAgainDistanceFactor = 1.5f;
    
    /// <summary>
    /// Distance over which loop-mode volume rises from the edge to full. It is set only when loop
    /// mode starts.
    /// </summary>
    private float SceneSoundValidRange;
    /// <summary>
    /// World XZ position of this object, captured in OnEnable. Moving the object later does not
    /// update it.
    /// </summary>
    private Vector2 SceneObjectPos;
    private Vector2 ManualPos;
    private SoundController Controller;

    private IEnumerator ProcessSceneSoundLoopMode()
    {
        for (; ; )
        {
            #region 循环模式
            yield return mAutoCheckRate;
            
            // The character's z goes into y, so distances are measured on the horizontal XZ plane.
            ManualPos.x = cCharacterManager.ManualPosition.x;
            ManualPos.y = cCharacterManager.ManualPosition.z;

            var _dis = Vector2.Distance(ManualPos, SceneObjectPos);
            if (_dis < SceneSoundRadius)
            {
                if (Controller == null)
                {
                    // A controller is fetched only on entering the radius. It is then kept until
                    // the discard distance, so re-entering reuses it.
                    Controller = SoundManager.Instance.GetSceneSoundController(SceneSoundName, SoundPriority);
                    if (Controller == null)
                    {
                        // With no controller available the loop ends for good. It restarts only
                        // when the component is enabled again.
                        yield break;
                    }
                }
                // Example: radius 10 with factor 0.4 gives a range of 6. At distance 7 the volume
                // is 3/6 = 0.5. At 4 or closer it is clamped to 1. At 9.9 it gives about 0.017,
                // clamped up to MinVolume 0.02.
                var _r = (SceneSoundRadius - _dis) / SceneSoundValidRange;
                Controller.SceneSoundVolume = Mathf.Clamp(_r, MinVolume, 1.0f);
            }
            else
            {
                if (Controller != null)
                {
                    // Volume zero makes SoundController stop playback while the controller itself
                    // is kept.
                    Controller.SceneSoundVolume = 0.0f;
                }
            }
            if (Controller != null)
            {
                if (_dis > SceneSoundRadius * AutoDiscardClipDistanceFactor)
                {
                    SoundManager.Instance.DiscardSceneSoundController(Controller);
                    Controller = null;
                }
            }
            #endregion
        }
    }

    private IEnumerator ProcessSceneSoundOnceModeEnter()
    {
        bool _playOnce = false;
        for (; ; )
        {
            #region 单次模式
            yield return mAutoCheckRate;

            ManualPos.x = cCharacterManager.ManualPosition.x;
            ManualPos.y = cCharacterManager.ManualPosition.z;

            var _dis = Vector2.Distance(ManualPos, SceneObjectPos);
            // _playOnce blocks replays until the player moves past 1.5 radii. For example, radius
            // 10 plays on entering below 10 and re-arms beyond 15, so hovering at the edge does
            // not repeat the sound.
            if (_dis < SceneSoundRadius && !_playOnce)
            {
                SoundManager.Instance.PlaySceneSound(SceneSoundName, SoundPriority, 1.0f);
                _playOnce = true;
            }
            if (_playOnce && _dis > SceneSoundRadius * AutoAllowPlayAgainDistanceFactor)
            {
                _playOnce = false;
            }
            #endregion
        }
    }

    private IEnumerator ProcessSceneSoundOnceModeGlobal()
    {
        for (; ; )
        {
            #region 单次模式

            yield return mAutoCheckRate;

            ManualPos.x = cCharacterManager.ManualPosition.x;
            ManualPos.y = cCharacterManager.ManualPosition.z;

            var _dis = Vector2.Distance(ManualPos, SceneObjectPos);
            if (_dis < SceneSoundRadius)
            {
                SoundManager.Instance.PlaySceneSound(SceneSoundName, SoundPriority, 1.0f);
                // Ends the coroutine after one play. Reset starts it again.
                break;
            }
            #endregion
        }
    }

    void OnEnable()
    {
        SoundManager.RegisterSceneSoundController(this);
        this.transform.localRotation = Quaternion.identity;
        this.transform.localScale = Vector3.one;
        SceneObjectPos.x = this.transform.position.x;
        SceneObjectPos.y = this.transform.position.z;
        // Hands back a controller left over from an earlier enable before starting fresh.
        if (Controller != null)
        {
            SoundManager.Instance.DiscardSceneSoundController(Controller);
            Controller = null;
        }
        
        if (SceneSoundName != string.Empty && SceneSoundRadius > 0)
        {
            // GlobalOnce takes precedence over Loop. With neither flag set, the enter-once mode
            // runs.
            if (GlobalOnce)
            {
                StartCoroutine(ProcessSceneSoundOnceModeGlobal());
            }
            else if (Loop)
            {
                SceneSoundValidRange = SceneSoundRadius * (1.0f - MaxVolumeDistanceFactor);
                StartCoroutine(ProcessSceneSoundLoopMode());
            }
            else
            {
                StartCoroutine(ProcessSceneSoundOnceModeEnter());
            }
        }
    }

    void OnDisable()
    {
        if (Controller != null)
        {
            SoundManager.Instance.DiscardSceneSoundController(Controller);
            Controller = null;
        }
        SoundManager.UnregisterSceneSoundController(this);
    }

    public void Reset()
    {
        // Only global-once mode is restarted. Other modes keep their running coroutines.
        if (GlobalOnce)
        {
            this.StopAllCoroutines();
            StartCoroutine(ProcessSceneSoundOnceModeGlobal());
        }
    }
}

/// <summary>
/// Removes only this component, not its GameObject, in its first Start.
/// </summary>
public class SceneSoundControllerRoot : MonoBehaviour
{
    void Start()
    {
        Destroy(this);
    }
}
