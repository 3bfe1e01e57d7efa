/*
 * Window controller for the notice banner. It finds or adds UIPublicComponent under "Anchors",
 * registers it as a sub-panel, and forwards messages to it. It also has its own copy of the
 * notice-text formatting.
 */
using static WndModuleDefine;
using System.Collections.Generic;
using UnityEngine;

public class UIPublicNoticeWnd : ViewController {

	private UIPublicComponent _comp;

	public UIPublicNoticeWnd ( WNDMODULE model,
		                      string wndName,
		                      string prefabName )
		: base ( model,
		        wndName,
		        prefabName)
	{
	}

	public UIPublicComponent Comp{
		get { return _comp;}
	}

	public override void Open (){
		base.Open ();
	}

	public override void AddReference()
	{
		base.AddReference();
		_comp = WndRootGameobject.transform.Find ("Anchors").GetComponent<UIPublicComponent> ();

		if (_comp == null)
			_comp = WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<UIPublicComponent>();

		AddSubPanel (_comp);
	}

	/// <summary>
	/// Forwards without a null check, so it requires AddReference to have run.
	/// </summary>
	public void SetFontSize(int fontSize){
		_comp.SetFontSize (fontSize);
	}

	public void ShowMessage(NoticeMessage noticeMessage){
		if(_comp!=null){
			_comp.ShowMessage(noticeMessage);
		}
	}

	/// <summary>
	/// Same formatting as the component: NoticeID 0 returns Parameter1, otherwise the non-empty
	/// parameters are compacted into the NoticeStruct template. Unlike the component's version, a
	/// FormatException from string.Format reaches the caller.
	/// </summary>
	public string  _GetNoticeText(NoticeMessage data)
	{
		if (data.NoticeID == 0)
			return data.Parameter1;
		
		string text = ViSealedDB<NoticeStruct>.Data(data.NoticeID).Name;
		
		List<string> list = new List<string>();
		int count = 0;
		_CheckIsEnable(data.Parameter1, ref count, ref list);
		_CheckIsEnable(data.Parameter2, ref count, ref list);
		_CheckIsEnable(data.Parameter3, ref count, ref list);
		
		string[] parameter = new string[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			parameter[i] = list[i];
		}
		
		text = string.Format(text, parameter);
		
		return text;
	}
	
	void _CheckIsEnable(string param, ref int count, ref List<string> list)
	{
		if (!string.IsNullOrEmpty(param)) {
			list.Add(param);
			count = count + 1;
		}
	}
}
