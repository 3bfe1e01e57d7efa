using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads the sealed data tables (the ViSealedData row classes) from their blob assets, one asset a
/// table at "VIB/" + the row class name, in two steps: Load0 the tables the login screens need (the
/// texts), Load1 the rest. Each step calls DataCompletedCallback when it is done. A table
/// without an asset stays empty.
/// </summary>
public class GameDataManager
{
	public delegate void DeleDataCompleted();

	public DeleDataCompleted DataCompletedCallback = null;

	const string AssetFolder = "VIB/";
	// Tables of the first step; every other table is loaded by the second.
	static readonly Type[] FirstTables = new Type[] { typeof(UITextStruct) };

	public void Load0()
	{
		for (int i = 0; i < FirstTables.Length; i++)
		{
			_LoadTable(FirstTables[i]);
		}
		_Completed();
	}

	public void Load1()
	{
		foreach (Type type in typeof(GameDataManager).Assembly.GetTypes())
		{
			if (type.IsAbstract || !type.IsSubclassOf(typeof(ViSealedData)) || Array.IndexOf(FirstTables, type) >= 0)
			{
				continue;
			}
			_LoadTable(type);
		}
		_Completed();
	}

	void _Completed()
	{
		if (DataCompletedCallback != null)
		{
			DataCompletedCallback();
		}
	}

	static void _LoadTable(Type rowType)
	{
		if (!rowType.IsSubclassOf(typeof(ViSealedData)))
		{
			return;
		}
		BlobStream asset = Resources.Load<BlobStream>(AssetFolder + rowType.Name);
		if (asset == null || asset.Datas == null)
		{
			return;
		}
		ViIStream stream = new ViIStream();
		stream.Init(asset.Datas, 0, asset.Datas.Length);
		MethodInfo load = typeof(ViSealedDB<>).MakeGenericType(rowType).GetMethod("Load", new Type[] { typeof(ViIStream), typeof(bool) });
		if (load != null)
		{
			load.Invoke(null, new object[] { stream, false });
		}
	}
}
