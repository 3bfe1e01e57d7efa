using UnityEngine;

public class RootRigidbodyController : MonoBehaviour
{
}
