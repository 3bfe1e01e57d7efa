/*
 * AddEntity replaces any entity already stored under the same ID, and GetEntity returns null for
 * an unknown ID.
 */
using System;
using System.Collections.Generic;

/// <summary>The entities the server has created on this client, by ID.</summary>
public class ViEntityManager
{
	private Dictionary<UInt64, ViEntity> _entitys = new Dictionary<UInt64, ViEntity>();

	public Dictionary<UInt64, ViEntity> Entitys { get { return _entitys; } }

	public void AddEntity(UInt64 id, ViEntity entity)
	{
		_entitys[id] = entity;
	}

	public void DelEntity(ViEntity entity)
	{
		// Scans for the entry holding this same instance and removes only the first match,
		// returning at once so the loop never goes on over the changed dictionary.
		foreach (KeyValuePair<UInt64, ViEntity> pair in _entitys)
		{
			if (object.ReferenceEquals(pair.Value, entity))
			{
				_entitys.Remove(pair.Key);
				return;
			}
		}
	}

	public ViEntity GetEntity(UInt64 id)
	{
		ViEntity entity;
		_entitys.TryGetValue(id, out entity);
		return entity;
	}
}
