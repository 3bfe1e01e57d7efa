/*
 * Copies a pooled dummy's position and rotation onto this object every frame until the link ends.
 * LinkBy starts or restarts the copying coroutine. Unlink and OnDisable end it and hand the dummy
 * back to DummyObjectModuleManager, which clears its IsValid flag.
 */
using UnityEngine;
using System.Collections;
//专门给每个物体使用的控制脚本，负责将自DummyObject的数据复制到脚本挂载的对象上
//使用方法，将此脚本挂在每个需要此类功能的物体上，并给出自己对应的DummyObject的对象引用
public class LinkByDummyObject : MonoBehaviour
{
    private DummyObjectAgent _mDummyObjectAgentRef;
    private bool _mInLinkProcess = false;

    public bool InLinkProcess
    {
        get
        {
            return _mInLinkProcess;
        }
    }
    //启动连接过程
    public void LinkBy(DummyObjectAgent _dummy)
    {
		if( _dummy == null )
		{
			return;
		}
		
		_mDummyObjectAgentRef = _dummy;

        // Stopping the running coroutine first keeps two loops from copying at once after a
        // relink.
        if (_mInLinkProcess == true)
        {
            StopAllCoroutines();
        }

        _mInLinkProcess = true;

        StartCoroutine(LinkToDummyAction());
    }
    //结束连接过程
    public void Unlink()
    {
        if (_mInLinkProcess == true)
        {
            StopAllCoroutines();
        }

        _mInLinkProcess = false;

        if (_mDummyObjectAgentRef != null)
        {
            DummyObjectModuleManager.Instance.Discard(_mDummyObjectAgentRef);
        }

        _mDummyObjectAgentRef = null;
    }

    void OnDisable()
    {
        _mInLinkProcess = false;

        if (_mDummyObjectAgentRef != null)
        {
            DummyObjectModuleManager.Instance.Discard(_mDummyObjectAgentRef);
        }

        _mDummyObjectAgentRef = null;
    }
    //实时数据复制过程
    IEnumerator LinkToDummyAction()
    {
        while (_mInLinkProcess)
        {
        	// When the dummy has been discarded elsewhere, the flag is cleared, but this pass
        	// still copies once before the loop exits.
        	if( !_mDummyObjectAgentRef.IsValid )
        	{
        		_mInLinkProcess = false;
        	}
            transform.position = _mDummyObjectAgentRef.Position;
            transform.rotation = _mDummyObjectAgentRef.Rotation;
            yield return null;
        }
    }
}
