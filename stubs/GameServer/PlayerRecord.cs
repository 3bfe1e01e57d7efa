// Stand-in for the game server's player record: the game's own PlayerReceiveProperty tree, filled from the rows of
// the player file (www/player.txt, then the role's file in the run folder, see Accounts.cs) and written on the wire
// in the order ViReceiveDataNode reads it (its own child list, taken by reflection, so the order is the game's).
//
// A row (one a line; '#' starts a comment line):
//   PATH VALUE                  sets the value field at PATH                      Level 12
//   PATH NAME=VALUE ...         sets fields below PATH (NAME may be a path too)   ItemPropertyList[] ID=1 ModelID=2001 Num=5
//   -PATH[KEY]                  removes that dictionary entry (or array element)  -FriendRelationPropertyList[2000001]
// PATH is field names joined by '.', each may end with [KEY] (the dictionary entry of that key, made when missing),
// [N] (the array element at index N) or [] (a new array element appended). A VALUE holding spaces is put in "quotes".
// Field names are those of PlayerReceiveProperty and of the ReceiveData* classes of its lists and dictionaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

public class PlayerRecord
{
	public readonly PlayerReceiveProperty Property = new PlayerReceiveProperty();

	/// <summary>One step of a resolved path: the node reached, and how its parent names it.</summary>
	public class Step
	{
		public ViReceiveDataNode Node;
		public ViReceiveDataNode Parent;
		public int ChildIndex = -1; // in a struct parent
		public object Key;          // in a dictionary parent (the plain key value)
		public int Index = -1;      // in an array parent
		public bool Added;          // the entry or element was made by this path
		public bool Removed;        // the dictionary entry was removed by this path
	}

	/// <summary>Applies the rows of a file (a missing file has none).</summary>
	public void ApplyFile(string file)
	{
		if (!File.Exists(file)) return;
		foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			Apply(line);
	}

	/// <summary>Applies one row; returns the paths it changed (for the property updates), or null for none.</summary>
	public List<List<Step>> Apply(string row)
	{
		List<string> words = Split(row);
		if (words.Count == 0 || words[0].StartsWith("#")) return null;
		List<Step> steps = Resolve(Property, words[0].TrimStart('-'));
		List<List<Step>> changed = new List<List<Step>>();
		if (words[0].StartsWith("-"))
		{
			Step gone = steps[steps.Count - 1];
			Type[] args = gone.Parent.GetType().GetGenericArguments();
			object array = gone.Parent.GetType().GetProperty("Array").GetValue(gone.Parent);
			if (gone.Key == null) ((IList)array).RemoveAt(gone.Index);
			else ((IDictionary)array).Remove(args[0] == args[1] ? gone.Key : Activator.CreateInstance(args[0], gone.Key));
			gone.Removed = true;
			changed.Add(steps);
			return changed;
		}
		ViReceiveDataNode target = steps[steps.Count - 1].Node;
		if (words.Count == 2 && words[1].IndexOf('=') < 0)
		{
			SetValue(target, words[1]);
			changed.Add(steps);
			return changed;
		}
		bool added = steps.Exists(s => s.Added);
		for (int i = 1; i < words.Count; ++i)
		{
			int eq = words[i].IndexOf('=');
			if (eq <= 0) throw new FormatException("player row: " + row);
			List<Step> sub = Resolve(target, words[i].Substring(0, eq));
			SetValue(sub[sub.Count - 1].Node, words[i].Substring(eq + 1));
			if (!added) changed.Add(Join(steps, sub));
		}
		if (added || words.Count == 1) changed.Add(steps);
		return changed;
	}

	static List<Step> Join(List<Step> a, List<Step> b)
	{
		List<Step> all = new List<Step>(a);
		all.AddRange(b);
		return all;
	}

	/// <summary>The value at PATH as text ("" when the path names no value).</summary>
	public string Get(string path)
	{
		List<Step> steps = Resolve(Property, path);
		FieldInfo value = steps[steps.Count - 1].Node.GetType().GetField("Value");
		return value == null ? "" : Convert.ToString(value.GetValue(steps[steps.Count - 1].Node), CultureInfo.InvariantCulture);
	}

	// ---- paths

	static readonly PropertyInfo s_children = typeof(ViReceiveDataNode).GetProperty("Children", BindingFlags.NonPublic | BindingFlags.Instance);

	/// <summary>A struct node's children, in the order the game reads them.</summary>
	public static List<ViReceiveDataNode> Children(ViReceiveDataNode node)
	{
		return (List<ViReceiveDataNode>)s_children.GetValue(node);
	}

	public static List<Step> Resolve(ViReceiveDataNode node, string path)
	{
		List<Step> steps = new List<Step>();
		foreach (string segment in path.Split('.'))
		{
			int bracket = segment.IndexOf('[');
			string name = bracket < 0 ? segment : segment.Substring(0, bracket);
			if (name.Length > 0)
			{
				List<ViReceiveDataNode> children = Children(node);
				FieldInfo field = node.GetType().GetField(name);
				ViReceiveDataNode child = field == null ? null : field.GetValue(node) as ViReceiveDataNode;
				if (child == null) throw new ArgumentException("no field " + name + " in " + node.GetType().Name);
				steps.Add(new Step { Node = child, Parent = node, ChildIndex = children.IndexOf(child) });
				node = child;
			}
			if (bracket >= 0)
			{
				string key = segment.Substring(bracket + 1, segment.Length - bracket - 2);
				Step step = Entry(node, key);
				steps.Add(step);
				node = step.Node;
			}
		}
		return steps;
	}

	/// <summary>The dictionary entry of key, or the array element at index key ("" appends), made when missing.</summary>
	static Step Entry(ViReceiveDataNode container, string key)
	{
		Type type = container.GetType();
		Type[] args = type.GetGenericArguments();
		PropertyInfo arrayProp = type.GetProperty("Array");
		object array = arrayProp.GetValue(container);
		Step step = new Step { Parent = container };
		if (type.GetGenericTypeDefinition() == typeof(ViReceiveDataDictionary<,,,>))
		{
			object plain = Convert.ChangeType(key, args[1], CultureInfo.InvariantCulture);
			object dictKey = args[0] == args[1] ? plain : Activator.CreateInstance(args[0], plain);
			IDictionary dict = (IDictionary)array;
			step.Key = plain;
			if (!dict.Contains(dictKey))
			{
				ViReceiveDataNode made = (ViReceiveDataNode)Activator.CreateInstance(args[2]);
				made.Parent = container;
				dict[dictKey] = Activator.CreateInstance(typeof(ViReceiveDataDictionaryNode<,>).MakeGenericType(args[0], args[2]), dictKey, made);
				step.Added = true;
			}
			step.Node = (ViReceiveDataNode)dict[dictKey].GetType().GetProperty("Property").GetValue(dict[dictKey]);
			return step;
		}
		IList list = (IList)array;
		int index = key.Length == 0 ? list.Count : int.Parse(key, CultureInfo.InvariantCulture);
		while (list.Count <= index)
		{
			ViReceiveDataNode made = (ViReceiveDataNode)Activator.CreateInstance(args[0]);
			made.Parent = container;
			list.Add(Activator.CreateInstance(typeof(ViReceiveDataArrayNode<>).MakeGenericType(args[0]), made));
			step.Added = true;
		}
		step.Index = index;
		step.Node = (ViReceiveDataNode)list[index].GetType().GetProperty("Property").GetValue(list[index]);
		return step;
	}

	static void SetValue(ViReceiveDataNode node, string text)
	{
		FieldInfo field = node.GetType().GetField("Value");
		if (field == null) throw new ArgumentException(node.GetType().Name + " holds no single value");
		field.SetValue(node, field.FieldType == typeof(string) ? text : Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
	}

	/// <summary>The words of a row: split at spaces, "quoted" words may hold spaces (name="a b" too).</summary>
	static List<string> Split(string row)
	{
		List<string> words = new List<string>();
		StringBuilder word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in row.Trim())
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (c == ' ' && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; }
			else { word.Append(c); any = true; }
		}
		if (any) words.Add(word.ToString());
		return words;
	}

	// ---- the wire

	/// <summary>Writes a node whole, as its Start reads it.</summary>
	public static void Write(ViOStream OS, ViReceiveDataNode node)
	{
		Type type = node.GetType();
		FieldInfo value = type.GetField("Value");
		if (value != null && !typeof(ViReceiveDataNode).IsAssignableFrom(value.FieldType)) // a Value child node is a field like the others
		{
			Wire.Append(OS, value.GetValue(node) ?? (value.FieldType == typeof(string) ? "" : Activator.CreateInstance(value.FieldType)));
			return;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ViReceiveDataDictionary<,,,>))
		{
			IDictionary dict = (IDictionary)type.GetProperty("Array").GetValue(node);
			OS.Append((UInt32)dict.Count);
			foreach (DictionaryEntry entry in dict)
			{
				Wire.Append(OS, PlainKey(entry.Key));
				Write(OS, (ViReceiveDataNode)entry.Value.GetType().GetProperty("Property").GetValue(entry.Value));
			}
			return;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ViReceiveDataArray<,>))
		{
			IList list = (IList)type.GetProperty("Array").GetValue(node);
			OS.Append((UInt32)list.Count);
			foreach (object element in list)
				Write(OS, (ViReceiveDataNode)element.GetType().GetProperty("Property").GetValue(element));
			return;
		}
		foreach (ViReceiveDataNode child in Children(node))
			Write(OS, child);
	}

	static object PlainKey(object key)
	{
		FieldInfo value = key.GetType().GetField("Value");
		return value != null && key.GetType().Name.StartsWith("ViStream") ? value.GetValue(key) : key;
	}

	/// <summary>Writes the property update of one changed path, as the nodes' Update reads it; with setWhole, the path's
	/// first dictionary entry goes whole as that entry set (DATA_ARRAY_OPERATOR_SET: the key, then the whole entry).</summary>
	public static void WriteUpdate(ViOStream OS, List<Step> steps, bool setWhole = false)
	{
		for (int i = 0; i < steps.Count; ++i)
		{
			Step step = steps[i];
			bool last = i == steps.Count - 1;
			if (step.ChildIndex >= 0)
			{
				OS.Append((UInt16)step.ChildIndex);
				if (last) WriteWhole(OS, step.Node);
			}
			else if (step.Key != null)
			{
				bool whole = last || step.Added || setWhole;
				OS.Append((byte)(step.Removed ? ViDataArrayOperator.Remove : setWhole ? ViDataArrayOperator.DATA_ARRAY_OPERATOR_SET
					: whole ? ViDataArrayOperator.Add : ViDataArrayOperator.Update));
				Wire.Append(OS, step.Key);
				if (step.Removed) return;
				if (whole) { Write(OS, step.Node); return; }
			}
			else
			{
				if (step.Removed)
				{
					OS.Append((byte)ViDataArrayOperator.Remove);
					OS.Append((UInt32)step.Index);
					return;
				}
				if (last || step.Added)
				{
					// A new element is appended; a changed one goes with the whole array again.
					if (step.Added && step.Index == ((IList)step.Parent.GetType().GetProperty("Array").GetValue(step.Parent)).Count - 1)
					{
						OS.Append((byte)ViDataArrayOperator.Add);
						Write(OS, step.Node);
					}
					else
					{
						OS.Append((byte)ViDataArrayOperator.Reset);
						Write(OS, step.Parent);
					}
					return;
				}
				OS.Append((byte)ViDataArrayOperator.Update);
				OS.Append((UInt32)step.Index);
			}
		}
	}

	/// <summary>A node's new whole value as its Update reads it: a value; a list or dictionary reset.</summary>
	static void WriteWhole(ViOStream OS, ViReceiveDataNode node)
	{
		FieldInfo value = node.GetType().GetField("Value");
		if (value == null || typeof(ViReceiveDataNode).IsAssignableFrom(value.FieldType))
		{
			if (node.GetType().GetProperty("Array") == null)
				throw new ArgumentException("a row changes fields of " + node.GetType().Name + ", not the whole of it");
			OS.Append((byte)ViDataArrayOperator.Reset);
		}
		Write(OS, node);
	}
}
