/*
 * Unity component holding an array of character animation clip descriptions.
 */
using UnityEngine;

/// <summary>
/// 角色动画描述配置（挂在配置预制体上）
/// </summary>
public class AnimationDescDataSerialization : MonoBehaviour
{
    public CharacterAnimationClipDesc[] CharacterAnimationClipDataDesc;
}
