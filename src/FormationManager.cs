/*
 * Holds formation data as static fields that the formation agent writes each frame: a randomly
 * chosen main-city side, the leader's position and yaw, follower slots and a city standing point.
 * Init loads the formation prefab and keeps it across scene loads. The single instance is created
 * lazily on first access.
 */
using UnityEngine;
using System;

/// <summary>
/// 编队管理器
/// </summary>
public class FormationManager : iMemoryEventInterface
{
    public static MainCityPosition CityPos = MainCityPosition.LEFT;

    /// <summary>
    /// 城镇位置
    /// </summary>
    public enum MainCityPosition
    {
        LEFT = 0,
        RIGHT = 1
    }

    /// <summary>
    /// 重置城镇位置
    /// </summary>
    public static void ResetMainCityPos()
    {
        // With int bounds Range excludes 100, so values 0 to 49 pick LEFT and 50 to 99 pick RIGHT,
        // an even split.
        int temp = UnityEngine.Random.Range(0, 100);
        if (temp < 50)
        {
            CityPos = MainCityPosition.LEFT;
        }
        else
        {
            CityPos = MainCityPosition.RIGHT;
        }
    }

    public static readonly string FormationPrefabName = "Formation/Normal";

    public static GameObject FormationNormalRoot = null;
    public static Vector3 Position_Master = Vector3.zero;
    public static Vector3 Position_1st = Vector3.zero;
    public static Vector3 Position_2nd = Vector3.zero;
    public static Vector3 Position_3rd = Vector3.zero;
    public static float EulerY_Master = 0;
    public static Vector3 CityPosition = Vector3.zero;

    public static bool Position1st_IsOk = true;
    public static bool Position2nd_IsOk = true;


    /// <summary>
    /// 重置站位是否安全
    /// </summary>
    public static void ResetPositionFlag()
    {
        Position1st_IsOk = true;
        Position2nd_IsOk = true;
    }


    /// <summary>
    /// 都安全
    /// </summary>
    public static bool AllPositionIsOK
    {
        // True only when both follower slots are flagged usable.
        get { return Position1st_IsOk && Position2nd_IsOk; }
    }


    private static FormationManager _mInstance = null;

    public void Init()
    {
        // Spawned at the world origin. DontDestroyOnLoad keeps it alive when scenes change, so
        // calling Init again would add a second root.
        FormationNormalRoot = GameObject.Instantiate(Resources.Load<GameObject>(FormationPrefabName), Vector3.zero, Quaternion.identity) as GameObject;
        FormationNormalRoot.name = "FormationNormal";
        GameObject.DontDestroyOnLoad(FormationNormalRoot);

        FormationNormalRoot.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        FormationNormalRoot.tag = UnityLayerAndTags.mUnityTag_Logic;
    }

    /// <summary>
    /// 单例子化
    /// </summary>
    public static FormationManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new FormationManager();
            }
            return _mInstance;
        }
    }
}
