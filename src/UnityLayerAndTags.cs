/*
 * Central table of layer and tag names with their layer indices and single-bit masks, plus helpers
 * that put GameObjects on the logic, logic-trigger or dead layer. Two storage styles are mixed.
 * Most layers expose properties that call LayerMask.NameToLayer on every read, while a few keep
 * static int fields that stay 0 until InitLayerMask fills them. Code that reads those cached
 * fields therefore depends on InitLayerMask having run first.
 */
using UnityEngine;

public class UnityLayerAndTags
{
	/// <summary>
	/// Unity's built-in layer, index 0 in a standard project.
	/// </summary>
	public static readonly string mUnityLayer_Default = "Default";
	/// <summary>
	/// Looked up by name on every access; LayerMask.NameToLayer returns -1 when the project defines
	/// no layer with that name.
	/// </summary>
	public static int mUnityLayer_Default_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Default);
		}
	}
	public static int mUnityLayer_Default_LayerMask
	{
		get
		{
			// Single-bit mask for the index. For a missing layer the index is -1, and C# uses only
			// the low five bits of an int shift count, so this becomes 1 << 31, which is
			// int.MinValue, the bit of layer 31.
			return (1 << mUnityLayer_Default_LayerIndex);
		}
	}

	public static readonly string mUnityTag_Default = string.Empty;
	/// <summary>
	/// Unity's built-in tag for untagged objects.
	/// </summary>
	public static readonly string mUnityTag_Untagged = "Untagged";

	public static readonly string mUnityLayer_DynamicLight = "DynamicLightLayer"; // 动态灯光所在层次
	/// <summary>
	/// Uses the same per-read lookup as the Default layer; most later layers repeat this pair of
	/// index and mask properties.
	/// </summary>
	public static int mUnityLayer_DynamicLight_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_DynamicLight);
		}
	}
	public static int mUnityLayer_DynamicLight_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_DynamicLight_LayerIndex);
		}
	}

	public static readonly string mUnityTag_DynamicLight = "DynamicLightTag";

	public static readonly string mUnityLayer_Logic = "LogicLayer"; // 逻辑节点
	/// <summary>
	/// Read by ProcessLogicGameObjectSetting and SetLogicObject each time they run.
	/// </summary>
	public static int mUnityLayer_Logic_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Logic);
		}
	}
	public static int mUnityLayer_Logic_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Logic_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Logic = "LogicTag";

	public static readonly string mUnityLayer_NGUI = "NGUILayer";
	public static int mUnityLayer_NGUI_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_NGUI);
		}
	}
	public static int mUnityLayer_NGUI_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_NGUI_LayerIndex);
		}
	}
	public static readonly string mUnityTag_NGUI = "NGUITag";

	/**
	 *  @brief 所有在场景的怪物 都在这个Layer之下
	 * 
	 */
	public static readonly string mUnityLayer_Enemy = "EnemyLayer";
	public static int mUnityLayer_Enemy_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Enemy);
		}
	}
	public static int mUnityLayer_Enemy_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Enemy_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Enemy = "EnemyTag";

	/**
	 *  @brief 怪物攻击效果和怪物攻击判定挂节点都采用此Layer 以确保不发生碰撞检测
	 * 
	 */
	public static readonly string mUnityLayer_EnemyAttack = "EnemyAttackLayer";
	/// <summary>
	/// Cached index that stays 0 until InitLayerMask runs. Because 0 is the Default layer's index,
	/// an early read points at Default rather than failing.
	/// </summary>
	public static int mUnityLayer_EnemyAttack_LayerIndex = 0;
	/// <summary>
	/// Cached mask that stays 0 until InitLayerMask runs; used as a mask, 0 matches no layer at
	/// all.
	/// </summary>
	public static int mUnityLayer_EnemyAttack_LayerMask = 0;
	public static readonly string mUnityTag_EnemyAttack = "EnemyAttackTag";

	public static readonly string mUnityLayer_Player = "PlayerLayer";
	public static int mUnityLayer_Player_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Player);
		}
	}
	public static int mUnityLayer_Player_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Player_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Player = "PlayerTag";

	public static readonly string mUnityLayer_PlayerAttack = "PlayerAttackLayer";
	/// <summary>
	/// Cached like the enemy attack entries and filled by InitLayerMask.
	/// </summary>
	public static int mUnityLayer_PlayerAttack_LayerIndex = 0;
	public static int mUnityLayer_PlayerAttack_LayerMask = 0; // 与玩家有关的攻击效果和攻击判定所属 避免与不应发生碰撞的非主动攻击对象造成攻击判定影响
	public static readonly string mUnityTag_PlayerAttack = "PlayerAttackTag";

	public static readonly string mUnityLayer_Friend = "FriendLayer";
	public static int mUnityLayer_Friend_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Friend);
		}
	}
	public static int mUnityLayer_Friend_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Friend_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Friend = "FriendTag";

	public static readonly string mUnityLayer_FriendAttack = "FriendAttackLayer";
	/// <summary>
	/// Cached pair filled by InitLayerMask, like the enemy and player attack layers.
	/// </summary>
	public static int mUnityLayer_FriendAttack_LayerIndex = 0;
	public static int mUnityLayer_FriendAttack_LayerMask = 0;
	public static readonly string mUnityTag_FriendAttack = "FriendAttackTag";

	public static readonly string mUnityLayer_Neutral = "NeutralLayer";
	public static int mUnityLayer_Neutral_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Neutral);
		}
	}
	public static int mUnityLayer_Neutral_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Neutral_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Neutral = "NeutralTag";

	public static readonly string mUnityLayer_NeutralAttack = "NeutralAttackLayer";
	/// <summary>
	/// Unlike the other attack layers, this one is looked up on every read, so it needs no
	/// InitLayerMask call.
	/// </summary>
	public static int mUnityLayer_NeutralAttack_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_NeutralAttack);
		}
	}
	public static int mUnityLayer_NeutralAttack_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_NeutralAttack_LayerIndex);
		}
	}
	public static readonly string mUnityTag_NeutralAttack = "NeutralAttackTag";

	/**
	 *  @brief 场景相机
	 * 
	 */
	public static readonly string mUnityLayer_CameraArea = "CameraAreaLayer";
	/// <summary>
	/// Cached fields; InitLayerMask sets both.
	/// </summary>
	public static int mUnityLayer_CameraArea_LayerIndex = 0;
	public static int mUnityLayer_CameraArea_LayerMask = 0;
	public static readonly string mUnityTag_CameraArea = "CameraAreaTag";

	/**
	 *  @brief 地面 以后只需要修改此Layer的碰撞关系即可
	 * 
	 */
	public static readonly string mUnityLayer_Ground = "GroundLayer";
	/// <summary>
	/// Cached. After InitLayerMask the mask holds 1 &lt;&lt; index; for example, an index of 8
	/// gives 256.
	/// </summary>
	public static int mUnityLayer_Ground_LayerIndex = 0;
	public static int mUnityLayer_Ground_LayerMask = 0;
	public static readonly string mUnityTag_Ground = "GroundTag";

	/**
	 *  @brief 导航节点
	 * 
	 */
	public static readonly string mUnityLayer_Nav = "NavLayer";
	public static int mUnityLayer_Nav_LayerIndex = 0;
	public static int mUnityLayer_Nav_LayerMask = 0;
	public static readonly string mUnityTag_Nav = "NavTag";

	public static readonly string mUnityLayer_Player_pick = "PickPlayerLayer";
	public static int mUnityLayer_Player_pick_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Player_pick);
		}
	}
	public static int mUnityLayer_Player_pick_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Player_pick_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Player_pick = "PickPlayerTag";

	public static readonly string mUnityLayer_Enemy_pick = "PickEnemyLayer";
	/// <summary>
	/// Cached fields filled by InitLayerMask, while the player and friend pick layers around it use
	/// properties.
	/// </summary>
	public static int mUnityLayer_Enemy_pick_LayerIndex = 0;
	public static int mUnityLayer_Enemy_pick_LayerMask = 0;
	public static readonly string mUnityTag_Enemy_pick = "PickEnemyTag";

	public static readonly string mUnityLayer_Friend_pick = "PickFriendLayer";
	public static int mUnityLayer_Friend_pick_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Friend_pick);
		}
	}
	public static int mUnityLayer_Friend_pick_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Friend_pick_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Friend_pick = "PickFriendTag";

	public static readonly string mUnityLayer_Neutral_pick = "PickNeutralLayer";
	/// <summary>
	/// Cached index filled by InitLayerMask. Its mask below is a property that shifts this cached
	/// index on each read, so the mask needs no separate initialization.
	/// </summary>
	public static int mUnityLayer_Neutral_pick_LayerIndex = 0;
	public static int mUnityLayer_Neutral_pick_LayerMask
	{
		get
		{
			// Before InitLayerMask this yields 1 << 0, the Default layer's bit, rather than the 0
			// that the other cached masks read.
			return (1 << mUnityLayer_Neutral_pick_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Neutral_pick = "PickNeutralTag";

	public static readonly string mUnityLayer_NPC_pick = "PickNPCLayer";
	/// <summary>
	/// The NPC pick layer has no tag field, unlike its neighbours.
	/// </summary>
	public static int mUnityLayer_NPC_pick_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_NPC_pick);
		}
	}
	public static int mUnityLayer_NPC_pick_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_NPC_pick_LayerIndex);
		}
	}

	/**
	 *  @brief 具备此Layer的任意LivingObject或者Animal-LivingObject都拥有了自己是否可点击的属性
	 * 
	 *  和LayerOnly-Animal进行区分
	 */
	public static readonly string mUnityLayer_Dead = "DeadLayer";
	/// <summary>
	/// Read by SetToDead on each call.
	/// </summary>
	public static int mUnityLayer_Dead_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_Dead);
		}
	}
	public static int mUnityLayer_Dead_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_Dead_LayerIndex);
		}
	}
	public static readonly string mUnityTag_Dead = "DeadTag";

	/**
	 *  @brief 逻辑限制节点
	 * 
	 */
	public static readonly string mUnityLayer_LogicTrigger = "LogicTriggerLayer";
	/// <summary>
	/// Read by SetLogicTrigger on each call.
	/// </summary>
	public static int mUnityLayer_LogicTrigger_LayerIndex
	{
		get
		{
			return LayerMask.NameToLayer(mUnityLayer_LogicTrigger);
		}
	}
	public static int mUnityLayer_LogicTrigger_LayerMask
	{
		get
		{
			return (1 << mUnityLayer_LogicTrigger_LayerIndex);
		}
	}
	public static readonly string mUnityTag_LogicTrigger = "LogicTriggerTag";

	/**
	 *  @brief 未知 完全的未知对象
	 * 
	 */
	public static readonly string mUnityLayer_Unkown = "UnkownLayer";
	public static int mUnityLayer_Unkown_LayerIndex
	{
		get
		{
			return UnityEngine.LayerMask.NameToLayer(mUnityLayer_Unkown);
		}
	}
	public static int mUnityLayer_Unkown_LayerMask
	{
		get
		{
			return 1 << mUnityLayer_Unkown_LayerIndex;
		}
	}
	public static readonly string mUnityTag_Unkown = "UnkownTag";

	/**
	 *  @brief 场景需要触发的逻辑
	 */
	public static readonly string mUnityLayer_LevelTrigger = "LevelTriggerLayer";
	public static int mUnityLayer_LevelTrigger_LayerIndex
	{
		get
		{
			return UnityEngine.LayerMask.NameToLayer(mUnityLayer_LevelTrigger);
		}
	}
	public static int mUnityLayer_LevelTrigger_LayerMask
	{
		get
		{
			return 1 << mUnityLayer_LevelTrigger_LayerIndex;
		}
	}
	public static readonly string mUnityTag_LevelTrigger = "LevelTriggerTag";

	/**
	 *  @brief 主角附近的半径
	 * 
	 */
	public static readonly string mUnityLayer_RoleTouch = "RoleTouchLayer";
	public static int mUnityLayer_RoleTouch_LayerIndex
	{
		get
		{
			return UnityEngine.LayerMask.NameToLayer(mUnityLayer_RoleTouch);
		}
	}
	public static int mUnityLayer_RoleTouch_LayerMask
	{
		get
		{
			return 1 << mUnityLayer_RoleTouch_LayerIndex;
		}
	}
	public static readonly string mUnityTag_RoleTouch = "RoleTouchTag";

	/**
	 *  @brief 场景遮挡节点
	 * 
	 */
	public static readonly string mUnityLayer_SceneNodeHidden = "SceneNodeHiddenLayer";
	public static int mUnityLayer_SceneNodeHidden_LayerIndex = 0;
	public static int mUnityLayer_SceneNodeHidden_LayerMask = 0;
	public static readonly string mUnityTag_SceneNodeHidden = "SceneNodeHiddenTag";

	/// <summary>
	/// Position that ProcessLogicGameObjectSetting applies to every object it prepares.
	/// </summary>
	public static readonly Vector3 LogicObjectPosition = new Vector3(0.0f, -500.0f, 0.0f);

	/// <summary>
	/// Prepares a non-visual logic object. It is named _name when one is given, kept across scene
	/// loads, given an identity transform at the parking position, and set to the logic layer and
	/// tag. A null object is ignored.
	/// </summary>
	public static void ProcessLogicGameObjectSetting( GameObject _ref, string _name = null)
	{
		if (_ref == null)
		{
			return;
		}
		// Without a name, the object keeps its current name.
		if (_name != null)
			_ref.name = _name;
		UnityEngine.GameObject.DontDestroyOnLoad(_ref);

		_ref.transform.position = LogicObjectPosition;
		_ref.transform.localScale = Vector3.one;
		_ref.transform.rotation = Quaternion.identity;
		_ref.isStatic = true;
		// Resolved by name at this moment; if LogicLayer is missing from the project, the lookup
		// returns -1.
		_ref.layer = UnityLayerAndTags.mUnityLayer_Logic_LayerIndex;
		_ref.tag = UnityLayerAndTags.mUnityTag_Logic;
		_ref.isStatic = true;
		_ref.SetActive(true);
	}

	/// <summary>
	/// 设置为Logic栏位Layer
	/// </summary>
	/// <param name="_object"></param>
	public static void SetLogicObject(GameObject _object)
	{
		// Only the layer and tag change here; unlike ProcessLogicGameObjectSetting, there are no
		// transform or persistence changes.
		if (_object == null)
		{
			return;
		}
		_object.layer = UnityLayerAndTags.mUnityLayer_Logic_LayerIndex;
		_object.tag = UnityLayerAndTags.mUnityTag_Logic;
	}

	public static void SetLogicTrigger(GameObject _object)
	{
		if (_object == null)
		{
			return;
		}
		_object.layer = UnityLayerAndTags.mUnityLayer_LogicTrigger_LayerIndex;
		_object.tag = UnityLayerAndTags.mUnityTag_LogicTrigger;
	}

	public static void SetToDead(GameObject _object)
	{
		if (_object == null)
		{
			return;
		}
		// Only this object changes; its children keep their own layers, because Unity layers are
		// set per GameObject.
		_object.layer = UnityLayerAndTags.mUnityLayer_Dead_LayerIndex;
		_object.tag = UnityLayerAndTags.mUnityTag_Dead;
	}

	/// <summary>
	/// Fills every cached index, then every cached mask from those indices, so the index block must
	/// run first. mUnityLayer_Neutral_pick gets only its index, because its mask is a property.
	/// Call this before any code reads the cached fields, which read 0 until then.
	/// </summary>
	public static void InitLayerMask()
	{
		UnityLayerAndTags.mUnityLayer_Ground_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Ground);
		UnityLayerAndTags.mUnityLayer_Nav_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Nav);
		UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick);
		UnityLayerAndTags.mUnityLayer_Neutral_pick_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick);
		UnityLayerAndTags.mUnityLayer_FriendAttack_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_FriendAttack);
		UnityLayerAndTags.mUnityLayer_PlayerAttack_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_PlayerAttack);
		UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack);
		UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden);
		UnityLayerAndTags.mUnityLayer_CameraArea_LayerIndex = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_CameraArea);

		// Each mask depends on an index assigned above; a missing layer's -1 produces int.MinValue
		// here.
		UnityLayerAndTags.mUnityLayer_Nav_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_Nav_LayerIndex);
		UnityLayerAndTags.mUnityLayer_Ground_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_Ground_LayerIndex);
		UnityLayerAndTags.mUnityLayer_CameraArea_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_CameraArea_LayerIndex);
		UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_SceneNodeHidden_LayerIndex);
		UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_EnemyAttack_LayerIndex);
		UnityLayerAndTags.mUnityLayer_PlayerAttack_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_PlayerAttack_LayerIndex);
		UnityLayerAndTags.mUnityLayer_FriendAttack_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_FriendAttack_LayerIndex);
		UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerMask = (1 << UnityLayerAndTags.mUnityLayer_Enemy_pick_LayerIndex);
	}
}
