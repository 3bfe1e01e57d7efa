/*
 * Shows a service notice sub-panel. AddReference finds the title, table, close button and first
 * item. AddEventListener hooks the close button and parses MiscUpdater's notice JSON. The text
 * comes from the first array element's content field, with literal \n sequences turned into line
 * breaks. Closing asks the window manager to destroy this resident window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class UIServiceNoticeComponent : BaseSubPanelComp {

	GameObject _rankRewardItemRoot;
	GameObject _closeBtn;
	UILabel _titleLabel;
	UIBoxColliderPosUpdate _boxColider;

	public override void Show()
	{
		StopAllCoroutines();
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		Debug.LogWarning("UIServiceNoticeComponent");
		_rankRewardItemRoot = transform.Find("Rule/Panel/Info/Table").gameObject;
		_closeBtn = transform.Find("Rule/Close").gameObject;
		_titleLabel = transform.Find("Rule/Title/Label").GetComponent<UILabel>();
		_boxColider = transform.Find("Rule/Panel/Info/Table/Item1").GetComponent<UIBoxColliderPosUpdate>();
		_boxColider.Init();
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
		_PrepareNoticeList(MiscUpdater.instance.noticeInfo);
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	private void _SetLabelInfo(string msg)
	{
		_titleLabel.text = _GetTextName(453);
		_rankRewardItemRoot.GetComponent<UITable>().repositionNow = true;
		// The loop runs once, for Item1 only: it clears the first label and writes the notice into
		// Label2.
		for(int i = 1; i < 2; i++)
		{
			Transform item = transform.Find("Rule/Panel/Info/Table/Item" + i);
			item.Find("Label").GetComponent<UILabel>().text = string.Empty;
			string content = msg;
			item.Find("Label2").GetComponent<UILabel>().text = content.Replace("\\n", "\n");
		}
		_rankRewardItemRoot.GetComponent<UITable>().Reposition();
	}

	private void _PrepareNoticeList(string strJson)
	{
		// Empty input returns early and leaves the panel as it is.
		if(strJson.Length == 0)
			return;

		HayDebug.LogWarning(strJson);
		List<JsonData> noticeList = new List<JsonData>();
		// Malformed JSON is logged and leaves the empty list, so nothing is shown. An array whose
		// first element has no content field also shows nothing.
		try
		{
			noticeList = JsonMapper.ToObject<List<JsonData>>(strJson);
		}
		catch(JsonException e)
		{
			HayDebug.LogError(e.Message);
		}

		if(noticeList.Count > 0)
		{
			JsonData notice = noticeList[0];
			if(((IDictionary)notice).Contains("content"))
			{
				_SetLabelInfo((string)notice["content"]);
			}
		}
	}

	private void _CloseBtnOnClick(GameObject go)
	{
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ServiceNotice);
	}
}
