/*
 * Keeps the mails as a process-wide singleton doubly linked list, created on first access to
 * Instance. AddData appends a mail and notifies OnChanged, and both queries walk the list from
 * head to end in insertion order.
 */
using System.Collections.Generic;

public class UIMailDataManager : ViDoubleLink3<UIMailData>
{
	private static UIMailDataManager _Instance = null;

    public static UIMailDataManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new UIMailDataManager();
            }

            return _Instance;
        }
    }

    /// <summary>
    /// Holds one handler at a time; UIMailComponent assigns and clears it.
    /// </summary>
    public UIDelegate.Dele<UIMailData> OnChanged = null;

    public void AddData(ulong id, string title, string content, long sendTime, bool isDrawed, string speaker, int channelID, int attachCount, uint itemTempleteID, bool isRead)
    {
        HayDebug.LogWarning("id:" + id);
        var data = new UIMailData();
        data.Init(id, title, content, sendTime, isDrawed, speaker, channelID, attachCount, itemTempleteID, isRead, 0, string.Empty);
        PushBack(data);

        if (OnChanged != null)
        {
            OnChanged(data);
        }
    }

    /// <summary>
    /// Appends to the caller's list without clearing it, so pass an empty list to get only the
    /// mails.
    /// </summary>
    public void GetDataList(ref List<UIMailData> list)
    {
        ViDoubleLinkNode3<UIMailData> node = GetHead();

        while (!IsEnd(node))
        {
            list.Add(node.Data);
            Next(ref node);
        }
    }

    /// <summary>
    /// Stops at the first unread mail; an empty list returns false.
    /// </summary>
    public bool IsHaveDataNotRead()
    {
        ViDoubleLinkNode3<UIMailData> node = GetHead();

        while (!IsEnd(node))
        {
            if (!node.Data.IsRead)
                return true;
            Next(ref node);
        }
        return false;
    }
}
