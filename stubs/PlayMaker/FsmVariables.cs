// Stand-in for PlayMaker's FsmVariables (HutongGames.PlayMaker): an FSM's (or the globals') variables, one array a type, found by name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HutongGames.PlayMaker
{
	public class FsmVariables
	{
		public FsmFloat[] FloatVariables { get; set; } = Array.Empty<FsmFloat>();
		public FsmInt[] IntVariables { get; set; } = Array.Empty<FsmInt>();
		public FsmBool[] BoolVariables { get; set; } = Array.Empty<FsmBool>();
		public FsmString[] StringVariables { get; set; } = Array.Empty<FsmString>();
		public FsmVector2[] Vector2Variables { get; set; } = Array.Empty<FsmVector2>();
		public FsmVector3[] Vector3Variables { get; set; } = Array.Empty<FsmVector3>();
		public FsmColor[] ColorVariables { get; set; } = Array.Empty<FsmColor>();
		public FsmRect[] RectVariables { get; set; } = Array.Empty<FsmRect>();
		public FsmQuaternion[] QuaternionVariables { get; set; } = Array.Empty<FsmQuaternion>();
		public FsmGameObject[] GameObjectVariables { get; set; } = Array.Empty<FsmGameObject>();
		public FsmObject[] ObjectVariables { get; set; } = Array.Empty<FsmObject>();
		public FsmMaterial[] MaterialVariables { get; set; } = Array.Empty<FsmMaterial>();
		public FsmTexture[] TextureVariables { get; set; } = Array.Empty<FsmTexture>();

		public FsmVariables() { }

		/// <summary>A copy of every variable of the source (same names and values, new objects).</summary>
		public FsmVariables(FsmVariables source)
		{
			FloatVariables = CopyAll(source.FloatVariables);
			IntVariables = CopyAll(source.IntVariables);
			BoolVariables = CopyAll(source.BoolVariables);
			StringVariables = CopyAll(source.StringVariables);
			Vector2Variables = CopyAll(source.Vector2Variables);
			Vector3Variables = CopyAll(source.Vector3Variables);
			ColorVariables = CopyAll(source.ColorVariables);
			RectVariables = CopyAll(source.RectVariables);
			QuaternionVariables = CopyAll(source.QuaternionVariables);
			GameObjectVariables = CopyAll(source.GameObjectVariables);
			ObjectVariables = CopyAll(source.ObjectVariables);
			MaterialVariables = CopyAll(source.MaterialVariables);
			TextureVariables = CopyAll(source.TextureVariables);
		}

		private static T[] CopyAll<T>(T[] variables) where T : NamedVariable => variables.Select(v => (T)v.Copy()).ToArray();

		/// <summary>Every variable of every type, in the order of the type arrays.</summary>
		public NamedVariable[] GetAllNamedVariables()
		{
			var all = new List<NamedVariable>();
			all.AddRange(FloatVariables);
			all.AddRange(IntVariables);
			all.AddRange(BoolVariables);
			all.AddRange(StringVariables);
			all.AddRange(Vector2Variables);
			all.AddRange(Vector3Variables);
			all.AddRange(ColorVariables);
			all.AddRange(RectVariables);
			all.AddRange(QuaternionVariables);
			all.AddRange(GameObjectVariables);
			all.AddRange(ObjectVariables);
			all.AddRange(MaterialVariables);
			all.AddRange(TextureVariables);
			return all.ToArray();
		}

		/// <summary>The variable of any type with this name, or null. (GetFsmXxx give a new variable that belongs to no FSM when the name is not found.)</summary>
		public NamedVariable GetVariable(string name) => Find(GetAllNamedVariables(), name);

		private static T Find<T>(T[] variables, string name) where T : NamedVariable
		{
			if (variables == null || name == null)
			{
				return null;
			}
			foreach (T variable in variables)
			{
				if (variable != null && variable.Name == name)
				{
					return variable;
				}
			}
			return null;
		}

		public FsmFloat FindFsmFloat(string name) => Find(FloatVariables, name);

		public FsmFloat GetFsmFloat(string name) => FindFsmFloat(name) ?? new FsmFloat(name);

		public FsmInt FindFsmInt(string name) => Find(IntVariables, name);

		public FsmInt GetFsmInt(string name) => FindFsmInt(name) ?? new FsmInt(name);

		public FsmBool FindFsmBool(string name) => Find(BoolVariables, name);

		public FsmString FindFsmString(string name) => Find(StringVariables, name);

		public FsmVector2 FindFsmVector2(string name) => Find(Vector2Variables, name);

		public FsmVector3 FindFsmVector3(string name) => Find(Vector3Variables, name);

		public FsmVector3 GetFsmVector3(string name) => FindFsmVector3(name) ?? new FsmVector3(name);

		public FsmColor FindFsmColor(string name) => Find(ColorVariables, name);

		public FsmRect FindFsmRect(string name) => Find(RectVariables, name);

		public FsmQuaternion FindFsmQuaternion(string name) => Find(QuaternionVariables, name);

		public FsmGameObject FindFsmGameObject(string name) => Find(GameObjectVariables, name);

		public FsmObject FindFsmObject(string name) => Find(ObjectVariables, name);

		public FsmMaterial FindFsmMaterial(string name) => Find(MaterialVariables, name);

		public FsmTexture FindFsmTexture(string name) => Find(TextureVariables, name);
	}
}
