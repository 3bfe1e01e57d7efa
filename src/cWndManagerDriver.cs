/*
 * Forwards Unity's LateUpdate to the referenced cWndManager and, while enabled, calls
 * AutoReleaseDiscard on it every cWndManager.mDiscardWndReleaseTimeLenght seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 显示管理器驱动器:
/// 因为要在最后执行所以放到Late处理
/// </summary>
public class cWndManagerDriver : MonoBehaviour
{
    public cWndManager mWndManagerRef= null;

    public cWndManagerDriver()
    {

    }

    void OnEnable()
    {
        // Coroutines stop when the component is disabled; each enable starts a fresh release loop.
        StartCoroutine(ReleaseUnusedWnd());
    }

    void LateUpdate()
    {
        // Unlike the release loop, there is no null check here, so mWndManagerRef must be assigned
        // before the first frame.
        mWndManagerRef.LateUpdate();        
    }

    

    IEnumerator ReleaseUnusedWnd()
    {
        while (true)
        {
            yield return new WaitForSeconds(cWndManager.mDiscardWndReleaseTimeLenght);

            if (mWndManagerRef != null)
                mWndManagerRef.AutoReleaseDiscard();
        }
    }
}
