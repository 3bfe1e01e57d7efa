// Stand-in for the FSM data that PlayMaker keeps serialized in a prefab: reads an FSM from its plain-text asset.
//
// A prefab (view file) names the asset on its PlayMakerFSM: `Name : PlayMakerFSM asset=res:Path/Name.fsm`, which loads
// the text file res/Resources/Path/Name.fsm.txt. One entry a line, '#' starts a comment line; action and transition lines
// belong to the state line above them:
//   fsm NAME                         the FSM's name (PlayMakerFSM.FsmName)
//   start STATE                      the state it enters when it starts (else the first state)
//   var TYPE NAME [= value]          a variable: Float Int Bool String Vector2 Vector3 Color Rect Quaternion GameObject Object
//   any EVENT -> STATE               a global transition (taken from whatever state is active)
//   state NAME                       a state; under it:
//     EVENT -> STATE                 a transition (FINISHED fires when every action of the state has finished)
//     ActionType field=value ...     an action (type by name, found in all loaded assemblies) and its fields
// Field values: $Var binds an Fsm* field to the variable of that name; otherwise numbers, true/false, enum names,
// "quoted text" or a bare word, (x,y[,z[,w]]) for vectors and colours, [a, b] for arrays; an FsmEvent field takes
// the event's name; an FsmOwnerDefault takes `owner` or $Var (a GameObject variable).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public static class FsmAsset
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public static Fsm Read(string text, string assetName)
		{
			var fsm = new Fsm { Name = assetName };
			var states = new List<FsmState>();
			var globals = new List<FsmTransition>();
			var variables = new List<NamedVariable>();
			FsmState state = null;
			var actions = new List<FsmStateAction>();
			var transitions = new List<FsmTransition>();
			void CloseState()
			{
				if (state != null)
				{
					state.Actions = actions.ToArray();
					state.Transitions = transitions.ToArray();
				}
				actions.Clear();
				transitions.Clear();
			}
			string[] lines = text.Replace("\r", string.Empty).Split('\n');
			for (int n = 0; n < lines.Length; n++)
			{
				string body = lines[n].Trim();
				if (body.Length == 0 || body.StartsWith("#"))
				{
					continue;
				}
				try
				{
					List<string> words = Split(body, ' ');
					int arrow = body.IndexOf("->", StringComparison.Ordinal);
					switch (words[0])
					{
						case "fsm": fsm.Name = Unquote(words[1]); break;
						case "start": fsm.StartState = Unquote(words[1]); break;
						case "var": variables.Add(ReadVariable(words)); break;
						case "any": globals.Add(Transition(body.Substring(3, arrow - 3), body.Substring(arrow + 2))); break;
						case "state":
							CloseState();
							state = new FsmState(fsm) { Name = Unquote(body.Substring(5).Trim()) };
							states.Add(state);
							break;
						default:
							if (state == null)
							{
								throw new FormatException("an action or transition before the first state");
							}
							if (arrow > 0 && words.Count == 3 && words[1] == "->")
							{
								transitions.Add(Transition(words[0], words[2]));
							}
							else
							{
								actions.Add(ReadAction(words));
							}
							break;
					}
				}
				catch (Exception e)
				{
					Debug.LogError(assetName + ".fsm:" + (n + 1) + ": " + e.Message);
				}
			}
			CloseState();
			fsm.States = states.ToArray();
			fsm.GlobalTransitions = globals.ToArray();
			fsm.Variables = Variables(variables);
			return fsm;
		}

		private static FsmTransition Transition(string eventName, string toState) =>
			new FsmTransition { FsmEvent = FsmEvent.GetFsmEvent(Unquote(eventName.Trim())), ToState = Unquote(toState.Trim()) };

		private static NamedVariable ReadVariable(List<string> words)
		{
			Type type = typeof(FsmFloat).Assembly.GetType("HutongGames.PlayMaker.Fsm" + words[1]);
			if (type == null || !typeof(NamedVariable).IsAssignableFrom(type))
			{
				throw new FormatException("no variable type '" + words[1] + "'");
			}
			var variable = (NamedVariable)Activator.CreateInstance(type, words[2]);
			if (words.Count > 4 && words[3] == "=")
			{
				variable.RawValue = Convert(words[4], ValueType(type));
			}
			return variable;
		}

		private static FsmVariables Variables(List<NamedVariable> all)
		{
			T[] Of<T>() where T : NamedVariable => all.FindAll(v => v.GetType() == typeof(T)).ConvertAll(v => (T)v).ToArray();
			return new FsmVariables
			{
				FloatVariables = Of<FsmFloat>(), IntVariables = Of<FsmInt>(), BoolVariables = Of<FsmBool>(), StringVariables = Of<FsmString>(),
				Vector2Variables = Of<FsmVector2>(), Vector3Variables = Of<FsmVector3>(), ColorVariables = Of<FsmColor>(), RectVariables = Of<FsmRect>(),
				QuaternionVariables = Of<FsmQuaternion>(), GameObjectVariables = Of<FsmGameObject>(), ObjectVariables = Of<FsmObject>(),
				MaterialVariables = Of<FsmMaterial>(), TextureVariables = Of<FsmTexture>(),
			};
		}

		private static FsmStateAction ReadAction(List<string> words)
		{
			Type type = EngineLoop.FindType(words[0]) ?? EngineLoop.FindType("HutongGames.PlayMaker.Actions." + words[0]);
			if (type == null || !typeof(FsmStateAction).IsAssignableFrom(type) || type.IsAbstract)
			{
				throw new FormatException("no action type '" + words[0] + "'");
			}
			var action = (FsmStateAction)Activator.CreateInstance(type, true);
			action.Reset();
			for (int i = 1; i < words.Count; i++)
			{
				int eq = words[i].IndexOf('=');
				if (eq <= 0)
				{
					throw new FormatException("expected field=value, got '" + words[i] + "'");
				}
				Assign(action, words[i].Substring(0, eq), words[i].Substring(eq + 1));
			}
			return action;
		}

		private static void Assign(object target, string member, string text)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(member, All | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(target, Convert(text, field.FieldType));
					return;
				}
				PropertyInfo property = t.GetProperty(member, All | BindingFlags.DeclaredOnly);
				if (property != null && property.CanWrite)
				{
					property.SetValue(target, Convert(text, property.PropertyType));
					return;
				}
			}
			throw new FormatException(target.GetType().Name + " has no field '" + member + "'");
		}

		/// <summary>The type of the Value of a typed variable.</summary>
		private static Type ValueType(Type variableType) => variableType.GetProperty("Value", BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.PropertyType
			?? variableType.GetProperty("Value").PropertyType;

		private static object Convert(string text, Type type)
		{
			text = text.Trim();
			if (typeof(NamedVariable).IsAssignableFrom(type))
			{
				var variable = (NamedVariable)Activator.CreateInstance(type);
				if (text.StartsWith("$"))
				{
					variable.Name = text.Substring(1);
					variable.UseVariable = true;
				}
				else
				{
					variable.RawValue = Convert(text, ValueType(type));
				}
				return variable;
			}
			if (type == typeof(FsmEvent))
			{
				return FsmEvent.GetFsmEvent(Unquote(text));
			}
			if (type == typeof(FsmOwnerDefault))
			{
				return text == "owner" ? new FsmOwnerDefault()
					: new FsmOwnerDefault { OwnerOption = OwnerDefaultOption.SpecifyGameObject, GameObject = (FsmGameObject)Convert(text, typeof(FsmGameObject)) };
			}
			if (text == "null")
			{
				return null;
			}
			if (type == typeof(string) || type == typeof(object))
			{
				return Unquote(text);
			}
			if (type == typeof(bool))
			{
				return bool.Parse(text);
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, text.Replace('|', ','), true);
			}
			if (type.IsPrimitive)
			{
				return System.Convert.ChangeType(text, type, Inv);
			}
			if (text.StartsWith("[") && text.EndsWith("]"))
			{
				List<string> items = Split(text.Substring(1, text.Length - 2), ',');
				items.RemoveAll(s => s.Length == 0);
				Type element = type.GetElementType();
				Array array = Array.CreateInstance(element, items.Count);
				for (int i = 0; i < items.Count; i++)
				{
					array.SetValue(Convert(items[i], element), i);
				}
				return array;
			}
			if (text.StartsWith("(") && text.EndsWith(")"))
			{
				List<float> n = Split(text.Substring(1, text.Length - 2), ',').ConvertAll(s => float.Parse(s, Inv));
				float N(int i) => i < n.Count ? n[i] : 0f;
				if (type == typeof(Vector2)) return new Vector2(N(0), N(1));
				if (type == typeof(Vector3)) return new Vector3(N(0), N(1), N(2));
				if (type == typeof(Color)) return new Color(N(0), N(1), N(2), n.Count > 3 ? N(3) : 1f);
				if (type == typeof(Rect)) return new Rect(N(0), N(1), N(2), N(3));
				if (type == typeof(Quaternion)) return Quaternion.Euler(N(0), N(1), N(2));
			}
			throw new FormatException("cannot read '" + text + "' as " + type.Name);
		}

		private static string Unquote(string s)
		{
			s = s.Trim();
			if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"')
			{
				return s;
			}
			var sb = new StringBuilder();
			for (int i = 1; i < s.Length - 1; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length - 1)
				{
					char c = s[++i];
					sb.Append(c == 'n' ? '\n' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		/// <summary>Splits at the separator outside quotes, () and [].</summary>
		private static List<string> Split(string s, char separator)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i <= s.Length; i++)
			{
				char c = i < s.Length ? s[i] : separator;
				if (quoted && c == '\\') { i++; continue; }
				if (c == '"') quoted = !quoted;
				else if (!quoted && (c == '(' || c == '[')) depth++;
				else if (!quoted && (c == ')' || c == ']')) depth--;
				else if (!quoted && depth == 0 && c == separator)
				{
					string part = s.Substring(start, i - start).Trim();
					if (part.Length > 0 || separator == ',')
					{
						parts.Add(part);
					}
					start = i + 1;
				}
			}
			return parts;
		}
	}
}
