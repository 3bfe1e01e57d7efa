// Stand-in for PlayMaker's PlayMakerFSM component: a MonoBehaviour that owns an Fsm and drives it from the engine's frames.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	[SerializeField]
	private Fsm fsm;
	/// <summary>The text asset the FSM was read from; an instance (Instantiate copies the reference) reads its own FSM from it.</summary>
	[SerializeField]
	private TextAsset fsmAsset;
	[System.NonSerialized]
	private bool readFromAsset;
	private bool started;

	/// <summary>The state machine this component runs (build it in code: States, StartState, Variables, ...).</summary>
	public Fsm Fsm
	{
		get
		{
			if (fsmAsset != null && !readFromAsset)
			{
				ReadAsset(fsm?.Name);
			}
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

	/// <summary>The FSM's text asset (see FsmAsset): a view sets it with `PlayMakerFSM asset=res:Path/Name.fsm`.</summary>
	public TextAsset asset
	{
		set
		{
			fsmAsset = value;
			fsm = null;
			readFromAsset = false;
		}
	}

	private void ReadAsset(string name)
	{
		readFromAsset = true;
		Fsm = FsmAsset.Read(fsmAsset.text, fsmAsset.name);
		if (!string.IsNullOrEmpty(name))
		{
			fsm.Name = name;
		}
	}

	public string FsmName
	{
		get => Fsm.Name;
		set => Fsm.Name = value;
	}

	public FsmVariables FsmVariables => Fsm.Variables;

	public string ActiveStateName => Fsm.ActiveStateName;

	/// <summary>An event reaches an FSM that is enabled but has not had its first Start yet (activated this frame) in its start state.</summary>
	public void SendEvent(string eventName)
	{
		if (!started && isActiveAndEnabled)
		{
			Start();
		}
		Fsm.Event(eventName);
	}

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
