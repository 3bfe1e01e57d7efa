/*
 * Wraps the UIMentalStrong panel as a window controller. It finds or adds the panel under
 * "Anchors" and registers it as a sub-panel. It opens the shared bottom bar with gold, money and
 * mental-rob assets, and keeps that bar above any child window it pops. Back clears the panel's
 * pending clicked slot when leaving the switch child. SetData forwards to the panel and can open
 * the switch window once.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public class UIMentalStrongWnd : ViewController
{
    /// <summary>
    /// One-shot flag: the next SetData opens the switch window and then clears it.
    /// </summary>
    public bool needAutoPopExChangeWnd = false;
    public UIMentalStrongWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
	{

	}

    private UIMentalStrong _comp;

    public UIMentalStrong Comp
    {
        get
        {
            return _comp;
        }
    }

	public override void Open ()
	{
		base.Open();

		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack, 1614, null);

		
		List<VirtualItemID> mList = new List<VirtualItemID>();
		mList.Add(VirtualItemID.GAME_ITEM_ID_MONEY);
		mList.Add(VirtualItemID.GAME_ITEM_ID_GOLD);
        mList.Add(VirtualItemID.MENTAL_ROB_ITEM_ID);
        AllWndInstance.Instance.MainBottomWndInstance.SetAssetView(mList);
	}

	public override void Show()
	{
		// The bottom bar is re-attached before the base show, so it is bound to this window again
		// each time it is shown.
		AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,_OnCloseCallBack, 1614, null);
		base.Show();
	}

	public override void PopChild(WndModuleDefine.WNDMODULE type)
	{
		base.PopChild(type);

		// The bottom bar is raised one depth above this window's panel after a child pops, so it
		// stays visible.
		AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
	}

	public override void Close ()
	{
		AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
		base.Close();
	}

    public override void Back()
    {
        if (Child == WndModuleDefine.WNDMODULE.WND_MENTALSWITCH){
            Comp.clickMentalSlot = -1;

        }
        base.Back();
    }

    void _OnCloseCallBack()
    {
        // The bottom bar's close action goes through the panel's back handler, which plays the
        // back sound.
        _comp._BackBtnOnClick(null);
    }

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMentalStrong>();
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMentalStrong>();
		}
		AddSubPanel(_comp);
	}

    public void SetData(MentalBookProperty mbp,int pos, bool openOrClose = true)
	{
		// Nothing happens before AddReference has set the panel.
		if (_comp != null)
		{
			_comp.SetData(mbp,pos);
            if (AllWndInstance.Instance.MentalStrongWndInstance.needAutoPopExChangeWnd){
                _comp.openSwitchWindow();
                AllWndInstance.Instance.MentalStrongWndInstance.needAutoPopExChangeWnd = false;
            }
		}
	}
}
