/*
 * Drives the login window: it wires the login, register, account, server-selection, password and
 * email sub-panels under the window root, chooses which server is selected, and keeps account,
 * password, server and guest data in PlayerPrefs between runs. AddReference must run once the
 * window root exists, before any panel is used. The server lists and dictServer are filled from
 * outside, after which RecoverData picks the saved server or a default from them and reloads the
 * stored credentials. SaveToPlayerPrefs writes credentials, the current server and a per-account
 * server history, while static helpers derive guest credentials from the device id and cache the
 * last role level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;


public class LoginWnd : ViewController
{
    #region components
    private LoginWndComponent _loginComp;
    private RegisterWndComponent _registerComp;
    private AccountLoginWndComponent _accountLoginComp;
    private ServerSelectWndComponent _serverSelectComp;
    private AccountManageWndComponent _accountManageComp;
    private BindEmailWndComponent _bindEmailComp;
    private ModifyPasswordWndComponent _modifyPasswordComp;
    private RetrievePasswordWndComponent _retrievePasswordComp;
    private DialogSwitchLobby _dialogSwitchLobby;
    private LoginNetWorkStateTip _loginNetWorkStateTip;
    private LoginTipComponent _tipComp;

    public LoginWndComponent loginComp
    {
        get { return _loginComp; }
    }
    public RegisterWndComponent registerComp
    {
        get { return _registerComp; }
    }
    public AccountLoginWndComponent accountLoginComp
    {
        get { return _accountLoginComp; }
    }
    public ServerSelectWndComponent serverSelectComp
    {
        get { return _serverSelectComp; }
    }
    public AccountManageWndComponent accountManageComp
    {
        get { return _accountManageComp; }
    }
    public BindEmailWndComponent bindEmailComp
    {
        get { return _bindEmailComp; }
    }
    public ModifyPasswordWndComponent modifyPasswordComp
    {
        get { return _modifyPasswordComp; }
    }
    public RetrievePasswordWndComponent retrievePasswordComp
    {
        get { return _retrievePasswordComp; }
    }
    public DialogSwitchLobby dialogSwitchLobby
    {
        get { return _dialogSwitchLobby; }
    }
    public LoginNetWorkStateTip loginNetWorkStateTip
    {
        get { return _loginNetWorkStateTip; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        // Background music is stopped before the base close runs, so it does not keep playing once
        // the window is gone.
        SoundManager.Instance.StopBG();
        base.Close();
    }

    public bool IsShowMovie = true;

    private GameObject _comp;

    #endregion

    // ================================================================================
    public LoginWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void AddReference()
    { 
        // All sub-panels live under Anchors/AnchorCenter; if that path or any child named below is
        // missing, Find returns null and the following calls throw.
        _comp = WndRootGameobject.transform.Find("Anchors/AnchorCenter").gameObject;
        // Each block reuses a component already on the prefab child and only adds a new one when
        // GetComponent finds none, so the same child never ends up with two copies.
        _loginComp = _comp.transform.Find("LoginWnd").GetComponent<LoginWndComponent>();
        if (_loginComp == null)
        {
            _loginComp = _comp.transform.Find("LoginWnd").gameObject.AddComponent<LoginWndComponent>();
        }

        _registerComp = _comp.transform.Find("RegisterWnd").GetComponent<RegisterWndComponent>();
        if (_registerComp == null)
        {
            _registerComp = _comp.transform.Find("RegisterWnd").gameObject.AddComponent<RegisterWndComponent>();
        }

        _accountLoginComp = _comp.transform.Find("AccountLoginWnd").GetComponent<AccountLoginWndComponent>();
        if (_accountLoginComp == null)
        {
            _accountLoginComp = _comp.transform.Find("AccountLoginWnd").gameObject.AddComponent<AccountLoginWndComponent>();
        }

        _serverSelectComp = _comp.transform.Find("SeverSelectWnd").GetComponent<ServerSelectWndComponent>();
        if (_serverSelectComp == null)
        {
            _serverSelectComp = _comp.transform.Find("SeverSelectWnd").gameObject.AddComponent<ServerSelectWndComponent>();
        }

        _accountManageComp = _comp.transform.Find("AccountManageWnd").GetComponent<AccountManageWndComponent>();
        if (_accountManageComp == null)
        {
            _accountManageComp = _comp.transform.Find("AccountManageWnd").gameObject.AddComponent<AccountManageWndComponent>();
        }
        _bindEmailComp = _comp.transform.Find("BindEmailWnd").GetComponent<BindEmailWndComponent>();
        if (_bindEmailComp == null)
        {
            _bindEmailComp = _comp.transform.Find("BindEmailWnd").gameObject.AddComponent<BindEmailWndComponent>();
        }
        _modifyPasswordComp = _comp.transform.Find("ModifyPasswordWnd").GetComponent<ModifyPasswordWndComponent>();
        if (_modifyPasswordComp == null)
        {
            _modifyPasswordComp = _comp.transform.Find("ModifyPasswordWnd").gameObject.AddComponent<ModifyPasswordWndComponent>();
        }
        _retrievePasswordComp = _comp.transform.Find("RetrievePasswordWnd").GetComponent<RetrievePasswordWndComponent>();
        if (_retrievePasswordComp == null)
        {
            _retrievePasswordComp = _comp.transform.Find("RetrievePasswordWnd").gameObject.AddComponent<RetrievePasswordWndComponent>();
        }

        _dialogSwitchLobby = _comp.transform.Find("DialogSwitchLobby").GetComponent<DialogSwitchLobby>();
        if(_dialogSwitchLobby == null)
        {
            _dialogSwitchLobby = _comp.transform.Find("DialogSwitchLobby").gameObject.AddComponent<DialogSwitchLobby>();
        }
        
        _loginNetWorkStateTip = _comp.transform.Find("LoginNetworkStateTip").gameObject.GetComponent<LoginNetWorkStateTip>();
        if(_loginNetWorkStateTip == null)
        {
            _loginNetWorkStateTip = _comp.transform.Find("LoginNetworkStateTip").gameObject.AddComponent<LoginNetWorkStateTip>();
        }
        // The tip component is only attached when the field is still null, and it is not
        // registered through AddSubPanel like the others.
        if (_tipComp == null)
        {
            _tipComp = _comp.transform.Find("Shader").gameObject.AddComponent<LoginTipComponent>();
        }
        // Registration follows this fixed order, with _loginComp first, and CurrPanelIndex is then
        // reset to 0.
        AddSubPanel(_loginComp);
        AddSubPanel(_registerComp);
        AddSubPanel(_accountLoginComp);
        AddSubPanel(_serverSelectComp);
        AddSubPanel(_accountManageComp);
        AddSubPanel(_bindEmailComp);
        AddSubPanel(_modifyPasswordComp);
        AddSubPanel(_retrievePasswordComp);
        AddSubPanel(_dialogSwitchLobby);

        CurrPanelIndex = 0;
    }

    private static string oldDeviceId = string.Empty;
    private static int lastRoleLevel = -1;

    private ServerItemData _selectedServer;//选中的服务器

    private string desKey = "KEY_HERE";

    public List<ServerItemData> listAll = new List<ServerItemData>();
    public List<ServerItemData> listDownload = new List<ServerItemData>();
    public List<ServerItemData> listLocal = new List<ServerItemData>();
    /// <summary>
    /// Keyed by server id; RecoverData looks up the saved server id here, so the dictionary must be
    /// filled before that call.
    /// </summary>
    public Dictionary<int, ServerItemData> dictServer = new Dictionary<int, ServerItemData>();

    public ServerItemData selectedServer
    {
        get
        {
            return _selectedServer;
        }
        set
        {
            // A null value is stored but leaves GameApplication's server name and id unchanged;
            // only a non-null server is pushed through SetServerName.
            _selectedServer = value;
            if (_selectedServer == null)
            {
                return;
            }
            GameApplication.Instance.SetServerName(_selectedServer.serverName, _selectedServer.serverID);
        }
    }

    ///<summary>
    /// 取得默认服务器
    ///</summary>
    ///<useage>
    /// if 有推荐服务器 then
    ///   优先返回推荐服务器
    /// else 没有推荐服务器 then
    ///   找出默认服务器并优先返回默认服务器
    /// end if
    ///</useage>
    ///<returns>
    /// 默认服务器（三种可能：{推荐的服务器, 默认的服务器, 空})
    ///</returns>
    private ServerItemData getDefaultServer()
    {
        // Both lookups always run, but a recommended server always wins over a default one; null
        // comes back only when listAll has neither.
        ServerItemData recommendedServer = getFirstRecommendedServer();
        ServerItemData defaultServer = getFirstDefaultServer();

        if (recommendedServer != null)
        {
            return recommendedServer;
        }

        if (defaultServer != null)
        {
            return defaultServer;
        }

        return null;
    }

    private ServerItemData getLocalDefaultServer(int serverID)
    {
        ServerConfigViewStruct serverViewStruct = ViSealedDB< ServerConfigViewStruct>.GetData(serverID);

        if (serverViewStruct != null)
        {
            // Turns a config row from ViSealedDB into a server entry; a missing id gives null
            // rather than an empty entry.
            return castToServerItemData(serverViewStruct);
        }

        return null;
    }

    private ServerItemData castToServerItemData(ServerConfigViewStruct serverViewStruct)
    {
        // Copies name, note, address, port and id from the config row, marks the entry as local
        // with a fixed groupID, and clears both the default and recommended flags.
        return new ServerItemData()
        {
             serverName = serverViewStruct.Name,
             serverNote = serverViewStruct.Note,
             serverIP = serverViewStruct.GameIP,
             serverPort = serverViewStruct.GamePort,
             serverID = serverViewStruct.ID,
             isLocal = true,
             groupID = 101,
             isDefault = false,
             isRecommonded = false
        };
    }

    private ServerItemData getFirstRecommendedServer()
    {
        // Despite the name, this gathers every recommended server in listAll and picks one through
        // NGUITools.RandomRange over indices 0 to Count-1, so repeated calls can return different
        // servers.
        List<ServerItemData> recommondList = new List<ServerItemData>();
        for (int i = 0, imax = this.listAll.Count; i < imax; i++)
        {
            if (this.listAll[i].isRecommonded)
            {
                recommondList.Add(this.listAll[i]);
            }
        }
        if (recommondList.Count > 0)
        {
            return recommondList[NGUITools.RandomRange(0, recommondList.Count - 1)];
        }
        return null;
    }

    private ServerItemData getFirstDefaultServer()
    {
        // Returns the first entry flagged isDefault in listAll order, so when several are flagged
        // the earliest one wins.
        for (int i = 0, imax = this.listAll.Count; i < imax; i++)
        {
            if (this.listAll[i].isDefault)
            {
                return this.listAll[i];
            }
        }
        return null;
    }

    private bool isTestMode()
    {
        return false;
    }

   

    public void RecoverData()
    {
        // The saved server id is used only if dictServer still holds it; a missing key or an id no
        // longer in the dictionary both fall back to getDefaultServer.
        if (PlayerPrefs.HasKey(ViConstValueDefine.ServerSaveKey))
        {
            int serverKey = PlayerPrefs.GetInt(ViConstValueDefine.ServerSaveKey);
            ServerItemData serverData;
            if (this.dictServer.TryGetValue(serverKey,out serverData))
            {
                this.selectedServer = serverData;
            }
            else
            {
                this.selectedServer = this.getDefaultServer();
            }
        }
        else
        {
            this.selectedServer = this.getDefaultServer();
        }
        // Stored credentials are reloaded after the server choice, whichever branch was taken.
        ReadUserInfo();
    }

    private string curPass = String.Empty;

    private string curAccount = String.Empty;

    public string currentPassword
    {
        get
        {
            return curPass;
        }
        set
        {

            curPass = value;
        }
    }

    public string currentAccount
    {
        get
        {
            return curAccount;
        }
        set
        {
            curAccount = value;
        }
    }

    public void SaveUserInfo()
    {
        // Account and password go through EncryptAndDecrypt.EncryptDES with desKey and are read
        // from the LoginWndInstance held by AllWndInstance, not from this object directly.
        string currentAccountDesKeyMD5 = EncryptAndDecrypt.EncryptDES(AllWndInstance.Instance.LoginWndInstance.currentAccount, desKey);
       
        PlayerPrefs.SetString(ViConstValueDefine.AccountSaveKey, EncryptAndDecrypt.EncryptDES(AllWndInstance.Instance.LoginWndInstance.currentAccount, desKey));
        PlayerPrefs.SetString(ViConstValueDefine.PasswordSaveKey, EncryptAndDecrypt.EncryptDES(AllWndInstance.Instance.LoginWndInstance.currentPassword, desKey));
        PlayerPrefs.Save();
    }

    public void ReadUserInfo()
    {
        // Each value is decrypted only when its key exists, so a missing entry leaves the current
        // field as it was; DecryptDES must use the same desKey that SaveUserInfo encrypted with.
        if (PlayerPrefs.HasKey(ViConstValueDefine.AccountSaveKey) )
        {
            currentAccount = EncryptAndDecrypt.DecryptDES(PlayerPrefs.GetString(ViConstValueDefine.AccountSaveKey), desKey);
        }
        if (PlayerPrefs.HasKey(ViConstValueDefine.PasswordSaveKey))
        {
            currentPassword = EncryptAndDecrypt.DecryptDES(PlayerPrefs.GetString(ViConstValueDefine.PasswordSaveKey), desKey);
        }
    }

    /// <summary> 游客账号 </summary>
    public string guestAccount { get; set; }
    /// <summary> 游客密码 </summary>
    public string guestPassword { get; set; }

    /// <summary> 获取游客帐号 </summary>
    public static string GetGuestAccount()
    {
        // The device id is cached in a static field, so PlayerPrefs is read only while the cache
        // is empty.
        if (string.IsNullOrEmpty(oldDeviceId))
        {
            oldDeviceId = PlayerPrefs.GetString("deviceUniqueIdentifier");
        }

        // A cached id that is empty or fails the 32-character length check is replaced by
        // SystemInfo.deviceUniqueIdentifier, which is written back to PlayerPrefs at once so later
        // runs reuse it.
        if (string.IsNullOrEmpty(oldDeviceId) || oldDeviceId.Replace('-', '\0').Length != 32)
        {
            oldDeviceId = SystemInfo.deviceUniqueIdentifier;

            PlayerPrefs.SetString("deviceUniqueIdentifier", oldDeviceId);
            PlayerPrefs.Save();


            return oldDeviceId;
        }

        return oldDeviceId;
    }

    /// <summary> 获取游客密码 </summary>
    public static string GetGuestPassword()
    {
        // The guest password is derived from the guest account, so the same device always yields
        // the same 8-character password.
        return _GeneratePasswordByAccount(GetGuestAccount(), 8);
    }

    /// <summary> 生成密码 </summary>
    private static string _GeneratePasswordByAccount(string account, int length)
    {
        string result = string.Empty;
        int accountLength = account.Length;

        // Example with account "abcd" and length 8: index starts at 7 % 4 = 3, giving 'd'; each
        // step then sets index to (char code + index + remaining length) % 4, yielding "dcdabcda".
        // An empty account would make the modulo throw DivideByZeroException.
        int index = (length - 1) % accountLength;

        // The post-decrement makes the loop run exactly length times, and inside it length holds
        // the count still remaining, which feeds the next index.
        while (length-- > 0)
        {
            char ch = account[index];
            result += ch;

            index = (ch + index + length) % accountLength;
        }

        return result;
    }

    /// <summary>
    /// 获取玩家最后进入游戏等级
    /// </summary>
    /// <returns></returns>
    public static int GetLastRoleLevel()
    {
        // -1 marks "not yet read"; PlayerPrefs.GetInt returns 0 when the key is absent, so after
        // the first call the cache holds a real level or 0.
        if (lastRoleLevel == -1)
        {
            lastRoleLevel = PlayerPrefs.GetInt("lastRoleLevel");
        }

        return lastRoleLevel;
    }

    /// <summary>
    /// 记录玩家最后进入游戏等级
    /// </summary>
    public static void SetLastRoleLevel(int roleLevel)
    {
        // The cache and PlayerPrefs are updated together, so GetLastRoleLevel returns the new
        // value without rereading storage.
        lastRoleLevel = roleLevel;

        PlayerPrefs.SetInt("lastRoleLevel", roleLevel);
        PlayerPrefs.Save();
    }

    public void EnterGame()
    {
        // Nothing happens if AddReference has not yet attached the login panel.
        if (_loginComp != null)
        {
            _loginComp.EnterGame();
        }
    }

    public void SaveToPlayerPrefs()
    {
        SaveUserInfo();
        // The current server id and name come from GameApplication, which the selectedServer
        // setter updates.
        PlayerPrefs.SetInt(ViConstValueDefine.ServerSaveKey, GameApplication.Instance.ServerIdx);
        PlayerPrefs.SetString(ViConstValueDefine.ServerSaveName, GameApplication.Instance.ServerName);
        // Under a key equal to the account name, a comma-separated list of server ids the account
        // has entered is kept; for example "3,7" with ServerIdx 9 becomes "3,7,9".
        string saveServer = PlayerPrefs.GetString(AllWndInstance.Instance.LoginWndInstance.currentAccount); 
        if (!string.IsNullOrEmpty(saveServer))
        {
            string[] ss = saveServer.Split(new char[] { ',' });
            for (int i = 0; i < ss.Length; i++)
            {
                int j;
                // Entries that do not parse as integers are skipped; if the current id is already
                // listed, the method returns here, so the per-server name below and the final Save
                // are skipped.
                if (int.TryParse(ss[i], out j) && j == GameApplication.Instance.ServerIdx)
                {
                    return;
                }
            }

            if (ss.Length > 0)
                PlayerPrefs.SetString(AllWndInstance.Instance.LoginWndInstance.currentAccount, string.Format("{0},{1}", saveServer, GameApplication.Instance.ServerIdx));
            else
                PlayerPrefs.SetString(AllWndInstance.Instance.LoginWndInstance.currentAccount, string.Format("{0}", GameApplication.Instance.ServerIdx));
        }
        else
        {
            PlayerPrefs.SetString(AllWndInstance.Instance.LoginWndInstance.currentAccount, string.Format("{0}", GameApplication.Instance.ServerIdx));
        }

        // The server name is stored under the account name followed by the server id, for example
        // account "abc" on server 7 uses key "abc7".
        PlayerPrefs.SetString(AllWndInstance.Instance.LoginWndInstance.currentAccount + GameApplication.Instance.ServerIdx, GameApplication.Instance.ServerName);

        PlayerPrefs.Save();
    }

    public static string GetMD5(string str)
    {
        MD5 mD5 = MD5.Create();
        byte[] bytes = Encoding.UTF8.GetBytes(str);
        byte[] hash = mD5.ComputeHash(bytes);
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // Each byte is formatted as uppercase hex, padded to two digits so 0x0A gives "0A",
            // and the whole string is lowercased at the end, giving 32 lowercase hex characters.
            stringBuilder.Append(hash[i].ToString("X").PadLeft(2, '0'));
        }
        return stringBuilder.ToString().ToLower();
    }
}
