using UnityEngine;

public class PickAgent : MonoBehaviour
{
}
