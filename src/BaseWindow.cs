/*
 * Window whose four corner children fly in from just outside their corners the first time it is
 * shown. On that first Show, _SetAnchors pins each corner child to the UI root and records its
 * local position in _dicPos. _StartFlows then moves each child with a UIFlowItemBase from an
 * offset start to a corner point computed from the root size. When the bottom-right flow ends,
 * _SetAnchors runs again and _isFlowIng is cleared; the bottom-left end also reruns _SetAnchors.
 * AddReference requires all four corner children to exist.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 会飞的窗口锚点类脚本
/// </summary>
public class BaseWindow : BaseSubPanelComp
{
    protected GameObject _AnchorTopRightObj;

    protected GameObject _AnchorBottomRightObj;

    protected GameObject _AnchorBottomLeftObj;

    protected GameObject _AnchorTopLeftObj;

    /// <summary>
    /// Passed as the delay argument to every StartFlow call, together with the duration
    /// _floatingTime.
    /// </summary>
    public float DelayTime = 0f;

    protected bool _isFlowIng;

    /// <summary>
    /// Set after the first Show, so anchoring and flows run once per component instance; later
    /// Shows only run the base logic.
    /// </summary>
    protected bool _firstInited;

    private Vector3 _uiRootPosition = new Vector3(0, 0, 0);

    private float _floatingTime = 0.5f;

    private float _flowDistace = 150;

    /// <summary>
    /// Local position of each corner child, stored once per side by _SetAnchor; later calls never
    /// overwrite an entry.
    /// </summary>
    private Dictionary<UIAnchor.Side, Vector3> _dicPos = new Dictionary<UIAnchor.Side, Vector3>();

    public override void Show()
    {
        base.Show();
        // base.Show has already called AddReference, so the corner fields are filled before
        // _SetAnchors uses them.
        if (!_firstInited)
        {
            _SetAnchors();
            _StartFlows();
            _firstInited = true;
        }
        
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // 添加各个处理对象的引用
         _AnchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
         // transform.Find returns null for a missing child, so .gameObject throws a
         // NullReferenceException if any of the four corner children is absent.
         _AnchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
         _AnchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
         _AnchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    protected virtual void _OnTopRightFlowStart()
    {
    }

    protected virtual void _OnTopRightFlowEnd()
    {
        
    }

    /// <summary>
    /// Re-anchors the corners once the bottom-right child arrives. _dicPos keeps its first values
    /// because each side is already recorded.
    /// </summary>
    protected virtual void _OnBottomRightFlowEnd()
    {
        _SetAnchors();
        _isFlowIng = false;
    }

    /// <summary>
    /// 设置锚点
    /// </summary>
    private void _SetAnchors()
    {
        _SetAnchor(_AnchorTopRightObj, UIAnchor.Side.TopRight);
        _SetAnchor(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _SetAnchor(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _SetAnchor(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
    }

    /// <summary>
    /// 开始飞入动画
    /// </summary>
    private void _StartFlows()
    {
        // Starts no flows while _isFlowIng is true.
        if (_isFlowIng)
        {
            return;
        }

        _StartFlow(_AnchorBottomRightObj, UIAnchor.Side.BottomRight);
        _StartFlow(_AnchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        _StartFlow(_AnchorTopLeftObj, UIAnchor.Side.TopLeft);
        _StartFlow(_AnchorTopRightObj, UIAnchor.Side.TopRight);
    }

    private void _TestFlowIng(float value)
    {
    }

    private Vector3 _GetPos2(UIAnchor.Side dir)
    {
        if (_dicPos.ContainsKey(dir))
        {
            return _dicPos[dir];
        }
        else
        {
            return Vector3.zero;
        }
    }

    private void _StartFlow(GameObject obj, UIAnchor.Side dir)
    {
        // Start offsets are 10% of the screen size in pixels; 1920x1080 gives 192 by 108. Right
        // corners add the width and left corners subtract it; top corners add the height and
        // bottom corners subtract it.
        float width = Screen.width*0.1f;
        float height = Screen.height*0.1f;
        obj.SetActive(true);
        // Callbacks are assigned with =, so each branch replaces only the callbacks it sets and
        // leaves the others as they were.
        UIFlowItemBase mflowItem = obj.GetComponent<UIFlowItemBase>();
        if (mflowItem == null)
        {
            mflowItem = obj.AddComponent<UIFlowItemBase>();
        }

        switch (dir)
        {
            case UIAnchor.Side.BottomRight: //右下角
            {
                Vector3 offset = new Vector3(width, -height, 0);
                // The target is _GetPos(dir), a corner of a root-sized rect, not the value stored
                // in _dicPos. The second StartFlow argument is target minus start, which is
                // -offset.
                Vector3 from = _GetPos(dir) + offset;

                Vector3 form_world = obj.transform.parent.TransformPoint(from) + _uiRootPosition;

                Vector3 position_world = obj.transform.position + _uiRootPosition;

                // The child is moved to the start point immediately, before StartFlow is called.
                obj.transform.localPosition = (from);
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                mflowItem.OnFlowEnd = new UIDelegate.Dele(this._OnBottomRightFlowEnd);
                mflowItem.StartFlow(from, _GetPos(dir) - from, (_floatingTime), DelayTime, iTween.EaseType.linear, false);
                break;
            }

            case UIAnchor.Side.TopLeft: //左上角
            {
                Vector3 offset = new Vector3(-width, height, 0);
                Vector3 from = _GetPos(dir) + offset;

                Vector3 form_world = obj.transform.parent.TransformPoint(from) + _uiRootPosition;

                Vector3 position_world = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = (from);
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                mflowItem.OnFlowIng = new UIDelegate.Dele<float>(this._TestFlowIng);
                mflowItem.StartFlow(from, _GetPos(dir) - from, (_floatingTime), DelayTime, iTween.EaseType.linear, false);
                break;
            }


            case UIAnchor.Side.TopRight: //右上角
            {
                Vector3 offset = new Vector3(width, height, 0);
                Vector3 from = _GetPos(dir) + offset;

                Vector3 form_world = obj.transform.parent.TransformPoint(from) + _uiRootPosition;

                Vector3 position_world = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = (from);
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                mflowItem.OnFlowEnd = new UIDelegate.Dele(this._OnTopRightFlowEnd);
                mflowItem.OnFlowStart = new UIDelegate.Dele(this._OnTopRightFlowStart);
                mflowItem.StartFlow(from, _GetPos(dir) - from, (_floatingTime), DelayTime, iTween.EaseType.linear, false);
                break;
            }

            case UIAnchor.Side.BottomLeft: //左下角
            {
                Vector3 offset = new Vector3(-width, -height, 0);
                Vector3 from = _GetPos(dir) + offset;

                Vector3 form_world = obj.transform.parent.TransformPoint(from) + _uiRootPosition;

                Vector3 position_world = obj.transform.position + _uiRootPosition;

                obj.transform.localPosition = (from);
                obj.SetActive(true);
                obj.transform.localScale = Vector3.one;
                // The bottom-left end re-anchors but leaves _isFlowIng unchanged.
                mflowItem.OnFlowEnd = new UIDelegate.Dele(this._SetAnchors);
                mflowItem.StartFlow(from, _GetPos(dir) - from, (_floatingTime), DelayTime, iTween.EaseType.linear, false);
                break;
            }
            default:
            {
                break;
            }
        }
    }

    private float _GetHeight()
    {
        // Uses the first UIRoot's manualHeight when any root is registered; otherwise it falls
        // back to the standard height constant.
        if (UIRoot.list != null && UIRoot.list.Count > 0)
        {
            return UIRoot.list[0].manualHeight;
        }
        return cWndManager.UIStandAspectBasicManulaHeight; // 默认的标准高度
    }

    private float _GetWidth()
    {
        // Width is the height scaled by the screen resolution's aspect ratio; manualHeight 720 on
        // 1920x1080 gives 720 * 1.777… = 1280.
        float camratio = Screen.currentResolution.width / (float)Screen.currentResolution.height;
        return (_GetHeight() * camratio);
    }

    private Vector3 _GetPos(UIAnchor.Side side)
    {
        // Returns the corners of a rect centred on the origin, offset by half the width and half
        // the height; with 1280x720, BottomRight is (640, -360, 0).
        switch (side)
        {
            case UIAnchor.Side.BottomRight: //右下角
            {
                return new Vector3(_GetWidth()/2f, -_GetHeight()/2f, 0);
            }

            case UIAnchor.Side.TopLeft: //左上角
            {
                return new Vector3(-_GetWidth()/2f, _GetHeight()/2f, 0);
            }


            case UIAnchor.Side.TopRight: //右上角
            {
                return new Vector3(_GetWidth()/2f, _GetHeight()/2f, 0);
            }

            case UIAnchor.Side.BottomLeft: //左下角
            {
                return new Vector3(-_GetWidth()/2f, -_GetHeight()/2f, 0);
            }
            default:
            {
                // Any side other than the four corners maps to the origin.
                return new Vector3(0f, 0f, 0f);
            }
        }
    }

    private void _OnFlowEnd()
    {
        UIAnchor manchor = _AnchorBottomRightObj.GetComponent<UIAnchor>();
        if (manchor == null)
        {
            manchor = _AnchorBottomRightObj.AddComponent<UIAnchor>();
        }

        manchor.enabled = true;
    }

    private void _SetAnchor(GameObject obj, UIAnchor.Side side)
    {
        // Applies the same corner anchoring as _SetAnchorBase for the four corners, and also
        // records the child's local position the first time each side is seen.
        UIWidget widget = obj.GetComponent<UIWidget>();
        if (widget == null)
        {
            widget = obj.AddComponent<UIWidget>();
        }
        if (side == UIAnchor.Side.TopLeft)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 0;
            widget.rightAnchor.relative = 0;
            widget.topAnchor.relative = 1;
            widget.bottomAnchor.relative = 1;
        }

        else if (side == UIAnchor.Side.TopRight)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 1;
            widget.rightAnchor.relative = 1;
            widget.topAnchor.relative = 1;
            widget.bottomAnchor.relative = 1;
        }
        else if (side == UIAnchor.Side.BottomLeft)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 0;
            widget.rightAnchor.relative = 0;
            widget.topAnchor.relative = 0;
            widget.bottomAnchor.relative = 0;
        }
        else if (side == UIAnchor.Side.BottomRight)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 1;
            widget.rightAnchor.relative = 1;
            widget.topAnchor.relative = 0;
            widget.bottomAnchor.relative = 0;
        }

        // Only the first call for a side stores a position, so the value captured on the first
        // Show is kept through the re-anchoring after the flows.
        if (!_dicPos.ContainsKey(side))
        {
            _dicPos[side] = obj.transform.localPosition;
        }

        widget.enabled = true;
    }
}
