/*
 * Drives a bottom-bar window shared by whichever view controller last opened it. AddReference
 * attaches the UIMainBottomComponent, and OpenBottomWnd records the controller, close callback and
 * title, opens or re-parents the window, then pushes assets and data to the component.
 * CloseBottomWnd closes the window only for that controller.
 */
using System.Collections.Generic;

public class UIMainBottomWnd : ViewController {
	public static int Depth = 30;

	private UIDelegate.Dele _OnCloseCallBack;
	public ViewController PartentControler;
	private int _titleTextId;
	public UIMainBottomWnd (WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName, -1) {
	}

	private UIMainBottomComponent _comp;
	public UIMainBottomComponent Comp {
		get { return _comp; }
	}

	/// <summary>
	///  Open wnd
	/// </summary>
	public override void Open () {
		base.Open ();
	}

	public override void AddReference () {
		base.AddReference ();
		// Reuses the component already on Anchors or adds one, so the null checks elsewhere pass
		// once references are set.
		_comp = WndRootGameobject.transform.Find ("Anchors").GetComponent<UIMainBottomComponent> ();
		if (_comp == null) {
			_comp = WndRootGameobject.transform.Find ("Anchors").gameObject.AddComponent<UIMainBottomComponent> ();
		}
		AddSubPanel (_comp);
	}

	public void OpenBottomWnd (ViewController controler, UIDelegate.Dele callBack = null, int titleTextId = 0,
		List<VirtualItemID> assetIds = null) {
		PartentControler = controler;
		_OnCloseCallBack = callBack;
		_titleTextId = titleTextId;
		// An open window is re-parented, set to depth 30 and has its listeners re-added; a closed
		// one is opened through the controller's PopChild.
		if (IsOpen ()) {
			SetParentWin (controler);
			SetPanelDepth (30);
			if (_comp != null) {
				_comp.AddEventListener ();
			}
		} else {
			controler.PopChild (WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM);
		}
		// When no list is given, money, gold and the TILI item are shown, in that order.
		if (assetIds == null) {
			assetIds = new List<VirtualItemID> ();
			assetIds.Add (VirtualItemID.GAME_ITEM_ID_MONEY);
			assetIds.Add (VirtualItemID.GAME_ITEM_ID_GOLD);
			assetIds.Add (VirtualItemID.GAME_ITEM_ID_TILI);
		}
		SetAssetView (assetIds);
		if (_comp != null) {
			_comp.SetData (_OnCloseCallBack, _titleTextId);
		}
	}

	public void SetTitle (string text) {
		_comp.SetTitle (text);
	}

	public void ShowBackBtn (bool isShow) {
		if (_comp != null) {
			_comp.ShowBackBtn (isShow);
		}
	}

	public void CloseBottomWnd (ViewController controler) {
		// Calls from any controller other than the one recorded by the last OpenBottomWnd are
		// ignored.
		if (IsOpen () && PartentControler == controler) {
			cWndManager.Instance.OutCallDestoryResidentWnd (WndModuleDefine.WNDMODULE.WND_MAIN_BOTTOM);
			PartentControler = null;
		}
	}

	//修改关闭回调，用于多处理同一个按钮回调问题
	public void SetCallBack (UIDelegate.Dele callBack) {
		if (_comp != null) {
			_comp.SetCallBack (callBack);
		}
	}

	public override void CloseChild () {
		base.CloseChild ();
	}

	public void SetPanelDepth (int depth) {
		if (WndRootGameobject != null) {
			UIPanel panel = WndRootGameobject.GetComponent<UIPanel> ();
			panel.depth = depth;
		}
	}

	public void SetAssetView (List<VirtualItemID> assetIds) {
		if (_comp != null) {
			_comp.SetAssetView (assetIds);
		}
	}
}
