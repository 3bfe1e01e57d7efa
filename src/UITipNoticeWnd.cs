/*
 * Wraps the floating tip window: AddReference finds or adds the component under the Anchors child
 * and registers it as a sub-panel. ShowMessage first opens the window as a resident window if it
 * is not open, then forwards the text, font size, start offset and sound type to that component.
 */
using UnityEngine;

/// <summary>
///
///提升浮动提示，也就是往上飘的那种。
///与1M中tip_notice_wnd（需求ID：100114中的tip）的区别：
///1.位置不用设置，统一飘到中间
///2.字不大、不多
///由于文本显示在中间，字大了会触摸到其他控件，所以字体控制在30个字版
///
/// </summary>

public class UITipNoticeWnd : ViewController
{
    public enum TipMsgTypeEnum
    {
        MSG_NONE = 0,    // 不播放任何声音
        MSG_SKILLUP = 1,  // 技能升级
    }

    UITipNoticeWndComponent _comp;
    /// <summary>
    /// Passes -1 as the fourth base argument alongside the module, window name and prefab name.
    /// </summary>
    public UITipNoticeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName):
        base(model,wndName,prefabName,-1)
    {
    }

    public UITipNoticeWndComponent Comp { get { return _comp; } }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();

        // Reuses the component if the prefab already has one on Anchors, otherwise adds it, so
        // exactly one component is used.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITipNoticeWndComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITipNoticeWndComponent>();

        AddSubPanel(_comp);

    }

    public void SetFontSize(int fontSize)
    {
        _comp.SetFontSize(fontSize);
    }

	public void ShowMessage(string msg, int fontSize = 40, int startY = 0, int startX = 0, TipMsgTypeEnum msgType = TipMsgTypeEnum.MSG_NONE)
    {
        if (!IsOpen())
        {
            // Opening here ensures AddReference has run and _comp is set before it is used below.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TIP_NOTICE);
        }
        _comp.ShowMessage(msg, fontSize, startY, startX, msgType);

    }
}
