/*
 * Acts as one selectable equipment-rank toggle in the choice dialog. Clicking ShowBtn flips
 * ShowTip's active state, and isSelected reads that state back. A click within 0.2 seconds of the
 * last toggle is ignored through isCoroutine. One of the init overloads must run before clicks,
 * since it finds both objects and wires the button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIEquipDecomposeChooseItemComponent : MonoBehaviour
{
	/// <summary>
	/// Rank reported together with the selection state when the dialog is confirmed; set from the
	/// inspector.
	/// </summary>
	public int EquipRank = 0;

	private GameObject ShowBtn;
	private GameObject ShowTip;

	private bool isCoroutine = false;
	UITieJiangFenJiePanelComponent TieJiangFenJiePanelComponent = null;
	public void init(UITieJiangFenJiePanelComponent value)
	{
		TieJiangFenJiePanelComponent = value;
		ShowBtn = transform.Find("ShowBtn").gameObject;
		ShowTip = transform.Find("ShowTip").gameObject;
		AddEventListener ();
		initView ();
	}

	public void init()
	{
		ShowBtn = transform.Find("ShowBtn").gameObject;
		ShowTip = transform.Find("ShowTip").gameObject;
		AddEventListener ();
		initView ();
	}

	public void AddEventListener()
	{
		UIEventListener.Get(ShowBtn).onClick = _SelectBtnOnClick;
	}
	   

	public void initView()
	{
		// Resets the toggle to unselected and clears the busy flag, so every init starts a fresh
		// selection.
		isCoroutine = false;
		ShowTip.SetActive (false);
	}

	private void _SelectBtnOnClick(GameObject go)
	{
		if (isCoroutine) 
		{
			return;
		}
		StartCoroutine (_SelectEnumerator ());
	}

	IEnumerator _SelectEnumerator()
	{
		isCoroutine = true;
		ShowTip.SetActive(!ShowTip.activeSelf);
		// WaitForSeconds uses scaled time. If the object is disabled during the wait, the
		// coroutine stops and isCoroutine stays true until initView runs again.
		yield return new WaitForSeconds(0.2f);
		isCoroutine = false;
		yield return null;
	}

	public bool isSelected()
	{
		return ShowTip.activeSelf;
	}


	private void OnEnable()
	{
		
	}
	
	private void OnDisable()
	{
		
	}
}
