using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The rows of the data table of T, by ID and in file order. A table is a plain JSON file: an
/// array of objects, one a row, whose keys are the row's field names (see ViSealedDataReader).
/// It loads from Application.dataPath + "/Data/" + the type name + ".txt" on first use, or from a
/// stream holding that text through Load.
/// </summary>
public class ViSealedDB<T> where T : ViSealedData
{
	private static List<T> _list = new List<T>();
	private static Dictionary<Int32, T> _dict = new Dictionary<Int32, T>();
	private static bool _loaded;
	private static HashSet<Int32> _missing = new HashSet<Int32>();

	public static string FilePath
	{
		get { return UnityEngine.Application.dataPath + "/Data/" + typeof(T).Name + ".txt"; }
	}

	/// <summary>Every row, in file order (the list itself; do not change it).</summary>
	public static List<T> Datas
	{
		get
		{
			Ready();
			return _list;
		}
	}

	/// <summary>A copy of the rows, in file order.</summary>
	public static List<T> ToArray()
	{
		return new List<T>(Datas);
	}

	/// <summary>Makes sure the table is loaded (from its file, if nothing loaded it yet).</summary>
	public static void Ready()
	{
		if (_loaded)
			return;
		_loaded = true;
		string path = FilePath;
		if (File.Exists(path))
			_Add(File.ReadAllText(path, Encoding.UTF8));
	}

	/// <summary>
	/// Loads the table from the JSON text left in the stream; append keeps the rows already
	/// loaded (a row with the same ID is replaced).
	/// </summary>
	public static void Load(ViIStream IS, bool append)
	{
		byte[] bytes;
		if (!IS.ReadBytes(IS.RemainLength, out bytes))
			return;
		if (!append)
		{
			_list.Clear();
			_dict.Clear();
		}
		_loaded = true;
		_Add(Encoding.UTF8.GetString(bytes));
	}

	/// <summary>The row with this ID, or null (a warning is logged once per ID) when there is none.</summary>
	public static T Data(Int32 id)
	{
		T data = GetData(id);
		if (data == null && _missing.Add(id))
			ViDebuger.Warning("ViSealedDB<" + typeof(T).Name + ">.Data: no row", id);
		return data;
	}

	public static T Data(UInt32 id) { return Data((Int32)id); }
	public static T Data(Int64 id) { return Data((Int32)id); }
	public static T Data(UInt64 id) { return Data((Int32)id); }

	/// <summary>The row with this ID, or null.</summary>
	public static T GetData(Int32 id)
	{
		Ready();
		T data;
		_dict.TryGetValue(id, out data);
		return data;
	}

	public static T GetData(UInt32 id) { return GetData((Int32)id); }
	public static T GetData(Int64 id) { return GetData((Int32)id); }
	public static T GetData(UInt64 id) { return GetData((Int32)id); }

	/// <summary>The first row (in file order) with this Name, or null.</summary>
	public static T GetData(string name)
	{
		List<T> rows = Datas;
		for (int i = 0; i < rows.Count; ++i)
		{
			if (rows[i].Name == name)
				return rows[i];
		}
		return null;
	}

	private static void _Add(string text)
	{
		List<object> rows = ViSealedDataReader.ReadRows(text, typeof(T));
		for (int i = 0; i < rows.Count; ++i)
		{
			T row = (T)rows[i];
			T old;
			if (_dict.TryGetValue(row.ID, out old))
				_list.Remove(old);
			_dict[row.ID] = row;
			_list.Add(row);
		}
	}
}
