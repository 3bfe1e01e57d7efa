// Stand-in for PlayMaker's FsmTransition (HutongGames.PlayMaker): an event and the state it leads to.
namespace HutongGames.PlayMaker
{
	public class FsmTransition
	{
		public FsmTransition() { }

		public FsmTransition(FsmTransition source)
		{
			FsmEvent = source.FsmEvent;
			ToState = source.ToState;
		}

		public FsmEvent FsmEvent { get; set; }

		/// <summary>Name of the state the transition leads to.</summary>
		public string ToState { get; set; }

		public string EventName => FsmEvent == null ? string.Empty : FsmEvent.Name;
	}
}
