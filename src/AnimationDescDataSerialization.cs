using UnityEngine;

public class AnimationDescDataSerialization : MonoBehaviour
{
}
