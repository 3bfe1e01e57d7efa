/*
 * Keeps static flags for camera cutscenes and death sequences and forwards play and stop calls to
 * cMainCameraManager. Movie reads true while a camera action runs or UIStartProcess is set. The
 * dead-action methods also record which character the camera follows. Each Stop call clears what
 * its Play counterpart set. Init builds an inactive host GameObject under the main root.
 */
using UnityEngine;

public class SceneLogicObjectManager : iMemoryEventInterface
{

	private static bool isUIStartProcess = false;
	private static bool isDeadAction = false;
	private static ulong deadAnimCharacterID = 0;
	private static SceneLogicObjectManager _mInstance = null;
	private static bool isMovied = false;

	/// <summary>
	/// Setting Movie changes only the camera flag, while reading it also folds in UIStartProcess.
	/// So writing false can still read back true.
	/// </summary>
	public static bool Movie
	{ 
		get { 
			return isMovied || UIStartProcess;
		}
		set{
			isMovied = value;
		}
	}

	public static bool UIStartProcess
	{
		get{
			return isUIStartProcess;	
		}
		set{
			isUIStartProcess = value;
		}
	}
	public static bool PlayingDeadAction{ get{ return isDeadAction; } }
	public static ulong DeadAnimCharacterID{ get{ return deadAnimCharacterID; } }

	/// <summary>
	/// Marks a dead action and records the target. Unlike the boss version, it leaves the Movie
	/// flag unchanged.
	/// </summary>
	public void PlayCameraPlayerDeadAction(ulong _targetID)
	{
		isDeadAction = true;
		deadAnimCharacterID = _targetID;
		cMainCameraManager.Instance.PlayCameraAction_PlayerDead( _targetID ); 
	}
	public void PlayCameraBossDeadAction(ulong _targetID)
	{
		isDeadAction = true;
		isMovied = true;
		deadAnimCharacterID = _targetID;
		cMainCameraManager.Instance.PlayCameraAction_BossDead( _targetID ); 
	}
	/// <summary>
	/// Clears the camera flag, the dead-action flag and the target ID together, whichever Play
	/// method set them.
	/// </summary>
	public void StopCameraDeadAction()
	{
		cMainCameraManager.Instance.StopCameraAction_DeadProcess();
		isMovied = false;
		isDeadAction = false;
		deadAnimCharacterID = 0;
	}
	public void PlayCameraAction(ulong _tragetID)
	{
		isMovied = true;
		cMainCameraManager.Instance.PlayCameraAction(_tragetID);
	}
	public void StopCameraAction()
	{
		isMovied = false;
		cMainCameraManager.Instance.StopCameraAction();
	}

	public void ActivedDoorObject( uint doorID )
	{
	}
	public void DeactivedDoorObject( uint doorID )
	{
	}

	public void ReleaseAllLogicObject()
	{
    }

	public void InitSceneLogicObject()
	{
	}

	public void HashLogicObject( string _sceneName )
	{
	}

	#region --[Singleton method]--
	//單例模式實作
	public static SceneLogicObjectManager Instance
	{
		get { 
			if( _mInstance == null )
				_mInstance = new SceneLogicObjectManager();			
			return _mInstance; 
		}
	}
	#endregion

	#region --[Runtime instance]--
	static GameObject SceneLogicManagerObjectRef = null;
	static SceneLogicObjectHelper SceneLogicManagerHelperRef = null;
	#endregion // --[Runtime instance]--

	public void Init()
	{
		SceneLogicManagerObjectRef = new GameObject();
		SceneLogicManagerHelperRef = 
			SceneLogicManagerObjectRef.AddComponent<SceneLogicObjectHelper>();
		UnityLayerAndTags.ProcessLogicGameObjectSetting(  
			SceneLogicManagerObjectRef,
			typeof(SceneLogicObjectManager).Name
		);
		SceneLogicManagerObjectRef.transform.parent = cGameChiefDispatcher.Instance.
			MainRoot.gameObject.transform;
		// Left inactive after it is parented under the main root.
		SceneLogicManagerObjectRef.SetActive( false );		
	}
}
