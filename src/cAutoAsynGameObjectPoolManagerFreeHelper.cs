/*
 * Component on the manager's root object that drives the manager's periodic work. Its coroutines
 * shut down idle pools every mAutoCheckGameObjectPoolTimeLenght seconds, trim the reuse stack
 * every mAutoDestoryPoolTimeLenght seconds and flush the destroy queue, while Update returns
 * discarded objects each frame.
 */
using System.Collections.Generic;

using UnityEngine;

public class cAutoAsynGameObjectPoolManagerFreeHelper : MonoBehaviour
{
    #region 辅助器业务逻辑
    public void StartAutoFree()
    {
        StartCoroutine(AutoShutdownPool());
        StartCoroutine(AutoDestoryPool());
        StartCoroutine(AutoKillDestoryGameObject());
    }
    System.Collections.IEnumerator AutoShutdownPool()
    {
        while (true)
        {
            yield return new WaitForSeconds(AsynGameObjectPoolManager.mAutoCheckGameObjectPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoShutdownPool();
        }
    }
    System.Collections.IEnumerator AutoDestoryPool()
    {
        while (true)
        {
            yield return new WaitForSeconds(AsynGameObjectPoolManager.mAutoDestoryPoolTimeLenght);
            mGameObjectPoolManagerRef.AutoDestoryPool();
        }
    }
    System.Collections.IEnumerator AutoKillDestoryGameObject()
    {
        while (true)
        {
            // Yielding a number rather than a YieldInstruction makes Unity resume on the next
            // frame, so the queue is flushed about once per frame whatever the value.
            yield return AsynGameObjectPoolManager.mAutoDestoryGameObjectTimeTicker;
            AsynGameObjectPoolManager.KillAllDestoryGameObject();
        }
    }

    void Update()
    {
        mGameObjectPoolManagerRef.ProcessAllDiscardGameObject();        
    }
    #endregion
    #region 辅助器数据成员
    public AsynGameObjectPoolManager mGameObjectPoolManagerRef = null;
    #endregion
}
