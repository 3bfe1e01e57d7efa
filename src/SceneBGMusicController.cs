/*
 * Scene component for background music. It stores its GameObject in the static Owner while it
 * exists. When enabled, it snaps its transform to identity rotation, unit scale and the world
 * origin. When disabled, it stops the background music through SoundManager. PlayMusic starts the
 * named track through SoundManager.PlayBG at volume 1.
 */
using UnityEngine;

public class SceneBGMusicController : MonoBehaviour
{
    /// <summary>
    /// Static and shared by every instance: each Awake overwrites it with its own GameObject, and
    /// any instance's OnDestroy clears it.
    /// </summary>
    public static GameObject Owner;
    public static uint BGMusicCount = 0;
    [Tooltip("资源位置 Assets/ResourcesWorkspace/GameObjectRes/Audio/Music/"), Header("BG Music 名称"), SerializeField]
    public string BGMusicName;
    private void Awake()
    {
        Owner = this.gameObject;
    }
    void OnDestroy()
    {
        Owner = null;
    }
    public void PlayMusic()
    {
        if (BGMusicName != string.Empty)
        {
            // 播放的时候时刻回滚到主音量
            SoundManager.Instance.PlayBG(BGMusicName, 1.0f);
        }
    }
    void OnEnable()
    {
        this.transform.localRotation = Quaternion.identity;
        this.transform.localScale = Vector3.one;
        this.transform.position = Vector3.zero;
        if (BGMusicCount == 0u)
        {
            BGMusicCount++;
        }
    }
    void OnDisable()
    {
        BGMusicCount--;
        SoundManager.Instance.StopBG();
    }
}
