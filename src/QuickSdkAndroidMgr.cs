/*
 * Android layer over the shared QuickSDK manager: Init, ExecLogin and ExecLogout run the base step
 * first and then call the matching QuickSDK singleton method, while the callback overrides only
 * defer to the base class. Callers go through the base Login and Logout guards, which decide
 * whether these Exec methods run at all.
 */
using quicksdk;
using UnityEngine;
using System.Collections;

public class QuickSdkAndroidMgr : QuickSdkManager
{
    public QuickSdkAndroidMgr()
        : base()
    {
    }

    public override void Init()
    {
        base.Init();

        QuickSDK.getInstance().init();
    }

    public override void onExitSuccess()
    {
        base.onExitSuccess();
    }

    public override void Release()
    {
        base.Release();
    }

    protected override void ExecLogin()
    {
        base.ExecLogin();

        QuickSDK.getInstance().login();
    }

    protected override void ExecLogout()
    {
        base.ExecLogout();

        QuickSDK.getInstance().logout();
    }

    protected override void ExecExit()
    {
        // The base step already asks QuickSDK to exit, so only a log line is added here.
        base.ExecExit();

        Debug.LogError( "exitGame" );
    }


    private void HandleQuitRequest(int action, ArrayList callBackData = null)
    {

        if (action == 1)
        {

            cGameChiefDispatcher.Instance.GameEnd();
        }
    }

    public override void onPaySuccess(PayResult payResult)
    {
        base.onPaySuccess(payResult);
    }

    public override void onPayFailed(PayResult payResult)
    {
        base.onPayFailed(payResult);
    }

    public override void onPayCancel(PayResult payResult)
    {
        base.onPayCancel(payResult);
    }

    public override void onExitFailed()
    {
        base.onExitFailed();
    }

}
