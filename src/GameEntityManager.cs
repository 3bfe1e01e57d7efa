using System.Collections.Generic;

/// <summary>
/// Holds the battle entities of the current space by ID, both as a map and as a list in the order
/// they were added. An entity removed here is ended (its buffs and timers stop).
/// </summary>
public static class GameEntityManager
{
	static Dictionary<ulong, GameBattleEntity> _entities = new Dictionary<ulong, GameBattleEntity>();
	static List<GameBattleEntity> _entityList = new List<GameBattleEntity>();
	// IDs of entities that died during a hit; they are removed on the next UpdateEntity, after the
	// hit that killed them has finished.
	static List<ulong> _delayDeleteEntities = new List<ulong>();

	public static Dictionary<ulong, GameBattleEntity> Entities
	{
		get { return _entities; }
	}

	public static List<GameBattleEntity> EntitieList
	{
		get { return _entityList; }
	}

	public static List<ulong> DelayDeleteEntities
	{
		get { return _delayDeleteEntities; }
	}

	// An entity with an ID already held replaces the old one.
	public static void Add(GameBattleEntity entity)
	{
		if (entity == null)
		{
			return;
		}
		GameBattleEntity old;
		if (_entities.TryGetValue(entity.ID, out old))
		{
			_entityList.Remove(old);
		}
		_entities[entity.ID] = entity;
		_entityList.Add(entity);
	}

	public static bool Contain(ulong id)
	{
		return _entities.ContainsKey(id);
	}

	// Null when no entity has this ID.
	public static GameBattleEntity Get(ulong id)
	{
		GameBattleEntity entity;
		_entities.TryGetValue(id, out entity);
		return entity;
	}

	public static void Remove(ulong id)
	{
		GameBattleEntity entity;
		if (!_entities.TryGetValue(id, out entity))
		{
			return;
		}
		_entities.Remove(id);
		_entityList.Remove(entity);
		entity.End();
	}

	// Removes every entity of the enemy faction, as a space is left or a new fight begins.
	public static void ClearEnemyEntity()
	{
		for (int i = _entityList.Count - 1; i >= 0; i--)
		{
			GameBattleEntity entity = _entityList[i];
			if (entity.GetFaction() == Faction.ENEMY)
			{
				Remove(entity.ID);
			}
		}
	}

	// Called once a frame: removes the entities marked for delayed deletion.
	public static void UpdateEntity()
	{
		if (_delayDeleteEntities.Count == 0)
		{
			return;
		}
		List<ulong> ids = new List<ulong>(_delayDeleteEntities);
		_delayDeleteEntities.Clear();
		for (int i = 0; i < ids.Count; i++)
		{
			Remove(ids[i]);
		}
	}
}
