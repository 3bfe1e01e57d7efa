/*
 * Arranges up to six chip slots in a fixed ring around the target. AddReference hides the Item0
 * template and builds six positions, and _SetIndex places each slot through the container-id
 * mapping. A chip click from any slot passes through _ShowChipInfo to the delegate set by the
 * screen. ShowEffect and Reset bracket the combine effect: the first turns on particles and
 * restarts the animator, and the second turns them off, resets the rotation and rebinds.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFightForRequiredItemsComponent : UIItemListBase
{
    private UIDelegate.Dele<object> _showItemDele;

    protected List<Vector3> _posList = new List<Vector3>();

    // 特效
    private Animator _animator;
    private GameObject _effectObj;

    protected override void _SetItem(GameObject targetObj, object data)
    {
        base._SetItem(targetObj, data);
        targetObj.GetComponent<UIItemTemplete>().Show();
        targetObj.GetComponent<UIItemTemplete>().SetData(data);
        // Every bound slot is given _ShowChipInfo. Because that method reads _showItemDele at
        // click time, a later SetDele still takes effect.
        targetObj.GetComponent<UIFightForRequireItem>().SetDele(_ShowChipInfo);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    protected override void _InitItem(int index)
    {
        base._InitItem(index);
        // Slots must be children named Item0, Item1 and so on. Each stays hidden until it is
        // bound.
        GameObject go = transform.Find("Item" + index.ToString()).gameObject;
        go.SetActive(false);
    }

    public override void AddReference()
    {
        base.AddReference();

        _root = gameObject;
        _targetObj = transform.Find("Item0").gameObject;
        _targetObj.SetActive(false);
        _targetObj.GetComponent<UIItemTemplete>().AddReference();
        _InitPosList();
        _animator = GetComponent<Animator>();
    }
    protected override void _SetIndex(int index)
    {
        base._SetIndex(index);
        int max = _dataList.Count;

        // The position depends on both the index and the current data count through _GetPos.
        _list[index].transform.localPosition = _GetPos(index);
        _list[index].GetComponent<UIFightForRequireItem>().SetDele(_ShowChipInfo);
    }


    private void _AddEvents()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].GetComponent<UIFightForRequireItem>().AddEventListener();
        }
    }

    public void SetDele(UIDelegate.Dele<object> dele)
    {
        _showItemDele = dele;
        // Rewires the slots that already exist. Slots bound later get the same handler in _SetItem
        // and _SetIndex.
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].GetComponent<UIFightForRequireItem>().SetDele(_ShowChipInfo);
        }
    }

    private void _DelEvents()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].GetComponent<UIFightForRequireItem>().RemoveEventListener();
        }
    }

    public void Reset()
    {
        _HideEffect();
        _Bind();
    }

    public void ShowEffect()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].GetComponent<UIFightForRequireItem>().ShowEffect();
        }
        
        if (_animator != null)
        {
            // Deactivating and reactivating the object makes the animator start its animation
            // again from the beginning.
            _animator.gameObject.SetActive(false);
            _animator.gameObject.SetActive(true);
            _animator.enabled = true;
        }
    }

    private void _HideEffect()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            _list[i].GetComponent<UIFightForRequireItem>().HideEffect();
        }
        if (_animator != null)
        {
            _animator.enabled = false;
        }
        // Resets the rotation so the ring returns to its rest orientation after the effect.
        gameObject.transform.localEulerAngles = Vector3.zero;
       
    }


    private void _ShowChipInfo(object data)
    {
        if (_showItemDele != null)
        {
            _showItemDele(data);
        }
    }

    private Vector3 _GetPos(int index)
    {
        int max = _dataList.Count;
        // The container index depends on the total count and is used directly to index _posList,
        // so it must fall within 0 to 5.
        int containIndex = _GetContainerIndex(index, max);
        return _posList[containIndex];
    }

    private void _InitPosList()
    {
        _posList.Clear();

        // Top (0,160), upper left and right (±160,70), lower left and right (±160,-70), bottom
        // (0,-160).
        Vector3 pos0 = new Vector3(0f, 160.0f, 0f);
        Vector3 pos1 = new Vector3(-160f, 70f, 0f);
        Vector3 pos2 = new Vector3(160f, 70f, 0f);
        Vector3 pos3 = new Vector3(-160f, -70, 0f);
        Vector3 pos4 = new Vector3(160f, -70, 0f);
        Vector3 pos5 = new Vector3(0f, -160f, 0f);

        _posList.Add(pos0);
        _posList.Add(pos1);
        _posList.Add(pos2);
        _posList.Add(pos3);
        _posList.Add(pos4);
        _posList.Add(pos5);

    }

    protected override void _InitObjList()
    {
        base._InitObjList();
        // The six container ids cover the same range, 0 to 5, as the _posList indices.
        _containerIDList.Clear();
        _containerIDList.Add(0);
        _containerIDList.Add(2);
        _containerIDList.Add(3);
        _containerIDList.Add(4);
        _containerIDList.Add(5);
        _containerIDList.Add(1);
    }

}
