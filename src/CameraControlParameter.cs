using UnityEngine;

public class CameraControlParameter : MonoBehaviour
{
}
