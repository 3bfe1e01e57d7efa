/*
 * Holds editor-assigned references to a skill prefab's six PlayMaker state machines, so skill
 * controller setup can find each one by role.
 */
using UnityEngine;

/// <summary>
/// 技能预制体上的配置组件：登记技能的各个状态机，技能控制器初始化时从这里取用
/// </summary>
public class SkillControllerDescData : MonoBehaviour
{
    public PlayMakerFSM mFsmActionControllerRef;
    public PlayMakerFSM mFsmCharacterPositionControllerRef;
    public PlayMakerFSM mFsmHitEventHandlerRef;
    public PlayMakerFSM mFsmMainControllerRef;
    public PlayMakerFSM mFsmSkillAttributeHandlerRef;
    public PlayMakerFSM mFsmSkillEffectHandlerRef;
}
