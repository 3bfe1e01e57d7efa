/*
 * Fades a background sprite in or out with iTween. Both fades tween a value from 0 to 1 and call
 * back by method name on this object. Fade-in uses the value as the alpha, fade-out uses one minus
 * it, and each end callback pins the final alpha. Showing the panel or setting its references
 * resets the alpha to 0.
 */
using UnityEngine;

public class UICoverComponent : BaseSubPanelComp
{
	private UISprite _BGSprite;		// 显示的精灵

	/// <summary>
	/// Holds the length of the last fade.
	/// </summary>
	private float _FlowTime = 1.0f;

	public UICoverComponent()
	{}

	public override void Show()
	{
		base.Show ();
		_FlowInIning( 0.0f );
	}

	public override void Hide()
	{
		base.Hide ();
	}

	public override void AddReference()
	{
		base.AddReference ();

		_BGSprite = transform.Find ("Background").GetComponent<UISprite>();

		_FlowInIning(0.0f);
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener ();

		UIEventListener.Get( _BGSprite.gameObject ).onClick = _BGOnClick;
	}
	
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener ();
	}

	public void FlowOutStart( float flowTime )
	{
		_FlowOutStart (flowTime);
	}

	public void FlowInStart( float time )
	{
		_FlowInStart (time);
	}
	
	private void _BGOnClick( GameObject go )
	{

	}
	
	// 渐入
	private void _FlowInStart( float flowTime )
	{
		// A zero or negative time falls back to 1 second.
		if (flowTime <= 0)
			flowTime = 1.0f;

		_FlowTime = flowTime; 
		// iTween looks up onupdate and oncomplete by name on the target object, so renaming
		// _FlowInIning or _FlowInInEnd would leave them uncalled.
		iTween.ValueTo (gameObject,
					iTween.Hash("from", 0.0f,
			            				"to", 1.0f,
			            				"time", flowTime,
			            				"easetype", iTween.EaseType.linear,
			            				"onupdatetarget", gameObject,
			            				"onupdate", "_FlowInIning",
			            				"oncompletetarget", gameObject,
			            				"oncomplete", "_FlowInInEnd",
			            				"ignoretimescale", false));
	}
	
	private void _FlowInIning( float value )
	{
		_BGSprite.alpha = value;		
	}
	
	private void _FlowInInEnd()
	{
		_FlowInIning (1.0f);

	}
	
	// 渐出
	private void _FlowOutStart( float flowTime )
	{
		if (flowTime <= 0)
			flowTime = 1.0f;

		_FlowTime = flowTime;
		iTween.ValueTo (gameObject,
		                iTween.Hash("from", 0.0f,
		                            "to", 1.0f,
		                            "time", flowTime,
		                            "easetype", iTween.EaseType.linear,
		                            "onupdatetarget", gameObject,
		                            "onupdate", "_FlowOuting",
		                            "oncompletetarget", gameObject,
		                            "oncomplete", "_FlowOutIngEnd",
		                            "ignoretimescale", false));
	}
	
	private void _FlowOuting( float value )
	{
		// Halfway through a fade-out the value is 0.5, so the alpha is 0.5; at the end, a value of
		// 1 gives an alpha of 0.
		_BGSprite.alpha = 1-value;
	}
	
	private void _FlowOutIngEnd()
	{
		// Pins the alpha at 0 when the fade-out ends.
		_FlowOuting (1);

	}
}
