/// <summary>
/// AI主调度器（PlayMaker 状态机）的状态与事件定义
/// </summary>
public class AIMainDispatcherDefine
{
    /// <summary>
    /// The dispatcher FSM reports its state as these numbers.
    /// </summary>
    public enum MainDispatcherMainState
    {
        FsmState_STATE_UNKOWN = -1,
        FsmState_STATE_INIT = 0,
        FsmState_STATE_STBY = 1,
        FsmState_STATE_READYMOVE = 2,
        FsmState_STATE_MOVE = 3,
        FsmState_STATE_REACH = 4,
        FsmState_STATE_SKILL = 5,
        FsmState_STATE_MOVESKILL = 6,
        FsmState_STATE_EXCEPTION = 7,
        FsmState_WAIT_ExecCommand_MOVE = 8,
        FsmState_WAIT_ExecCommand_SKILL = 9,
        FsmState_WAIT_ExecCommand_MOVESKILL = 10,
    }

    /// <summary>
    /// Events sent to the dispatcher FSM, by index.
    /// </summary>
    public static readonly string[] AIMainDispatcherEventName = new string[]
    {
        "AI_EVENT_INIT",            // 0
        "AI_EVENT_STBY",            // 1 回到待机
        "AI_EVENT_EXCEPTION_END",   // 2 异常结束
        "AI_EVENT_EXCEPTION",       // 3 进入异常
        "AI_EVENT_SKILL",           // 4 释放技能
        "AI_EVENT_READYMOVE",       // 5 准备移动
        "AI_EVENT_REACH",           // 6 到达
        "AI_EVENT_MOVE",            // 7 移动
        "AI_EVENT_STOP",            // 8 停止当前行为
    };
}
