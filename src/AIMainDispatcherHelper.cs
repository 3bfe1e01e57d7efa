/*
 * Unity component that holds the dispatcher's active, standby and move flags. Only while it is
 * active and bound to an executor does it forward each frame's Update and LateUpdate to that
 * executor's AIUpdate and AILateUpdate. The standby and move flags are changed only by the enter
 * and exit calls.
 */
using UnityEngine;

/// <summary>
/// AI主调度器的辅助组件：记录调度器是否激活及当前处于待机/移动状态，激活时把每帧的 Update / LateUpdate 交给绑定的AI执行器
/// </summary>
public class AIMainDispatcherHelper : MonoBehaviour
{
    public AIContextExecutorBasic BindContext;

    private bool mActived = false;
    private bool mInStandby = false;
    private bool mInMove = false;

    public bool InStandby
    {
        get { return mInStandby; }
    }

    public bool InMove
    {
        get { return mInMove; }
    }

    public void Actived()
    {
        mActived = true;
    }

    /// <summary>
    /// Also clears standby and move, so a later Actived starts with both false.
    /// </summary>
    public void Deactived()
    {
        mActived = false;
        mInStandby = false;
        mInMove = false;
    }

    public void STBY_Enter()
    {
        mInStandby = true;
    }

    public void STBY_Exit()
    {
        mInStandby = false;
    }

    public void MOVE_Enter()
    {
        mInMove = true;
    }

    public void MOVE_Exit()
    {
        mInMove = false;
    }

    void Update()
    {
        if (mActived && BindContext != null)
        {
            BindContext.AIUpdate();
        }
    }

    void LateUpdate()
    {
        if (mActived && BindContext != null)
        {
            BindContext.AILateUpdate();
        }
    }
}
