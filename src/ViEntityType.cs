using System;
using System.Collections.Generic;

/// <summary>Makes the execer for each entity type number the server sends when it creates an entity.</summary>
public static class ViEntityType
{
	public delegate ViRPCExecer Creator();

	private static Dictionary<UInt32, Creator> _creators = new Dictionary<UInt32, Creator>();

	public static void Register(UInt32 type, Creator creator)
	{
		_creators[type] = creator;
	}

	public static ViRPCExecer Create(UInt32 type)
	{
		Creator creator;
		if (!_creators.TryGetValue(type, out creator))
			return null;
		return creator();
	}
}
