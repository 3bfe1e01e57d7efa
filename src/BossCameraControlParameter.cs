using UnityEngine;

public class BossCameraControlParameter : MonoBehaviour
{
}
