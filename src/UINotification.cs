/*
 * Queued slide-in notifications. UINotificationWnd builds a message from a notice template and its
 * parameters and passes it through UINotificationComponent to a single UINotificationItem. The
 * item shows one message at a time: it slides the message in from the left, holds it, and slides
 * it back. Any message that arrives meanwhile is queued until the reverse tween finishes. The
 * component initialises the item in AddReference, so that must run before any message is shown.
 */
using System;
using System.Collections;
using UnityEngine;

public class UINotificationComponent : BaseWinPanel
{
	private UINotificationItem notiItem;
	int i = 0;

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

		notiItem = transform.Find("AnchorTopLeft/NotificationContainer/NotificationItem").GetComponent<UINotificationItem>();

		// Without the item child, SetData drops messages.
		if (notiItem != null)
		{
			notiItem.Init();

		}

	}

	public override void AddEventListener()
	{
		base.AddEventListener();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}



	public void SetData(string noti)
	{
		if (null != notiItem)
		{
			notiItem.Show(noti);
		}
	}
}
public class UINotificationItem : MonoBehaviour
{
	private UILabel label;
	private UISprite bg;
	private Queue qNotis = new Queue();

	private TweenPosition tp;
	private Vector3 vo;

	private EventDelegate tweenFinishCallback;
	private bool isShowing = false;

	int i = 0;
	private bool bTweenIn;

	public void Init()
	{
		addReference();
	}

	private void addReference()
	{
		label = transform.Find("Label").GetComponent<UILabel>();
		bg = transform.Find("BG").GetComponent<UISprite>();

		tp = this.gameObject.GetComponent<TweenPosition>();

		// A newly added tween is disabled so it does not play before PlayForward.
		if (tp == null)
		{
			tp = transform.gameObject.AddComponent<TweenPosition>();
			tp.enabled = false;

		}
		tp.method = UITweener.Method.EaseIn;

		// The resting position is captured once here and used both as the slide-in target and for
		// the y and z of its start.
		vo = this.transform.localPosition;

		// Set replaces any finish callbacks already registered on the tween.
		EventDelegate.Set(tp.onFinished, onTweenFinish);
	}

	private void test()
	{
		i++;
		Show(string.Format(ViSealedDB<UITextStruct>.GetData(103710).Name, i));

		if (i > 10)
		{
			this.CancelInvoke("test");
		}
	}

	public void Show(string noti)
	{
		// A message arriving while another is on screen waits in the queue in arrival order.
		if (isShowing)
		{
			qNotis.Enqueue(noti);
			return;
		}

		isShowing = true;
		label.text = noti;
		tweenIn();
	}
	private void tweenIn()
	{
		bTweenIn = true;
		// The start lies left of the resting point by the label width plus 50 on the x axis: a
		// 200-wide label begins at x = -250.
		int labelWidth = label.width + 50;
		tp.from = new Vector3(-labelWidth, vo.y, vo.z);
		tp.to = vo;

		tp.PlayForward();

		// After 2.5 seconds the tween is reversed, with the method called by name through Invoke.
		this.Invoke("tweenOut", 2.5f);
	}
	private void tweenOut()
	{
		bTweenIn = false;
		tp.PlayReverse();
	}

	private void onTweenFinish()
	{
		// The finish callback fires after both directions; the forward finish is ignored, so the
		// next message waits until the slide-out ends.
		if (bTweenIn) return;

		isShowing = false;

		if (qNotis.Count > 0)
		{
			Show((string)qNotis.Dequeue());
		}
	}
}
public class UINotificationWnd : ViewController
{
	public UINotificationWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{

	}
	private UINotificationComponent _comp;
	public UINotificationComponent comp
	{
		get
		{
			return _comp;
		}
	}

	public override void Open()
	{
		base.Open();

	}

	public override void Show()
	{
		base.Show();
	}

	public override void Close()
	{
		base.Close();
	}
	public override void Back()
	{
		base.Back();
	}

	public override void AddReference()
	{
		base.AddReference();
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UINotificationComponent>();

		if (null == _comp)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UINotificationComponent>();
		}

		AddSubPanel(_comp);
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
	}

	public void ShowNotification(NoticeMessage nm)
	{
		string TextMsg = ViSealedDB<NoticeStruct>.Data(nm.NoticeID).Name;

		string msg = string.Empty;

		// The format call is chosen by which parameters are set in order: only 1, 1 and 2, or all
		// three; any other pattern, such as Parameter1 null, leaves msg empty.
		if (null != nm.Parameter1 && nm.Parameter2 == null && nm.Parameter3 == null)
		{
			msg = string.Format(TextMsg, nm.Parameter1);
		}
		if (null != nm.Parameter1 && null != nm.Parameter2 && nm.Parameter3 == null)
		{
			msg = string.Format(TextMsg, nm.Parameter1, nm.Parameter2);
		}
		if (null != nm.Parameter1 && null != nm.Parameter2 && null != nm.Parameter3)
		{
			msg = string.Format(TextMsg, nm.Parameter1, nm.Parameter2, nm.Parameter3);
		}

		comp.SetData(msg);
	}

	public void ShowNotification(string msg)
	{
		comp.SetData(msg);
	}

}

public class Notice
{

	private Notice _instance;

	public static void pop(UInt32 uitextID)
	{

		// The resident notice window is activated before the message is set on its instance.
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(uitextID).Name);
	}
	public static void pop(string msg)
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
	}
}
