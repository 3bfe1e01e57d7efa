using UnityEngine;

public class WeaponStarEffect : MonoBehaviour
{
}
