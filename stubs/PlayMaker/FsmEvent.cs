// Stand-in for PlayMaker's FsmEvent (HutongGames.PlayMaker): a named event that moves an FSM along a transition.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
	public class FsmEvent
	{
		private static readonly Dictionary<string, FsmEvent> eventList = new Dictionary<string, FsmEvent>();

		public FsmEvent(string name)
		{
			Name = name ?? string.Empty;
		}

		public string Name { get; set; }

		/// <summary>The event that fires when every action of the active state has finished.</summary>
		public static FsmEvent Finished => GetFsmEvent("FINISHED");

		/// <summary>Finds the shared event of this name, creating it the first time.</summary>
		public static FsmEvent GetFsmEvent(string eventName)
		{
			eventName ??= string.Empty;
			lock (eventList)
			{
				if (!eventList.TryGetValue(eventName, out FsmEvent fsmEvent))
				{
					fsmEvent = new FsmEvent(eventName);
					eventList.Add(eventName, fsmEvent);
				}
				return fsmEvent;
			}
		}

		public static bool IsNullOrEmpty(FsmEvent fsmEvent) => fsmEvent == null || string.IsNullOrEmpty(fsmEvent.Name);

		public override string ToString() => Name;
	}
}
