/*
 * Controls the draw-card store window. On open and show it registers with the main bottom bar and
 * gives it a close callback, and on close it removes itself. AddReference binds the component on
 * the "Anchors" child and adds it when the prefab lacks one. Back and the bottom-bar close
 * callback are then forwarded to that component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 抽卡杂物商店
/// </summary>
public class UIDrawCardStoreWnd : ViewController
{
    /// <summary>
    /// 抽卡商店类型
    /// </summary>
    public enum DRAW_CARD_STORE_TYPE
    {
        None = 0,
        STORE_SERVANT = 1,
        STORE_EQUIP,
        STORE_MENTAL,
    }
    /// <summary>
    /// None is the default.
    /// </summary>
    public DRAW_CARD_STORE_TYPE defaultShowType = DRAW_CARD_STORE_TYPE.None;

    /// <summary>
    /// 商店物品筛选类型
    /// </summary>
    public enum DRAW_CARD_FILTER_TYPE
    {
        None = 0,
        FILTER_SERVANT_11 = 11,
        FILTER_SERVANT_12 = 12,
        FILTER_SERVANT_13 = 13,
        FILTER_SERVANT_14 = 14,
        FILTER_EQUIP_21 = 21,
        FILTER_EQUIP_22,
        FILTER_EQUIP_23,
        FILTER_EQUIP_24,
        FILTER_MENTAL_31,
        FILTER_MENTAL_32,
    }

    UIDrawCardStoreWndComponent _comp = null;

    public UIDrawCardStoreWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) :
        base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// 主MONO控制脚本
    /// </summary>
    public UIDrawCardStoreWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public override void Open()
    {
        // Registers with the bottom bar before the base opens the window, passing _OnCloseCallBack
        // for its close action.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 487);
        base.Open();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 487);
        base.Show();
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    /// <summary>
    /// 返回
    /// </summary>
    public override void Back()
    {
        // Asks the component to refresh its view before the base Back runs.
        _comp.UpdateView();
        base.Back();
    }

    /// <summary>
    /// 删除相关事件与数据
    /// </summary>
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    /// <summary>
    /// 添加引用 以及在此拿到各种控制脚本
    /// </summary>
    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIDrawCardStoreWndComponent>();
        // Adds the component at runtime when the prefab does not already carry it.
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIDrawCardStoreWndComponent>();
        AddSubPanel(_comp);
    }

    public void _OnCloseCallBack()
    {
        // The bottom bar's close goes through the component's back-button handler, passing no
        // sender.
        _comp._BackBtnOnClick(null);
    }
}
