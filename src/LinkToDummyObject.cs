/*
 * Works in the opposite direction to LinkByDummyObject: every frame it writes this object's
 * position and rotation onto a pooled dummy so that other code can read them. Linking, unlinking
 * and disabling follow the same steps as there, and both Unlink and OnDisable return the dummy to
 * the pool.
 */
using UnityEngine;
using System.Collections;

//专门给每个物体使用的控制脚本，负责将自己每帧的数据带到DummyObject上
//使用方法，将此脚本挂在每个需要此类功能的物体上，并给出自己对应的DummyObject的对象引用
//可以实时同步每帧的位置与朝向信息，达到外部监视的效果
public class LinkToDummyObject : MonoBehaviour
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
    public void LinkTo(DummyObjectAgent _dummy)
    {
		if( _dummy == null )
		{
			return;
		}
		
		_mDummyObjectAgentRef = _dummy;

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
        // Clearing the flag ends the copy loop at its next check. Discarding the dummy sets its
        // IsValid to false, which also ends any LinkByDummyObject loop reading the same dummy.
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
            if (!_mDummyObjectAgentRef.IsValid)
        	{
        		_mInLinkProcess = false;
        	}
            _mDummyObjectAgentRef.Position = transform.position;
            _mDummyObjectAgentRef.Rotation = transform.rotation;
            yield return null;
        }
    }
}
