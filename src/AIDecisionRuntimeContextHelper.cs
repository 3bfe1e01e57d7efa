using UnityEngine;

/// <summary>
/// AI运行时上下文的辅助组件：挂在场景对象上，把每帧的 Update 与 LateUpdate（执行指令）交给上下文
/// </summary>
public class AIDecisionRuntimeContextHelper : MonoBehaviour
{
    /// <summary>
    /// AI思考的时间间隔（秒）
    /// </summary>
    public static float AIThinkTimeDelta
    {
        get { return AIDecisionRuntimeContext.ThinkPeriod; }
    }

    public AIDecisionRuntimeContext Master;

    private bool mThinking = false;

    public void StartThink()
    {
        mThinking = true;
    }

    public void StopThink()
    {
        mThinking = false;
    }

    void Update()
    {
        if (mThinking && Master != null && Master.Master != null)
        {
            Master.Update();
        }
    }

    // The decided command is issued in late update, after the frame's FSM updates (as AIContextExecutorBasic.AILateUpdate).
    void LateUpdate()
    {
        if (mThinking && Master != null && Master.Master != null)
        {
            Master.ExecAICommand();
        }
    }
}
