/*
 * Scales a list of objects one after another, each through a ScaleIndexItem. StartScale stores the
 * list and range, and _Start waits out the delay with a zero-length iTween whose completion calls
 * _EndScale to start item 0. Each item's end calls _EndScaleID, which reports the item, asks
 * OnBreakTest whether to stop and otherwise starts the next. OnEnd fires past the last item or on
 * a break.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScaleListBase : MonoBehaviour {

	public UIDelegate.BoolDele OnBreakTest;
	public UIDelegate.Dele OnEnd;
	public UIDelegate.Dele OnItemEnd;
    public UIDelegate.Dele<GameObject> OnItemObjStart;
	public UIDelegate.Dele<GameObject> OnItemObjEnd;
	
	
	protected List<GameObject> _objList = new List<GameObject>();
	
	protected Vector3 _startValue = Vector3.zero;
	protected Vector3 _endValue = Vector3.one;
	
	protected float _lastTime = 1.0f;
	protected float _delayTime = 1.0f;
	
	
	public static ScaleListBase Get(GameObject go)
	{
		
		ScaleListBase _item = go.transform.GetComponent<ScaleListBase>();
		if(_item == null){_item = go.AddComponent<ScaleListBase>();}
		return _item;
	}
	
	public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime)
	{
		 _objList = list;
		 _startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;
		// This overload starts with no delay.
		_delayTime = 0;
		_Start();
	}
	
	
	public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
	{
		_objList = list;
		 _startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;
		_delayTime = delayTime;
		_Start();
	}
	
	public virtual void EndFlow()
	{
		
	}
	
	protected virtual ScaleIndexItem _GetFlowItem(int index)
	{
		return ScaleIndexItem.Get(_objList[index]);
	}
	
	protected virtual void _StartID(int index)
	{
		// An index past the end is passed on as index + 1, which _EndScaleID also finds out of
		// range, so OnEnd fires. An empty list ends this way at once.
		if(_objList.Count > index)
		{
			ScaleIndexItem _go = _GetFlowItem(index);
			
            if (OnItemObjStart != null)
            {
                OnItemObjStart.Invoke(_objList[index]);
            }
			
			// The handlers are assigned again on each start, replacing any earlier ones on that
			// item.
			_go.OnScaleEnd  = _EndScaleID;
			
			_go.OnScaleIng = _ScaleIndexIng;
			
			_go.StartScale(index, _startValue, _endValue, _lastTime);
		}else{
		
			_EndScaleID(index + 1);
		}
	}
	
	protected virtual void _ScaleIndexIng(int index, float value)
	{
		
	}
	
	
	protected virtual void _ScaleIng(float value)
	{
		
	}
	
	protected virtual void _EndScale()
	{
		_StartID(0);
	}
	
	protected virtual void _Start()
	{
		// Time 0 makes this a pure delay; what matters is the oncomplete call to _EndScale, which
		// starts the first item.
		iTween.ValueTo(gameObject, iTween.Hash( "from",0.0f,"to",1f, "delay", _delayTime,"time" , 0, "easetype",iTween.EaseType.easeInCirc, "onupdatetarget" , gameObject , "onupdate", "_ScaleIng"
												, "oncompletetarget" , gameObject , "oncomplete" , "_EndScale",
												 "ignoretimescale" , false));
	}
	
	private void _OnScaleIndexEnd()
	{
		if(OnItemEnd != null)
		{
			OnItemEnd();
		}
	}
	
	protected virtual void _EndScaleID(int index)
	{
		if(_objList.Count > index)
		{
			
			if(OnItemObjEnd!=null)
			{
				OnItemObjEnd(_objList[index].gameObject);
			}
			
			bool bBreak =false;
			
			// Without OnBreakTest the sequence always runs through to the last item.
			if(OnBreakTest != null)
				bBreak = OnBreakTest();
			
			if(bBreak)
			{
				_TreOnEnd();
			}else
			{
				_StartID(index + 1);
			}
		}else{
			
			_TreOnEnd();
		}
	}
	
	
	private void _TreOnEnd()
	{
		if(OnEnd != null)
		{
			OnEnd();
		}
	}
}
