using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 掉落物管理：按掉落物模板创建掉落物（预制体以模板编号命名），记录场上的掉落物，拾取或回收后放回对象池
/// </summary>
public class DropItemObjectManager
{
    /// <summary>
    /// 连续掉落多个物品时相邻两个的时间间隔
    /// </summary>
    public static readonly float DeltaTimeLenght = 0.15f;

    /// <summary>
    /// 场上的掉落物
    /// </summary>
    public static List<DropItemController> mDropItemList = new List<DropItemController>();

    private static DropItemObjectManager _mInstance = null;
    public static DropItemObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DropItemObjectManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        DropItemObjectCreater.Instance.Init();
    }

    public DropItemController CreateDropItem(DropItemType _type, Vector3 _position, float _delayTime)
    {
        return CreateDropItem((int)_type, _position, _delayTime);
    }

    /// <summary>
    /// Places a drop item of the template at the position and starts its drop. The delay is the
    /// item's place in a burst of drops; every item of a burst is created at once.
    /// </summary>
    public DropItemController CreateDropItem(int _templateID, Vector3 _position, float _delayTime)
    {
        string _prefabName = _templateID.ToString();
        DropItemController _item = PoolManager.Instance.GetObject<DropItemController>(_prefabName);
        if (_item == null)
        {
            return null;
        }
        _item.config = new DropItemConfig(_templateID, _prefabName);
        _item.SetPosition(_position);
        _item.Actived();
        mDropItemList.Add(_item);
        return _item;
    }

    /// <summary>
    /// A picked up or expired item goes back to the pool.
    /// </summary>
    public void DeactivedMe(DropItemController _item)
    {
        if (_item == null)
        {
            return;
        }
        PoolManager.Instance.Discard<DropItemController>(_item);
    }

    /// <summary>
    /// Takes every drop item off the field.
    /// </summary>
    public void DestroyAll()
    {
        DropItemController[] _items = mDropItemList.ToArray();
        for (int i = 0; i < _items.Length; ++i)
        {
            if (_items[i] != null)
            {
                _items[i].Deactived();
            }
        }
        mDropItemList.Clear();
    }
}
