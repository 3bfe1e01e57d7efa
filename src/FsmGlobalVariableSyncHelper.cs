/*
 * Runs FsmGlobalVariableSync.SyncData every LateUpdate once Init has assigned the reference, doing
 * nothing before that.
 */
using UnityEngine;

public class FsmGlobalVariableSyncHelper : MonoBehaviour
{

    public FsmGlobalVariableSync mFsmGlobalVariableSyncRef;

    private void LateUpdate()
    {
        if (mFsmGlobalVariableSyncRef != null)
        {
            mFsmGlobalVariableSyncRef.SyncData();
        }
    }
}
