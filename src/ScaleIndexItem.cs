/*
 * Animates one object's local scale from a start vector to an end vector over a set time,
 * reporting progress and completion with its index. StartScale stores the range, snaps to the
 * start and activates the object. iTween then drives a value from 0 to 1 with ease-in, calling
 * _ScaleIng by name on each update and EndScale at the end.
 */
using UnityEngine;

public class ScaleIndexItem : MonoBehaviour {

	public UIDelegate.Dele<int> OnScaleEnd;
	public UIDelegate.Dele<int, float> OnScaleIng;
	
	protected int _index;
	
	protected float _lastTime;
	
	protected Vector3 _startValue = Vector3.zero;
	protected Vector3 _endValue = Vector3.one;
	
	public static ScaleIndexItem Get(GameObject go)
	{
		// Reuses an existing component, so repeated calls keep one instance per object.
		ScaleIndexItem _item = go.transform.GetComponent<ScaleIndexItem>();
		if(_item == null){_item = go.AddComponent<ScaleIndexItem>();}
		return _item;
	}
	
	public virtual void StartScale(int index,Vector3 startValue, Vector3 endValue, float lastTime)
	{
		_startValue = startValue;
		_endValue = endValue;
		_lastTime = lastTime;
		_index = index;
		
		_ScaleIng(0);
		
		gameObject.SetActive(true);
		
		iTween.ValueTo(gameObject, iTween.Hash( "from",0.0f,"to",1f, "time" , _lastTime, "easetype", iTween.EaseType.easeInCirc, "onupdatetarget" , gameObject , "onupdate", "_ScaleIng"
												, "oncompletetarget" , gameObject , "oncomplete" , "EndScale",
												 "ignoretimescale" , false));
	}

	
	public virtual void EndScale()
	{
		// Forces the exact end scale before reporting the index, whatever the last update reached.
		_ScaleIng(1);
		if(OnScaleEnd!=null)
		{
			OnScaleEnd(_index);
		}
	}
	
	protected virtual void _ScaleIng(float value)
	{
		// A linear blend. For example, start (0,0,0) and end (2,2,2) at value 0.25 give 0.5 on
		// each axis; the easing only shapes how the value moves over time.
		Vector3 offsetValue = (_endValue - _startValue) * value;
		Vector3 currentValue = offsetValue + _startValue;
		
		transform.localScale = currentValue;
		
		if(OnScaleIng != null)
		{
			OnScaleIng(_index, value);	
		}
	}

}
