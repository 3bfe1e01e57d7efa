/*
 * Supplies do-nothing overrides for every SdkMgrBase hook, so a VivoSdkMgr used directly ignores
 * init, login, logout, exit, role data and payment requests. The Android subclass replaces only
 * what it needs, such as Init, Login, Pay, ExecExit and the role-data methods. It inherits these
 * empty bodies for the rest.
 */
using UnityEngine;

public class VivoSdkMgr : SdkMgrBase
{
    public VivoSdkMgr()
    {

    }

    /// <summary>
    /// 初始化SDK
    /// </summary>
    override public void Init()
    {

    }

    public override void Release()
    {

	}
    override public void AppendToNetOs()
    {

    }

    override protected void ExecLogin()
    {

    }

    override protected void ExecLogout()
    {

    }

    override protected void ExecExit()
    {

    }

    override protected void ExecSetRoleData(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {

    }

    override protected void ExecSetRoleDataOnLevelUp(string role_id, string role_name, string role_level = "1", string zone_id = "", string zone_name = "")
    {

    }

    /// <summary>
    /// ExecPay stays empty even in the Android subclass, which handles payment by overriding Pay
    /// instead.
    /// </summary>
    override protected void ExecPay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {

    }

    /// <summary>
    /// 登陆
    /// </summary>
    public override void Login()
    {

    }

    /// <summary>
    /// 登出
    /// </summary>
    public override void Logout()
    {

    }

    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="moneyAmount"></param>
    /// <param name="productName"></param>
    /// <param name="productID"></param>
    /// <param name="callbackURI"></param>
    /// <param name="appOrderID"></param>
    public override void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
    {

    }

    public override void GetClientID()
    {

    }
}
