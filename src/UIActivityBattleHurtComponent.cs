using UnityEngine;

/// <summary>
/// Activity battle panel showing the damage dealt.
/// </summary>
public class UIActivityBattleHurtComponent : MonoBehaviour
{
}
