// Stand-in for PlayMaker's Fsm (HutongGames.PlayMaker): the state machine that runs states, actions and transitions.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>Serializable so that Instantiate gives the copy of a PlayMakerFSM its own Fsm object; that copy still
	/// shares the states and variables of the original until <see cref="EnsureOwnCopy"/> duplicates them.</summary>
	[Serializable]
	public class Fsm
	{
		private const int MaxLoopCount = 1000;

		/// <summary>Fsm objects made by a constructor; an Fsm missing here is a shallow engine copy.</summary>
		private static readonly ConditionalWeakTable<Fsm, object> constructed = new ConditionalWeakTable<Fsm, object>();

		private int visit;
		private int loopCount;
		private bool initialised;

		public Fsm()
		{
			Variables = new FsmVariables();
			constructed.Add(this, null);
		}

		/// <summary>A copy of the source's states, transitions, actions and variables (a new instance of an FSM).</summary>
		public Fsm(Fsm source) : this()
		{
			Name = source.Name;
			StartState = source.StartState;
			GlobalTransitions = source.GlobalTransitions.Select(t => new FsmTransition(t)).ToArray();
			Variables = new FsmVariables(source.Variables);
			States = source.States.Select(s => new FsmState(s, this)).ToArray();
		}

		public string Name { get; set; } = "FSM";

		/// <summary>The component that owns the FSM (a PlayMakerFSM).</summary>
		public MonoBehaviour Owner { get; set; }

		public GameObject GameObject => Owner != null ? Owner.gameObject : null;

		/// <summary>Name of the state the FSM enters when it starts.</summary>
		public string StartState { get; set; }

		public FsmState[] States { get; set; } = Array.Empty<FsmState>();

		/// <summary>Transitions taken from any state.</summary>
		public FsmTransition[] GlobalTransitions { get; set; } = Array.Empty<FsmTransition>();

		public FsmVariables Variables { get; set; }

		public FsmState ActiveState { get; private set; }

		public string ActiveStateName => ActiveState != null ? ActiveState.Name : string.Empty;

		public bool Started { get; private set; }

		/// <summary>After Instantiate has copied a PlayMakerFSM, gives this Fsm its own states, actions and variables.</summary>
		internal void EnsureOwnCopy()
		{
			if (constructed.TryGetValue(this, out _))
			{
				return;
			}
			constructed.Add(this, null);
			var copy = new Fsm(this);
			Variables = copy.Variables;
			States = copy.States;
			GlobalTransitions = copy.GlobalTransitions;
			foreach (FsmState state in States)
			{
				state.Fsm = this;
			}
			ActiveState = null;
			Started = false;
			initialised = false;
		}

		public void Init(MonoBehaviour owner)
		{
			Owner = owner;
			InitData();
		}

		/// <summary>Binds states and actions to this FSM, fills action fields with their named variables and
		/// runs each action's Awake once.</summary>
		public void InitData()
		{
			foreach (FsmState state in States)
			{
				state.Fsm = this;
				foreach (FsmStateAction action in state.Actions)
				{
					action.Init(state);
					BindFields(action);
				}
			}
			initialised = true;
			foreach (FsmState state in States)
			{
				foreach (FsmStateAction action in state.Actions)
				{
					if (!action.Awoken)
					{
						action.Awoken = true;
						action.Awake();
					}
				}
			}
		}

		/// <summary>Enters the start state (leaving the active one first if the FSM runs already).</summary>
		public void Start()
		{
			if (ActiveState != null)
			{
				Stop();
			}
			if (!initialised)
			{
				InitData();
			}
			Started = true;
			FsmState start = GetState(StartState) ?? (States.Length > 0 ? States[0] : null);
			if (start != null)
			{
				loopCount = 0;
				EnterState(start);
			}
		}

		/// <summary>Leaves the active state and stops.</summary>
		public void Stop()
		{
			FsmState active = ActiveState;
			ActiveState = null;
			visit++;
			Started = false;
			active?.OnExit();
		}

		public void Update()
		{
			loopCount = 0;
			ActiveState?.OnUpdate(visit);
		}

		public void LateUpdate()
		{
			loopCount = 0;
			ActiveState?.OnLateUpdate(visit);
		}

		public void FixedUpdate()
		{
			loopCount = 0;
			ActiveState?.OnFixedUpdate(visit);
		}

		public FsmState GetState(string stateName)
		{
			if (string.IsNullOrEmpty(stateName))
			{
				return null;
			}
			foreach (FsmState state in States)
			{
				if (state.Name == stateName)
				{
					return state;
				}
			}
			return null;
		}

		public void Event(string fsmEventName)
		{
			if (!string.IsNullOrEmpty(fsmEventName))
			{
				Event(FsmEvent.GetFsmEvent(fsmEventName));
			}
		}

		/// <summary>Takes the global transition for the event, else the active state's one.</summary>
		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent == null || !Started || ActiveState == null)
			{
				return;
			}
			FsmTransition transition = null;
			foreach (FsmTransition global in GlobalTransitions)
			{
				if (global != null && global.EventName == fsmEvent.Name)
				{
					transition = global;
					break;
				}
			}
			transition ??= ActiveState.GetTransition(fsmEvent);
			if (transition == null)
			{
				return;
			}
			FsmState toState = GetState(transition.ToState);
			if (toState == null)
			{
				Debug.LogError(Name + ": no state named " + transition.ToState);
				return;
			}
			SwitchState(toState);
		}

		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null)
			{
				return null;
			}
			return ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner ? GameObject : ownerDefault.GameObject?.Value;
		}

		internal bool StillIn(FsmState state, int stateVisit) => ActiveState == state && visit == stateVisit;

		private void SwitchState(FsmState toState)
		{
			if (++loopCount > MaxLoopCount)
			{
				Debug.LogError(Name + ": more than " + MaxLoopCount + " transitions in one step, stopped at " + ActiveStateName);
				return;
			}
			FsmState from = ActiveState;
			ActiveState = null;
			visit++;
			from?.OnExit();
			EnterState(toState);
		}

		private void EnterState(FsmState state)
		{
			ActiveState = state;
			int thisVisit = ++visit;
			state.OnEnter(thisVisit);
		}

		private void BindFields(FsmStateAction action)
		{
			for (Type type = action.GetType(); type != null && type != typeof(FsmStateAction); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Type fieldType = field.FieldType;
					if (typeof(NamedVariable).IsAssignableFrom(fieldType))
					{
						var variable = (NamedVariable)field.GetValue(action);
						if (variable == null && !fieldType.IsAbstract && field.IsPublic)
						{
							variable = (NamedVariable)Activator.CreateInstance(fieldType);
						}
						field.SetValue(action, Bind(variable, fieldType));
					}
					else if (fieldType == typeof(FsmOwnerDefault) && field.IsPublic)
					{
						var ownerDefault = (FsmOwnerDefault)field.GetValue(action) ?? new FsmOwnerDefault();
						ownerDefault.GameObject = (FsmGameObject)Bind(ownerDefault.GameObject ?? new FsmGameObject(), typeof(FsmGameObject));
						field.SetValue(action, ownerDefault);
					}
					else if (fieldType == typeof(FsmAnimationCurve) && field.IsPublic && field.GetValue(action) == null)
					{
						field.SetValue(action, new FsmAnimationCurve());
					}
				}
			}
		}

		/// <summary>A field that uses a variable gets the FSM's (or the global) variable of that name and type.</summary>
		private NamedVariable Bind(NamedVariable variable, Type fieldType)
		{
			if (variable == null || !variable.UsesVariable)
			{
				return variable;
			}
			NamedVariable shared = Variables.GetVariable(variable.Name);
			if (shared == null || !fieldType.IsInstanceOfType(shared))
			{
				shared = PlayMakerGlobals.Instance.Variables.GetVariable(variable.Name);
			}
			return shared != null && fieldType.IsInstanceOfType(shared) ? shared : variable;
		}
	}
}
