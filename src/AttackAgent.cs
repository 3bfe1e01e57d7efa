using UnityEngine;

public class AttackAgent : MonoBehaviour
{
}
