/*
 * Window-level panel whose AddReference, run during each Show, finds an optional Cover/Background
 * child and gives it a large BoxCollider. It then looks up each of the named anchor children that
 * exist and pins the eight edge and corner ones to the UI root through _SetAnchorBase.
 */
using UnityEngine;


/// <summary>
/// 窗口级别的面板
/// </summary>
public class BaseWinPanel : BaseSubPanelComp, IHUDObject {

    /// <summary>
    /// 窗口界面的背景盖板
    /// </summary>
    private GameObject _cover = null;
    /// <summary>
    /// _cover and _bgSprite are assigned together, and only when the Cover/Background path exists.
    /// </summary>
    private GameObject _bgSprite = null;

    #region 锚点引用声明
    /// <summary>
    /// Each anchor field stays null when its child is missing, so subclasses have to check before
    /// using one.
    /// </summary>
    protected GameObject anchorTopLeftObj;
    protected GameObject anchorTopRightObj;
    protected GameObject anchorBottomRightObj;
    protected GameObject anchorBottomLeftObj;

    protected GameObject anchorTopObj;
    protected GameObject anchorBottomObj;
    protected GameObject anchorLeftObj;
    protected GameObject anchorRightObj;
    protected GameObject anchorCenterObj;
    #endregion


    public override void AddReference()
    {
        base.AddReference();

        // The test is on the full path, so a Cover child without a Background leaves both fields
        // null.
        if (transform.Find("Cover/Background") != null)
        {
            _cover = transform.Find("Cover").gameObject;
            _bgSprite = transform.Find("Cover/Background").gameObject;
        }

        // Must come after the lookup above, because _InitBoxSize reads _bgSprite.
        _InitBoxSize();
        
        
        // 添加各个处理对象的引用
        if (transform.Find("AnchorTopLeft") != null)
        {
            anchorTopLeftObj = transform.Find("AnchorTopLeft").gameObject;
            _SetAnchorBase(anchorTopLeftObj, UIAnchor.Side.TopLeft);
        }

        if (transform.Find("AnchorTopRight") != null)
        {
            anchorTopRightObj = transform.Find("AnchorTopRight").gameObject;
            _SetAnchorBase(anchorTopRightObj, UIAnchor.Side.TopRight);
        }

        if (transform.Find("AnchorBottomLeft") != null)
        {
            anchorBottomLeftObj = transform.Find("AnchorBottomLeft").gameObject;
            _SetAnchorBase(anchorBottomLeftObj, UIAnchor.Side.BottomLeft);
        }

        if (transform.Find("AnchorBottomRight") != null)
        {
            anchorBottomRightObj = transform.Find("AnchorBottomRight").gameObject;
            _SetAnchorBase(anchorBottomRightObj, UIAnchor.Side.BottomRight);
        }

        if (transform.Find("AnchorTop") != null)
        {
            anchorTopObj = transform.Find("AnchorTop").gameObject;
            _SetAnchorBase(anchorTopObj, UIAnchor.Side.Top);
        }

        if (transform.Find("AnchorBottom") != null)
        {
            anchorBottomObj = transform.Find("AnchorBottom").gameObject;
            _SetAnchorBase(anchorBottomObj, UIAnchor.Side.Bottom);
        }

        if (transform.Find("AnchorLeft") != null)
        {
            anchorLeftObj = transform.Find("AnchorLeft").gameObject;
            _SetAnchorBase(anchorLeftObj, UIAnchor.Side.Left);
        }

        if (transform.Find("AnchorRight") != null)
        {
            anchorRightObj = transform.Find("AnchorRight").gameObject;
            _SetAnchorBase(anchorRightObj, UIAnchor.Side.Right);
        }

        if (transform.Find("AnchorCenter") != null)
        {
            // AnchorCenter is only stored; no anchor is applied to it.
            anchorCenterObj = transform.Find("AnchorCenter").gameObject;
        }
    }

    private void _InitBoxSize()
    {
        if (_bgSprite != null)
        {
            BoxCollider bc = _bgSprite.GetComponent<BoxCollider>();
            if (bc == null)
            {
                // _bgSprite is already a GameObject, so .gameObject returns the same object.
                bc = _bgSprite.gameObject.AddComponent<BoxCollider>();
            }

            // The size is set on every AddReference, overwriting the size of a collider that
            // already existed.
            bc.size = new Vector3(2048, 1920, 0);
        }
    } 
}
