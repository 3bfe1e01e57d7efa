/*
 * Pops a reward item into view: SetData hides it at scale zero and waits _effectTime times its
 * index. It then snaps to double size and shrinks to the target scale through iTween.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using Assets.Script.Game;

public class UIBattleResultItemComponent : MonoBehaviour
{
	//显示的索引
	int _idx;
	//延迟
	float _delayTime;
	//特效播放持续时间 默认为0.3F
	public  float _effectTime = 0.3f;
	//目标缩放比例
	float _scale;

	public virtual void init ()
	{
	}

	public virtual void SetData (int idx, float scale = 1)
	{
		_idx = idx;
		_scale = scale;
		// The delay staggers items by index. Example: index 2 with 0.3 gives 0.6 s.
		_delayTime = _effectTime * _idx;
		transform.localScale = new Vector3 (0, 0, 0);  
		//播放动画
		StartCoroutine (ShowAnimator ());
	}

	IEnumerator ShowAnimator ()
	{
		yield return new WaitForSeconds (_delayTime);
		transform.localScale = new Vector3 (2, 2, 2);       
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", (Vector3.one * _scale),
			"time", _effectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true,
			"oncompletetarget", gameObject, "oncomplete", "onCompleteEffect"));

		yield return null;
	}

	/// <summary>
	/// iTween calls this by name when the scale tween ends. It is empty here and virtual, so
	/// subclasses can react.
	/// </summary>
	protected virtual void onCompleteEffect ()
	{
	}
}
