/*
 * Moves a GameObject along a straight line by driving an iTween value from 0 to 1 and placing the
 * object at start plus that fraction of the length vector. Get returns the existing component or
 * adds one. StartFlow stores the path, fires the start callbacks, stops any running iTween on the
 * object and starts the tween. Tween updates call _FlowIn, and completion calls EndFlow, which
 * snaps to the end point and fires the end callbacks.
 */
using UnityEngine;

public class UIFlowItemBase : MonoBehaviour {

	public UIDelegate.Dele<GameObject> OnFlowObjStart;
	public UIDelegate.Dele<GameObject> OnFlowObjEnd;

	public UIDelegate.Dele OnFlowStart;
	public UIDelegate.Dele OnFlowEnd;

	public UIDelegate.Dele<float> OnFlowIng;

	float _lastTime;
	bool _isLocal;

	Vector3 _startPos = Vector3.zero;//移动的起始位置
	Vector3 _flowLength = Vector3.zero;//长度
	Vector3 _currenPos = Vector3.zero;//当前自身位置

	
	public static UIFlowItemBase Get(GameObject go)
	{
		UIFlowItemBase _comp = go.transform.GetComponent< UIFlowItemBase >();
		if( _comp == null )
		{
			_comp = go.AddComponent<UIFlowItemBase>();
		}
		return _comp;
	}

	/// <summary>
	/// 用itween运动
	/// </summary>
	/// <param name="startPos">起始位置(世界).</param>
	/// <param name="fFlowLength">长度</param>
	/// <param name="lastTime">持续时间</param>
	public virtual void StartFlow( Vector3 startPos, Vector3 fFlowLength ,float lastTime)
	{
		StartFlow( startPos , fFlowLength , lastTime , 0 , iTween.EaseType.linear , false );
	}


	public virtual void StartFlow( Vector3 startPos, Vector3 fFlowLength ,float lastTime , float delayTime ,iTween.EaseType easeType = iTween.EaseType.linear ,bool isLocal = false)
	{
		_startPos = startPos;
		_flowLength = fFlowLength;
		_currenPos = Vector3.zero;
		_lastTime = lastTime;
		_isLocal = isLocal;
		
		if(OnFlowStart!=null)
			OnFlowStart();
		if (OnFlowObjStart!=null)
			OnFlowObjStart(gameObject);
		
		// Stops other tweens on this object first so an earlier flow does not keep moving it
		// alongside the new one.
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0f ,
			"to", 1f ,
			"time", _lastTime ,
			"delay",delayTime,
			"easetype", easeType ,
			"onupdatetarget",gameObject ,
			"onupdate", "_FlowIn",
			"oncompletetarget", gameObject ,
			"oncomplete","EndFlow",
			"ignoretimescale", false));

	}

	/// <summary>
	/// iTween calls this by name through oncomplete, so renaming it breaks completion. Calling it
	/// directly also jumps the object to the end point.
	/// </summary>
	public virtual void EndFlow()
	{
		_FlowIn(1f);
		
		if(OnFlowEnd!=null)
			OnFlowEnd();
		if(OnFlowObjEnd!=null)
			OnFlowObjEnd(gameObject);
	}



	//value为 0-1 线性
	//value * 距离 + 起始

	void _FlowIn(float value)
	{
		// iTween calls this by name through onupdate. For example, start (0,0,0), length (10,0,0)
		// and value 0.5 give (5,0,0), applied as a world or local position depending on _isLocal.
		_currenPos = _flowLength * value;

		if(false == _isLocal)
			transform.position = _startPos + _currenPos;
		else
			transform.localPosition = _startPos + _currenPos;

		if(null != OnFlowIng)
			OnFlowIng(value);
	}

}
