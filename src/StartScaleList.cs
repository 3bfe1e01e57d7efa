/*
 * Plays a short list-level tween and then hands control to the per-item sequence, which drives
 * each item as a StarScaleIndexItem.
 */
using UnityEngine;




public class StartScaleList : ScaleListBase {

	public StartScaleList()
	{
		
	}
	
	
	
	
	
	public static ScaleListBase Get(GameObject go)
	{
		ScaleListBase sl=go.transform.GetComponent<StartScaleList> ();
		if (sl==null) {

			sl=go.AddComponent<StartScaleList>();
		}
		return sl;
	}

	/// <summary>
	/// Waits 0.1 s, tweens a value from 0 to 1 over _lastTime into _ScaleIng, and then _EndScale
	/// starts the items from index 0 through _StartID.
	/// </summary>
	protected override void _Start ()
	{
		iTween.ValueTo( gameObject, iTween.Hash(
			"from",0f,
			"to",1f,
			"delay",0.1f,
			"time", _lastTime,
			"easetype",iTween.EaseType.easeInCirc,
			"onupdatetarget",gameObject,
			"onupdate","_ScaleIng",
			"oncompletetarget",gameObject,
			"oncomplete","_EndScale",
			"ignoretimescale", false
			));	
	}
	protected override void _EndScale ()
	{
		_StartID (0);
	}

	/// <summary>
	/// The item's StarScaleIndexItem component is fetched, or added to the object on first use.
	/// </summary>
	protected override ScaleIndexItem _GetFlowItem (int index)
	{
		return StarScaleIndexItem.Get(_objList[index]);
	}
}
