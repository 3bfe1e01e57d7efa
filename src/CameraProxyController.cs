using UnityEngine;

public class CameraProxyController : MonoBehaviour
{
}
