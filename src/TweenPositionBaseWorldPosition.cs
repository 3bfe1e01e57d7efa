using UnityEngine;

public class TweenPositionBaseWorldPosition : MonoBehaviour
{
}
