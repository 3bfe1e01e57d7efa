// command invoker

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers only the untyped dispatcher. No command names are added, so any lookup through it
/// finds no GameRecord-specific handler.
/// </summary>
public class GameRecordCommandInvoker : ViEntityCommandInvoker<GameRecord>
{
	public static void Start()
	{
		ViEntityCommandInvoker.Register(Exec);
							}

	public static bool Exec(GameRecord entity, string name, List<string> paramList)
	{
		return ViEntityCommandInvoker<GameRecord>.Exec(entity, name, paramList);
	}
	/// <summary>
	/// Returns false for entities that are not GameRecord. Otherwise it passes the call to the
	/// typed overload.
	/// </summary>
	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		GameRecord derived = entity as GameRecord;
		if(derived == null)
		{
			return false;
		}
		return Exec(derived, name, paramList);
	}
	
	
	
	
}

/// <summary>
/// Wraps ViEntitySerialize for GameRecord. The ViStringIStream overloads return whether the read
/// succeeded.
/// </summary>
public static class GameRecordSerializer
{
	public static void Append(ViOStream OS, GameRecord value)
	{
		ViEntitySerialize.Append<GameRecord>(OS, value);
	}
	public static void Append(ViOStream OS, List<GameRecord> list)
	{
		ViEntitySerialize.Append<GameRecord>(OS, list);
	}

	public static void Read(ViIStream IS, out GameRecord value)
	{
		ViEntitySerialize.Read<GameRecord>(IS, out value);
	}
	public static void Read(ViIStream IS, out List<GameRecord> list)
	{
		ViEntitySerialize.Read<GameRecord>(IS, out list);
	}

	public static bool Read(ViStringIStream IS, out GameRecord value)
	{
		return ViEntitySerialize.Read<GameRecord>(IS, out value);
	}
	public static bool Read(ViStringIStream IS, out List<GameRecord> list)
	{
		return ViEntitySerialize.Read<GameRecord>(IS, out list);
	}
	
	public static void PrintTo(GameRecord value, ref string strValue)
	{
		if (value != null)
		{
			strValue += value.Name;
		}
	}
	/// <summary>
	/// Skips null entries and leaves a trailing comma. For example, records named X and Y give
	/// "(X,Y,)".
	/// </summary>
	public static void PrintTo(List<GameRecord> list, ref string strValue)
	{
		strValue += "(";
		foreach(GameRecord value in list)
		{
			if(value != null)
			{
				strValue += value.Name;
				strValue += ",";
			}
		}
		strValue += ")";
	}
}
