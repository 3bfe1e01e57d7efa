using UnityEngine;

public class HayJoystick : MonoBehaviour
{
}
