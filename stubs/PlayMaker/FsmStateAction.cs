// Stand-in for PlayMaker's FsmStateAction (HutongGames.PlayMaker): the base of every action a state runs.
using System;
using System.Reflection;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		protected FsmStateAction()
		{
			Name = GetType().Name;
		}

		public string Name { get; set; }

		/// <summary>A disabled action is skipped when its state runs.</summary>
		public bool Enabled { get; set; } = true;

		/// <summary>True from OnEnter until the action finishes or its state exits.</summary>
		public bool Active { get; set; }

		/// <summary>True once the action has called Finish (reset on each entry of its state).</summary>
		public bool Finished { get; set; }

		/// <summary>True once OnEnter has run in the current visit of the state.</summary>
		public bool Entered { get; set; }

		public Fsm Fsm { get; set; }

		public FsmState State { get; set; }

		/// <summary>The GameObject that owns the FSM.</summary>
		public GameObject Owner => Fsm?.GameObject;

		internal bool Awoken { get; set; }

		/// <summary>A copy of the action with its own variable fields (as a new instance of a prefab would have).</summary>
		internal FsmStateAction Copy()
		{
			var copy = (FsmStateAction)MemberwiseClone();
			copy.Awoken = copy.Active = copy.Entered = copy.Finished = false;
			copy.Fsm = null;
			copy.State = null;
			for (Type type = GetType(); type != null && type != typeof(FsmStateAction); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					if (value is NamedVariable variable)
					{
						field.SetValue(copy, variable.Copy());
					}
					else if (value is NamedVariable[] variables)
					{
						var array = (NamedVariable[])Array.CreateInstance(field.FieldType.GetElementType(), variables.Length);
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = variables[i]?.Copy();
						}
						field.SetValue(copy, array);
					}
					else if (value is FsmOwnerDefault ownerDefault)
					{
						field.SetValue(copy, new FsmOwnerDefault { OwnerOption = ownerDefault.OwnerOption, GameObject = (FsmGameObject)ownerDefault.GameObject?.Copy() });
					}
				}
			}
			return copy;
		}

		/// <summary>Binds the action to its state and FSM.</summary>
		public virtual void Init(FsmState state)
		{
			State = state;
			Fsm = state?.Fsm;
		}

		/// <summary>Sets the default field values (PlayMaker calls it when an action is added in the editor).</summary>
		public virtual void Reset() { }

		/// <summary>Called once when the FSM first initialises its actions.</summary>
		public virtual void Awake() { }

		public virtual void OnEnter() { }

		public virtual void OnUpdate() { }

		public virtual void OnLateUpdate() { }

		public virtual void OnFixedUpdate() { }

		public virtual void OnExit() { }

		/// <summary>Marks the action finished: it gets no more updates, and when all actions of the state have
		/// finished the FSM sends FINISHED.</summary>
		public void Finish()
		{
			Active = false;
			Finished = true;
		}

		public void LogWarning(string text) => Debug.LogWarning(Prefix() + text);

		public void LogError(string text) => Debug.LogError(Prefix() + text);

		private string Prefix() => (Fsm != null ? Fsm.Name : string.Empty) + " : " + (State != null ? State.Name : string.Empty) + " : " + Name + " : ";
	}
}
