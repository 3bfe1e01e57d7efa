/*
 * Shows the splash screen one frame after showSplash is called, switching the role-name window to
 * its splash child and giving the splash window a callback that re-activates the role-name window.
 */
using System.Collections;
using UnityEngine;

class MoviePlaydialog : MonoBehaviour
{
    void Start()
    {
    }

    public void showSplash()
    {
        StartCoroutine(SlowShowSlash());
    }

    IEnumerator SlowShowSlash()
    {
        for (int i = 0; i < 1; i++) 
        {
            yield return null;
        }
        AllWndInstance.Instance.CreateRoleNameWnd.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SPLASH_WND);
        AllWndInstance.Instance.SplashWndInstance.SetData(1, () => { cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CREATEROLENAME); });
    }
}
