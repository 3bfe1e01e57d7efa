// Stand-in for the few standard actions of PlayMaker's own library (HutongGames.PlayMaker.Actions) that the battle FSM assets use.
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>PlayMaker's Wait: finishes (and sends finishEvent, if set) after the given seconds of game time.</summary>
	[ActionCategory("Time")]
	public class Wait : FsmStateAction
	{
		[RequiredField]
		public FsmFloat time;

		public FsmEvent finishEvent;

		public bool realTime;

		private float timer;

		public override void Reset()
		{
			time = 1f;
			finishEvent = null;
			realTime = false;
		}

		public override void OnEnter()
		{
			timer = 0f;
			if (time.Value <= 0f)
			{
				Done();
			}
		}

		public override void OnUpdate()
		{
			timer += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
			if (timer >= time.Value)
			{
				Done();
			}
		}

		private void Done()
		{
			Finish();
			if (finishEvent != null)
			{
				Fsm.Event(finishEvent);
			}
		}
	}
}
