using UnityEngine;

public class ManualIndicatorAgent : MonoBehaviour
{
}
