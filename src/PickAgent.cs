/*
 * Holds two references, the owning character and its HitedAgent, assigned from outside; it has no
 * logic.
 */
using UnityEngine;

/// <summary>
/// 点选代理：挂在角色的点选判定体上，点中时找到所属角色及其受击点
/// </summary>
public class PickAgent : MonoBehaviour
{
    public iCharacterControllerBaseInterface Owner;
    public HitedAgent mBindingHitedAgentComponent;
}
