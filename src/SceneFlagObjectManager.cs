/*
 * Tracks scene flag agents in two static registries, each keyed first by group ID and then by flag
 * name. One registry holds flags read through Valid and Information. The other holds serialized
 * scene triggers. Agents add and remove themselves through the Register/Unregister pairs. Both
 * registries create a group on the first registration and drop it when its last name goes, so
 * empty groups never linger. Init builds a GameObject carrying SerializeSceneTriggerHelper under
 * the dispatcher's main root.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SceneFlagObjectManager : iMemoryEventInterface
{
	/// <summary>
	/// Group ID to flag name to agent. It is static and shared by every caller, and entries stay
	/// until they are unregistered.
	/// </summary>
	private static Dictionary<int, Dictionary<string, SceneFlagAgent>> SceneFlagObjectDict =
		new Dictionary<int, Dictionary<string, SceneFlagAgent>>();
	/// <summary>
	/// Updated only through Math.Max in ReportTriggerIsFired.
	/// </summary>
	public static int ActivedTriggerMaxGroupID = int.MaxValue;
	/// <summary>
	/// Same shape as SceneFlagObjectDict, but filled only by RegisterTrigger and UnregisterTrigger.
	/// Valid and Information never read it.
	/// </summary>
	private static Dictionary<int, Dictionary<string, SceneFlagAgent>> SerializeSceneTriggerObjectDict =
		new Dictionary<int, Dictionary<string, SceneFlagAgent>>();
	private static SceneFlagObjectManager _mInstance = null;
	private static readonly string SerializeSceneTriggerObjectName = "SceneTrigger";
	private static GameObject SerializeSceneTriggerObject = null;
	private static SerializeSceneTriggerHelper Helper = null;
	public static readonly string[] HeroPosFlagNames = new string[]{ "Master", "fellow1", "fellow2" };

	/// <summary>
	/// True only when both the group and the name exist. A null or empty name is rejected before
	/// any lookup.
	/// </summary>
	public static bool Valid( int _groupID, string _flagName )
	{
		if( string.IsNullOrEmpty( _flagName ) )
			return false;
		if( !SceneFlagObjectDict.ContainsKey( _groupID ) )
			return false;
		if( SceneFlagObjectDict[ _groupID ].ContainsKey( _flagName ) )
			return true;
		return false;
	}

	/// <summary>
	/// On an unknown group or unknown name, the ref outputs are reset to a zero vector, 0 and an
	/// empty string before returning false. A null or empty name returns false and leaves them
	/// untouched. On a hit, the agent fills them.
	/// </summary>
	public static bool Information( int _groupID, string _flagName, ref Vector3 _pos, ref float _direct, ref string _message )
	{
		if( string.IsNullOrEmpty( _flagName ) )
			return false;
		Dictionary<string, SceneFlagAgent> groupFlags = null;
		if( SceneFlagObjectDict.ContainsKey( _groupID ) )
		{
			groupFlags = SceneFlagObjectDict[ _groupID ];
		}
		else
		{
			_pos = Vector3.zero;
			_direct = 0f;
			_message = string.Empty;
			return false;
		}
		if( groupFlags.ContainsKey( _flagName ) )
		{
			SceneFlagAgent agent = groupFlags[ _flagName ];
			agent.Information( ref _pos, ref _direct, ref _message );
			return true;
		}
		_pos = Vector3.zero;
		_direct = 0f;
		_message = string.Empty;
		return false;
	}

	/// <summary>
	/// Ignores null agents and unnamed ones. Groups are created on demand. If the name already
	/// exists in the group, the first registration is kept and this call does nothing.
	/// </summary>
	public static void Register( SceneFlagAgent _agent )
	{
		if( null == _agent )
			return;
		if( string.IsNullOrEmpty( _agent.SceneFlagName ) )
			return;
		Dictionary<string, SceneFlagAgent> groupFlags = null;
		if( SceneFlagObjectDict.ContainsKey( _agent.GroupID ) )
		{
			groupFlags = SceneFlagObjectDict[ _agent.GroupID ];
		}
		else
		{
			groupFlags = new Dictionary<string, SceneFlagAgent>();
			SceneFlagObjectDict.Add( _agent.GroupID, groupFlags );
		}
		if( !groupFlags.ContainsKey( _agent.SceneFlagName ) )
			groupFlags.Add( _agent.SceneFlagName, _agent );
	}

	/// <summary>
	/// Removes whatever agent is stored under this agent's group and name, then deletes the group
	/// once it has no names left.
	/// </summary>
	public static void Unregister( SceneFlagAgent _agent )
	{
		if( null == _agent )
			return;
		if( string.IsNullOrEmpty( _agent.SceneFlagName ) )
			return;
		Dictionary<string, SceneFlagAgent> groupFlags = null;
		if( SceneFlagObjectDict.ContainsKey( _agent.GroupID ) )
			groupFlags = SceneFlagObjectDict[ _agent.GroupID ];
		else
			return;
		if( groupFlags.ContainsKey( _agent.SceneFlagName ) )
			groupFlags.Remove( _agent.SceneFlagName );
		if( groupFlags.Count == 0 )
			SceneFlagObjectDict.Remove( _agent.GroupID );
	}

	public static void ReportTriggerIsFired( SceneFlagAgent _agent )
	{
		if( null == _agent )
			return;
		ActivedTriggerMaxGroupID = Math.Max( _agent.GroupID, ActivedTriggerMaxGroupID );
	}

	/// <summary>
	/// Mirrors Register for the trigger registry, but rejects only a name equal to string.Empty.
	/// </summary>
	public static void RegisterTrigger( SceneFlagAgent _agent )
	{
		if( null == _agent )
			return;
		if( _agent.SceneFlagName == string.Empty )
			return;
		Dictionary<string, SceneFlagAgent> groupTriggers = null;
		if( SerializeSceneTriggerObjectDict.ContainsKey( _agent.GroupID ) )
		{
			groupTriggers = SerializeSceneTriggerObjectDict[ _agent.GroupID ];
		}
		else
		{
			groupTriggers = new Dictionary<string, SceneFlagAgent>();
			SerializeSceneTriggerObjectDict.Add( _agent.GroupID, groupTriggers );
		}
		if( !groupTriggers.ContainsKey( _agent.SceneFlagName ) )
			groupTriggers.Add( _agent.SceneFlagName, _agent );
	}

	/// <summary>
	/// Mirrors Unregister for the trigger registry, also dropping a group once it is empty.
	/// </summary>
	public static void UnregisterTrigger( SceneFlagAgent _agent )
	{
		if( null == _agent )
			return;
		if( _agent.SceneFlagName == string.Empty )
			return;
		Dictionary<string, SceneFlagAgent> groupTriggers = null;
		if( SerializeSceneTriggerObjectDict.ContainsKey( _agent.GroupID ) )
			groupTriggers = SerializeSceneTriggerObjectDict[ _agent.GroupID ];
		else
			return;
		if( groupTriggers.ContainsKey( _agent.SceneFlagName ) )
			groupTriggers.Remove( _agent.SceneFlagName );
		if( groupTriggers.Count == 0 )
			SerializeSceneTriggerObjectDict.Remove( _agent.GroupID );
	}

	/// <summary>
	/// Created lazily on first access. All state is static, so the instance mainly gives callers
	/// something to call Init on.
	/// </summary>
	public static SceneFlagObjectManager Instance
	{
		get { 
			if( _mInstance == null )
				_mInstance = new SceneFlagObjectManager();
			return _mInstance; 
		}
	}

	/// <summary>
	/// Each call creates a new GameObject and overwrites the static references. It needs
	/// cGameChiefDispatcher.Instance.MainRoot to exist already.
	/// </summary>
	public void Init()
	{
		SerializeSceneTriggerObject = new GameObject();
		Helper = SerializeSceneTriggerObject.AddComponent<SerializeSceneTriggerHelper>();
		// Passes the SceneTrigger string as the name argument of the shared layer and tag setup.
		UnityLayerAndTags.ProcessLogicGameObjectSetting(
			SerializeSceneTriggerObject,
			SerializeSceneTriggerObjectName
		);
		SerializeSceneTriggerObject.transform.parent = cGameChiefDispatcher.Instance.
			MainRoot.transform;
	}
}
