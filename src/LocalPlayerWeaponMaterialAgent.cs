using UnityEngine;

public class LocalPlayerWeaponMaterialAgent : MonoBehaviour
{
}
