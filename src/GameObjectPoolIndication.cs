/*
 * Marker component on pooled instances that records the owning pool and whether the instance is
 * handed out. Before its object is returned or destroyed, it unhooks itself from its parent and
 * tells a PoolGameObjectParentController parent to drop it.
 */
using System;

using UnityEngine;

public class GameObjectPoolIndication : MonoBehaviour
{
    public cGameObjectPool mGameObjectPoolInstance;
    [HideInInspector]
    [System.NonSerialized]
    public GameObjectPoolInterface OwnedPool = null;
    public bool mIsUsing = false;
    public void ParentDestroyHandler()
    {
        this.transform.parent = null;
    }

    //处理自己的的容器父对象,防止自己先被回收,后续父容器对象试图回收自己导致"引用"问题(我被别人挟持了).
    public void DetachParent()
    {
        if (this.transform.parent != null)
        {
            PoolGameObjectParentController _poolParentController = this.transform.parent.GetComponent<PoolGameObjectParentController>();
            if (_poolParentController != null)
            {
                _poolParentController.RemoveChild(this);
            }
            this.transform.parent = null;
        }
    }
    void OnDestroy()
    {
        DetachParent();                        
    }
}
