/*
 * Keeps one shared list of buff entries keyed by owner ID and buff ID, and notifies registered UI
 * callbacks when buffs start or end. StartBuff and EndBuff find entries through BufferData's ==
 * operator, which compares only owner ID and buff ID, so a freshly built probe finds the stored
 * entry. BufferData carries a buff's identity, timers and start callback. BuffSumData is a similar
 * record keyed by owner ID and template ID, with a public Count.
 */
using System.Collections.Generic;

#region BuffManager
/******************************************************
 * BufferData的管理器
*******************************************************/
public class BuffManager : ViDoubleLink3<BufferData>
{
    /// <summary>
    /// Created lazily by Instance on first access, so every caller shares this one list.
    /// </summary>
    private static BuffManager _Instance;
    /// <summary>
    /// Fired with no arguments after each StartBuff and each keyed EndBuff; Reset fires it once and
    /// then drops it.
    /// </summary>
    private UIDelegate.Dele _OnChanged;
    /// <summary>
    /// Receives the owner ID of the buff that started or ended.
    /// </summary>
    private UIDelegate.Dele<ulong> _OnKeyChanged;
    /// <summary>
    /// Receives the owner ID and the template ID, and fires only from StartBuff.
    /// </summary>
    private UIDelegate.Dele<ulong, uint> _OnBuffStart;

    public static BuffManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new BuffManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Empties the list, then invokes the change callback so listeners can redraw from the empty
    /// state, and only after that unregisters it; the key and start callbacks stay registered.
    /// </summary>
    public void Reset()
    {
        Clear();
        if (_OnChanged != null)
        {
            _OnChanged();
        }
        _OnChanged = null;
    }

    /// <summary>
    /// Builds a fresh entry from the three IDs and routes it through StartBuff(BufferData).
    /// </summary>
    public void StartBuff(ulong id, ulong buffID, uint buffTempleteID)
    {
        BufferData data = new BufferData();
        data.Init(id, buffID, buffTempleteID);
        StartBuff(data);
    }

    /// <summary>
    /// If an equal entry (same owner ID and buff ID) is already stored, that stored object is
    /// restarted and the passed object is dropped; otherwise the passed object is stored and
    /// started. Callbacks then fire in the order change, key, start, using the passed object's IDs
    /// and template, which may differ from the stored entry's template.
    /// </summary>
    public void StartBuff(BufferData data)
    {
        BufferData resultData = new BufferData();
        //Buff存在
        if (GetItem(data, ref resultData))
        {
            resultData.Start();
        }
        else
        {
            Add(data);
            data.Start();
        }

        if (_OnChanged != null)
        {
            _OnChanged();
        }
        if (_OnKeyChanged != null)
        {
            _OnKeyChanged(data.ID);
        }

        if (_OnBuffStart != null)
        {
            _OnBuffStart(data.ID, data.BuffTempleteID);
        }
    }

    /// <summary>
    /// Template takes no part in equality, so 0 is passed; the probe only needs owner ID and buff
    /// ID to find the stored entry.
    /// </summary>
    public void EndBuff(ulong id, ulong buffID)
    {
        BufferData _data = new BufferData();
        _data.Init(id, buffID, 0);
        EndBuff(_data);
    }

    /// <summary>
    /// Removes the stored entry equal to data, if there is one. The change and key callbacks fire
    /// even when nothing matched.
    /// </summary>
    public void EndBuff(BufferData data)
    {
        //寻找对应的节点
        ViDoubleLinkNode3<BufferData> node = new ViDoubleLinkNode3<BufferData>(data);

        // The node built above is only a placeholder; GetItem replaces it with the list's own node
        // on a match, and that node is what Remove needs.
        if (GetItem(data, ref node))
        {
            Remove(node);
        }

        if (_OnChanged != null)
        {
            _OnChanged();
        }
        if (_OnKeyChanged != null)
        {
            _OnKeyChanged(data.ID);
        }
    }

    /// <summary>
    /// Removes every entry of one owner, whatever its buff ID, and fires no callback.
    /// </summary>
    public void EndBuff(ulong id)
    {
        ViDoubleLinkNode3<BufferData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.ID == id)
            {
                Remove(node);
            }
            Next(ref node);
        }
    }

    /// <summary>
    /// Skips data for which Has returns true, so PushBack does not append a second entry for it.
    /// </summary>
    public void Add(BufferData data)
    {
        if (Has(data))
        {
            return;
        }
        else
        {
            PushBack(data);
        }
    }

    /// <summary>
    /// Linear scan from head to end; the first entry == data (same owner ID and buff ID) is
    /// returned through resultData with true, while false leaves resultData as passed in.
    /// </summary>
    public bool GetItem(BufferData data, ref BufferData resultData)
    {
        ViDoubleLinkNode3<BufferData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node.Data;
                return true;
            }
            Next(ref node);
        }

        return false;
    }

    /// <summary>
    /// Same scan as above, but hands back the list node itself so callers can Remove it.
    /// </summary>
    public bool GetItem(BufferData data, ref ViDoubleLinkNode3<BufferData> resultData)
    {
        ViDoubleLinkNode3<BufferData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node;
                return true;
            }
            Next(ref node);
        }

        return false;
    }

    /// <summary>
    /// Appends every entry whose owner ID matches; the list is not cleared first, so a reused list
    /// keeps its earlier contents.
    /// </summary>
    public void GetItemList(ulong id, ref List<BufferData> list)
    {
        ViDoubleLinkNode3<BufferData> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.ID == id)
            {
                list.Add(node.Data);
            }
            Next(ref node);
        }
    }

    /// <summary>
    /// 设置事件回调
    /// </summary>
    public void SetEventCallBack(UIDelegate.Dele dele)
    {
        _OnChanged = dele;
    }

    public void SetEventWithParamCallBack(UIDelegate.Dele<ulong> dele)
    {
        _OnKeyChanged = dele;
    }

    public void SetEventStart(UIDelegate.Dele<ulong, uint> dele)
    {
        _OnBuffStart = dele;
    }

    /// <summary>
    /// 存在一个相关于适配者的Buff吗
    /// </summary>
    public bool IsHaveBuff(ulong id, int type)
    {
        //搜寻
        ViDoubleLinkNode3<BufferData> Node = GetHead();
        while (!IsEnd(Node))
        {
            // Matches on template ID and owner ID. The uint template and the int type are compared
            // after widening to long, so a negative type never matches.
            if (Node.Data.BuffTempleteID == type && Node.Data.ID == id)
            {
                return true;
            }
            Next(ref Node);
        }
        return false;
    }
}
#endregion

#region BufferData
/******************************************************
 * Buff
*******************************************************/
public class BufferData
{
    /// <summary>
    /// Together with _id forms the identity used by Equals and the == and != operators; the
    /// template ID takes no part in it.
    /// </summary>
    private ulong _buffID;
    private ulong _id;

    private uint _buffTempleteID;

    private float _cdNowLength;
    private float _waitingLength;

    public UIDelegate.Dele OnStart;
    public UIDelegate.Dele OnEnd;

    public UIDelegate.Dele OnWaitingEnd;
    public UIDelegate.Dele OnWaitingStart;
    public UIDelegate.Dele<float, float> OnTimeChanged;


    public BufferData()
    {
    }

    public void Init(ulong id, ulong buffID, uint buffTempleteID)
    {
        _id = id;
        _buffTempleteID = buffTempleteID;
        _buffID = buffID;
        _cdNowLength = 0;
    }

    /// <summary>
    /// Called both for a new buff and for restarting a stored one; zeroes the waiting length, then
    /// fires OnStart if one is set.
    /// </summary>
    public void Start()
    {
        _waitingLength = 0;
        if (OnStart != null)
        {
            OnStart();
        }
    }

    public ulong ID
    {
        get
        {
            return _id;
        }
    }

    public uint BuffTempleteID
    {
        get
        {
            return _buffTempleteID;
        }
    }

    public ulong BuffID
    {
        get
        {
            return _buffID;
        }
    }

    /// <summary>
    /// Equal when owner ID and buff ID match; any object that is not a BufferData, null included,
    /// is unequal.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is BufferData))
        {
            return false;
        }

        BufferData o = (BufferData) other;

        return _id == o.ID && _buffID == o.BuffID;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Compares the same two IDs as Equals, so StartBuff and EndBuff probes match stored entries of
    /// any template.
    /// </summary>
    public static bool operator ==(BufferData lhs, BufferData rhs)
    {
        return (lhs.ID == rhs.ID && lhs.BuffID == rhs.BuffID);
    }

    public static bool operator !=(BufferData lhs, BufferData rhs)
    {
        return (lhs.ID != rhs.ID || lhs.BuffID != rhs.BuffID);
    }
}
#endregion

#region BufferSumData
/// <summary>
/// Like BufferData, but identified by owner ID and template ID rather than buff ID; Init sets only
/// these two.
/// </summary>
public class BuffSumData
{
    private ulong _buffID;
    private ulong _id;

    private uint _buffTempleteID;

    public int Count;

    public UIDelegate.Dele OnStart;
    public UIDelegate.Dele OnEnd;

    public UIDelegate.Dele OnWaitingEnd;
    public UIDelegate.Dele OnWaitingStart;
    public UIDelegate.Dele<float, float> OnTimeChanged;


    public BuffSumData()
    {
    }

    public void Init(ulong id, uint buffTempleteID)
    {
        _id = id;
        _buffTempleteID = buffTempleteID;
    }

    public void Start()
    {
        if (OnStart != null)
        {
            OnStart();
        }
    }

    public ulong ID
    {
        get
        {
            return _id;
        }
    }

    public uint BuffTempleteID
    {
        get
        {
            return _buffTempleteID;
        }
    }

    /// <summary>
    /// Equal when owner ID and template ID match; buff ID is ignored.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is BuffSumData))
        {
            return false;
        }

        BuffSumData o = (BuffSumData)other;

        return _id == o.ID && _buffTempleteID == o.BuffTempleteID;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public static bool operator ==(BuffSumData lhs, BuffSumData rhs)
    {
        return (lhs.ID == rhs.ID && lhs.BuffTempleteID == rhs.BuffTempleteID);
    }

    public static bool operator !=(BuffSumData lhs, BuffSumData rhs)
    {
        return (lhs.ID != rhs.ID || lhs.BuffTempleteID != rhs.BuffTempleteID);
    }
}
#endregion
