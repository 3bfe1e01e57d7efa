/*
 * Runs the client's start-up, per-frame update and login cycle over one shared ViNet connection.
 * Start wires the debug hooks, resource path, RPC handlers and local timer; Update0 and Update1
 * are the two per-frame passes. Login picks a server entry and either writes the login packet onto
 * an open socket or starts the nested AsyConnector, whose success callback OnConnected writes the
 * same packet. OnLoginResult acts on the server's reply. OnDisconnect and OnConfirmCallBack drive
 * reconnect attempts through two counters that are reset on success. Data loads in chained stages,
 * and a second stage starts only after the first completes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GameApplication{
    /// <summary>
    /// 采用这种结构
    /// 是为了方便今后热切换服务器
    /// </summary>
    public enum ConnectStatus : int {
        /// <summary>
        /// Status moves None to Start in Connect or ReConnect, Start to Connecting when TryLoad
        /// begins the socket connect, and Connecting to Connected or Failed in OnConnect. Failed
        /// returns to None after TryLoad's retry count runs out, and an EndConnect exception also
        /// returns to None.
        /// </summary>
        None,
        Start,
        Connecting,
        Connected,
        Failed,
    }

    /// <summary>
    /// Wraps one asynchronous TCP connect as a ViAsynExecer so it can be polled through TryLoad. It
    /// reports IsLoaded once Status is Connected, and Connect and ReConnect attach
    /// GameApplication's OnConnected and OnNetException handlers to it.
    /// </summary>
    public class AsyConnector : ViAsynExecer {
        ConnectStatus status = ConnectStatus.None;
        /// <summary>
        /// Set by Login while the login waiting window is shown, and cleared when OnConnected
        /// closes that window or when a first connect gives up.
        /// </summary>
        bool isWaitOpen = false;
        public ConnectStatus Status {
            get { return status; }
            set { status = value; }
        }

        public bool IsWaitOpen
        {
            get { return isWaitOpen; }
            set { isWaitOpen = value; }
        }

        /// <summary>
        /// Time the last BeginConnect was issued; ReConnect uses it to treat a Connecting state
        /// older than 120 seconds as stuck.
        /// </summary>
        private DateTime lastConnect = DateTime.Now;
        private ViNet _net;
        private bool _completed = false;
        private bool _started = false;
        private string _ip = string.Empty;
        private int _port;
        public string Ip {
            get { return _ip; }
            set { _ip = value; }
        }
        public int Port {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Counts TryLoad polls made while Status is Failed, not new connect attempts, because
        /// Status stays Failed during the count.
        /// </summary>
        private int _retryCnt = 0;

        public AsyConnector(ViNet net) {
            _net = net;
        }

        private ConnInfo _connFailed = null;

        public ConnInfo ConnFailed {
            get { return _connFailed; }
        }

        /// <summary>
        /// Completion callback passed to BeginConnect. Completion alone is not enough: the TCP
        /// client must also report Connected, or the status becomes Failed. EndConnect is called
        /// only on the success branch, and if it throws, _exception is set and the status drops to
        /// None rather than Failed, so TryLoad's retry count does not run.
        /// </summary>
        public void OnConnect(IAsyncResult ar) {
            this.Status = ar.IsCompleted && _net.Client.TCP.Connected ? ConnectStatus.Connected : ConnectStatus.Failed;
            if (this.Status == ConnectStatus.Connected)
            {
                try
                {
                    _net.Client.TCP.EndConnect(ar);
                }
                catch (Exception)
                {
                    _exception = true;
                    this.Status = ConnectStatus.None;
                    return;
                }
            }
        }

        /// <summary>
        /// True until the first OnConnected succeeds, and set back to true by DisConnect, so any
        /// later success counts as a reconnect.
        /// </summary>
        private bool _firstConnect = true;

        public bool FirstConnect
        {
            get { return _firstConnect; }
            set { _firstConnect = value; }
        }

        public bool IsReconnect()
        {
            return !_firstConnect;
        }

        /// <summary>
        /// On Failed, each poll bumps _retryCnt. Polls 1 to 3 do nothing else, and poll 4 (count
        /// above 3) resets the count, detaches, and returns to None. Only on a first connect is the
        /// failure alert shown. On Start, a fresh TCP client is created before connecting so that
        /// no socket from an earlier attempt is reused.
        /// </summary>
        public override void TryLoad() {
            if (this.Status == ConnectStatus.Failed) {
                _retryCnt++;
                if (_retryCnt > 3) {
                    _retryCnt = 0;
                    Detach();
                    this.Status = ConnectStatus.None;

                    if (_firstConnect)
                    {
                        if (isWaitOpen)
                        {
                            isWaitOpen = false;
                        }
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
                        AllWndInstance.Instance.AlertWndInstance.SetData(string.Empty, ViSealedDB<UITextStruct>.Data(107390).Name);
                    }
                }
            } else if (this.Status == ConnectStatus.Start) {
                this.Status = ConnectStatus.Connecting;

                _net.Client.NewTcpClient();

                lastConnect = DateTime.Now;
                _net.BeginConnect(_ip, _port, OnConnect, null);
            }
        }

        /// <summary>
        /// Only restarts from None, Connected, or a Connecting state older than 120 seconds; Start
        /// and Failed are left alone. For example, a connect begun 130 seconds ago is restarted,
        /// while one begun 60 seconds ago is ignored. The IP and port kept from the last Connect
        /// are reused.
        /// </summary>
        public void ReConnect() {
            if (this.Status == ConnectStatus.None ||
                this.Status == ConnectStatus.Connected ||
                (this.Status == ConnectStatus.Connecting && (DateTime.Now - lastConnect).TotalSeconds > 120)) {
                this.Status = ConnectStatus.Start;
                Attach(GameApplication.Instance.OnConnected, GameApplication.Instance.OnNetException);
            }
        }

        /// <summary>
        /// Stores the endpoint that TryLoad will use, then arms the executor. The socket connect
        /// itself happens on the next TryLoad poll.
        /// </summary>
        public void Connect(string ip, int port) {
            _ip = ip;
            _port = port;
            this.Status = ConnectStatus.Start;
            Attach(GameApplication.Instance.OnConnected, GameApplication.Instance.OnNetException);
        }

        /// <summary>
        /// Resets FirstConnect so the next successful connect is handled as a fresh login, and
        /// clears the saved tokens so OnConnected sends none. The client is closed only if it
        /// reports a live TCP connection.
        /// </summary>
        public void DisConnect() {
            this.Status = ConnectStatus.None;
            _firstConnect = true;
            Detach();
            _net.Client.SetTokens(null);
            if (_net.Client.TCP.Connected) {
                _net.Client.Close();
            }
        }

        public override bool IsLoaded {
            get { return Status == ConnectStatus.Connected; }
        }

        public override float Progress {
            // Progress is all or nothing, 0 until connected and 1 after.
            get { return IsLoaded ? 1 : 0; }
        }
    }

    /// <summary>
    /// Two-stage data loader; each stage's completion callback is reassigned before its Load call,
    /// see LoadData and OnDataCompleted0.
    /// </summary>
    GameDataManager _dataManager = new GameDataManager();

    public delegate void ConnInfo();


    /// <summary>
    /// Single shared instance that the connector's handlers and other code reach through; it must
    /// be set before Connect or ReConnect run, because they read its callbacks.
    /// </summary>
    public static GameApplication Instance = null;
    public delegate void DeleCreateLocalPlayer();
    public delegate void DeleDataLoaded();

    public DeleDataLoaded Data0LoadedCallback = null;
    public DeleDataLoaded Data1LoadedCallback = null;
    public DeleDataLoaded Data2LoadedCallback = null;

    public static Action OnLoginResultOK;

    private ViNet _net = new ViNet();
    public ViNet Net {
        get { return _net; }
    }

    public ViEntityManager EntityManager {
        get { return _RPCManager.EntityManager; }
    }

    public float DeltaTime {
        // Frame delta scaled by the configured time scale, which is converted to int before
        // multiplying; Update0 and Update1 each read it once per frame.
        get { return ViTimerInstance.DeltaTime * (int)ConstValue.VALUE_TimeScale;}
    }

    public NetMonitor netMonitor;

    public int ServerIdx;

    public string ServerName = string.Empty;

    public string ServerNote = string.Empty;

    private string _serverIP = string.Empty;
    /// <summary>
    /// -1 stays until Login copies a server entry, and it fails isServerPortValid, so an unset port
    /// never reaches Connect.
    /// </summary>
    private int _serverPort = -1;
    private int _serverId = -1;
    private string _accountName = string.Empty;
    private string _accountPassWd = string.Empty;
    private string _token = string.Empty;
    private string _channel = string.Empty;

    public string ServerIP {
        get { return _serverIP; }
    }

    public int ServerPort {
        get { return _serverPort; }
    }

    public string AccountName {
        get { return _accountName; }
    }

    public string AccountPassWd {
        get { return _accountPassWd; }
    }

    /// <summary>
    /// Counts presses of the reconnect-failure alert; OnConfirmCallBack gives up after the third,
    /// and OnConnected resets it.
    /// </summary>
    private int _retryPanelCnt;
    /// <summary>
    /// Sent as the login token when Login is given an empty one.
    /// </summary>
    const string Default_Token = "0";
    public void SetServerName(string kName, int kIdx)
    {
        ServerName = kName;
        ServerIdx = kIdx;
    }

    private ViRPCExecerManager _RPCManager = new ViRPCExecerManager(true);

    /// <summary>
    /// Created in Start; Login, OnConnected and OnDisconnect all use it, so they must not run
    /// before Start.
    /// </summary>
    AsyConnector _connector = null;
    private byte _loginType;

    public byte LoginType {
        get { return _loginType; }
    }

    public string ExtServeToken
    {
        get { return _token; }
    }

    public string ExtServerChannel
    {
        get { return _channel; }
    }


    /// <summary>
    /// Order matters here. The monitor is created only if none was assigned beforehand, and it must
    /// exist before it is set as the ACK handler and before GetMsg is hooked as the export. All RPC
    /// handlers are assigned before _RPCManager.Start so none is missing when messages start
    /// arriving. Touch input is clamped to 0 or 1 so only single touches reach the UI camera.
    /// </summary>
    public void Start() {
        if (netMonitor == null) {
            netMonitor = new NetMonitor();
        }
        ViEntityACK.ExtanelHandler = netMonitor;
        UICamera.GetInputTouchCount = () =>
        {
            return UnityEngine.Input.touchCount >= 1 ? 1 : 0;
        };
        _connector = new AsyConnector(_net);

        //do not delete
        Time.timeScale = 1;
        ViDebuger.LogLevel = (ViLogLevel)(int)ConstValue.VALUE_LogLevel;
        ViDebuger.ErrorCallback = OnAssertErrorCallback;
        ViDebuger.WarningCallback = OnAssertWarningCallback;
        ViDebuger.CritOKCallback = OnCritOKCallback;
        ViDebuger.NoteCallback = OnNoteCallback;
        InitPlatform();

        // Seeds from the current tick count truncated to 32 bits, so each launch gets a different
        // sequence.
        ViRandom.Seed = (uint)DateTime.Now.Ticks;

        ResourceManager.Start();
        CameraController.Start();

        LoadData();

        _InitEntityTypes();

        _RPCManager.SystemMessageExecer = OnSystemMessage;
        _RPCManager.OnLoginResult = OnLoginResult;
        _RPCManager.OnSelfCreatedExecer = OnSelfEntityCreated;
        _RPCManager.OnSelfMessageExecer = OnSelfMessage;
        _RPCManager.OnExecBussyExecer = OnRPCExecBussy;
        _RPCManager.OnEntityEnterExecer = OnEntityEnter;
        _RPCManager.OnEntityLeaveExecer = OnEntityLeave;
        _RPCManager.OnGameStartExecer = OnGameStart;
        _RPCManager.OnGameTimeExecer = OnGameTime;

        _RPCManager.SELF_PROPERTY_MASK = (byte)(PropType.Server | PropType.Client);
        _RPCManager.OTHER_PROPERTY_MASK = (byte)(PropType.Client);

        // 启动消息管理器
        _RPCManager.Start(_net);
        Net.Client.Export = GetMsg;

        //开始服务器时间
        DateTime time1970 = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

        // The timer starts in hundredths of a second: whole seconds since local 1970 times 100,
        // plus the zone setting in hours times 360000. For example, a zone value of 2 adds 720000,
        // and OnGameStart later restarts the timer with server values.
        long timeNow0 = (long)(DateTime.Now - time1970).TotalSeconds;
        long timeZoneTotalSeconds = (int)ConstValue.VALUE_TimeZone * 3600 * 100; // 时区 * 3600 = 秒 * 100
        ViTimerInstance.Start(timeNow0 * 100 + timeZoneTotalSeconds, // 转成毫秒, 加上时区的毫秒数，才跟服务器同步了
            0, (uint)ConstValue.VALUE_TimerSpan, (uint)ConstValue.VALUE_TimerRollSize, (uint)ConstValue.VALUE_TimerRollSize);
    }

    public void End()
    {
        UIChatFriendDataManager.Instance.Clear();
    }
    /// <summary>
    /// Hook that passes every message the client exports to the net monitor, keeping its type and
    /// force flag.
    /// </summary>
    public void GetMsg(byte[] msg, PackageType packageType, bool forceAdd) {
        netMonitor.AddMsg(msg, packageType, forceAdd);
    }

    /// <summary>
    /// Sets the asset bundle base path per platform, using a file URL for desktop, editor and iOS,
    /// and a jar URL into the APK's assets for Android. Platforms not listed keep whatever path
    /// ResourceManager already had.
    /// </summary>
    public void InitPlatform() {
        switch (Application.platform) {
            case RuntimePlatform.WindowsWebPlayer:
                ResourceManager.Path = Application.dataPath + "/assetbundles/";
                break;
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                ResourceManager.Path = "file://" + Application.dataPath + "/StreamingAssets/";
                break;
            case RuntimePlatform.OSXEditor:
                ResourceManager.Path = "file://" + Application.dataPath + "/StreamingAssets/";
                break;
            case RuntimePlatform.Android:
                ResourceManager.Path = "jar:file://" + Application.dataPath + "!/assets/";
                break;
            case RuntimePlatform.IPhonePlayer:
                ResourceManager.Path = "file://" + Application.dataPath + "/Raw/";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 场景主循环
    /// 
    /// Update序列
    /// 0：UpdateNetInput最先，消息置位，供后面的游戏逻辑处理
    /// 1：物理引擎
    /// 2：插值
    /// 3：C++
    /// </summary>
    public void Update0() {
        // UpdateNetInput goes first so messages received this frame are handled before physics and
        // expression updates run on the same dt.
        float dt = DeltaTime;
        UpdateNetInput();
        ViFramEndCallbackInterface.Update();
        PhysicsInterface.UpdateAllPhysics(dt);
        ViExpressInterface.UpdateAll(dt);

        if (Player.LocalPlayer != null)
        {
            Player.LocalPlayer.UpdateReqMoveTo(dt);
        }
        UIChatDataManager.Instance.UpdateCDTime(dt);
    }

    /// <summary>
    /// 场景逻辑主循环
    /// 
    /// 2013-07-18
    /// Update序列
    /// 0, C++更新
    /// 1, 部分业务逻辑处理
    /// 2, 角色、插值、缓动、地图、所有场景对象
    /// 3, UI元素
    /// </summary>
    public void Update1() {
        float dt = DeltaTime;
        CameraController.Instance.Update(dt);
        // Polls all asynchronous executors, which include the AsyConnector once it is attached.
        ViAsynExecer.UpdateAll(dt);
        ViTimerInstance.Update(dt);
        ViTickNode.Update(dt);
        ViLodTickNode.Update(dt);
        ViDistNotifier.UpdateList();
        ViDistInNotifier.UpdateList();
        ViDistOutNotifier.UpdateList();
        ViAsynDelegateInterface.Update();
        ResourceManager.Update(dt);
        // Also called in Update0, so frame-end callbacks are flushed twice per frame.
        ViFramEndCallbackInterface.Update();
        GameEntityManager.UpdateEntity();
        netMonitor.Update();
    }

    /// <summary>
    /// login to server
    /// </summary>
    /// <param name="account"> account name </param>
    /// <param name="passwd"></param>
    public void Login(string account, string passwd, byte logintype, string token = Default_Token, string channel = "")
    {
        // Resolves the server entry by index first, then by matching ServerName in the full list.
        // If both fail, Login returns silently with no message and no state change.
        HayDebug.Log("GameApplication,Login,ServerIdx:" + ServerIdx + " account:" + account);
        ServerItemData data = null;
        if (!AllWndInstance.Instance.LoginWndInstance.dictServer.TryGetValue(ServerIdx, out data))
        {
            HayDebug.LogWarning(string.Format("serverID ={0} not in the dictionary!", ServerIdx));
            bool bFound = false;
            for (int i = 0, iMax = AllWndInstance.Instance.LoginWndInstance.listAll.Count; i < iMax; i++)
            {
                if (AllWndInstance.Instance.LoginWndInstance.listAll[i].serverName == Instance.ServerName)
                {
                    data = AllWndInstance.Instance.LoginWndInstance.listAll[i];
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
            {
                HayDebug.Log("GameApplication,Login,!bFound");
                return;
            }
        }

        _serverIP = data.serverIP;
        _serverPort = data.serverPort;
        _serverId = data.serverID;
        _accountName = account;
        _accountPassWd = passwd;
        _loginType = logintype;
        // An empty token is replaced by Default_Token, and an empty channel by the SDK name.
        _token = token.Length > 0 ? token : Default_Token;
        _channel = (String.IsNullOrEmpty(channel) ?  SDKManager.GetSDKName(false) : channel);
        HayDebug.Log("GameApplication,Login,_serverIP:" + _serverIP + " _serverPort:" + _serverPort + " _loginType:" + _loginType);

        Debug.Log("GameApplication,Login,_serverIP:" + _serverIP + " _serverPort:" + _serverPort + " _loginType:" + _loginType);

        if (!isServerIPValid(_serverIP))
        {
            popMsg(ViSealedDB<UITextStruct>.Data(1610).Name);
            HayDebug.Log("!isServerIPValid");
            return;
        }

        if (!isServerPortValid(_serverPort))
        {
            popMsg(ViSealedDB<UITextStruct>.Data(1611).Name);
            HayDebug.Log("!isServerPortValid");
            return;
        }
        // Staying connected to a different endpoint is not allowed: the old connection is dropped
        // first, so the check below takes the connect path after DisConnect has closed the client.
        if (Instance.Net.Client.TCP.Connected)
        {
            if (_connector.Ip != _serverIP || _connector.Port != _serverPort)
            {
                _connector.DisConnect();
            }
        }

        if (!Instance.Net.Client.TCP.Connected)
        {
            // On this path the login packet is not written here. OnConnected builds it once the
            // socket is up, and meanwhile the login waiting window is shown and IsWaitOpen marks
            // it for closing.
            _connector.Connect(_serverIP, _serverPort);
            HayDebug.Log("!GameApplication.Instance.Net.Client.TCP.Connected");
            AllWndInstance.Instance.WaitingWndInstance.HandleWaitingRequest(UIWaitingWnd.EWAITINGTYPE.E_WAITING_LOGIN);
            _connector.IsWaitOpen = true;
        }
        else
        {
            // Writes the login packet directly on the open socket. The field order is the same as
            // in OnConnected: zero byte, version code, project version ID, server ID, account,
            // password, login type, saved token, channel, token, device ID, device model, then the
            // SDK fields. Net.Update follows last, after every field.
            const byte zero = 0;
            const ushort ErrorVersion = 60009;
            Instance.Net.OS.Append(zero);
            Instance.Net.OS.Append(ErrorVersion);
            Instance.Net.OS.Append(ProjectAVersion.ID);
            Instance.Net.OS.Append(_serverId);
            Instance.Net.OS.Append(_accountName);
            Instance.Net.OS.Append(_accountPassWd);
            Instance.Net.OS.Append(_loginType);
            Instance.Net.OS.Append(Instance.Net.GetToken());// 如果存在之前保存的token
            Instance.Net.OS.Append(_channel);
            Instance.Net.OS.Append(_token);
            string strDeviceID = SystemInfo.deviceUniqueIdentifier;
            string strDeviceDesc = SystemInfo.deviceModel;
            Instance.Net.OS.Append(strDeviceID);
            Instance.Net.OS.Append(strDeviceDesc);
            SDKManager.Instance.AppendToNetOs();
            // SDK需要传参数
            Instance.Net.Update();
        }
    }

    private void popMsg(string strMsg)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", strMsg);
    }

    /// <summary>
    /// Only rejects null or empty strings; no address format is checked.
    /// </summary>
    private bool isServerIPValid(string ip)
    {
        if (string.IsNullOrEmpty(ip))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Accepts zero and every positive value; only negatives, such as the unset -1, fail.
    /// </summary>
    private bool isServerPortValid(int port)
    {
        if(port < 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Success handler of the AsyConnector. On a reconnect, every reliable message still held by
    /// the monitor is copied by key into the client's CachePkg and the monitor list is cleared, so
    /// only reliable packets are carried into the new session. The loader is detached before the
    /// packet is written, so it fires once per Connect or ReConnect.
    /// </summary>
    public void OnConnected(ViAsynExecer loader) {
        Instance.Net.Client.ClearReceiver();
        if (_connector.IsReconnect())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(1518).Name);
            UIWaitingReconnectWnd.CloseReconnectWnd();
            //将netMonitor需要重发的消息缓存下来
            Dictionary<int, byte[]> cachePkg = new Dictionary<int, byte[]>();
            foreach (KeyValuePair<int, NetMonitor.MsgData> pair in netMonitor.DataList)
            {
                if (pair.Value.packageType == PackageType.RELIABLE)
                {
                    cachePkg[pair.Key] = pair.Value.msg;
                }
            }
            netMonitor.ClearDataList();
            Instance.Net.Client.CachePkg = cachePkg;
        }
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        netMonitor.IsConnected = true;
        netMonitor.Pause = false;
        // In the login state with the role-naming window open, monitor data is discarded instead
        // of being kept for resending.
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATE && AllWndInstance.Instance.CreateRoleNameWnd.IsOpen())
        {
            netMonitor.ClearDataList();
            netMonitor.Pause = false;
        }
        loader.Detach();
        // 构建登录消息
        const byte zero = 0;
        // The saved token is read and then cleared before being written, so it is sent at most
        // once, on this connect.
        string token = Instance.Net.GetToken();
        Instance.Net.SetTokens(null);
        const ushort ErrorVersion = 60009;
        Instance.Net.OS.Append(zero);
        Instance.Net.OS.Append(ErrorVersion);
        Instance.Net.OS.Append(ProjectAVersion.ID);
        Instance.Net.OS.Append(_serverId);
        Instance.Net.OS.Append(_accountName);
        Instance.Net.OS.Append(_accountPassWd);
        // On a reconnect outside the login state, login type 5 is sent in place of the stored
        // login type.
        byte tokenLogin = _loginType;
        if (_connector.IsReconnect() && cGameChiefDispatcher.Instance.State != cGameChiefDispatcher.MainState.LOGINSTATE)
        {
            tokenLogin = 5;
        }
        Instance.Net.OS.Append(tokenLogin);//usertype为0表示正式账户 Connect.cs 已经变长报文
        Instance.Net.OS.Append(token); // 如果存在token
        Instance.Net.OS.Append(Instance.ExtServerChannel);
        Instance.Net.OS.Append(Instance.ExtServeToken);
        string strDeviceID = SystemInfo.deviceUniqueIdentifier;
        string strDeviceDesc = SystemInfo.deviceModel;
        Debug.Log("OnConnected,loginType:" + tokenLogin + " _loginType:" + _loginType);
        Instance.Net.OS.Append(strDeviceID);
        Instance.Net.OS.Append(strDeviceDesc);
        // SDK需要传参数
        SDKManager.Instance.AppendToNetOs();
        // ClearCnt runs before Net.Update, so the client's count is reset just ahead of sending
        // the login packet.
        Instance.Net.Client.ClearCnt();
        Instance.Net.Update();
        // After the first success every later connect is treated as a reconnect, until DisConnect
        // sets FirstConnect back to true.
        if (_connector.FirstConnect)
        {
            _connector.FirstConnect = false;
        }

        if (_connector.IsWaitOpen)
        {
            UIWaitingWnd.Instance.HandleWaitingRespond(UIWaitingWnd.EWAITINGTYPE.E_WAITING_LOGIN);
            _connector.IsWaitOpen = false;
        }
        // A working connection resets both the alert-press counter and the disconnect counter, so
        // later failures start counting from zero.
        _retryPanelCnt = 0;
        reConnCnt = 0;
    }

    public void HandleReconnectRequest(bool isReconnect)
    {

    }

    public void Disconnect() {
        _connector.DisConnect();
    }

    /// <summary>
    /// Failure handler attached with every Connect and ReConnect; it only shows a notice and leaves
    /// the connector state alone.
    /// </summary>
    public void OnNetException(ViAsynExecer loader) {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(169).Name);
    }

    private void OnSelfMessage(ushort msgID, ulong types ,ViIStream IS) {
        PlayerMessage.OnServerMessage(msgID, types, IS);
    }

    private void OnEntityEnter(ViRPCExecer execer) {
        return;
    }

    private void OnEntityLeave(ViRPCExecer execer) {
        return;
    }

    /// <summary>
    /// Switches on the server's login result. Only OK and RECONNECT_OK treat the session as live.
    /// ERROR_VERSION, EMPTY_PASSWD, ERROR_ACCOUNT and DISABLE_ACCOUNT show a message and
    /// disconnect. NEW_LOGIN moves to the logout state without calling Disconnect. ACCOUNT_EXISTING
    /// and REGISTER_OK keep the connection. Values not listed are ignored.
    /// </summary>
    private void OnLoginResult(byte result,ulong loginServerTime) {
        switch ((LoginResult)result) {
            case LoginResult.OK:
                {
                    // Without a local player and its properties the OK result is abandoned: break
                    // leaves the switch, so none of the setup below runs and OnLoginResultOK is
                    // not raised.
                    if (Player.LocalPlayer == null || Player.LocalPlayer.Property == null)
                    {
                        UnityEngine.Debug.LogError("登陆异常，没接收到服务器Property消息");
                        break;
                    }
                    AllWndInstance.Instance.LoginWndInstance.SaveToPlayerPrefs();
                    //开始服务器时间
                    ViTimerInstance.LastAsyncServerTime = loginServerTime;
                    if (Player.LocalPlayer != null)
                    {
                        string serverIDLogin = string.Format("{0}", AllWndInstance.Instance.LoginWndInstance.selectedServer.serverID);
                        ulong firstLoginTime = ((ulong)Player.LocalPlayer.Property.FirstLoginTime.Value) / 100 - 28800;
                        SDKManager.Instance.SetRoleData(Player.LocalPlayerID.ToString(), Player.LocalPlayer.Property.RoleName, Player.LocalPlayer.Level.ToString(), serverIDLogin, AllWndInstance.Instance.LoginWndInstance.selectedServer.serverName);
                        IsCreateRole = false;
                        BuglyAgent.SetUserId(Player.LocalPlayer.Property.RoleName);
                        ActivityManager.Instance.RequestActivityData();
                        DoubleActivityManger.Instance.RequestDoubleReward();
                        RankActivityManger.Instance.RequestActivityRankData();
                        RankActivityManger.Instance.IsShowRankActivity = false;
                        ActivityManager.Instance.AddLocalActivity();
                        UIChatDataManager.Instance.Clear();
                        PlayerCellInvoker.PlayerRequestOfflinePersonalChat(Player.LocalPlayer);
                        PlayerCellInvoker.PlayerRequestOfflineChatMessage(Player.LocalPlayer, (int)MessageChannelColourType.World);
                        AllWndInstance.Instance.UIUnionWndInstance.SendTipsRequest();
                        AllWndInstance.Instance.ActivityTurnTableWndInstance.TurntableData = new TurntableDataProperty();
                        AllWndInstance.Instance.ActivityTurnTableWndInstance.CheckTurntable();
                        AllWndInstance.Instance.UICornucopiaWndInstance.RequestCornucopiaData();
                        // From here on, the account name comes from the server's player property,
                        // replacing what Login stored.
                        _accountName = Player.LocalPlayer.Property.AccountName;
                        //成功登录,取消缓存在客户端的服务器消息
                        netMonitor.ClearDataList();
                        netMonitor.Pause = false;
                        //服务端登录成功 新手引导开始
                        Debug.Log("新手引导开始处理");
                        UIGuideDataManager.Instance.InitRecordList();
                        UIGuideDataManager.Instance.InitGuide();
                        UIGuidePageManager.Instance.init();
                        UIGuidePageManager.Instance.HandleSignIn();

                        // The auto-fight flag is read from a PlayerPrefs key joined from
                        // "autoFight", the account name and the selected server's IP. Only a
                        // stored value of 1 turns it on; a missing key reads as 0.
                        ManualAutoPlayModuleManager.mAutoPlayFlag = PlayerPrefs.GetInt("autoFight" + Player.LocalPlayer.Property.AccountName.Value + AllWndInstance.Instance.LoginWndInstance.selectedServer.serverIP) == 1;
                        //绑定个推
                        try
                        {
                            PushMgr.getInstance().GetClientID();
                        }
                        catch (Exception e)
                        {
                            UnityEngine.Debug.LogError("个推GetClientID错误" + e.Message);
                        }
                    }
					
                    // Raised after the OK branch completes, whether or not the local player block
                    // ran, except in the early break above.
                    if (OnLoginResultOK != null) OnLoginResultOK();
                }
                break;

            case LoginResult.ERROR_VERSION:
                UnityEngine.Debug.LogWarning("FOMAT_ErrorVersion");
                _TestPopDiffVersionMessage();
                Instance.Disconnect();
                break;
                
            case LoginResult.NEW_LOGIN:
                _TestPopNewLoginMessage();
                // The waiting flag and disconnect counter are reset before switching to the logout
                // state, so a later login starts clean.
                _connector.IsWaitOpen = false;
                reConnCnt = 0;

                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
                AllWndInstance.Instance.AlertWndInstance.SetData("", ViSealedDB<UITextStruct>.Data(107391).Name, (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm, null);
                cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
                break;

            case LoginResult.EMPTY_PASSWD:
                UnityEngine.Debug.LogWarning("FOMAT_EmptyPassWd");
                _TestPopEmptyPassWdMessage();
                Instance.Disconnect();
                break;

            case LoginResult.ERROR_ACCOUNT:
                UnityEngine.Debug.LogWarning("FOMAT_ErrorAccount");
                _TestPopErrorAccountWdMessage();
                Instance.Disconnect();
                break;
            case LoginResult.DISABLE_ACCOUNT:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(9).Name);
                Instance.Disconnect();
                break;
            case LoginResult.REGISTER_OK:
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(168).Name);
                AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
                break;
            // Clears the monitor's buffer, because reliable packets were already handed to
            // CachePkg in OnConnected. The recorded value is the time since the monitor's
            // disconnect time multiplied by 1000 and truncated to int; for example, a gap of 3 is
            // recorded as "3000".
            case LoginResult.RECONNECT_OK:
                cWndManager.Instance.OnReconnectHandle();
                netMonitor.ClearDataList();
                UIWaitingReconnectWnd.CloseReconnectWnd();
                Instance.Net.Client.HandleReconnect();
                if (GameWorld.Instance.IsJiangHuSpace() && RemoteSlavePlayerDataManager.Instance != null)
                {
                    RemoteSlavePlayerDataManager.Instance.HandleReconnect();
                }
                StatManager.RecordMainStatData("RECONNECT_OK", string.Empty, ((int)((loginServerTime - netMonitor.disconnectServerTime) * 1000)).ToString());

                break;

            case LoginResult.ACCOUNT_EXISTING: // 账号已存在
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(167).Name);
                break;
            case LoginResult.PPSDK_SESSION_TIMEOUT:
                SDKManager.Instance.OnLogout();
                break;
        }
    }

    public bool IsCreateRole { get; set; }

    /// <summary>
    /// This one and _TestPopOffLineMessage pass _ClosePopDele, so closing the notice deactivates
    /// the window. The other message helpers pass no close callback.
    /// </summary>
    private void _TestPopDiffVersionMessage() {
        string title = ConstValue.FOMAT_ErrorVersion.Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(6).Name, _ClosePopDele);
    }

    private void _TestPopOffLineMessage()
    {
        string title = ConstValue.FOMAT_Disconnected.Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(171).Name, _ClosePopDele);
    }

    private void _TestPopNewLoginMessage() {
        string title = ConstValue.FOMAT_NewLogin.Name;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(5).Name);
    }

    private void _TestPopEmptyPassWdMessage() {
        string title = ConstValue.FOMAT_EmptyPassWd.Name;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(170).Name);
    }

    private void _TestPopErrorAccountWdMessage() {
        string title = ConstValue.FOMAT_ErrorAccount.Name;

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, ViSealedDB<UITextStruct>.GetData(7).Name);
    }

    private void _ClosePopDele() {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
    }

    /// <summary>
    /// The server's accumulated time overwrites the local timer value.
    /// </summary>
    private void OnGameTime(long timeAccumulate)
    {
        ViTimerInstance.SetTime(timeAccumulate);
    }

    /// <summary>
    /// Restarts the timer from the server's epoch and accumulated time, replacing the local start
    /// made in Start.
    /// </summary>
    private void OnGameStart(long time1970, long timeAccumulate) {
        ViTimerInstance.Start(time1970, timeAccumulate, (uint)ConstValue.VALUE_TimerSpan, (uint)ConstValue.VALUE_TimerRollSize, (uint)ConstValue.VALUE_TimerRollSize);
        WatchMemoryStart();
    }

    private void OnRPCExecBussy(ulong entityID, ushort funcID) {
        return;
    }

    /// <summary>
    /// Stage 0 completion. The user callback runs first, then the log level is applied again and
    /// stage 1 is chained by reassigning the callback before Load1.
    /// </summary>
    private void OnDataCompleted0() {
        if (Data0LoadedCallback != null) {
            Data0LoadedCallback();
        }

        ViDebuger.LogLevel = (ViLogLevel)(int)ConstValue.VALUE_LogLevel;
        _dataManager.DataCompletedCallback = OnDataCompleted1;
        _dataManager.Load1();
    }

    private void OnDataCompleted1() {
        if (Data1LoadedCallback != null) {
            Data1LoadedCallback();
        }

    }

    /// <summary>
    /// Counts OnDisconnect calls since the last successful connect or NEW_LOGIN result.
    /// </summary>
    int reConnCnt = 0;

    /// <summary>
    /// Disconnects during the login state are ignored unless the role-naming window is open.
    /// Otherwise calls 1 to 3 each request a reconnect. The fourth (count at least 4) stops: it
    /// pauses the monitor, resets the count and shows a top-most alert whose answer goes to
    /// OnConfirmCallBack.
    /// </summary>
    public void OnDisconnect() {
        if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATE && !AllWndInstance.Instance.CreateRoleNameWnd.IsOpen())
        {
            return;
        }
        UIWaitingReconnectWnd.OpenReconnectWnd(ViSealedDB<UITextStruct>.Data(3031).Name);

        reConnCnt++;
        if (reConnCnt >= 4)
        {
            netMonitor.Pause = true;
            UIWaitingReconnectWnd.CloseReconnectWnd();
            reConnCnt = 0;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(string.Empty, ViSealedDB<UITextStruct>.Data(1520).Name, (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm, OnConfirmCallBack, null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_TopMost);
            return;
        }

        _connector.ReConnect();
        // The servant window is given the player's properties as they were at this reconnect
        // request.
        if (Player.LocalPlayer != null) AllWndInstance.Instance.UIServantWndInstance.SetLastReconnectData(Player.LocalPlayer.Property);
    }

    /// <summary>
    /// Does nothing before the first successful connect. The counter rises on every answer, not
    /// only Confirm. On Confirm, presses 1 and 2 reopen the reconnect window and unpause the
    /// monitor. Press 3 either resets and unpauses in the login state, or switches to the logout
    /// state.
    /// </summary>
    private void OnConfirmCallBack(int action, System.Collections.ArrayList callBackData = null)
    {
        //如果不是第一次登陆且点击确认则继续尝试连接重连两次仍然失败就跳J登陆界面重新输密码
        if (_connector.FirstConnect)
        {
            return;
        }
        _retryPanelCnt++;
        if (action == (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm)
        {
            if (_retryPanelCnt < 3)
            {
                UIWaitingReconnectWnd.OpenReconnectWnd(ViSealedDB<UITextStruct>.Data(3031).Name);
                netMonitor.Pause = false;
            }
            else
            {
                if (cGameChiefDispatcher.Instance.State == cGameChiefDispatcher.MainState.LOGINSTATE)
                {
                    //游戏处于登录状态不作处理试着保持登录状态，再次打开对话框会一直得到回调
                    _retryPanelCnt = 0;
                    netMonitor.Pause = false;
                    return;
                }
                cGameChiefDispatcher.Instance.SwitchMainState(cGameChiefDispatcher.MainState.LOGOUTSTATE);
            }
        }
    }

    /// <summary>
    /// Pending ACKs on the player and account RPCs are dropped on a new self entity. User info is
    /// saved only for non-guest accounts. The local controller and camera movie start only when the
    /// entity is a Player. Pinging starts in every case.
    /// </summary>
    private void OnSelfEntityCreated(ViRPCExecer execer) {
        if (Player.LocalPlayer != null) {
            Player.LocalPlayer.RPC.ACK.Clear();
        }
        if (Account.Instance != null) {
            Account.Instance.RPC.ACK.Clear();
        }
        if (!_accountName.Equals(LoginWnd.GetGuestAccount()))
        {
            AllWndInstance.Instance.LoginWndInstance.SaveUserInfo();
        }
        Player player = execer.Entity as Player;
        if (player != null) {
            LocalPlayerControler.Create();
            LocalPlayerControler.Instance.Start(player);
            LocalPlayStatsDAL.Instance.Login();
            cMainCameraManager.Instance.PlaySceneCameraMovie();
        }

        Instance.netMonitor.StartPing();
    }

    /// <summary>
    /// Maps entity type IDs 11 and 12 to their client executor factories before the command
    /// invokers start; Start calls it before the RPC manager starts.
    /// </summary>
    private void _InitEntityTypes() {
        ViEntityType.Register(11, AccountClientExecer.Create);
        ViEntityType.Register(12, PlayerClientExecer.Create);
        ViGameUnitCommandInvoker.Start();
        PlayerCommandInvoker.Start();
        AccountCommandInvoker.Start();
    }

    private void WatchMemoryStart() {
    }

    private void OnSystemMessage(ushort funcID, ViIStream IS) {
    }

    /// <summary>
    /// Entry to the chained data load: stage 0 completes into OnDataCompleted0, which starts stage
    /// 1.
    /// </summary>
    public void LoadData() {
        _dataManager.DataCompletedCallback = OnDataCompleted0;
        _dataManager.Load0();
    }

    /// <summary>
    /// Reads at most one message per call, so Update0 handles one incoming message per frame. When
    /// the try-catch setting is on, any exception from a handler is caught and dropped so the frame
    /// continues. When it is off, the exception propagates to the caller.
    /// </summary>
    private void UpdateNetInput() {
        if (_net.TCP.Connected == false) {
            return;
        }

        ushort func;
        ViIStream IS;

        if (_net.GetIStream(out func, out IS)) {
            if ((bool)ConstValue.VALUE_ClientTryCatch) {
                try {
                    _RPCManager.OnMessage(func, IS);
                }
                catch (Exception) {
                }
            }
            else {
                _RPCManager.OnMessage(func, IS);
            }
        }
    }


    /// <summary>
    /// Returns a time prefix such as "[09:05:03] " from the local clock.
    /// </summary>
    private string TimeNow() {
        return "[" + System.DateTime.Now.ToString("HH:mm:ss") + "] ";
    }

    private void OnAssertErrorCallback(string kStr) {
    }

    private void OnNoteCallback(string kStr) {
    }

    private void OnAssertWarningCallback(string kStr) {
    }

    private void OnCritOKCallback(string kStr) {
    }

    public void SetPingStat(string str) {
    }
}
