// Stand-in for PlayMaker's FsmAnimationCurve (HutongGames.PlayMaker): an action field that holds an AnimationCurve.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public class FsmAnimationCurve
	{
		public AnimationCurve curve = new AnimationCurve();
	}
}
