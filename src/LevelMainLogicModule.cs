/*
 * Loads a level's PlayMaker controller prefab and keeps up to four of its state machines, matched
 * by FSM name, as the targets for level parameters and events. Init indexes every trigger record
 * by its full group ID and sets aside knock regions. LoadLevelController then rewrites the trigger
 * and group IDs inside the FSMs so they belong to the current map, and collects that map's
 * single-trigger groups. Those groups serve lookups keyed by CurrentTriggerID. The class also
 * tracks pooled scene effects and dummy characters so a level can hand them all back to the pool
 * at once.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using HutongGames.PlayMaker;
using UnityEngine;
using System;

/// <summary>
/// Mostly static state behind a lazily created instance; the instance exists to register for memory
/// events and to own the root GameObject and its helper component.
/// </summary>
public class LevelMainLogicModule : iMemoryEventInterface
{
	/// <summary>
	/// Compared with PlayMakerFSM.FsmName in LoadLevelController; a component whose name matches
	/// none of these four is ignored.
	/// </summary>
	public static readonly string mLevelMainControllerName = "LevelMainController";
	public static readonly string mLevelEffectName = "LevelEffect";
	public static readonly string mLevelSoundName = "LevelSound";
	public static readonly string mLevelOtherName = "LevelOther";
	
	/// <summary>
	/// Numeric values match TriggerObjectStruct.Type; Init tests the literal 4, which is
	/// TRIGGER_KNOCKREGION.
	/// </summary>
	public enum TRIGGERTYPE
	{
		TRIGGER_BIRTH	= 1, 
		TRIGGER_NAVPOINT = 2,
		TRIGGER_JUMPINGPOINT = 3,
		TRIGGER_KNOCKREGION = 4,
		TRIGGER_FUNC_NPC = 5,
		TRIGGER_UNKOWN = 6,
	}

	private static PlayMakerFSM			 mLevelMainController = null;
	public static PlayMakerFSM         MainController { get { return mLevelMainController; } }
	private static PlayMakerFSM         mLevelEffect = null;
	public static PlayMakerFSM         LevelEffect { get { return mLevelEffect; } }
	private static PlayMakerFSM         mLevelSound = null;
	public static PlayMakerFSM         LevelSound { get { return mLevelSound; } }
	private static PlayMakerFSM         mLevelOther = null;
	public static PlayMakerFSM         LevelOther { get { return mLevelOther; } }

	private static Dictionary<int, SkillControllerContext> mSkillEventDic = new Dictionary<int, SkillControllerContext>();
	public static Dictionary<int, SkillControllerContext> SkillEventDic{ get { return mSkillEventDic; } }

	public static bool						mNewGuidMode = false;

	/// <summary>
	/// True only when the current space's FightSpaceType is 100, the record looked up for MapID + 1
	/// has ID 0, and the chapter flag in PlayerPrefs is not 1. The flag key uses integer division,
	/// so MapID 305 gives (305 + 100) / 100 = 4 and the key "Chapter_4".
	/// </summary>
	public static bool IsEndChapter
	{
		get
		{
			SpaceStruct thisSpace = ViSealedDB<SpaceStruct>.Data(cGameChiefDispatcher.MapID);
			SpaceStruct nextSpace = ViSealedDB<SpaceStruct>.Data((cGameChiefDispatcher.MapID + 1));
			if (thisSpace != null && thisSpace.FightSpaceType.Value == 100 && nextSpace != null && nextSpace.ID == 0
				&& PlayerPrefs.GetInt(ChapterTitleString + ((cGameChiefDispatcher.MapID + 100) / 100)) != 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}

	public static bool                     mResumeGame = false;
	public static bool						mIsTimeOut = false;

	//大师干掉的指示器，调到时间可以继续执行
	public static bool ShowGuide = false;
	public static int TriggerSkillIndex = 0;
	public static bool ShowGuideBig = false;
	public static int TriggerSkillIndexBig = 0;
	public static string ChapterTitleString = "Chapter_";
	public static bool mShipSkillIsLock = true;
	public static bool showEmenyCount = false;
	public static bool showBatchCount = false;
	public static int leaveBatch = 0;

	//触发时需要区分的组ID
	public static readonly string TriggerObjectIDPrefix = "Trigger_";
	public static readonly string GroupIDPrefix = "Group_";

	/// <summary>
	/// Holds a full group ID (trigger ID / 100), not a raw trigger ID; GetTriggerObj() and
	/// GetTriggerObjPos() look it up in the touch table, and 0 means none.
	/// </summary>
	public static int CurrentTriggerID = 0;
	public static ulong CurrentEnemyID = 0;

	/// <summary>
	/// Full group ID to the non-knock triggers in it, built from the whole trigger table by Init
	/// and never limited to one map.
	/// </summary>
	private static Dictionary<int, List<TriggerObjectStruct>> mGroupTriggerObjectDict = new Dictionary<int, List<TriggerObjectStruct>>();
	/// <summary>
	/// The subset of mGroupTriggerObjectDict for the current map whose groups hold exactly one
	/// trigger, rebuilt by InitTriggerObject; it acts only as a membership set, since lookups read
	/// the value from mGroupTriggerObjectDict.
	/// </summary>
	private static Dictionary<int, TriggerObjectStruct> mTriggerTouchGroupObject = new Dictionary<int, TriggerObjectStruct>();
	/// <summary>
	/// Every type-4 (knock region) trigger from all maps, kept out of the group table and scanned
	/// by IsValidKnockRegion.
	/// </summary>
	private static List<TriggerObjectStruct> mGroupknockFlyObjectDict = new List<TriggerObjectStruct>();

	public void Init()
	{
		// The FSM globals are set before the trigger table is indexed; the two steps do not depend
		// on each other.
		InitFsmGlobal();

		mGroupTriggerObjectDict.Clear();
		List<TriggerObjectStruct> triggerObjectList = ViSealedDB<TriggerObjectStruct>.Datas;
		if(triggerObjectList.Count > 0)
		{
			for(int i = 0; i < triggerObjectList.Count; ++i)
			{
				TriggerObjectStruct item = triggerObjectList[i];
				// Trigger 1230507 goes under full group 12305; records with ID 0 or below all fall
				// under key 0.
				int fullGroupID = GetTriggerGroupFullID(item.ID);
				if(mGroupTriggerObjectDict.ContainsKey(fullGroupID))
				{
					// Knock regions go to the flat list in both branches, so a group made only of
					// knock regions never gets a dictionary entry.
					if (item.Type == 4)
					{
						mGroupknockFlyObjectDict.Add(item);
					}
					else
					{
						mGroupTriggerObjectDict[fullGroupID].Add(item);
					}
				}
				else
				{
					if (item.Type == 4)
					{
						mGroupknockFlyObjectDict.Add(item);
					}
					else
					{
						List<TriggerObjectStruct> list = new List<TriggerObjectStruct>();
						list.Add(item);
						mGroupTriggerObjectDict.Add(fullGroupID, list);
					}
				}
			}
		}
	}

	/// <summary>
	/// Must run after Init has filled the group table and after MapID is set, because it keeps only
	/// keys whose key / 100 equals the current MapID. Groups with two or more triggers are left
	/// out, so they can never be found by GetTriggerObj or GetTriggerObjPos.
	/// </summary>
	public static void InitTriggerObject()
	{
		mTriggerTouchGroupObject.Clear();
		CurrentTriggerID = 0;
		CurrentEnemyID = 0;

		int curMapID = cGameChiefDispatcher.MapID;

		foreach (var item in mGroupTriggerObjectDict)
		{
			if (item.Key / 100 == curMapID && item.Value.Count == 1)
			{
				mTriggerTouchGroupObject.Add(item.Key, item.Value[0]);
			}
		}
	}

	/// <summary>
	/// Expects a full group ID. It returns the single trigger of that group only if the group
	/// belongs to the current map's touch table, and otherwise returns null.
	/// </summary>
	public static TriggerObjectStruct GetTriggerObj(int id)
	{
		if (mTriggerTouchGroupObject.ContainsKey(id))
		{
			return mGroupTriggerObjectDict[id][0];
		}

		return null;
	}

	public static TriggerObjectStruct GetTriggerObj()
	{
		if (CurrentTriggerID != 0)
		{
			if (mTriggerTouchGroupObject.ContainsKey(CurrentTriggerID))
			{
				return mGroupTriggerObjectDict[CurrentTriggerID][0];
			}

			return null;
		}

		return null;
	}

	/// <summary>
	/// Converts the trigger's Pos to a Unity vector. It returns Vector3.zero both when no trigger
	/// is current and when the group is not in the touch table, so callers cannot tell those cases
	/// from a trigger placed at the origin.
	/// </summary>
	public static Vector3 GetTriggerObjPos()
	{
		if (CurrentTriggerID != 0)
		{
			if (mTriggerTouchGroupObject.ContainsKey(CurrentTriggerID))
			{
				ViVector3 viPos = (ViVector3) mGroupTriggerObjectDict[CurrentTriggerID][0].Pos;
				var pos = new Vector3(viPos.x, viPos.y, viPos.z);
				return pos;
			}

			return Vector3.zero;
		}

		return Vector3.zero;
	}

	/// <summary>
	/// Writes fixed integers into ten PlayMaker global variables, picked by index in
	/// GlobalVarsName.
	/// </summary>
	private static void InitFsmGlobal()
	{
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[35], 0);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[36], 1);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[42], 0);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[41], 1);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[45], 2);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[43], 3);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[40], 7);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[39], 8);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[38], 9);
		PMHelper.SetGlobalParamter(GlobalDataDefine.GlobalVarsName[37], 10);
	}

	/// <summary>
	/// Returns the live list stored in the table, not a copy, so changes by the caller show up in
	/// later lookups. Returns null for an unknown group.
	/// </summary>
	public List<TriggerObjectStruct> GetTriggersByGroup(int _groupID)
	{
		if(mGroupTriggerObjectDict.ContainsKey(_groupID))
		{
			return mGroupTriggerObjectDict[_groupID];
		}

		return null;
	}

	/// <summary>
	/// Each knock region is an axis-aligned rectangle centred on Pos with width Scale.X and depth
	/// Scale.Z, and both are multiplied by 0.01 before the comparison. For example, Pos.X 500 and
	/// Scale.X 200 give an x range of 4 to 6. Bounds are inclusive, Y is ignored, the first region
	/// hit returns true, and an empty list gives false.
	/// </summary>
	public static bool IsValidKnockRegion(float x, float z)
	{
		bool isValid = false;
		if (mGroupknockFlyObjectDict != null && mGroupknockFlyObjectDict.Count != 0)
		{
			for (int i = 0; i < mGroupknockFlyObjectDict.Count; i++)
			{
				var xUB = (mGroupknockFlyObjectDict[i].Pos.X + mGroupknockFlyObjectDict[i].Scale.X * 0.5f)*0.01f;
				var xLB = (mGroupknockFlyObjectDict[i].Pos.X - mGroupknockFlyObjectDict[i].Scale.X * 0.5f)*0.01f;

				var zUB = (mGroupknockFlyObjectDict[i].Pos.Z + mGroupknockFlyObjectDict[i].Scale.Z * 0.5f)*0.01f;
				var zLB = (mGroupknockFlyObjectDict[i].Pos.Z - mGroupknockFlyObjectDict[i].Scale.Z * 0.5f)*0.01f;
				if (x <= xUB && x >= xLB && z >= zLB && z <= zUB)
				{
					isValid = true;
					break;
				}
			}
		}

		return isValid;
	}

	/// <summary>
	/// Created once by Instance and parented under the dispatcher's MainRoot; it carries the
	/// LevelMainLogicModuleHelper component.
	/// </summary>
	private static GameObject _levelLogicRoot = null;
	//特效 技能 飘字 以及其他资源缓存
	private static List<GameObject> _CachedLevelGameObject = new List<GameObject>();  

	public static GameObject Root{get { return _levelLogicRoot; }} 

	

	public static LevelMainLogicModuleHelper Helper = null;

	private static LevelMainLogicModule _mInstance = null;
	/// <summary>
	/// First access builds the instance, registers it for memory events, and creates the root
	/// object and Helper. For this reason, static calls routed through Instance can create that
	/// root as a side effect.
	/// </summary>
	public static LevelMainLogicModule Instance
	{
		get
		{
			if(_mInstance == null)
			{
				_mInstance = new LevelMainLogicModule();
				_mInstance.RegisterListenMemoryEvent();
				if(_levelLogicRoot == null)
				{
					_levelLogicRoot = new GameObject();
					UnityLayerAndTags.ProcessLogicGameObjectSetting(_levelLogicRoot, "LevelLogicRoot");

					_levelLogicRoot.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
					Helper = _levelLogicRoot.AddComponent<LevelMainLogicModuleHelper>();
				}
			}

			return _mInstance;
		}
	}

	/// <summary>
	/// Only the main controller's GameObject is destroyed, and all four FSM references are cleared
	/// before anything loads. As a result, an empty name or a failed load leaves the level with no
	/// controllers.
	/// </summary>
	public static void LoadLevelController(string _controllerName)
	{
		ManualAutoPlayModuleManager.ForceAutoPlay = false;
		
		if(mLevelMainController != null)
		{
			GameObject.Destroy(mLevelMainController.gameObject);
		}

		mLevelMainController = null;
		mLevelEffect = null;
		mLevelSound = null;
		mLevelOther = null;

		if(string.IsNullOrEmpty(_controllerName))
		{
			return;
		}

		GameObject levelControllerObject = ResourceModule.LoadGameObject(_controllerName, ResType.T_Inner_LevelMainLogicController);

		if(levelControllerObject == null)
		{
			return;
		}
		
		levelControllerObject.SetActive(true);
		
		// The four FSMs are taken from components on the one loaded object; if two components
		// share a name, the later one wins.
		List<PlayMakerFSM> playMakerList = new List<PlayMakerFSM>(levelControllerObject.GetComponents<PlayMakerFSM>());
		foreach(PlayMakerFSM item in playMakerList)
		{
			if(mLevelMainControllerName == item.FsmName)
			{
				mLevelMainController = item;
			}
			if(mLevelEffectName == item.FsmName)
			{
				mLevelEffect = item;
			}
			if(mLevelSoundName == item.FsmName)
			{
				mLevelSound = item;
			}
			if(mLevelOtherName == item.FsmName)
			{
				mLevelOther = item;
			}
		}

		// Without a main controller the other three FSMs are dropped as well, even if they were
		// found, and no ID rewriting or trigger setup runs.
		if(mLevelMainController == null)
		{
			mLevelEffect = null;
			mLevelSound = null;
			mLevelOther = null;
			return;
		}

		// TranMapID runs before the camera is passed in and before the FSMs receive any events, so
		// the FSMs see IDs for the current map. InitTriggerObject then rebuilds the touch table
		// for that map and resets the current trigger and enemy.
		TranMapID();
		InitTriggerObject();

		SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_MainCamera_GameObject, cMainCameraManager.MainCamera.gameObject);
	}

	/// <summary>
	/// For example, with MapID 45, a "Trigger_" variable holding 1230507 keeps its last four digits
	/// and becomes 450507. A "Group_" variable holding 12305 keeps its last two digits and becomes
	/// 4505. Rerunning the method with the same MapID leaves non-negative values unchanged.
	/// </summary>
	public static void TranMapID()
	{
		//triger object
		if(mLevelMainController == null)
		{
			return;
		}

		FsmInt[] intArr = mLevelMainController.FsmVariables.IntVariables;
		if (intArr != null && intArr.Length > 0)
		{
			for (int i = 0; i < intArr.Length; ++i)
			{
				// Names are matched by substring, and the trigger prefix is tested first, so a
				// name containing both prefixes is rewritten as a trigger ID.
				if (intArr[i].Name.Contains(TriggerObjectIDPrefix))
				{
					int triggerID = intArr[i].Value;
					triggerID = triggerID % 10000 + cGameChiefDispatcher.MapID * 10000;
					intArr[i].Value = triggerID;
				}
				else if (intArr[i].Name.Contains(GroupIDPrefix))
				{
					int groupID = intArr[i].Value;
					groupID = groupID % 100 + cGameChiefDispatcher.MapID * 100;
					intArr[i].Value = groupID;
				}
			}
		}

		// The same rewrite is repeated for the effect, sound and other FSMs, each skipped when it
		// was not found.
		if (LevelEffect != null)
		{
			intArr = LevelEffect.FsmVariables.IntVariables;
			if (intArr != null && intArr.Length > 0)
			{
				for (int i = 0; i < intArr.Length; ++i)
				{
					if (intArr[i].Name.Contains(TriggerObjectIDPrefix))
					{
						int triggerID = intArr[i].Value;
						triggerID = triggerID % 10000 + cGameChiefDispatcher.MapID * 10000;
						intArr[i].Value = triggerID;
					}
					else if (intArr[i].Name.Contains(GroupIDPrefix))
					{
						int groupID = intArr[i].Value;
						groupID = groupID % 100 + cGameChiefDispatcher.MapID * 100;
						intArr[i].Value = groupID;
					}
				}
			}
		}

		if (LevelSound != null)
		{
			intArr = LevelSound.FsmVariables.IntVariables;
			if (intArr != null && intArr.Length > 0)
			{
				for (int i = 0; i < intArr.Length; ++i)
				{
					if (intArr[i].Name.Contains(TriggerObjectIDPrefix))
					{
						int triggerID = intArr[i].Value;
						triggerID = triggerID % 10000 + cGameChiefDispatcher.MapID * 10000;
						intArr[i].Value = triggerID;
					}
					else if (intArr[i].Name.Contains(GroupIDPrefix))
					{
						int groupID = intArr[i].Value;
						groupID = groupID % 100 + cGameChiefDispatcher.MapID * 100;
						intArr[i].Value = groupID;
					}
				}
			}
		}

		if (LevelOther != null)
		{
			intArr = LevelOther.FsmVariables.IntVariables;
			if (intArr != null && intArr.Length > 0)
			{
				for (int i = 0; i < intArr.Length; ++i)
				{
					if (intArr[i].Name.Contains(TriggerObjectIDPrefix))
					{
						int triggerID = intArr[i].Value;
						triggerID = triggerID % 10000 + cGameChiefDispatcher.MapID * 10000;
						intArr[i].Value = triggerID;
					}
					else if (intArr[i].Name.Contains(GroupIDPrefix))
					{
						int groupID = intArr[i].Value;
						groupID = groupID % 100 + cGameChiefDispatcher.MapID * 100;
						intArr[i].Value = groupID;
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears the same references as LoadLevelController but loads nothing in their place; only the
	/// main controller's GameObject is destroyed.
	/// </summary>
	public static void UnloadLevelController()
	{
		if(mLevelMainController != null)
		{
			GameObject.Destroy(mLevelMainController.gameObject);
		}

		mLevelMainController = null;
		mLevelEffect = null;
		mLevelSound = null;
		mLevelOther = null;
	}

	/// <summary>
	/// Every overload writes the same variable name to each FSM that is present, in the order main,
	/// effect, sound, other. This keeps the four machines in step without the caller knowing which
	/// ones were found.
	/// </summary>
	public static void SetLevelFsmParameter(string _FsmParaName, int _Paramter)
	{
		if(MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName,float _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName,bool _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName,string _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Vector2 _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Vector3 _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Color _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Quaternion _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, GameObject _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Material _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Texture _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	public static void SetLevelFsmParameter(string _FsmParaName, Rect _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}
	
	/// <summary>
	/// C# overload resolution picks the GameObject, Material and Texture versions over this one
	/// when the argument's static type matches them; other Unity objects land here.
	/// </summary>
	public static void SetLevelFsmParameter(string _FsmParaName, UnityEngine.Object _Paramter)
	{
		if (MainController != null)
		{
			PMHelper.SetFsmParamter(MainController, _FsmParaName, _Paramter);
		}
		if (LevelEffect != null)
		{
			PMHelper.SetFsmParamter(LevelEffect, _FsmParaName, _Paramter);
		}
		if (LevelSound != null)
		{
			PMHelper.SetFsmParamter(LevelSound, _FsmParaName, _Paramter);
		}
		if (LevelOther != null)
		{
			PMHelper.SetFsmParamter(LevelOther, _FsmParaName, _Paramter);
		}
	}

	/// <summary>
	/// Each present FSM receives the event in the order main, effect, sound, other. Parameters
	/// should be set through SetLevelFsmParameter before this call so the handlers can read them.
	/// </summary>
	public static void SendLevelFsmEvent(string _eventName)
	{
		if (MainController != null)
		{
			PMHelper.SendEvent(MainController, _eventName);
		}
		if (LevelEffect != null)
		{
			PMHelper.SendEvent(LevelEffect, _eventName);
		}
		if (LevelSound != null)
		{
			PMHelper.SendEvent(LevelSound, _eventName);
		}
		if (LevelOther != null)
		{
			PMHelper.SendEvent(LevelOther, _eventName);
		}
	}

	/// <summary>
	/// Trigger IDs are laid out as map, two-digit group, two-digit object: 1230507 gives map 123.
	/// Zero or negative IDs give 0.
	/// </summary>
	public static int GetMapID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		return _triggerObjID / 10000;
	}

	/// <summary>
	/// Only the last two digits count, so 1230507 gives object 7.
	/// </summary>
	public static int GetTriggerObjectID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		return _triggerObjID % 100;
	}
	
	/// <summary>
	/// Gives the group within its map: 1230507 gives (12305) % 100 = 5.
	/// </summary>
	public static int GetTriggerGroupID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		return (_triggerObjID / 100) % 100;
	}

	/// <summary>
	/// Keeps map and group together, so 1230507 gives 12305; this is the key of
	/// mGroupTriggerObjectDict.
	/// </summary>
	public static int GetTriggerGroupFullID(int _triggerObjID)
	{
		if(_triggerObjID <= 0)
		{
			return 0;
		}
		return _triggerObjID / 100;
	}

	/// <summary>
	/// Values 1 to 5 map to their enum members, and everything else, including 6, gives
	/// TRIGGER_UNKOWN.
	/// </summary>
	public static TRIGGERTYPE TranTriggerType(int _typeIndicator)
	{
		switch(_typeIndicator)
		{
			case (int)TRIGGERTYPE.TRIGGER_BIRTH:
				return TRIGGERTYPE.TRIGGER_BIRTH;
			case (int)TRIGGERTYPE.TRIGGER_NAVPOINT:
				return TRIGGERTYPE.TRIGGER_NAVPOINT;
			case (int)TRIGGERTYPE.TRIGGER_JUMPINGPOINT:
				return TRIGGERTYPE.TRIGGER_JUMPINGPOINT;
			case (int)TRIGGERTYPE.TRIGGER_KNOCKREGION:
				return TRIGGERTYPE.TRIGGER_KNOCKREGION;
			case (int)TRIGGERTYPE.TRIGGER_FUNC_NPC:
				return TRIGGERTYPE.TRIGGER_FUNC_NPC;
			default:
				return TRIGGERTYPE.TRIGGER_UNKOWN;
		}
	}

	/// <summary>
	/// Counts triggers of one type on a map, grouped by short group ID and then by MonsterID. For
	/// example, two type-1 triggers with monster 88 in group 5 give {5: {88: 2}}. Groups from
	/// different maps cannot mix because the list is filtered to spaceId first.
	/// </summary>
	public static Dictionary<int, Dictionary<int, int>> GetReloadObject(int spaceId, TRIGGERTYPE triggerType = TRIGGERTYPE.TRIGGER_BIRTH)
	{
		Dictionary<int, Dictionary<int, int>> dictGroupMonsterNum = new Dictionary<int, Dictionary<int, int>>();
		List<TriggerObjectStruct> listTriggerObject = GetTriggerObjectListByMap(spaceId);
		if (listTriggerObject.Count == 0)
		{
			return dictGroupMonsterNum;
		}
		foreach (TriggerObjectStruct st in listTriggerObject)
		{
			if (st != null && (int)triggerType == st.Type)
			{
				int groupId = GetTriggerGroupID(st.ID);	//group ID始终在后两位
				if(triggerType == TRIGGERTYPE.TRIGGER_BIRTH && groupId < 0)
				{
					continue;
				}
				if (!dictGroupMonsterNum.ContainsKey(groupId))
				{
					dictGroupMonsterNum.Add(groupId, new Dictionary<int,int>());
				}
				Dictionary<int, int> dictMonsterNum = dictGroupMonsterNum[groupId];
				if (dictMonsterNum.ContainsKey(st.MonsterID))
				{
					dictMonsterNum[st.MonsterID]++;
				}
				else
				{
					dictMonsterNum.Add(st.MonsterID, 1);
				}
			}
		}
		return dictGroupMonsterNum;
	}
	
	/// <summary>
	/// Scans the whole trigger table on every call rather than the grouped index, and matches on
	/// GetMapID. A spaceID of 0 or below returns an empty list.
	/// </summary>
	public static List<TriggerObjectStruct> GetTriggerObjectListByMap(int spaceID)
	{
		List<TriggerObjectStruct> listTriggerObject = new List<TriggerObjectStruct>();
		if (spaceID <= 0)
		{
			return listTriggerObject;
		}
		foreach (TriggerObjectStruct st in ViSealedDB<TriggerObjectStruct>.Datas)
		{
			if (GetMapID(st.ID) == spaceID)
			{
				listTriggerObject.Add(st);
			}
		}
		return listTriggerObject;
	}

	/// <summary>
	/// Goes through Instance, so calling it before anything else creates the singleton and its root
	/// object.
	/// </summary>
	public static List<TriggerObjectStruct> GetTriggerObjectListByFullGroupID(int _fullGroupID)
	{
		return Instance.GetTriggersByGroup(_fullGroupID);
	}

	/// <summary>
	/// IDs too large for an int are sent as the string form from cCharacterManager, and smaller
	/// ones as an int. The parameter is written before the event so the FSM can read it while
	/// handling the event.
	/// </summary>
	public static void CharacterInvalidEvent(ulong _id)
	{
		if(_id >= int.MaxValue)
		{
			string strID = cCharacterManager.Instance.GetCharacterStringIDFromUlongID(_id);
			SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterInvalidIDStr_string, strID);
		}
		else
		{
			SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterInvalidID_int, (int)_id);
		}

		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_CharacterIsInvalid);
	}

	/// <summary>
	/// The trigger ID is passed to the FSMs as given, with no conversion to a group ID.
	/// </summary>
	public static void TriggerGroupInvalidEvent(int _triggerID)
	{
		SetLevelFsmParameter(FSM_LevelMainLogic_Variable_Name.LevelParameter_CharacterIsAllInvalidTriggerID_int, _triggerID);
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TriggerCharacterIsAllInvalid);
	}

	public static void LevelStartExecEvent()
	{
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_LevelStart);
	}

	public static void MovieSkipEvent()
	{
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_ManualSkipMovie);
	}
	
	public static void MovieDialogsFinishedEvent()
	{
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_MovieDialogIsFinished);
	}
	
	public static void PreBattleFinish()
	{		
	}

	public static void GuaJiBossDeath()
	{
		SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_GuaJiBossDieEvent);
	}

	/// <summary>
	/// Loads the prefab as a skill-effect resource through FetchCachedGameObj, so the object is
	/// tracked for CleanLevelCachedGameObj. Returns null for an empty name or a failed load.
	/// </summary>
	public static GameObject CreateSceneEffectObject(string _effectObjectPrefabName)
	{
		if(string.IsNullOrEmpty(_effectObjectPrefabName))
		{
			return null;
		}
		return FetchCachedGameObj(_effectObjectPrefabName,ResType.T_SkillEffect);
	}

	/// <summary>
	/// Detaching the object before discarding it means a pooled object does not stay under its old
	/// parent.
	/// </summary>
	private static void ReleaseLevelCachedGameObj(GameObject obj)
	{
		obj.transform.parent = null;
		_CachedLevelGameObject.Remove(obj);
		GameObjectPoolManager.Instance.Discard(obj);
	}

	/// <summary>
	/// Objects come from HitedColorEffectManager and are reset to no parent, unit scale, zero
	/// rotation and zero position before they are tracked. Callers therefore get a clean transform
	/// even when the object is reused.
	/// </summary>
	private static GameObject FetchCachedGameObj(string prefabname,ResType prefabType)
	{
		GameObject effectObject = HitedColorEffectManager.Instance.GetObject(prefabname,prefabType);
		if (effectObject == null)
		{
			Debug.LogError("资源加载错误-----"+prefabname+"--------"+prefabType);
			return null;
		}
		effectObject.transform.parent = null;
		UnityAssisstant.SetScale(effectObject, 1.0f);
		effectObject.transform.localEulerAngles = new Vector3(0,0,0);   
		effectObject.transform.localPosition = new Vector3(0,0,0);            
		_CachedLevelGameObject.Add(effectObject);

		return effectObject;
	}
	
	/// <summary>
	/// Returns every tracked object to the pool and empties the list. Unlike
	/// ReleaseLevelCachedGameObj, it leaves each object's parent unchanged.
	/// </summary>
	public static void CleanLevelCachedGameObj()
	{
		for(int i = 0 ; i < _CachedLevelGameObject.Count; i ++)
		{
			GameObjectPoolManager.Instance.Discard(_CachedLevelGameObject[i]);
		}
		_CachedLevelGameObject.Clear();
	}

	/// <summary>
	/// A null object is ignored. Otherwise the object is untracked and returned to the pool.
	/// </summary>
	public static void DestroySceneEffectObject(GameObject _effectObject, float _timeDelay)
	{
		if(_effectObject == null)
		{
			return;
		}

		ReleaseLevelCachedGameObj(_effectObject);
	}

	public static GameObject CreateSceneDummyCharacter(string _characterName)
	{
		if(string.IsNullOrEmpty(_characterName))
		{
			return null;
		}

		GameObject characterObject = FetchCachedGameObj(_characterName,ResType.T_NPC);
		if(characterObject == null)
		{
			return null;
		}

		// Includes inactive children, so every animator keeps animating even when off screen.
		Animator[] animatorArr = characterObject.GetComponentsInChildren<Animator>(true);
		if(animatorArr.Length > 0)
		{
			foreach(Animator animator in animatorArr)
			{
				animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
			}
		}

		return characterObject;
	}

	public static void DestroySceneDummyObject(GameObject _effectObject, float _timeDelay)
	{
		if(_effectObject == null)
		{
			return;
		}

		ReleaseLevelCachedGameObj(_effectObject);
	}

	/// <summary>
	/// Only deactivates the main controller's object. The FSM references stay set, so parameters
	/// and events are still sent to them.
	/// </summary>
	public static void ShutDownLevelController()
	{
		if(MainController != null)
		{
			if(MainController.gameObject.activeSelf)
			{
				MainController.gameObject.SetActive(false);
			}
		}
	}

	//多数战场的倒计时与总组数
	public static void StartLevelCondition()
	{
		LevelConditionManager.StartLevelCondition();
	}
}
