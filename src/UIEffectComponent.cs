/*
 * Plays a named child effect after a delay, using two chained iTween value tweens. The first
 * serves as a delay timer; when it completes, the effect object is activated and a second tween
 * runs for the effect's duration, after which the object is deactivated, except for
 * UI_FX_BattleStart1. PlayBatchEffect first swaps the texture on the number mesh by index, then
 * plays the fixed Effect_guaiwulaixi object. The object, name and duration are shared fields, so
 * when a delay ends they hold whatever the most recent play call set. Show must run before
 * PlayBatchEffect, because it finds the mesh renderer.
 */
using UnityEngine;

public class UIEffectComponent : BaseSubPanelComp
{
	public override void Show ()
	{
		base.Show ();
		InitBattleFightEffect();
	}
	
	public override void Hide ()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference ();
		
		_BGSprite = transform.Find("Background").GetComponent<UISprite>();
	}
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		
		UIEventListener.Get(_BGSprite.gameObject).onClick = _BGOnClick;
	}
	
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	
	private void InitBattleFightEffect()
	{
		Transform trans = transform.Find ("Effect_guaiwulaixi/guaiwulaixi/Plane0022");
		NumberMash = trans.GetComponent<MeshRenderer>();
	}
	
	public void PlayEffect(string effectName, float delayTime, float lastTime)
	{
		_effectName = effectName;
		_lastTime = lastTime;
		_effectObj = transform.Find(effectName).gameObject;
		// Switching the object off and then on restarts the countdown effect even when it is
		// already active.
		if(effectName =="FX_CountDown"){
			_effectObj.SetActive(false);
			_effectObj.SetActive(true);
		}
		_DelayTimeStart(delayTime, lastTime);
	}
	
	
	public void PlayBatchEffect(int index, float delayTime, float lastTime)
	{
		
		if (NumberMash != null)
		{
			// index must lie within m_textures, which is filled in the inspector; an out-of-range
			// index throws.
			NumberMash.materials[0].mainTexture = m_textures[index];
		}
		_effectName = "Effect_guaiwulaixi";
		_effectObj = transform.Find(_effectName).gameObject;
		_lastTime = lastTime;
		_DelayTimeStart(delayTime, lastTime);
	}
	
	
	
	
	public void StopEffect(string effectName)
	{
		GameObject go = transform.Find(effectName).gameObject;
		NGUITools.SetActive(go, false);
	}
	
	
	private void _BGOnClick(GameObject go)
	{
	}
	
	#region 动画控制
	private void _DelayTimeStart(float delayTime, float lastTime)
	{
		if (delayTime <= 0.0)
		{
			_delayTime = 1.0f;
		}

		// A non-positive duration is replaced by 1 second for the second tween.
		if (lastTime <= 0.0)
		{
			_lastTime = 1.0f; 
		}
		
		// The tween's value goes unused; it only times the delay. iTween calls the onupdate and
		// oncomplete methods by name, so renaming _DelayTimeProcess or _DelayTimeEnd breaks the
		// chain without any compile error.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", delayTime,
			                                     "easetype", iTween.EaseType.easeInCirc, 
			                                     "onupdatetarget", gameObject, "onupdate", "_DelayTimeProcess", 
			                                     "oncompletetarget", gameObject, "oncomplete", "_DelayTimeEnd", "ignoretimescale", false));
	}
	
	private void _DelayTimeProcess(float value)
	{
	}
	
	private void _DelayTimeEnd()
	{
		_FlowInStart();
	}
	
	private void _FlowInStart()
	{
		NGUITools.SetActive(_effectObj, true);
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", _lastTime,
			                                     "easetype", iTween.EaseType.easeInCirc, 
			                                     "onupdatetarget", gameObject, "onupdate", "_FlowInIning", 
			                                     "oncompletetarget", gameObject, "oncomplete", "_FlowInInEnd", "ignoretimescale", false));
	}
	
	private void _FlowInIning(float value)
	{
	}
	
	private void _FlowInInEnd()
	{
		// UI_FX_BattleStart1 stays active after its tween and needs a StopEffect call to hide it.
		if (_effectName == "UI_FX_BattleStart1") {

			return;
		}
		NGUITools.SetActive(_effectObj, false);
	}
	
	private void _CloseWnd()
	{
	}
	#endregion
	
	[SerializeField]
	private Texture2D[] m_textures;
	private MeshRenderer NumberMash = null;
	private GameObject _effectObj = null;
	private UISprite _BGSprite = null;
	private string _effectName;
	private float _delayTime = 1.0f;
	private float _lastTime = 1.0f;
}
