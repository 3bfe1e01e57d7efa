/*
 * Component placed on a pool's holder object that calls the pool's AutoFree every
 * mAutoGameObjectPoolFreeTimeLenght seconds for as long as the holder exists; StartPool sets both
 * fields and then starts it.
 */
using System.Collections.Generic;

using UnityEngine;

public class AsynAutoGameObjectPoolFreeHelper : MonoBehaviour
{
    #region 辅助器业务逻辑接口
    public void StartAutoFree()
    {
        StartCoroutine(AutoFreePool());
    }
    #endregion
    #region 辅助器业务逻辑实现
    System.Collections.IEnumerator AutoFreePool()
    {
        while (true)
        {
            yield return new WaitForSeconds(mAutoGameObjectPoolFreeTimeLenght);
            mGameObjectObjectPoolRef.AutoFree();
        }
    }
    #endregion
    #region 辅助器组织脚本的数据成员
    public float mAutoGameObjectPoolFreeTimeLenght = 60;
    public AsynGameObjectPool mGameObjectObjectPoolRef = null;
    #endregion
}
