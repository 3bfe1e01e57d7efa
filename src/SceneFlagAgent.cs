/*
 * Lets a scene object register itself with SceneFlagObjectManager for its whole lifetime, from
 * Awake to OnDestroy. It also reports its world position, facing angle and extra message through
 * ref parameters.
 */
using UnityEngine;

public class SceneFlagAgent : MonoBehaviour
{
    [Header("组ID(启用触发机制后,高ID组触发后,低ID组全部触发)")]
    [SerializeField]
    public int GroupID = 0;
    [Header("Scene Flag 名称(每个GROUP唯一!)")][Tooltip("每个GROUP唯一")]
    [SerializeField]
    public string SceneFlagName;
    [Header("朝向(欧拉角)")]
    [SerializeField]
    public float DirectEuler = 0;
    [Header("附加信息")]
    [SerializeField]
    public string AffixMessage;


    void Awake()
    {
        SceneFlagObjectManager.Register(this);
    }
    void OnDestroy()
    {
        SceneFlagObjectManager.Unregister(this);
    }

    /// <summary>
    /// Overwrites all three ref arguments, so the values callers pass in are ignored.
    /// </summary>
    public void Information( ref Vector3 _pos , ref float _direct , ref string _message )
    {
        _pos = transform.position;
        _direct = DirectEuler;
        _message = AffixMessage;
    }
}
