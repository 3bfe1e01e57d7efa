/*
 * Lazy singleton that passes drop item requests to GameObjectPoolManager, always tagged
 * ResType.T_DropItem.
 */
using UnityEngine;

/// <summary>
/// 掉落物模型的创建与回收（使用对象池）
/// </summary>
public class DropItemObjectCreater
{
    private static DropItemObjectCreater _mInstance = null;
    public static DropItemObjectCreater Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DropItemObjectCreater();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        GameObjectPoolManager.Instance.Init();
    }

    public GameObject GetObject(string _prefabName)
    {
        return GameObjectPoolManager.Instance.GetObject(_prefabName, ResType.T_DropItem);
    }

    public void Discard(GameObject _object)
    {
        if (_object == null)
        {
            return;
        }
        // SetActive is called only when the object is active, so an inactive one goes straight
        // back to the pool.
        if (_object.activeSelf)
        {
            _object.SetActive(false);
        }
        GameObjectPoolManager.Instance.Discard(_object);
    }

    public void PreLoadDropItem(string _prefabName, int _count)
    {
        // The guard runs before the uint cast, so a negative count returns here instead of
        // wrapping to a huge number.
        if (string.IsNullOrEmpty(_prefabName) || _count <= 0)
        {
            return;
        }
        GameObjectPoolManager.Instance.PreLoad(_prefabName, ResType.T_DropItem, (uint)_count);
    }
}
