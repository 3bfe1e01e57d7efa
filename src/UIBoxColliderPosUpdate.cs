/*
 * Keeps a BoxCollider lined up with a scrolling NGUI panel. Init records the starting values.
 * ScollerUpdate and InitPanel move the scroller and its clip range relative to those values.
 * Update shifts the collider center every frame. Init must run once _scollerObj is set, because
 * Update reads _boxCollider.
 */
using UnityEngine;

public class UIBoxColliderPosUpdate : MonoBehaviour
{
	public Transform _scollerObj;

	private BoxCollider _boxCollider;
	private Vector3 _bosColliderDefaultPos = Vector3.zero;
	private Vector3 _scollerObjDefaultPos = Vector3.zero;
	private Vector4 _scollerPanelDefaultRange = Vector4.zero;

	public void Init()
	{
		if(_scollerObj == null)return;
		_boxCollider = transform.GetComponent<BoxCollider>();
		_bosColliderDefaultPos = _boxCollider.center;
		_scollerObjDefaultPos = _scollerObj.localPosition;
		_scollerPanelDefaultRange = _scollerObj.GetComponent<UIPanel>().clipRange;
	}
	
	void Update () 
	{
		if(_scollerObj == null)return;
		Vector3 newPos = _boxCollider.center;
		// The collider moves opposite to the scroller, scaled by the scroller's local scale: a
		// move of +10 at scale 2 lowers the center y by 5 from its default.
		newPos.y = _bosColliderDefaultPos.y - (_scollerObj.localPosition.y - _scollerObjDefaultPos.y) / _scollerObj.localScale.y;
		_boxCollider.center = newPos;
	}

	public void ScollerUpdate(float scoller)
	{
		_scollerObj.localPosition = _scollerObjDefaultPos + new Vector3(0, scoller, 0);
		Vector4 x = _scollerObj.GetComponent<UIPanel>().clipRange;
		// The clip center moves by the opposite offset, so the visible window stays put while the
		// content moves: for scoller 20 the position y rises by 20 and the clip center y falls by
		// 20.
		_scollerObj.GetComponent<UIPanel>().clipRange = _scollerPanelDefaultRange - new Vector4(0,scoller,0,0);
	}

	public void InitPanel()
	{
		_scollerObj.localPosition = _scollerObjDefaultPos;
		_scollerObj.GetComponent<UIPanel>().clipRange = _scollerPanelDefaultRange;
	}
}
