// Stand-in for NGUI's UIDrawCall: the clipping kinds of a panel (nothing is drawn, so no draw calls are made).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
}
