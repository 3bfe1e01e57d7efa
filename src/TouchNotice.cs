/*
 * Confirmation dialog. UIMessageTipWnd finds or adds a UIMessageTipComponent on the window's
 * Anchors child and registers it as a sub-panel. Its ShowMessage overloads set the text and the
 * callbacks the buttons fire. The component caches the caption and three buttons, labels them from
 * UI text entries and hides the third button. On a click it runs the matching callback, doing
 * nothing when that callback is unset.
 */
using UnityEngine;

public class UIMessageTipComponent : BaseWinPanel
{
	public UIDelegate.Dele OnClose;
	public UIDelegate.Dele OnOk;
	public UIDelegate.Dele OnPass;

	private UILabel _descripLab;
	private GameObject _okBtn;
	private GameObject _cancelBtn;
	private GameObject _testBtn;

	#region 生命周期函数
	public override void Show()
	{
		base.Show();

		cWndManager.Instance.OpenScaleWnd(gameObject);
	}

	public override void Hide()
	{
		base.Hide();
	}



	public override void AddReference()
	{
		base.AddReference();

		_descripLab = transform.Find("Backg/Caption").GetComponent<UILabel>();
		_okBtn = transform.Find("OkBtn").gameObject;
		_cancelBtn = transform.Find("CancelBtn").gameObject;
		_testBtn = transform.Find("TestBtn").gameObject;

		_okBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(183);
		_cancelBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(184);
		_testBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(185);

		_testBtn.SetActive(false);

	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		// AddReference must run before this, since it fills the button fields that these listeners
		// attach to.
		UIEventListener.Get(_okBtn).onClick = _OkBtnOnClick;
		UIEventListener.Get(_cancelBtn).onClick = _CloseBtnOnClick;
		UIEventListener.Get(_testBtn).onClick = _TestBtnOnClick;
	}

	#endregion

	#region event

	private void _CloseBtnOnClick(GameObject go)
	{
		// The cancel button never closes the window by itself; closing depends on OnClose, which
		// the two-argument ShowMessage sets to a close handler.
		if (OnClose != null)
		{
			OnClose();
		}
	}


	private void _OkBtnOnClick(GameObject go)
	{
		if (OnOk != null)
		{
			// The window is closed before OnOk runs, whereas the third button runs OnPass first
			// and closes afterwards.
			cWndManager.Instance.CloseWnd(WndModuleDefine.WNDMODULE.WND_MessageTip);
			OnOk();
		}
	}


	private void _TestBtnOnClick(GameObject go)
	{
		if (OnPass != null)
		{
			OnPass();
			cWndManager.Instance.CloseWnd(WndModuleDefine.WNDMODULE.WND_MessageTip);
		}
	}


	#endregion

	public void SetText(string text)
	{
		_descripLab.text = text;
	}
}

///提示框
public class UIMessageTipWnd : ViewController
{
	public UIMessageTipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{

	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}


	private UIDelegate.Dele _closeDele;

	private UIMessageTipComponent _comp;

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMessageTipComponent>();

		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMessageTipComponent>();
		}

		AddSubPanel(_comp);
	}


	public void ShowMessage(string content, UIDelegate.Dele okDele, UIDelegate.Dele cancelDele)
	{
		_comp.SetText(content);
		_comp.OnOk = okDele;
		_comp.OnClose = cancelDele;
	}

	public void ShowMessage(string content, UIDelegate.Dele okDele)
	{
		_comp.SetText(content);
		_comp.OnOk = okDele;
		// Without a cancel callback, the cancel button just closes the message tip window.
		_comp.OnClose = _CloseBtnOnClick;
	}

	public void ShowMessage(string content, UIDelegate.Dele okDele, UIDelegate.Dele cancelDele, UIDelegate.Dele passDele)
	{
		_comp.SetText(content);
		_comp.OnOk = okDele;
		_comp.OnClose = cancelDele;
		// Only this overload sets OnPass; the others leave any earlier value in place.
		_comp.OnPass = passDele;
	}

	private void _CloseBtnOnClick()
	{
		cWndManager.Instance.CloseWnd(WndModuleDefine.WNDMODULE.WND_MessageTip);
	}

}
