/*
 * Pop-up notice. UINoticeWnd finds or adds a UINoticeComponent on the Anchors child, points its
 * OnClose at a handler, and sets title and content through ShowMessage. The component calls that
 * handler when the background is clicked, or once one second has passed in Update. The handler
 * runs the caller's close callback if one was given; otherwise it closes the notice window.
 */
using UnityEngine;

///提示组件
public class UINoticeComponent : UINoticeComponentBase
{
	private float _leastTime;
	private float _totalTime = 1.0f;
	void Update()
	{
		_OnProcess();
	}

	protected virtual void _OnProcess()
	{
		// Time builds up until it reaches _totalTime; from then on the second check fires
		// _ProcessClose on every Update, as _leastTime is not reset here.
		if (_leastTime < _totalTime)
		{
			_leastTime += Time.deltaTime;
		}
		if (_leastTime >= _totalTime)
		{
			_ProcessClose();
		}
	}
}

///提示组件基类
public class UINoticeComponentBase : BaseSubPanelComp
{

	public UIDelegate.Dele OnClose;

	private GameObject _BGObject;
	private float _MaxProgress = 760; //进度条的最大长度 
	private float _targetValue;

	private UILabel _descriptionLabel;
	private UILabel _titleLabel;
	#region 生命周期函数
	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{

		base.Hide();

	}



	public override void AddReference()
	{
		base.AddReference();


		_descriptionLabel = transform.Find("Desc/Content").GetComponent<UILabel>();
		_titleLabel = transform.Find("Desc/Title").GetComponent<UILabel>();
		_BGObject = transform.Find("BG").gameObject;

	}

	public override void AddEventListener()
	{
		base.AddEventListener();

		// The whole background acts as the close button.
		UIEventListener.Get(_BGObject).onClick = _CloseBtnOnClick;

	}



	public virtual void SetText(string text)
	{
		_descriptionLabel.text = text;
	}


	public virtual void SetTitle(string title)
	{
		_titleLabel.text = title;
	}

	public virtual void SetContent(string content)
	{
		_descriptionLabel.text = content;
	}




	#endregion

	#region event


	private void _CloseBtnOnClick(GameObject go)
	{
		_ProcessClose();
	}

	protected void _ProcessClose()
	{
		if (OnClose != null)
		{
			OnClose();
		}
	}
	#endregion

}



///弹提示框
public class UINoticeWnd : ViewController
{

	public UINoticeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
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

	private UINoticeComponent _comp;

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UINoticeComponent>();

		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UINoticeComponent>();
		}

		AddSubPanel(_comp);
	}


	public void ShowMessage(string title, string content)
	{
		// Clearing the callback keeps one from an earlier notice from firing for this one.
		_closeDele = null;
		_comp.SetContent(content);
		_comp.SetTitle(title);
	}
	/// <summary>
	/// The callback is stored after the shared overload runs, because that overload resets it to
	/// null.
	/// </summary>
	public void ShowMessage(string title, string content, UIDelegate.Dele CloseDele)
	{
		ShowMessage(title, content);
		_closeDele = CloseDele;
	}

	public override void AddEventListener()
	{
		// Both the background click and the timer reach _CloseBtnOnClick through this delegate.
		_comp.OnClose = _CloseBtnOnClick;
	}

	public override void DeleteEventListener()
	{

	}


	private float _GetResourceNessary()
	{
		return ResourceManager.Progress.Perc;

	}



	private void _CloseBtnOnClick()
	{
		// A caller's callback replaces the default close, so the window stays open unless that
		// callback closes it.
		if (_closeDele != null)
		{
			_closeDele.Invoke();
		}
		else
		{
			cWndManager.Instance.CloseWnd(WndModuleDefine.WNDMODULE.WND_PopNotice);
		}
	}

}
