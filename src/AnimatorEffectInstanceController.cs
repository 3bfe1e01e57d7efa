using UnityEngine;

public class AnimatorEffectInstanceController : MonoBehaviour
{
}
