using UnityEngine;

public class WeaponEffectController : MonoBehaviour
{
}
