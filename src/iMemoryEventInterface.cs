/*
 * Registered instances join a static list that nothing here removes them from, so they stay
 * referenced; the __FILE__ and __LINE__ helpers report the calling line from its stack frame.
 */
using System.Collections.Generic;
using System.Diagnostics;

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

    /// <summary>
    /// 调用处的源文件名（用于日志）
    /// </summary>
    protected static string __FILE__()
    {
        // Frame 1 is the helper's caller; without debug symbols the name is null, which is
        // returned as empty, and the line is 0.
        StackFrame _frame = new StackFrame(1, true);
        return _frame.GetFileName() ?? string.Empty;
    }

    /// <summary>
    /// 调用处的行号（用于日志）
    /// </summary>
    protected static int __LINE__()
    {
        StackFrame _frame = new StackFrame(1, true);
        return _frame.GetFileLineNumber();
    }
}
