using UnityEngine;

/// <summary>
/// AI主调度器的辅助组件：把每帧的 Update / LateUpdate 交给绑定的AI执行器
/// </summary>
public class AIMainDispatcherHelper : MonoBehaviour
{
    public AIContextExecutorBasic BindContext;

    void Update()
    {
        if (BindContext != null)
        {
            BindContext.AIUpdate();
        }
    }

    void LateUpdate()
    {
        if (BindContext != null)
        {
            BindContext.AILateUpdate();
        }
    }
}
