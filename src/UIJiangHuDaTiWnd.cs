/*
 * Controller for the quiz window: it opens the bottom bar with title text 1559 and routes its
 * close button to the component's interrupt prompt. It passes quiz data and server results on to
 * UIJiangHuDaTiComponent. The component writes its final score into CorrectCount here.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIJiangHuDaTiWnd : ViewController
{
    private UIJiangHuDaTiComponent _comp;
    private int mCorrectCount;

    public UIJiangHuDaTiWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public int CorrectCount
    {
        get
        {
            return mCorrectCount;
        }
        set
        {
            mCorrectCount = value;
        }
    }

    public UIJiangHuDaTiComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        // Registers this window with the bottom bar, with _OnCloseCallBack as the handler for its
        // close action.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, titleTextId: 1559);
        AllWndInstance.Instance.MainBottomWndInstance.ShowBackBtn(true);//某些界面打开是默认返回按钮不打开

        base.Open();
    }

    public override void Show()
    {
        // Show registers the bottom bar again so it is present when the window comes back into
        // view, not only on the first Open.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, titleTextId: 1559);
        base.Show();
    }

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);

        base.Close();
    }

    public override void AddReference()
    {
        // The component is looked up once here; StartDaTi and both callbacks use it and assume it
        // was found.
        _comp = WndRootGameobject.transform.GetComponentInChildren<UIJiangHuDaTiComponent>();

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Switches the lobby to the quiz child window before starting, so the panel is visible even
    /// when StartDati reports too few questions.
    /// </summary>
    public void StartDaTi(DaTiStruct datiData)
    {
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_JIANGHU_DATI);
        if (!_comp.StartDati(datiData))
        {
            return;
        }
    }

    public void _OnCloseCallBack()
    {
        _comp.OnCloseCallBack();
    }

    // 铜板结果
    public void OnResponePlayerDaTiResult(int CorrectCount, List<RewardItems> listReward)
    {
        _comp.OnResponePlayerDaTiResult(CorrectCount, listReward);
    }
}
