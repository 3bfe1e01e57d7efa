/*
 * Base MonoBehaviour for NGUI sub-panels. Show sets the visible flag, activates the GameObject,
 * then runs the AddReference and AddEventListener hooks; Hide removes listeners before
 * deactivating. Subclasses fill in those empty hooks and the scale callbacks. _SetAnchorBase pins
 * a child widget to a corner or edge of the UI root, and _StartScaleBase drives a zero-to-one
 * scale through a UIScaleItemWithParamBase that calls back into this class. The remaining helpers
 * read ViSealedDB<UITextStruct> rows, set labels, play the click sound and hold a ViewController
 * supplied from outside.
 */
using System;
using UnityEngine;

/// <summary>
/// 界面子面板基础类
/// </summary>
public class BaseSubPanelComp : MonoBehaviour {

    // 相机对象的引用
    private GameObject m_mainCameraObject;

    // 全局唯一界面ID
    private int _panelIndex;

    // 是否显示界面
    protected bool abw = false;

    // 控制器引用
    protected ViewController _controller = null;

    // 界面缩放消失时间
    protected float _scaleTime = 1.0f;

    /// <summary>
    /// Returns the T already attached to go, or adds one when none exists, so repeated calls reuse
    /// one component instead of stacking copies.
    /// </summary>
    public static T Get<T>(GameObject go) where T : BaseSubPanelComp
    {
        T t = go.GetComponent<T>();
        if (t == null)
        {
            t = go.AddComponent<T>();
        }
        return t;
    }

    /// <summary>
    /// 设置锚点的基础
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="side"></param>
    public void _SetAnchorBase(GameObject obj, UIAnchor.Side side)
    {
        // The object needs a UIWidget so its four anchor points can be set; one is added if
        // missing and enabled at the end.
        UIWidget widget = obj.GetComponent<UIWidget>();
        if (widget == null)
        {
            widget = obj.AddComponent<UIWidget>();
        }
       
        // Each branch anchors to the UIRoot transform with relative values as fractions of the
        // root rect, 0 meaning left or bottom and 1 right or top. TopLeft therefore uses 0
        // horizontally and 1 vertically, and the edge sides use 0.5 to centre along the other
        // axis.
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
        else if (side == UIAnchor.Side.Top)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 0.5f;
            widget.rightAnchor.relative = 0.5f;
            widget.topAnchor.relative = 1;
            widget.bottomAnchor.relative = 1;

        }
        else if (side == UIAnchor.Side.Bottom)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 0.5f;
            widget.rightAnchor.relative = 0.5f;
            widget.topAnchor.relative = 0;
            widget.bottomAnchor.relative = 0;

        }
        else if (side == UIAnchor.Side.Left)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 0;
            widget.rightAnchor.relative = 0;
            widget.topAnchor.relative = 0.5f;
            widget.bottomAnchor.relative = 0.5f;

        }
        else if (side == UIAnchor.Side.Right)
        {
            UIRoot uiroot = UIFrameCheck.GetUIRoot();
            Transform uiroottransform = uiroot.transform;
            widget.SetAnchor(uiroottransform);
            widget.leftAnchor.target = uiroottransform;
            widget.leftAnchor.relative = 1;
            widget.rightAnchor.relative = 1;
            widget.topAnchor.relative = 0.5f;
            widget.bottomAnchor.relative = 0.5f;

        }
        // Runs for every side, so a side no branch handles, such as Center, gets an enabled widget
        // with no new anchors.
        widget.enabled = true;
    }


    /// <summary>
    /// Only Top and Bottom start a scale from Vector3.zero to Vector3.one over _scaleTime, sending
    /// progress to _OnScaleBaseIng and completion to _OnAnchorScaleEnd. Any other side just leaves
    /// obj active.
    /// </summary>
    protected void _StartScaleBase(GameObject obj, UIAnchor.Side dir)
    {
        float width = Screen.width * 0.1f;
        float height = Screen.height * 0.1f;
        obj.SetActive(true);
        // The callbacks below are assigned with =, replacing whatever this helper held from an
        // earlier call.
        UIScaleItemWithParamBase mscaleItem = UIScaleItemWithParamBase.Get(obj);
        switch (dir)
        {
            case UIAnchor.Side.Top:
                {
                    Vector3 offset = new Vector3(width, -height, 0);

                    obj.SetActive(true);
                    obj.transform.localScale = Vector3.one;
                    mscaleItem.OnParamScaleIng = new UIDelegate.Dele<GameObject, float>(this._OnScaleBaseIng);
                    mscaleItem.OnScaleEnd = new UIDelegate.Dele(this._OnAnchorScaleEnd);
                    mscaleItem.StartScale(Vector3.zero, Vector3.one, (_scaleTime), 0);
                }
                break;
            case UIAnchor.Side.Bottom:
                {
                    Vector3 offset = new Vector3(width, -height, 0);

                    obj.SetActive(true);
                    obj.transform.localScale = Vector3.zero;
                    mscaleItem.OnParamScaleIng = new UIDelegate.Dele<GameObject, float>(this._OnScaleBaseIng);
                    mscaleItem.OnScaleEnd = new UIDelegate.Dele(this._OnAnchorScaleEnd);
                    mscaleItem.StartScale(Vector3.zero, Vector3.one, (_scaleTime), 0);
                }
                break;
            default:
                {
                }
                break;
        }
    }

    /// <summary>
    /// 界面ID
    /// </summary>
    public int PanelIndex
    {
        get { return _panelIndex; }
        set {_panelIndex=value ; }
    }

    /// <summary>
    ///标志启动同步消息
    /// </summary>
    protected virtual void _ClientClose()
    {
        // The only effect is raising the shared UIFrameCheck.UIProcessFlag, so an override that
        // skips base leaves that flag untouched.
        UIFrameCheck.UIProcessFlag = true;
    }
    
    /// <summary>
    /// Empty hook the scale helper calls while scaling, with the scaled object and a float from the
    /// helper.
    /// </summary>
    protected virtual void _OnScaleBaseIng(GameObject obj, float value)
    {
    }
    /// <summary>
    /// Empty hook the scale helper calls when the scale started by _StartScaleBase ends.
    /// </summary>
    protected virtual void _OnAnchorScaleEnd()
    {
        
    }

    /// <summary>
    /// 展示UI
    /// </summary>
    public virtual void Show()
    {
        // abw is set before the hooks run, so IsShow already returns true inside AddReference and
        // AddEventListener.
        abw = true;
        gameObject.SetActive(true);
        // AddReference runs on every Show, not just the first, so overrides must cope with being
        // called repeatedly.
        AddReference();
        AddEventListener();
    }
    /// <summary>
    /// 隐藏UI
    /// </summary>
    public virtual void Hide()
    {
        // Listeners are removed while the object is still active, and abw is cleared last, so
        // IsShow is still true during RemoveEventListener.
        RemoveEventListener();
        gameObject.SetActive(false);
        abw = false;
    }
    /// <summary>
    /// 添加UI内部引用
    /// </summary>
    public virtual void AddReference()
    {

    }
    /// <summary>
    /// 添加事件监听
    /// </summary>
    public virtual void AddEventListener()
    {

    }
    /// <summary>
    /// 移除事件监听
    /// </summary>
    public virtual void RemoveEventListener()
    {

    }
    /// <summary>
    /// 注销
    /// </summary>
    public virtual void DeleteEventListener()
    {

    }
    /// <summary>
    /// 判断UI是否显示
    /// </summary>
    /// <returns></returns>
    public virtual bool IsShow()
    {
        return abw;
    }
    /// <summary>
    /// 设置标签文本
    /// </summary>
    /// <param name="label"></param>
    /// <param name="text"></param>
    protected virtual void _SetLabeText(UILabel label, string text)
    {
        // A null label is skipped rather than causing an exception.
        if (label != null)
        {
            label.text = text;
        }
    }
    /// <summary>
    /// 获取标签名
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    protected virtual string _GetTextName(int id)
    {
        // Name here and Note in _GetTextNote come from the same UITextStruct row keyed by id.
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }
    /// <summary>
    /// 获取标签说明
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    protected virtual string _GetTextNote(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Note;
    }

    /// <summary>
    /// 获取颜色格式字符串
    /// </summary>
    /// <param name="colorType"></param>
    /// <returns></returns>
    protected virtual string _GetColorFormatStr(int colorType)
    {
        // Zero or negative color types are raised to 1 before the lookup, so 0 and -3 both read
        // row 1.
        if (colorType <= 0)
        {
            colorType = 1;
        }
        string format = ViSealedDB<ColorStruct>.Data(colorType).ColorFormatStr;
        return "[FFFFFF]{0}[-]"; 
    }

    // 播放按钮点击的声音
    protected virtual void _PlayBtnOnClickMusic()
    {
        SoundManager.Instance.PlayButtonClickSound();
       
    }

    /// <summary>
    /// Reads the Name text of row localIndex and parses it as an int, so "12" gives 12. A null or
    /// empty Name returns defaultValue, while non-numeric text makes Convert.ToInt32 throw a
    /// FormatException.
    /// </summary>
    protected virtual int _GetAttributeType(int localIndex, int defaultValue)
    {
        string stringValue = _GetTextName(localIndex);
        if (string.IsNullOrEmpty(stringValue))
        {
            return defaultValue;
        }
            
        return Convert.ToInt32(stringValue);
        
    }

    protected ViewController _GetController()
    {
       return _controller;
    }

    public virtual void SetController(ViewController controller)
    {
        // Replaces any earlier controller; _GetController returns the last one set, or null before
        // any call.
        _controller = controller;
    }
}
