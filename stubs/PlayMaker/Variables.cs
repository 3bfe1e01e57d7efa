// Stand-in for PlayMaker's typed FSM variables (HutongGames.PlayMaker.FsmFloat, FsmInt, ...): each holds a Value and a Name.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>Shared body of the typed variables: a value of type T.</summary>
	public abstract class FsmVariable<T> : NamedVariable
	{
		protected FsmVariable() { }
		protected FsmVariable(string name) : base(name) { }
		protected FsmVariable(FsmVariable<T> source) : base(source)
		{
			if (source != null)
			{
				Value = source.Value;
			}
		}

		public virtual T Value { get; set; }

		public override object RawValue
		{
			get => Value;
			set => Value = value is T t ? t : default;
		}
	}

	public class FsmFloat : FsmVariable<float>
	{
		public FsmFloat() { }
		public FsmFloat(string name) : base(name) { }
		public FsmFloat(FsmFloat source) : base(source) { }

		public static implicit operator FsmFloat(float value) => new FsmFloat { Value = value };
	}

	public class FsmInt : FsmVariable<int>
	{
		public FsmInt() { }
		public FsmInt(string name) : base(name) { }
		public FsmInt(FsmInt source) : base(source) { }

		public static implicit operator FsmInt(int value) => new FsmInt { Value = value };
	}

	public class FsmBool : FsmVariable<bool>
	{
		public FsmBool() { }
		public FsmBool(string name) : base(name) { }
		public FsmBool(FsmBool source) : base(source) { }

		public static implicit operator FsmBool(bool value) => new FsmBool { Value = value };
	}

	/// <summary>
	/// No implicit conversion from string is declared here, unlike PlayMaker's FsmString, which has
	/// one, so a plain string cannot be assigned to an FsmString field or argument in this stub.
	/// </summary>
	public class FsmString : FsmVariable<string>
	{
		public FsmString() { Value = string.Empty; }
		public FsmString(string name) : base(name) { Value = string.Empty; }
		public FsmString(FsmString source) : base(source) { }
	}

	public class FsmVector2 : FsmVariable<Vector2>
	{
		public FsmVector2() { }
		public FsmVector2(string name) : base(name) { }
		public FsmVector2(FsmVector2 source) : base(source) { }
	}

	public class FsmVector3 : FsmVariable<Vector3>
	{
		public FsmVector3() { }
		public FsmVector3(string name) : base(name) { }
		public FsmVector3(FsmVector3 source) : base(source) { }

		public static implicit operator FsmVector3(Vector3 value) => new FsmVector3 { Value = value };
	}

	public class FsmColor : FsmVariable<Color>
	{
		public FsmColor() { }
		public FsmColor(string name) : base(name) { }
		public FsmColor(FsmColor source) : base(source) { }

		public static implicit operator FsmColor(Color value) => new FsmColor { Value = value };
	}

	public class FsmQuaternion : FsmVariable<Quaternion>
	{
		public FsmQuaternion() { Value = Quaternion.identity; }
		public FsmQuaternion(string name) : base(name) { Value = Quaternion.identity; }
		public FsmQuaternion(FsmQuaternion source) : base(source) { }
	}

	public class FsmRect : FsmVariable<Rect>
	{
		public FsmRect() { }
		public FsmRect(string name) : base(name) { }
		public FsmRect(FsmRect source) : base(source) { }
	}

	public class FsmGameObject : FsmVariable<GameObject>
	{
		public FsmGameObject() { }
		public FsmGameObject(string name) : base(name) { }
		public FsmGameObject(FsmGameObject source) : base(source) { }
	}

	public class FsmObject : FsmVariable<Object>
	{
		public FsmObject() { }
		public FsmObject(string name) : base(name) { }
		public FsmObject(FsmObject source) : base(source) { }
	}

	public class FsmMaterial : FsmObject
	{
		public FsmMaterial() { }
		public FsmMaterial(string name) : base(name) { }
		public FsmMaterial(FsmMaterial source) : base(source) { }

		public new Material Value
		{
			get => base.Value as Material;
			set => base.Value = value;
		}
	}

	public class FsmTexture : FsmObject
	{
		public FsmTexture() { }
		public FsmTexture(string name) : base(name) { }
		public FsmTexture(FsmTexture source) : base(source) { }

		public new Texture Value
		{
			get => base.Value as Texture;
			set => base.Value = value;
		}
	}
}
