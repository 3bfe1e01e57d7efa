/*
 * Runs reconnection as a state machine driven through ViAsynExecer's TryLoad, with one handler
 * object per connection state. Connect picks the working type and the first state, networkconnect
 * retries the socket, breakconnect asks the player to retry, and finishedconnect reports
 * completion. SwitchState only records a request, and CommitSwitchState later runs the old
 * handler's PostSwitch and then the new one's PreSwitch. A shared time budget counts down through
 * each handler's HandleTime and marks failure through IsException once it goes negative.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// 重连任务基类
/// </summary>
public class connectstatebase
{
    #region workstate
    /// <summary>
    /// 重连状态
    /// </summary>
    public enum EnumConnectState
    {
        /// <summary>
        /// 暂停重连
        /// </summary>
        E_ConnectState_Stop,
        /// <summary>
        /// 重连网络
        /// </summary>
        E_ConnectState_Network,
        /// <summary>
        /// 断线情况
        /// </summary>
        E_ConnectState_Break,
        /// <summary>
        /// 重连帐号
        /// </summary>
        E_ConnectState_Login,
        /// <summary>
        /// 重连成功，恢复连接状态
        /// </summary>
        E_ConnectState_Connected
    }
    #endregion

    /// <summary>
    /// 检查完成
    /// </summary>
    /// <returns></returns>
    public virtual bool WorkEnd()
    {
        return false;
    }

    /// <summary>
    /// 总时间流逝
    /// </summary>
    /// <param name="parenttime"></param>
    /// <returns></returns>
    public virtual float HandleTime(float parenttime)
    {
        // The default countdown subtracts this frame's delta from the remaining budget, which
        // Connect normally sets to the 20-second TotalTime.
        return parenttime - GameApplication.Instance.DeltaTime;
    }

    /// <summary>
    /// 状态转换前数据
    /// </summary>
    public virtual void PreSwitch()
    {
    }

    /// <summary>
    /// 状态转换后,处理数据
    /// </summary>
    public virtual void PostSwitch()
    {
    }

    /// <summary>
    /// 状态转函数
    /// </summary>
    public virtual void OnTick()
    {
    }

    /// <summary>
    /// 当前工作的状态发生改变
    /// </summary>
    public virtual void OnWorkingStateChange(AsyReconnector.EnumConnectType prevstate, AsyReconnector.EnumConnectType currentstate)
    {
    }
}

/// <summary>
/// 停止重连
/// </summary>
public class stopconnect : connectstatebase
{

}

/// <summary>
/// 静默重连
/// </summary>
public class networkconnect : connectstatebase
{
    private static readonly int UIReconnectCount = 3;

    /// <summary>
    /// Reconnect increments before comparing, so in UI mode counts 1 and 2 connect and count 3
    /// switches to Break. Silent mode has no practical limit.
    /// </summary>
    int trycountMax
    {
        get
        {
            if (AsyReconnector.Instance.WorkingType == AsyReconnector.EnumConnectType.E_ConnectType_SilentReconnect)
            {
                return int.MaxValue;
            }
            return UIReconnectCount;
        }
    }

    int _trycount = 0;
    float _waittime = 0.0f;
    float _waittimeValue = 5f;


    /// <summary>
    /// In silent mode the budget is refilled to TotalTime on every call, so socket retries never
    /// time out.
    /// </summary>
    public override float HandleTime(float parenttime)
    {
        if (AsyReconnector.Instance.WorkingType == AsyReconnector.EnumConnectType.E_ConnectType_SilentReconnect)
        {
            return AsyReconnector.TotalTime;
        }
        return parenttime - GameApplication.Instance.DeltaTime;
    }

    public override void PreSwitch()
    {
        _trycount = 0;
        _waittime = 0;
    }

    public override void PostSwitch()
    {
    }

    /// <summary>
    /// _waittime is zero after PreSwitch or a type change, so the first tick connects at once.
    /// Later attempts wait the five-second _waittimeValue.
    /// </summary>
    public override void OnTick()
    {
        _waittime -= GameApplication.Instance.DeltaTime;
        if (_waittime <= 0)
        {
            Reconnect();
        }
    }

    /// <summary>
    /// Raising the working type restarts the retry count and wait, so moving from silent to UI mode
    /// grants fresh attempts.
    /// </summary>
    public override void OnWorkingStateChange(AsyReconnector.EnumConnectType prevstate, AsyReconnector.EnumConnectType currentstate)
    {
        _trycount = 0;
        _waittime = 0;

        if (prevstate == AsyReconnector.EnumConnectType.E_ConnectType_SilentReconnect && currentstate == AsyReconnector.EnumConnectType.E_ConnectType_UIReconnect)
        {
        }
    }

    void Reconnect()
    {
        _trycount++;
        if (_trycount >= trycountMax)
        {
            AsyReconnector.Instance.SwitchState(EnumConnectState.E_ConnectState_Break);
        }
        else
        {
            _waittime = _waittimeValue;
            // A new client is created for each attempt. ClosePrevConnection is called only in
            // OnConnect, after the new socket reports connected.
            GameApplication.Instance.Net.Client.NewTcpClient();
            GameApplication.Instance.Net.Client.BeginConnect(GameApplication.Instance.ServerIP, GameApplication.Instance.ServerPort, OnConnect, null);
        }
    }

    void OnConnect(System.IAsyncResult ar)
    {
        // EndConnect errors are absorbed and only Connected decides. A failed attempt leaves the
        // state unchanged, so the next retry follows after the wait.
        try
        {
            GameApplication.Instance.Net.TCP.EndConnect(ar);
        }
        catch (System.Exception)
        {
        }
        finally
        {
            if (GameApplication.Instance.Net.TCP.Connected)
            {
                GameApplication.Instance.Net.Client.ClosePrevConnection();
                AsyReconnector.Instance.SwitchState(EnumConnectState.E_ConnectState_Login);
            }

        }
    }
}

/// <summary>
/// 断线提示作用，并询问登陆重连
/// </summary>
public class breakconnect : connectstatebase
{
    public override void PreSwitch()
    {
        // Entering Break shows a one-button alert whose confirm calls Connect again with the
        // unchanged working type. PostSwitch hides the alert when Break is left.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(
            ViSealedDB<UITextStruct>.Data(1521).Name, 
            ViSealedDB<UITextStruct>.Data(1521).Note, 
            1, 
            OnConfirmReconnect, 
            null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);

    }

    public override void PostSwitch()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
    }

    /// <summary>
    /// Keeps the budget full so that waiting on the player never times out.
    /// </summary>
    public override float HandleTime(float parenttime)
    {
        return AsyReconnector.TotalTime;
    }

    void OnConfirmReconnect(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
            AsyReconnector.Instance.Connect(AsyReconnector.Instance.WorkingType);
        }
    }
}

/// <summary>
/// 发送帐号登陆
/// </summary>
public class userloginconnect : connectstatebase
{
    bool commitupdate;
    public override void PreSwitch()
    {
        commitupdate = true;
    }

    public override void OnTick()
    {
        if (commitupdate)
        {
        }
    }

    public override void PostSwitch()
    {
    }

}

/// <summary>
/// 重连完成状态
/// </summary>
public class finishedconnect : connectstatebase
{
    /// <summary>
    /// Reports completion through IsLoaded. Its HandleTime leaves the budget untouched, so
    /// finishing freezes the countdown.
    /// </summary>
    public override bool WorkEnd()
    {
        return true;
    }

    public override float HandleTime(float parenttime)
    {
        return parenttime;
    }
}

/// <summary>
/// 重连工作计划器
/// </summary>
public class AsyReconnector : ViAsynExecer
{
    /// <summary>
    /// Connect never lowers the working type. Comparison follows the order None &lt;
    /// SilentReconnect &lt; Log &lt; UIReconnect, so a lower request keeps the current type.
    /// </summary>
    public enum EnumConnectType
    {
        /// <summary>
        /// 没有工作
        /// </summary>
        E_ConnectType_None,

        /// <summary>
        /// 带UI的断线后静默重连
        /// </summary>
        E_ConnectType_SilentReconnect,

        /// <summary>
        /// 首次切换帐号
        /// </summary>
        E_ConnectType_Log,

        /// <summary>
        /// 断线重连，带UI,没有安全接入时采用这种方法
        /// </summary>
        E_ConnectType_UIReconnect,
    }

    public static readonly float TotalTime = 20f;

    /// <summary>
    /// Filled once by Init with one handler per state. Handlers keep their own fields across
    /// reconnections.
    /// </summary>
    static Dictionary<connectstatebase.EnumConnectState, connectstatebase> connectstatetable;
    static AsyReconnector _instance;

    /// <summary>
    /// Starts at E_ConnectState_Stop, the enum's first value.
    /// </summary>
    connectstatebase.EnumConnectState currentStateIndex;
    connectstatebase.EnumConnectState nextStateIndex;
    float remainingtime;

    /// <summary>
    /// Must run before Instance is used, since Instance returns null until then. Later calls do
    /// nothing.
    /// </summary>
    public static void Init()
    {
        if (_instance == null)
        {
            _instance = new AsyReconnector();

            connectstatetable = new Dictionary<connectstatebase.EnumConnectState, connectstatebase>();

            connectstatetable[connectstatebase.EnumConnectState.E_ConnectState_Stop] = new stopconnect();
            connectstatetable[connectstatebase.EnumConnectState.E_ConnectState_Network] = new networkconnect();
            connectstatetable[connectstatebase.EnumConnectState.E_ConnectState_Break] = new breakconnect();
            connectstatetable[connectstatebase.EnumConnectState.E_ConnectState_Login] = new userloginconnect();
            connectstatetable[connectstatebase.EnumConnectState.E_ConnectState_Connected] = new finishedconnect();
        }
    }

    public static AsyReconnector Instance
    {
        get
        {
            return _instance;
        }
    }

    EnumConnectType _workingtype;
    public EnumConnectType WorkingType
    {
        get
        {
            return _workingtype;
        }
    }

    public void SwitchState(connectstatebase.EnumConnectState newstate)
    {
        nextStateIndex = newstate;
    }

    void CommitSwitchState()
    {
        // A request for the current state is ignored, so a repeated SwitchState does not rerun
        // PreSwitch and its resets.
        if (nextStateIndex == currentStateIndex) return;

        connectstatetable[currentStateIndex].PostSwitch();
        currentStateIndex = nextStateIndex;
        connectstatetable[currentStateIndex].PreSwitch();
    }

    public override bool IsLoaded
    {
        get
        {
            return connectstatetable[currentStateIndex].WorkEnd();
        }
    }

    public override float Progress
    {
        get
        {
            return IsLoaded ? 1 : 0;
        }
    }

    public override bool IsException
    {
        get
        {
            // For example, with 0.05 s left and a 0.1 s frame in a counting state, TryLoad leaves
            // -0.05, so this becomes true. Exactly zero is not yet a failure.
            return remainingtime < 0;
        }
    }

    public override void TryLoad()
    {
        // Each call first updates the budget with the current handler, then applies any pending
        // switch, and then ticks the new handler only while budget remains. A switch requested
        // from a callback such as OnConnect is applied at the next TryLoad.
        remainingtime = connectstatetable[currentStateIndex].HandleTime(remainingtime);
        CommitSwitchState();
        if (remainingtime > 0)
        {
            connectstatetable[currentStateIndex].OnTick();
        }
    }

    public void Connect(EnumConnectType type)
    {
        if (type > _workingtype)
        {
            foreach (connectstatebase.EnumConnectState state in connectstatetable.Keys)
            {
                connectstatetable[state].OnWorkingStateChange(_workingtype, type);
            }
            _workingtype = type;
        }

        if (GameApplication.Instance.Net.Client.Connected == false)
        {
            SwitchState(connectstatebase.EnumConnectState.E_ConnectState_Network);
        }
        else
        {
            SwitchState(connectstatebase.EnumConnectState.E_ConnectState_Login);
        }

        CommitSwitchState();

        if (_workingtype != EnumConnectType.E_ConnectType_SilentReconnect)
        {
            remainingtime = TotalTime;
        }

        if (!IsLoading)
        {
            Attach(OnTaskCompleted, OnTaskException);
        }
    }

    /// <summary>
    /// 确认可以网络协议收发消息
    /// </summary>
    /// <returns></returns>
    public bool IsNetworkAvailable()
    {
        // Login counts here but not for heartbeats, so messages may flow during login while
        // heartbeats wait until HandleWorkSuccess moves to Connected.
        return currentStateIndex == connectstatebase.EnumConnectState.E_ConnectState_Login || currentStateIndex == connectstatebase.EnumConnectState.E_ConnectState_Connected;
    }

    /// <summary>
    /// 确认心跳可用
    /// </summary>
    /// <returns></returns>
    public bool IsHeartBeatingAvailable()
    {
        return currentStateIndex == connectstatebase.EnumConnectState.E_ConnectState_Connected;
    }

    public void HandleWorkSuccess()
    {
        SwitchState(connectstatebase.EnumConnectState.E_ConnectState_Connected);
    }

    #region callback
    void OnTaskCompleted(ViAsynExecer loader)
    {
        // Clearing the working type to None lets the next Connect of any type raise it and notify
        // the handlers again.
        Reset();
    }

    void OnTaskException(ViAsynExecer loader)
    {
        // The switch to Stop is committed at once, so the current handler's PostSwitch runs before
        // the alert below is activated.
        SwitchState(connectstatebase.EnumConnectState.E_ConnectState_Stop);
        CommitSwitchState();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);

        // Log work alone resets to None and shows a one-button alert with no callback. The other
        // types offer a retry through OnConfirmReconnect.
        if (WorkingType != EnumConnectType.E_ConnectType_Log)
        {
            AllWndInstance.Instance.AlertWndInstance.SetData(
               ViSealedDB<UITextStruct>.Data(1521).Name,
               ViSealedDB<UITextStruct>.Data(1521).Note,
               1,
               OnConfirmReconnect,
               null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
        }
        else
        {
            Reset();
            AllWndInstance.Instance.AlertWndInstance.SetData(
            ViSealedDB<UITextStruct>.Data(1520).Name,
            ViSealedDB<UITextStruct>.Data(1520).Note,
            1,
            null,
            null, null, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
        }
    }

    void OnConfirmReconnect(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
            // A retry after a silent failure upgrades to UI mode, which caps attempts and lets the
            // 20-second budget count down. Other types retry unchanged.
            EnumConnectType type = Instance.WorkingType == EnumConnectType.E_ConnectType_SilentReconnect ? EnumConnectType.E_ConnectType_UIReconnect : Instance.WorkingType;
            Instance.Connect(type);
        }
    }

    void Reset()
    {
        _workingtype = EnumConnectType.E_ConnectType_None;
    }
    #endregion
}
