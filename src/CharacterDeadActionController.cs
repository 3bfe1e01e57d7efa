/*
 * Revive hides the assigned DeadObject; nothing here shows it, and a missing object is skipped.
 */
using UnityEngine;

/// <summary>
/// 死亡表现：角色死亡时显示的对象（如倒地特效），复活时隐藏
/// </summary>
public class CharacterDeadActionController : MonoBehaviour
{
    /// <summary>
    /// 死亡时显示的对象
    /// </summary>
    public GameObject DeadObject;

    public void Revive()
    {
        if (DeadObject != null)
        {
            DeadObject.SetActive(false);
        }
    }
}
