// Stand-in for the SimpleJSON library's node tree (the part that the game's copy in
// src/quicksdk/SimpleJSON leaves out): the node base, objects, arrays, the binary tags and the parser.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace quicksdk.SimpleJSON
{
	public enum JSONBinaryTag { Array = 1, Class = 2, Value = 3, IntValue = 4, DoubleValue = 5, BoolValue = 6, FloatValue = 7 }

	public abstract class JSONNode
	{
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual JSONNode this[string key] { get { return null; } set { } }
		public virtual JSONNode this[int index] { get { return null; } set { } }

		public virtual int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
		public virtual float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
		public virtual double AsDouble { get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; } set { Value = value.ToString(CultureInfo.InvariantCulture); } }
		public virtual bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); } set { Value = value ? "true" : "false"; } }

		public virtual string ToString(string aPrefix) { return ToString(); }
		public abstract void Serialize(System.IO.BinaryWriter aWriter);

		public static string Escape(string text)
		{
			var sb = new StringBuilder();
			foreach (char c in text ?? "")
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default: sb.Append(c); break;
				}
			return sb.ToString();
		}

		/// <summary>Parses JSON text; leaves are the game's JSONData nodes holding the value as text.</summary>
		public static JSONNode Parse(string aJSON)
		{
			int i = 0;
			return ParseValue(aJSON, ref i);
		}

		static JSONNode Leaf(string text)
		{
			Type leaf = Type.GetType("quicksdk.SimpleJSON.JSONData, Assembly-CSharp", true);
			return (JSONNode)Activator.CreateInstance(leaf, text);
		}

		static void Skip(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }

		static JSONNode ParseValue(string s, ref int i)
		{
			Skip(s, ref i);
			if (i >= s.Length) return null;
			char c = s[i];
			if (c == '{')
			{
				var obj = new JSONClass();
				i++;
				for (Skip(s, ref i); i < s.Length && s[i] != '}'; Skip(s, ref i))
				{
					if (s[i] == ',') { i++; continue; }
					string key = ParseString(s, ref i);
					Skip(s, ref i);
					i++; // ':'
					obj[key] = ParseValue(s, ref i);
				}
				i++;
				return obj;
			}
			if (c == '[')
			{
				var arr = new JSONArray();
				i++;
				for (Skip(s, ref i); i < s.Length && s[i] != ']'; Skip(s, ref i))
				{
					if (s[i] == ',') { i++; continue; }
					arr.Add(ParseValue(s, ref i));
				}
				i++;
				return arr;
			}
			if (c == '"') return Leaf(ParseString(s, ref i));
			int start = i;
			while (i < s.Length && ",}] \t\r\n".IndexOf(s[i]) < 0) i++;
			return Leaf(s.Substring(start, i - start));
		}

		static string ParseString(string s, ref int i)
		{
			var sb = new StringBuilder();
			for (i++; i < s.Length && s[i] != '"'; i++)
			{
				if (s[i] != '\\') { sb.Append(s[i]); continue; }
				char e = s[++i];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u': sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; break;
					default: sb.Append(e); break;
				}
			}
			i++;
			return sb.ToString();
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();
		public override int Count { get { return list.Count; } }
		/// <summary>
		/// Reading an index out of range gives null here. The SimpleJSON library instead returns a
		/// lazy placeholder node that compares equal to null, so reading Value or a child of a
		/// missing entry throws here but not with the library.
		/// </summary>
		public override JSONNode this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } set { if (index >= 0 && index < list.Count) list[index] = value; else list.Add(value); } }
		public void Add(JSONNode node) { list.Add(node); }
		public override string ToString() { var parts = list.ConvertAll(n => n == null ? "null" : n.ToString()); return "[" + string.Join(", ", parts) + "]"; }
		public override void Serialize(System.IO.BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Array);
			aWriter.Write(list.Count);
			foreach (JSONNode n in list) n.Serialize(aWriter);
		}
	}

	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();
		readonly List<string> order = new List<string>();
		public override int Count { get { return dict.Count; } }
		public override JSONNode this[string key]
		{
			// A missing key gives a plain null here. In SimpleJSON the placeholder node equals
			// null yet still answers Value, AsInt and indexers, and adds itself to the object when
			// assigned to.
			get { JSONNode n; return dict.TryGetValue(key, out n) ? n : null; }
			set { if (!dict.ContainsKey(key)) order.Add(key); dict[key] = value; }
		}
		public override string ToString()
		{
			var parts = order.ConvertAll(k => "\"" + Escape(k) + "\":" + (dict[k] == null ? "null" : dict[k].ToString()));
			return "{" + string.Join(", ", parts) + "}";
		}
		public override void Serialize(System.IO.BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Class);
			aWriter.Write(order.Count);
			foreach (string k in order) { aWriter.Write(k); dict[k].Serialize(aWriter); }
		}
	}
}
