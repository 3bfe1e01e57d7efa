// Stand-in for PlayMaker's PlayMakerFSM component: a MonoBehaviour that owns an Fsm and drives it from the engine's frames.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	[SerializeField]
	private Fsm fsm;
	private bool started;

	/// <summary>The state machine this component runs (build it in code: States, StartState, Variables, ...).</summary>
	public Fsm Fsm
	{
		get
		{
			if (fsm == null)
			{
				fsm = new Fsm { Owner = this };
			}
			fsm.EnsureOwnCopy();
			return fsm;
		}
		set
		{
			fsm = value;
			if (fsm != null)
			{
				fsm.Owner = this;
			}
		}
	}

	public string FsmName
	{
		get => Fsm.Name;
		set => Fsm.Name = value;
	}

	public FsmVariables FsmVariables => Fsm.Variables;

	public string ActiveStateName => Fsm.ActiveStateName;

	public void SendEvent(string eventName) => Fsm.Event(eventName);

	/// <summary>Restarts the FSM in its start state when the component is enabled again after it first started.</summary>
	public void OnEnable()
	{
		if (started && !Fsm.Started)
		{
			Fsm.Start();
		}
	}

	/// <summary>Binds the FSM to this component and its actions to their variables (PlayMaker does this on Awake).</summary>
	public void Awake()
	{
		Fsm.Init(this);
	}

	public void Start()
	{
		if (started)
		{
			return;
		}
		started = true;
		Fsm.Init(this);
		Fsm.Start();
	}

	public void Update()
	{
		if (started)
		{
			Fsm.Update();
		}
	}

	public void LateUpdate()
	{
		if (started)
		{
			Fsm.LateUpdate();
		}
	}

	public void FixedUpdate()
	{
		if (started)
		{
			Fsm.FixedUpdate();
		}
	}

	public void OnDisable()
	{
		if (started)
		{
			Fsm.Stop();
		}
	}
}
