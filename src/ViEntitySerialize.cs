using System;
using System.Collections.Generic;

/// <summary>
/// Writes an entity as its UInt64 ID (0 for none) and reads it back by looking the ID up in
/// EntityManager (ViRPCExecerManager sets it); lists are a UInt32 count then the IDs.
/// </summary>
public static class ViEntitySerialize
{
	public static ViEntityManager EntityManager;

	public static void Append<T>(ViOStream OS, T value) where T : class
	{
		OS.Append(_ID(value));
	}

	public static void Append<T>(ViOStream OS, List<T> list) where T : class
	{
		int count = list == null ? 0 : list.Count;
		OS.Append((UInt32)count);
		for (int i = 0; i < count; ++i)
			OS.Append(_ID(list[i]));
	}

	public static bool Read<T>(ViIStream IS, out T value) where T : class
	{
		value = null;
		UInt64 id;
		if (!IS.Read(out id))
			return false;
		if (EntityManager != null)
			value = EntityManager.GetEntity(id) as T;
		return true;
	}

	public static bool Read<T>(ViIStream IS, out List<T> list) where T : class
	{
		list = new List<T>();
		UInt32 count;
		if (!IS.Read(out count))
			return false;
		for (UInt32 i = 0; i < count; ++i)
		{
			T value;
			if (!Read(IS, out value))
				return false;
			list.Add(value);
		}
		return true;
	}

	private static UInt64 _ID(object entity)
	{
		if (entity == null || EntityManager == null)
			return 0;
		foreach (KeyValuePair<UInt64, ViEntity> pair in EntityManager.Entitys)
		{
			if (object.ReferenceEquals(pair.Value, entity))
				return pair.Key;
		}
		return 0;
	}
}
