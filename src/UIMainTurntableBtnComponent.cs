using UnityEngine;
using System.Collections;


/// <summary>
/// Polls once a second from the first time it is enabled; the loop runs on Main, so it goes on while
/// the button is hidden and can show it again, and OnDestroy stops it.
/// </summary>
public class UIMainTurntableBtnComponent : MonoBehaviour {

	GameObject _tipsObj;
	public GameObject TipsObj {
		get {
			if(_tipsObj == null)
			{
				_tipsObj = transform.Find("Tip").gameObject;
			}
			return _tipsObj;
		}
	}
	GameObject mGameObj;
	public GameObject MyGameObj
	{
		get
		{
			if (mGameObj == null)
			{
				mGameObj = this.gameObject;
			}
			return mGameObj;
		}
	}
	void Init()
	{

	}
	Coroutine mCdCoroutine;
	void OnEnable()
	{
		// OnEnable can run before the object is active in the hierarchy; the poll starts once
		// the button is shown, and only once.
		if (this.gameObject.activeInHierarchy && mCdCoroutine == null)
		{
			mCdCoroutine = Main.instance.StartCoroutine (CdCoroutine());
		}
	}
	void OnDestroy()
	{
		if (mCdCoroutine != null)
			Main.instance.StopCoroutine (mCdCoroutine);

	}
	IEnumerator CdCoroutine()
	{
		UIActivityTurntableWnd TurntableMgr = AllWndInstance.Instance.ActivityTurnTableWndInstance;
		while (true)
		{
			if (TurntableMgr.IsTurntableActivityOpen ()) {
				if (!this.MyGameObj.activeInHierarchy) {
					AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshTurntableItem (true);
				}
			} else {
				if (this.MyGameObj.activeInHierarchy) {
					AllWndInstance.Instance.MainWndInstance.Comp.MainTopRightBtnComp.RefreshTurntableItem (false);
				}
			}
			// The tip dot is only synced while the button is visible; the SetActive calls are
			// guarded so they fire only on a change.
			if (this.MyGameObj.activeInHierarchy) {
				var needShowTips = TurntableMgr.IsRemainTurntableNum ();
				if (needShowTips && !TipsObj.activeInHierarchy) {
					TipsObj.SetActive (true);
				}
				if (!needShowTips && TipsObj.activeInHierarchy) {
					TipsObj.SetActive (false);
				}
			}
			yield return new WaitForSeconds(1);
		}
	}
}
