using UnityEngine;

/// <summary>
/// AI运行时上下文的辅助组件：挂在场景对象上，把每帧的 Update 交给上下文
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
}
