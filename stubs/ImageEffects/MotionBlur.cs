// Stand-in for the motion-blur image effect: a camera component that draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount = 0.8f;
	public bool extraBlur;
}
