using UnityEngine;

public class BindContextActionInterfaceAgent : MonoBehaviour
{
}
