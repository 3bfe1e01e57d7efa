/*
 * Acts as the prefab-side registry for one character: it only holds references assigned in the
 * inspector. These are grouped into agents, PlayMaker state machines, dummy objects, renderers,
 * and other parts such as indicators, movie cameras, pick agents and weapons. It contains no
 * logic, so any field left unassigned stays null or empty, and code that reads it has to check.
 * DummyObjectDesc and WeaponDesc are plain string-keyed entries, and nothing here enforces that
 * keys are unique.
 */
using UnityEngine;

/// <summary>
/// 角色预制体上的配置组件：登记角色的各个代理、状态机、挂点、渲染对象、武器等引用，角色控制器初始化时从这里取用
/// </summary>
public class CharacterConfigDataDesc : MonoBehaviour
{
    /// <summary>
    /// 挂点（名称 → 对象）
    /// </summary>
    [System.Serializable]
    public class DummyObjectDesc
    {
        public string key;
        public GameObject DummyObject;
    }

    /// <summary>
    /// 武器（同名的多条合并为一件武器）：攻击代理与射击位置
    /// </summary>
    [System.Serializable]
    public class WeaponDesc
    {
        public string key;
        public AttackAgent AttackAgentObject;
        public Transform ShootPositionObject;
    }

    #region Agents
    public CharacterCommandInterfaceAgent CCIA;
    public EvniDataSupportSyncModuleAgent EDSSMA;
    public CharacterAnimationAgent CAA;
    public CharacterPositionSyncAgent CPSA;
    public CharacterHitedReceiverAgent CHRA;
    public SkillExecModuleAgent SEMA;
    public ManualControllerAutoSyncAgent MCASA;
    /// <summary>
    /// Renaming a serialized field loses the references already assigned on prefabs, so odd
    /// spellings such as RootRigibodyControllerRef have to stay as they are.
    /// </summary>
    public RootRigidbodyController RootRigibodyControllerRef;
    #endregion

    #region FSM
    public PlayMakerFSM AI_FSM;
    public PlayMakerFSM Manual_FSM;
    public PlayMakerFSM Friend_FSM;
    public GameObject MainControllerObjects;
    #endregion

    #region Dummy objects
    public DummyObjectDesc[] DummyObjects;
    public GameObject BloodDummyObject;
    public GameObject Hand_L;
    public GameObject Hand_R;
    public Transform mProjectorLight;
    #endregion

    #region Render
    public GameObject[] RendererObjects;
    public SkinnedMeshRenderer[] SkinRenders;
    #endregion

    #region Others
    public GameObject ManualIndicator;
    public ManualIndicatorAgent[] ManualIndicatorAgents;
    /// <summary>
    /// Each movie camera finds its own Camera and Animation, but its Owner field is not set by
    /// anything in this class.
    /// </summary>
    public CharacterBindCameraController[] MovieCameras;
    public PickAgent[] PickAgents;
    public WeaponDesc[] WeaponDescs;
    #endregion
}
