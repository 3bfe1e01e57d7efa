/*
 * Controls the effect window. AddReference finds the UIEffectComponent on the Anchors child, or
 * adds one there, and registers it as a sub-panel. The play and stop calls pass on to that
 * component and are ignored while it has not been set.
 */
using UnityEngine;

public class UIEffectWnd : ViewController
{
	public UIEffectWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName, -1)
    {
    }
	
	private UIEffectComponent _hudComp;
	public UIEffectComponent HudComp
	{
		get { return _hudComp; }
	}
	
	public override void Open()
	{
		base.Open ();
	
		
	}
	
	public override void AddReference()
	{
		_hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEffectComponent>();
		if (_hudComp == null)
		{
			_hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEffectComponent>();
		}
		
		AddSubPanel(_hudComp);
	}
	
	public void PlayEffect(string effectName, float delayTime, float lastTime)
	{
		if (_hudComp != null)
		{
			_hudComp.PlayEffect(effectName, delayTime, lastTime);
		}
	}

	/// <summary>
	/// effectName is passed through as the texture index of the component's PlayBatchEffect.
	/// </summary>
	public void PlayBatchEffect(int effectName, float delayTime, float lastTime){
		if (_hudComp != null)
		{
			_hudComp.PlayBatchEffect(effectName, delayTime, lastTime);
		}
	}
	
	public void StopEffect(string effectName)
	{
		if (_hudComp != null)
		{
			_hudComp.StopEffect(effectName);
		}
	}
	
	public void StartFlowOut(float time)
	{
		if (_hudComp != null)
		{
		}
	}
}
