using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour
{
}
