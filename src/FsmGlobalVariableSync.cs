/*
 * Copies the controlled character's positions into FSM global variables each frame. A
 * FsmGlobalVariableSyncHelper, created by Init under cGameChiefDispatcher's object, calls SyncData
 * from its LateUpdate. Copying runs only between StartSyncData and StopSyncData.
 * RegisterPlayerCharacterID writes the character ID separately, on demand.
 */
using UnityEngine;

public class FsmGlobalVariableSync
{
	static GameObject mFsmGlobalVariableSyncHelperObjectRef;
    static FsmGlobalVariableSyncHelper mFsmGlobalVariableSyncHelperRef;
    static readonly string mFsmGlobalVariableSyncHelperName = "FsmGlobalVariableSync";
    
	/// <summary>
	/// Starts false, so Init alone writes nothing until StartSyncData is called.
	/// </summary>
	bool mEnableSync = false;

	static FsmGlobalVariableSync _mInstance;

	public static FsmGlobalVariableSync Instance
	{
		get 
		{
			if (_mInstance == null)
			{
				_mInstance = new FsmGlobalVariableSync();
			}
			return _mInstance ; 
		}
	}

	public void Init()
    {
        // Call once: the helper fields are static and a second call replaces them, while the
        // earlier helper object stays in the scene and keeps calling SyncData.
        mFsmGlobalVariableSyncHelperObjectRef = new GameObject();
        mFsmGlobalVariableSyncHelperRef = mFsmGlobalVariableSyncHelperObjectRef.AddComponent<FsmGlobalVariableSyncHelper>();
        mFsmGlobalVariableSyncHelperRef.mFsmGlobalVariableSyncRef = this;
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mFsmGlobalVariableSyncHelperObjectRef, mFsmGlobalVariableSyncHelperName);
        mFsmGlobalVariableSyncHelperObjectRef.transform.parent = cGameChiefDispatcher.Instance.mGameChiefDispatcherObj.transform;
    }

    public void StartSyncData()
    {
        mEnableSync = true;
    }

    public void StopSyncData()
    {
        mEnableSync = false;
    }

    public void SyncData()
    {
		if (mEnableSync == false)
        {
			return;
		} 

        // Manual takes precedence over Player; when both are null nothing is written and the
        // globals keep their last values.
        if (cCharacterManager.Instance.Manual != null)
        {
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityPosition_vec3, cCharacterManager.Instance.Manual.ManualPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityHitPosition_vec3, cCharacterManager.Instance.Manual.ManualHitPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_LogicPosition_vec2, cCharacterManager.Instance.Manual.ManualLogicPosition);
        }
        else if (cCharacterManager.Instance.Player != null)
        {
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityPosition_vec3, cCharacterManager.Instance.Player.ManualPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_UnityHitPosition_vec3, cCharacterManager.Instance.Player.ManualHitPosition);
            PMHelper.SetGlobalParamter(FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_LogicPosition_vec2, cCharacterManager.Instance.Player.ManualLogicPosition);
        }

    }



    public void RegisterPlayerCharacterID(ulong ID)
    {
        // Zero is ignored, leaving the previously stored ID string in place.
        if (ID == 0)
            return;

        PMHelper.SetGlobalParamter(
            FSM_Global_Variable_Name.Global_FsmVarName_Global_Player_CharacterID_string,
            cCharacterManager.Instance.GetCharacterStringIDFromUlongID(ID));

    }
}
