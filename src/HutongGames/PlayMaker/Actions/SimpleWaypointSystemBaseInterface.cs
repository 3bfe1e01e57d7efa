using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Base of the actions that move an object along a waypoint path. The mover component calls
	/// back through ActionEvent: SendEndEvent when the path is done (the action sends EndEvent and
	/// finishes), MoverIsInvalidEvent when the moved object is gone.
	/// </summary>
	public abstract class SimpleWaypointSystemBaseInterface : FsmStateAction
	{
		[Tooltip("Event sent when the movement ends.")]
		public FsmEvent EndEvent;

		public void SendEndEvent()
		{
			if (EndEvent != null)
			{
				Fsm.Event(EndEvent);
			}
			Finish();
		}

		public virtual void MoverIsInvalidEvent()
		{
			SendEndEvent();
		}
	}
}
