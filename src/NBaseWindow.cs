/*
 * Sets up a UI sub panel whose four corner child objects are pinned to the corners of the NGUI UI
 * root. AddReference finds the children named AnchorTopRight, AnchorBottomRight, AnchorBottomLeft
 * and AnchorTopLeft. _SetAnchors then gives each one a UIWidget anchored to its corner and records
 * that corner's first local position. Subclasses override the virtual flow hooks, and the
 * bottom-right end hook re-anchors all four corners and clears _isFlowIng.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using UnityObject = UnityEngine.Object;

public class NBaseWindow : BaseSubPanelComp
{
    protected UnityEngine.GameObject _AnchorTopRightObj;// 出入场动画 右上
    protected UnityEngine.GameObject _AnchorBottomRightObj;// 出入场动画 右下
    protected UnityEngine.GameObject _AnchorBottomLeftObj;
    protected UnityEngine.GameObject _AnchorTopLeftObj;

    public float DelayTime = 0f;//出入场动画的延迟时间
    protected bool _isFlowIng;
    protected bool _firstInited;
    private Vector3 _uiRootPosition = new Vector3(0f, 0f, 0f);
    //出入场动画的持续时间
    private float _floatingTime = 0.5f;
    private float _flowDistace = 150f;
    /// <summary>
    /// First recorded local position of each corner object, keyed by side; an entry is written once
    /// and later anchor passes never replace it.
    /// </summary>
    Dictionary<UIAnchor.Side, Vector3> _dicPos = new Dictionary<UIAnchor.Side, Vector3>();

    /// <summary>
    /// 显示窗口
    /// </summary>
    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    public override void Hide()
    {
        base.Hide();
    }

    /// <summary>
    /// 添加引用
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        // Each lookup dereferences the Find result directly, so a missing child with one of these
        // exact names throws here, and _SetAnchors needs all four fields set.
        _AnchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
        _AnchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
        _AnchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
        _AnchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;
        _SetAnchors();
    }

    /// <summary>
    /// 添加事件监听
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    virtual public void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    protected virtual void _OnTopRightFlowStart()
    {
    }

    protected virtual void _OnTopRightFlowEnd()
    { }

    /// <summary>
    /// Re-anchoring after the bottom-right flow ends pins the corner objects to the UI root again,
    /// and clearing _isFlowIng marks the flow as over.
    /// </summary>
    protected virtual void _OnBottomRightFlowEnd()
    {
        _SetAnchors();
        _isFlowIng = false;
    }


    /// <summary>
    /// 设置anchors
    /// </summary>
    private void _SetAnchors()
    {
        _SetAnchor(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchor(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _SetAnchor(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchor(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }

    /// <summary>
    /// Gets or adds a UIWidget on obj and anchors it to the UI root transform. The NGUI relative
    /// values pick an edge of the target: 0 is left or bottom, 1 is right or top.
    /// </summary>
    private void _SetAnchor(GameObject obj, UIAnchor.Side side)
    {
        UIWidget uiwidget = obj.GetComponent<UIWidget>();
        if (null == uiwidget)
        {
            uiwidget = obj.AddComponent<UIWidget>();
        }
        // Example: TopLeft sets left and right to 0 and top and bottom to 1, so all four widget
        // edges follow the root's top-left corner; the other three branches differ only in these
        // values.
        if (side == UIAnchor.Side.TopLeft)
        {
            var uiroot = UIFrameCheck.GetUIRoot();
            var roottrans = uiroot.transform;
            uiwidget.SetAnchor(roottrans);
            uiwidget.leftAnchor.target = roottrans;
            uiwidget.leftAnchor.relative = 0;
            uiwidget.rightAnchor.relative = 0;
            uiwidget.topAnchor.relative = 1;
            uiwidget.bottomAnchor.relative = 1;
        }
        else if (side == UIAnchor.Side.TopRight)
        {
            var uiroot = UIFrameCheck.GetUIRoot();
            Transform roottrans = uiroot.transform;
            uiwidget.SetAnchor(roottrans);
            uiwidget.leftAnchor.target = roottrans;
            uiwidget.leftAnchor.relative = 1;
            uiwidget.rightAnchor.relative = 1;
            uiwidget.topAnchor.relative = 1;
            uiwidget.bottomAnchor.relative = 1;
        }
        else if (side == UIAnchor.Side.BottomLeft)
        {
            var uiroot = UIFrameCheck.GetUIRoot();
            Transform roottrans = uiroot.transform;
            uiwidget.SetAnchor(roottrans);
            uiwidget.leftAnchor.target = roottrans;
            uiwidget.leftAnchor.relative = 0;
            uiwidget.rightAnchor.relative = 0;
            uiwidget.topAnchor.relative = 0;
            uiwidget.bottomAnchor.relative = 0;

        }
        else if (side == UIAnchor.Side.BottomRight)
        {
            var uiroot = UIFrameCheck.GetUIRoot();
            Transform roottrans = uiroot.transform;
            uiwidget.SetAnchor(roottrans);
            uiwidget.leftAnchor.target = roottrans;
            uiwidget.leftAnchor.relative = 1;
            uiwidget.rightAnchor.relative = 1;
            uiwidget.topAnchor.relative = 0;
            uiwidget.bottomAnchor.relative = 0;
        }

        // Only the first call for a side records a position, so later re-anchoring, such as from
        // _OnBottomRightFlowEnd, keeps the first value.
        if (!_dicPos.ContainsKey(side))
            _dicPos[side] = obj.transform.localPosition;

        // The widget is enabled only after its anchors are set, whether it was found or just
        // added.
        uiwidget.enabled = true;

    }


}
