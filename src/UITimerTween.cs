using UnityEngine;

public class UITimerTween : MonoBehaviour
{
}
