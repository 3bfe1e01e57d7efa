/*
 * Opens the activity welfare window on click, first registering a callback that, when run,
 * switches the window's component to the recharge rebate tab.
 */
using UnityEngine;

public class UIMainActivityRechargeBtnComponent : MonoBehaviour
{

    static UIDelegate.Dele goToBtnDele;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = OnClickOpenRechargeActivity;
    }

    void OnClickOpenRechargeActivity(GameObject go)
    {
        // The callback is registered before the window opens and checks Comp for null at the time
        // it runs.
        AllWndInstance.Instance.ActivityWelfareInstance.SetGoToNeedActivityDele(delegate() {
            UIActivityWelfareComponent comp = AllWndInstance.Instance.ActivityWelfareInstance.Comp;
            if (comp != null)
            {
                comp.switchTab(OperatorActionType.ACTION_RECHARGE_REBATE);
            }
        });
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_ActivityWelfare);       
    }
}
