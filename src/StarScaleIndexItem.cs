/*
 * Animates one star item in a scale sequence with iTween tweens, whose per-frame and completion
 * callbacks reach this component by method name. StartScale and StartScaleO store the index, scale
 * range and duration in inherited fields, show the object and tween a value from 0 to 1 into
 * _ScaleIng. Both end in EndScale, which restarts the burst particle child. StartScale3 instead
 * clones the Background sprite, then shrinks and moves the clone onto the original over half a
 * second. The clone is shown once its scale drops below 3.
 */
using UnityEngine;




public class StarScaleIndexItem : ScaleIndexItem {

	/// <summary>
	/// The cloned Background sprite animated by StartScale3; it is set only there and read by
	/// _GoldExpAndCardAnimStep5To5.
	/// </summary>
	UISprite _sprtAnimStar;
	Vector3 _startPos = Vector3.zero;

	
	
	public StarScaleIndexItem(){}

	/// <summary>
	/// Returns the StarScaleIndexItem already on go and adds one only when none is present, so
	/// repeated calls reuse the same component and its state.
	/// </summary>
	public static ScaleIndexItem Get(GameObject go)
	{
		
		ScaleIndexItem sil=go.transform.GetComponent<StarScaleIndexItem> ();
		if (sil==null) {
			
			sil=go.AddComponent<StarScaleIndexItem>();
		}
		return sil;
	}

	public override void StartScale(int index,Vector3 startValue,Vector3 endValue,float lastTime)
	{
		_startValue=startValue;
		_endValue=endValue;
		_lastTime=lastTime;
		_index=index;
		gameObject.SetActive(true);

		_startPos=gameObject.transform.localPosition;


		// Each frame iTween calls _ScaleIng on gameObject with the eased value, and it calls
		// EndScale by name at the end; with ignoretimescale false the tween slows or pauses with
		// Time.timeScale.
		iTween.ValueTo( gameObject, iTween.Hash(
			"from",0f,
			"to",1f,
			"time", _lastTime,
			"easetype",iTween.EaseType.easeInCirc,
			"onupdatetarget",gameObject,
			"onupdate","_ScaleIng",
			"oncompletetarget",gameObject,
			"oncomplete","EndScale",
			"ignoretimescale", false
			));	


	}

	/// <summary>
	/// Lets the base class apply the value, then shows the Background sprite only while the value
	/// is at most 2; for the 0-to-1 tweens started in this class the sprite stays at alpha 1.
	/// </summary>
	protected override void _ScaleIng (float value)
	{
		base._ScaleIng (value);
		// Needs a child named Background carrying a UISprite; it is looked up again on every
		// update.
		UISprite sprt = transform.Find ("Background").GetComponent<UISprite>();
		if (value > 2f) {
			sprt.alpha=0;
		} else {
			sprt.alpha=1;
		}
	}



	public void StartScale(int index,Vector3 startValue,Vector3 endValue,float lastTime,GameObject obj)
	{
		
	}
	public void StartScale3(int index,Vector3 startValue,Vector3 endValue,float lastTime)
	{
		_startValue=startValue;
		_endValue=endValue;
		_lastTime=lastTime;
		_index=index;

		// Resets the item's own scale to one before the clone is built.
		gameObject.transform.localScale=Vector3.one*1;
		HayDebug.LogWarning ("StartScale");
		UISprite sprt = null;
		Vector3 destPos = Vector3.zero;
		sprt = transform.Find ("Background").GetComponent<UISprite>();
		
		destPos = sprt.transform.localPosition;
		
		// The clone starts 200 units above the original sprite and at six times the end scale,
		// e.g. an endValue of (1,1,1) gives a starting scale of (6,6,6).
		destPos.y = destPos.y+200;
		Vector3 t_startScale = endValue*6;
		// Instantiate with no parent argument gives the copy no parent, so its localPosition and
		// localScale are measured from the scene root.
		GameObject goAnim=UnityEngine.Object.Instantiate (transform.Find ("Background").gameObject)as GameObject;
		_sprtAnimStar=goAnim.transform.GetComponent <UISprite>();
		_sprtAnimStar.transform.localPosition=destPos;
		_sprtAnimStar.transform.localScale=t_startScale;
		// Kept invisible until _GoldExpAndCardAnimStep5To5 sees its scale fall below 3.
		_sprtAnimStar.alpha = 0;
		
		// sprt still points at the original, so ScaleTo and MoveTo below target its scale and position.

		HayDebug.LogWarning ("_sprtAnimStar:"+_sprtAnimStar.transform.localScale+","+sprt.transform.localScale);
		// Shrinks the clone to the original's scale in 0.5 s, calling _GoldExpAndCardAnimStep5To5
		// each frame and EndScale at the end; ignoretimescale true keeps it running while time is
		// scaled or paused.
		iTween.ScaleTo(_sprtAnimStar.gameObject, iTween.Hash(
			"scale",sprt.transform.localScale,
			"time", 0.5f,
			"easetype",iTween.EaseType.easeInCirc,
			"onupdatetarget",gameObject,
			"onupdate","_GoldExpAndCardAnimStep5To5",
			"oncompletetarget",gameObject,
			"oncomplete","EndScale",
			"ignoretimescale", true
			));
		
		// Uses the same time and easing as the scale tween, so the clone reaches the original's
		// local position at the same moment it reaches its scale.
		iTween.MoveTo(	_sprtAnimStar.gameObject,iTween.Hash(	
			"position",sprt.transform.localPosition + new Vector3(0f,0,0),
			"islocal",true,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeInCirc));

	}
	/// <summary>
	/// Runs as the completion callback of the tweens above; after the base handling it needs a
	/// child named BurstParticles_Small.
	/// </summary>
	public override void EndScale ()
	{
		base.EndScale ();
		//播放一个粒子，通过false再true来重新播放
		transform.Find ("BurstParticles_Small").gameObject.SetActive (false);
		transform.Find ("BurstParticles_Small").gameObject.SetActive (true);
	}

	void _GoldExpAndCardAnimStep5To5 ()
	{
		HayDebug.LogWarning("_GoldExpAndCardAnimStep5To5:" + _sprtAnimStar.transform.localScale.x);
		// The scale falls from six times the end scale toward the original's scale, e.g. from 6 to
		// 1 for unit scales, so the clone appears partway through the shrink, once it passes 3.
		if(_sprtAnimStar.transform.localScale.x < 3f)
		{
			_sprtAnimStar.alpha = 1;
		}
	}

	
	public void StartScaleO(int index,Vector3 startValue,Vector3 endValue,float lastTime)
	{
		_startValue=startValue;
		_endValue=endValue;
		_lastTime=lastTime;
		_index=index;

		// Unlike StartScale, it applies _ScaleIng(0) before SetActive, so the starting state is
		// set before the object becomes visible.
		_ScaleIng (0f);
		gameObject.SetActive(true);
		
		
		iTween.ValueTo( gameObject, iTween.Hash(
			"from",0f,
			"to",1f,
			"time", _lastTime,
			"easetype",iTween.EaseType.easeInCirc,
			"onupdatetarget",gameObject,
			"onupdate","_ScaleIng",
			"oncompletetarget",gameObject,
			"oncomplete","EndScale",
			"ignoretimescale", false
			));	
		
		
	}

}
