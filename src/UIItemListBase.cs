/*
 * Base for panels that place a short data list into a fixed set of child slots named Item plus a
 * container ID. _Bind first resets the slots that will stay empty and clears _list. It then adds
 * each data entry in order, and _list.Count serves as the index of the next entry.
 * _GetContainerIndex chooses, by list length, which position in _containerIDList each entry uses.
 * Subclasses fill _containerIDList, usually through _InitObjList, and override _InitItem and
 * _SetItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemListBase : BaseSubPanelComp
{
    protected GameObject _targetObj;
    protected GameObject _root;
    /// <summary>
    /// Slot objects filled in the current bind, in data order; its Count is the data index of the
    /// next _AddItem.
    /// </summary>
    protected List<GameObject> _list = new List<GameObject>();
    protected List<GameObject> _objlist = new List<GameObject>();
    /// <summary>
    /// Container IDs by position. For 3 items it needs at least 5 entries, and for 5 items at least
    /// 6, because _GetContainerIndex reaches those positions.
    /// </summary>
    protected List<int> _containerIDList = new List<int>();
    protected List<object> _dataList = new List<object>();
    /// <summary>
    /// Number of slots; InitSize should be called before binding, because _Destroy loops over this
    /// count.
    /// </summary>
    protected int _size = 1;

    public virtual void InitSize(int size)
    {
        _size = size;
    }

    public override void AddReference()
    {
        base.AddReference();
        _InitObjList();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public virtual void SetDataList(List<object> dataList)
    {
        _dataList = dataList;
        _Bind();
    }

    protected virtual void _InitItem(int index)
    {
    }

    protected virtual void _Destroy()
    {
        List<int> exsitObjIndex = new List<int>();
        Dictionary<int, int> dic = _GetContainers(_dataList.Count);
        // Collects the container IDs used by the current data; only data indexes below _size are
        // checked.
        for (int i = 0; i < _size; i++)
        {
            if (dic.ContainsKey(i))
            {
                int curIndex = dic[i];
                exsitObjIndex.Add(curIndex);
            }
        }
        _list.Clear();
        // Calls _InitItem for every slot ID from 0 to _size-1 that no data entry uses, so
        // container IDs are expected to fall in that range.
        for (int i = 0; i < _size; i++)
        {
            if (!exsitObjIndex.Contains(i))
            {
                _InitItem(i);
            }
        }
    }

    protected int _GetIndex()
    {
        // Relies on _AddItem running in data order after _list was cleared, so that the list
        // length equals the entry's index.
        int index = _list.Count;
        int count = _dataList.Count;
        return _containerIDList[_GetContainerIndex(index, count)];
    }

    protected int _GetContainerIndex(int index, int count)
    {
        // An index past the data length falls back to position 0.
        if (index >= count)
            return 0;

        // Layout by item count: for 3 items, indexes 0, 1, 2 go to positions 0, 3, 4; for 4 items
        // they shift by one to positions 1 to 4. For 5 items, index 0 stays at 0 and the rest go
        // to positions 2 to 5. Any other count maps each index to itself.
        if (count == 3)
        {
            if (index == 0)
            {
                return 0;
            }
            else
            {
                return index + 2;
            }
        }
        else if (count == 4)
        {
            return index + 1;
        }
        else if (count == 5)
        {
            if (index > 0)
            {
                return index + 1;
            }
            else
            {
                return 0;
            }
        }
        return index;
    }

    protected Dictionary<int, int> _GetContainers(int count)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        for (int i = 0; i < count; i++)
        {
            // Maps each data index to its container ID; for example, with 4 items, data index 2
            // gets _containerIDList[3].
            dic[i] = _containerIDList[_GetContainerIndex(i, count)];
        }
        return dic;
    }

    protected virtual void _AddItem(object data)
    {
        int index = _list.Count;

        // The slot child must exist under this transform with the exact name Item plus the
        // container ID.
        GameObject item = transform.Find("Item" + _GetIndex().ToString()).gameObject;
        item.transform.localScale = Vector3.one;
        _SetItem(item, data);
        _list.Add(item.gameObject);
    }

    protected virtual void _SetItem(GameObject targetObj, object data)
    {
    }

    protected virtual void _SetIndex(int index)
    {
    }

    protected virtual void _Bind()
    {
        // Resets the unused slots and clears _list first, so that _GetIndex starts again from
        // index 0.
        _Destroy();
        for (int i = 0; i < _dataList.Count; i++)
        {
            _AddItem(_dataList[i]);
            _SetIndex(i);
        }
    }

    protected virtual void _InitObjList()
    {
    }
}
