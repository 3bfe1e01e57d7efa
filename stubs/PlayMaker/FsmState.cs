// Stand-in for PlayMaker's FsmState (HutongGames.PlayMaker): a named state holding its actions and its transitions by event.
using System;
using System.Linq;

namespace HutongGames.PlayMaker
{
	public class FsmState
	{
		public FsmState(Fsm fsm)
		{
			Fsm = fsm;
		}

		/// <summary>A copy of the source state, its transitions and its actions, for another FSM.</summary>
		public FsmState(FsmState source, Fsm fsm)
		{
			Fsm = fsm;
			Name = source.Name;
			Transitions = source.Transitions.Select(t => new FsmTransition(t)).ToArray();
			Actions = source.Actions.Select(a => a.Copy()).ToArray();
		}

		public string Name { get; set; } = string.Empty;

		public Fsm Fsm { get; set; }

		public FsmStateAction[] Actions { get; set; } = Array.Empty<FsmStateAction>();

		public FsmTransition[] Transitions { get; set; } = Array.Empty<FsmTransition>();

		/// <summary>True when every enabled action of the current visit has finished.</summary>
		public bool Finished { get; private set; }

		/// <summary>The transition this state takes on the event, or null.</summary>
		public FsmTransition GetTransition(FsmEvent fsmEvent)
		{
			if (fsmEvent == null)
			{
				return null;
			}
			foreach (FsmTransition transition in Transitions)
			{
				if (transition != null && transition.EventName == fsmEvent.Name)
				{
					return transition;
				}
			}
			return null;
		}

		internal void OnEnter(int visit)
		{
			Finished = false;
			foreach (FsmStateAction action in Actions)
			{
				action.Finished = false;
				action.Entered = false;
				action.Active = action.Enabled;
			}
			foreach (FsmStateAction action in Actions)
			{
				if (!action.Enabled)
				{
					continue;
				}
				action.Entered = true;
				action.OnEnter();
				if (!Fsm.StillIn(this, visit))
				{
					return;
				}
			}
			CheckAllFinished(visit);
		}

		internal void OnUpdate(int visit) => RunActive(visit, a => a.OnUpdate());

		internal void OnLateUpdate(int visit) => RunActive(visit, a => a.OnLateUpdate());

		internal void OnFixedUpdate(int visit) => RunActive(visit, a => a.OnFixedUpdate());

		internal void OnExit()
		{
			foreach (FsmStateAction action in Actions)
			{
				if (action.Entered)
				{
					action.OnExit();
				}
				action.Active = false;
				action.Entered = false;
			}
		}

		private void RunActive(int visit, Action<FsmStateAction> step)
		{
			if (Finished)
			{
				return;
			}
			foreach (FsmStateAction action in Actions)
			{
				if (!action.Enabled || !action.Active || action.Finished)
				{
					continue;
				}
				step(action);
				if (!Fsm.StillIn(this, visit))
				{
					return;
				}
			}
			CheckAllFinished(visit);
		}

		private void CheckAllFinished(int visit)
		{
			foreach (FsmStateAction action in Actions)
			{
				if (action.Enabled && action.Entered && !action.Finished)
				{
					return;
				}
			}
			Finished = true;
			Fsm.Event(FsmEvent.Finished);
		}
	}
}
