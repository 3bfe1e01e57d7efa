using System.Collections.Generic;

/// <summary>
/// 内存事件接口：管理器登记后，在内存紧张时统一收到立即释放内存的通知
/// </summary>
public class iMemoryEventInterface
{
    private static List<iMemoryEventInterface> mListeners = new List<iMemoryEventInterface>();

    /// <summary>
    /// 登记接收内存事件（重复登记只记一次）
    /// </summary>
    public void RegisterListenMemoryEvent()
    {
        if (!mListeners.Contains(this))
        {
            mListeners.Add(this);
        }
    }

    /// <summary>
    /// 立即释放可释放的内存；默认无事可做
    /// </summary>
    public virtual void ReleaseMemoryImmediately()
    {
    }
}
