/*
 * Implements a recycled scrolling list on an NGUI panel: a fixed pool of (mShowLines + 2) ×
 * PerCount item GameObjects held by a UIGridContainer is reused for a data list of any length.
 * Begin copies the data, derives the scroll limits and calls Reset, which runs Init at once if a
 * UI camera exists; otherwise LateUpdate retries Init every frame. Every movement of target ends
 * in ExChangeGCGameObjectAndUpdateData, whether it comes from a drag, momentum, the scroll bar, an
 * iTween or a forced scroll. That method turns the target offset into the first visible data
 * index, rotates pooled objects between the ends of gc.controlList, shifts gc.PosDelta and calls
 * onRefresh only for items that newly come into view. On release, Momentum mode lets NGUI spring
 * the target back into bounds, while every other mode snaps to a whole row through iTween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider))]
public class UIDragPanelOptimise : IgnoreTimeScale
{
    #region enum
    /// <summary>
    /// Axis along which target scrolls; the Dir setter gives gc the opposite arrangement.
    /// </summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// Only Momentum moves target by momentum after release and uses ConstrainTargetToBounds; any
    /// other value, None included, takes the PlayConstrainGCEffect snap on release.
    /// </summary>
    public enum DragEffectType
    {
        None,
        Momentum,
        ConstrainGC
    }
    #endregion

    #region public
    /// <summary>
    /// Raised from UpdateCurPosIndex with the row index under the top edge, plus the pooled object
    /// and data for that row's first item, or nulls when that item is not in the pool.
    /// </summary>
    public delegate void OnPosIndexChange(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement);
    /// <summary>
    /// Called with the data index, the pooled GameObject now showing it and the element, so the
    /// handler must fully redraw the object each time it is reused.
    /// </summary>
    public delegate void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement);

    //拖拽刷新事件
    public OnRefresh onRefresh;
    public OnPosIndexChange onPosIndexChange;
    /// <summary>
    /// True only while Init calls UpdateCurPosIndex, so an onPosIndexChange handler can tell the
    /// initial call apart from user scrolling.
    /// </summary>
    private bool mIsInitSetPosIndexChange;//是不是第一次调用回调方法(接口)
    /// <summary>
    /// Gets the snapped release position and an empty Hashtable; when it returns non-null, that
    /// table is passed straight to iTween.MoveTo, so the handler must fill it with iTween
    /// arguments.
    /// </summary>
    public delegate iTween OnReleaseRefresh(UIDragPanelOptimise dragPanel, GameObject srcGO,Vector3 targetPos,Hashtable table);
    public OnReleaseRefresh onReleaseRefresh;
    /// <summary>
    /// Fired from LateUpdate whenever target's scroll-axis local coordinate differs from the last
    /// value seen.
    /// </summary>
    public delegate void OnPosChangeChange(UIDragPanelOptimise dragPanel);
    public OnPosChangeChange onPosChangeChange;
    
    public Transform target;                        //目标
    public UIScrollBar scrollBar;                   //滚动条(显示)
    public bool isScrollBarDragEnable;              //滚动条是否可以因为拖拽而变化
    /// <summary>
    /// When the content does not exceed the view (mCanMoveMaxLength &lt;= 0), Begin turns dragging
    /// off and hides the scroll bar.
    /// </summary>
    public bool isDisableIfNotFull = true;
    /// <summary>
    /// Multiplied by 0.01 before drag offsets are added to mMomentum.
    /// </summary>
    public float momentumAmount = 35f;              //拖拽力
    /// <summary>
    /// Its y (Vertical) or x (Horizontal) part is added to mCanMoveMinLength; the other components
    /// are ignored.
    /// </summary>
    public Vector3 edgeDeltaPos0 = Vector3.zero;     //下边界偏移
    /// <summary>
    /// Its y (Vertical) or x (Horizontal) part is added to mCanMoveMaxLength.
    /// </summary>
    public Vector3 edgeDeltaPos1 = Vector3.zero;     //上边界偏移
    [SerializeField]
    [HideInInspector]
    public DragEffectType mDragEffect = DragEffectType.Momentum;
    public Arrangement mDir = Arrangement.Vertical;
    /// <summary>
    /// The pool holds two more rows than this, and the scroll range is the data rows minus this
    /// count.
    /// </summary>
    public int mShowLines = 1;         //水平或垂直方向显示的行数(列数)
    /// <summary>
    /// Private copy filled by Begin, so later changes to the caller's list are not seen.
    /// </summary>
    private List<object> mDataList = new List<object>();
    /// <summary>
    /// 当前数据只显示的数量
    /// </summary>
    public int curDataCountOnlyShow;
    #endregion

    #region private
    //拖拽面
    private Plane mPlane;
    //上一帧鼠标位置
    private Vector3 mLastPos;
    //上一帧目标物体的位置
    private Vector3 mLastTargetPos;
    //拖拽面板
    private UIPanel mPanel;
    //碰撞盒
    private BoxCollider mBoxCollider;
    //鼠标是否按下
    private bool mPressed;
    //是否开始拖动
    private bool mStarted;
    //动量(缓冲)
    private Vector3 mMomentum = Vector3.zero;
    //拖拽面向量
    private Vector3 scale;
    //滚动量
    private float mScroll;
    //滚动曲线所放意义上的标准值
    private float mScrollValue = 0;       
    //强制滚动
    private bool mIsForceScrollValue = false;
    //碰撞盒大小
    private Bounds mBounds;
    /// <summary>
    /// A release counts only for the touch that started the press.
    /// </summary>
    private int mTouchID;
    //是否强制初始化Init
    private bool isForceInitRefresh;
    /// <summary>
    /// Row spacing along the scroll axis, cached by Begin from GetGCMargin; it is the divisor for
    /// every offset-to-row conversion.
    /// </summary>
    private int mMargin;
    private bool mIsInit = false;
    /// <summary>
    /// Backing field of mCurDataIndex, which is the data index shown by controlList[0].
    /// </summary>
    private int _testValue;
    /// <summary>
    /// 当前显示的数据索引
    /// </summary>
    private int mCurDataIndex
    {
        get { return _testValue; }
        set { _testValue = value; }
    }
    /// <summary>
    /// 拖拽开始时的坐标索引
    /// </summary>
    private int mPressPosIndex;
    /// <summary>
    /// 上一次刷新数据的索引
    /// </summary>
    private int mLastDataIndex;
    /// <summary>
    /// Stays false until the first OnDrag gets past its early returns; while false, ExChange may
    /// apply its gc.Positive &lt; 0 jump.
    /// </summary>
    private bool isfirsted = false;
    /// <summary>
    /// 显示数据列表最边缘的数据索引
    /// </summary>
    private int mEdgeDataIndex;
    /// <summary>
    /// 最大可移动距离
    /// </summary>
    private float mCanMoveMaxLength; 
    /// <summary>
    /// 最小可移动距离
    /// </summary>
    private float mCanMoveMinLength; 
    /// <summary>
    /// Forces gc.ReBuild(0, true) on the next full refresh; Reset always sets it to true.
    /// </summary>
    private bool mDataListChange;

    /// <summary>
    /// Tween started by MoveTarget or by the release callback; while it runs, LateUpdate refreshes
    /// the pool every frame and MoveTarget ignores new moves.
    /// </summary>
    private iTween itween;
    #endregion
    [SerializeField]
    [HideInInspector]
    UIGridContainer gc = null;

    /// <summary>
    /// Target local position at scroll value 0; every scroll offset, limit and index is measured
    /// from it.
    /// </summary>
    public Vector3 InitTopTargetLocalPos
    {
        get
        {
            return mInitTopTargetLocalPos;
        }
        set
        {
            mInitTopTargetLocalPos = value;
        }
    }

    public UIGridContainer Gc
    {
        get
        {
            return gc;
        }
        set
        {
            gc = value;
        }
    }

    public DragEffectType DragEffect
    {
        get
        {
            return mDragEffect;
        }
        set
        {
            mDragEffect = value;
        }
    }

    /// <summary>
    /// On a change, gc is laid out across the scroll axis: vertical scrolling sets gc Horizontal
    /// and VerMargin 100 if it was 0, horizontal sets gc Vertical and HorMargin 1 if it was 0.
    /// </summary>
    public Arrangement Dir
    {
        get
        {
            return mDir;
        }
        set
        {
            if (mDir != value)
            {
                mDir = value;
                if (gc != null)
                {
                    if (mDir  == Arrangement.Vertical)
                    {
                        gc.Dir = UIGridContainer.Arrangement.Horizontal;
                        if (gc.VerMargin == 0)
                            gc.VerMargin = 100;
                    }
                    else
                    {
                        gc.Dir = UIGridContainer.Arrangement.Vertical;
                        if (gc.HorMargin == 0)
                            gc.HorMargin = 1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Values below 1 become 1; Begin writes the field directly and bypasses this clamp.
    /// </summary>
    public int ShowLines {
        get {
            return mShowLines;
        }
        set {
            if (mShowLines != value)
                mShowLines = Mathf.Clamp(value,1,int.MaxValue);
        }
    }

    /// <summary>
    /// Normalized scroll position, rewritten from the target offset by ExChange while dragging is
    /// allowed; it can go below 0 or above 1 during overshoot.
    /// </summary>
    public float ScrollValue
    {
        get { return mScrollValue; }
        set { mScrollValue = value; }
    }

    public List<object> DataList { get { return mDataList; } set { mDataList = value; } }

    public bool IsInitSetPosIndexChange { get { return mIsInitSetPosIndexChange; } set { mIsInitSetPosIndexChange = value; } }

    /// <summary>
    /// Builds a gc/Template hierarchy when target has no UIGridContainer, then in play mode
    /// computes mInitTopTargetLocalPos so the content's leading edge lines up with the panel's clip
    /// edge.
    /// </summary>
    void Awake()
    {
        if (target != null)
            gc = target.GetComponent<UIGridContainer>();

        //人为的在场景中添加拖拽面板，会涉及到一系列组件，必须重新构建
        if (gc == null)
        {
            // The generated grid has one item per row and a 100-unit row spacing, on the UI layer.
            GameObject gcGO = new GameObject("gc");
            gcGO.transform.parent = transform;
            gcGO.transform.localPosition = Vector3.zero;
            gcGO.transform.localRotation = Quaternion.identity;
            gcGO.transform.localScale = Vector3.one;
            gc = Util_Component.AddComponent<UIGridContainer>(gcGO);
            target = gcGO.transform;

            GameObject Template = new GameObject("Template");
            Template.transform.parent = gcGO.transform;
            Template.transform.localPosition = Vector3.zero;
            Template.transform.localRotation = Quaternion.identity;
            Template.transform.localScale = Vector3.one;
            gc.Template = Template;

            gc.PerCount = 1;
            gc.VerMargin = 100;

            NGUITools.SetLayer(gc.gameObject, LayerMask.NameToLayer("UI"));
        }

        
        // Zeroing the scroll-axis coordinate first makes the bounds below independent of any
        // offset saved in the scene.
        if (Application.isPlaying)
        {
            //运行时，将需要复位
            if (mDir == Arrangement.Vertical)
            {
                target.localPosition = new Vector3(target.localPosition.x, 0, target.localPosition.z);
            }
            else
            {
                target.localPosition = new Vector3(0, target.localPosition.y, target.localPosition.z);
            }
        }

        mInitTopTargetLocalPos = target.localPosition;
        transform.localScale = Vector3.one;
        mBoxCollider = transform.GetComponent<BoxCollider>();

        if (mPanel == null)
            FindPanel();

        mPanel.clipping = UIDrawCall.Clipping.SoftClip;
        mPanel.clipSoftness = new Vector2(1, 1);
        if (Application.isPlaying)
        {
            // The template is activated at the origin only for the bounds measurement and is
            // deactivated again before target is placed.
            gc.MaxCount = 0;
            gc.Template.SetActive(true); 
            gc.Template.transform.localPosition = Vector3.zero;
            if (mPanel == null)
                FindPanel();
            mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform,target);
            
            // Example: clip center y 0 and height 400, template bounds center y -50 and extent 50
            // give y = 0 + 50 + 200 - 50 = 200, putting the template top at the clip top of 200.
            if (mDir == Arrangement.Vertical)
            {
                scale = new Vector3(0, 1, 0);
                mInitTopTargetLocalPos.y = 0;
                mInitTopTargetLocalPos.y += mPanel.baseClipRegion.y - mBounds.center.y;
                mInitTopTargetLocalPos.y += mPanel.baseClipRegion.w / 2 - mBounds.extents.y;
            }
            else
            {
                // Example: clip center x 0 and width 600, bounds center x 50 and extent 50 give x
                // = -50 - (300 - 50) = -300, putting the template's left edge at the clip's left
                // edge of -300.
                scale = new Vector3(1, 0, 0);
                mInitTopTargetLocalPos.x = 0;
                mInitTopTargetLocalPos.x += mPanel.clipRange.x - mBounds.center.x;
                mInitTopTargetLocalPos.x -= mPanel.clipRange.z / 2 - mBounds.extents.x;
            }
            gc.Template.SetActive(false);
            target.localPosition = mInitTopTargetLocalPos;
        }
    }

    /// <summary>
    /// Maps scroll bar value to offset: vertical moves target up and horizontal moves it left, e.g.
    /// 0.5 with a 900-unit range gives a 450-unit shift; it is ignored until Init has run.
    /// </summary>
    private void OnDragScrollBar(UIScrollBar sb)
    {
        if (!mIsInit)
            return;
        if (mDir == Arrangement.Vertical)
        {
            target.localPosition = mInitTopTargetLocalPos + new Vector3(0, sb.scrollValue * mCanMoveMaxLength, 0);
        }
        else
        {
            target.localPosition = mInitTopTargetLocalPos + new Vector3(-sb.scrollValue * mCanMoveMaxLength, 0, 0);
        }
        mScrollValue = sb.scrollValue;

        ExChangeGCGameObjectAndUpdateData(false);
    }

    #region 初始化
    /// <summary>
    /// Begin compares a new ID with this one; a different ID forces a full refresh.
    /// </summary>
    public string ID{ get{ return mID; } set{ mID = value; } }
    private string mID = string.Empty;
    /// <summary>
    /// Forwards with id converted to a string.
    /// </summary>
    public void Begin<T>(List<T> dataList, OnRefresh onRefreshCallBack,int showLiines, int id, float scrollValue = 0, UIGridContainer gcTarget = null, OnPosIndexChange onPosIndexChangeCallBack = null, OnPosChangeChange posChangeChange = null ,bool mIsResetPosInEffectGC = true)
    {
        Begin(dataList, onRefreshCallBack, showLiines, id.ToString(), scrollValue, gcTarget, onPosIndexChangeCallBack, posChangeChange, mIsResetPosInEffectGC);
    }

    /// <summary>
    /// Copies the data, sizes the pool, and computes the last valid first-index and the scroll
    /// range before calling Reset.
    /// </summary>
    public void Begin<T>(List<T> dataList,OnRefresh onRefreshCallBack,int showLiines = -1,string id = "", float scrollValue = 0,UIGridContainer gcTarget = null,OnPosIndexChange onPosIndexChangeCallBack = null, OnPosChangeChange posChangeChange = null , bool isResetPosInEffectGC = true)
    {
        if (gcTarget != null)
        {
            gc = gcTarget;
            target = gcTarget.transform;
        }

        curDataCountOnlyShow = dataList.Count; 
        mMargin = GetGCMargin();

        // A changed id marks the list for a full refresh even if the item count is unchanged.
        if(mID != id)
        {
            isForceInitRefresh = true;
        }

        mID = id;
        mShowLines = showLiines >= 0 ? showLiines : mShowLines;  // -1 (omitted): keep the lines set on the prefab
        mIsInit = false;
        isCanDrag = true;
        mIsResetPosInEffectGC = isResetPosInEffectGC;

        if (scrollBar != null)
            scrollBar.gameObject.SetActive(true);
        onRefresh = onRefreshCallBack;
        onPosIndexChange = onPosIndexChangeCallBack;
        onPosChangeChange = posChangeChange;

        //数据不一样，视为改变
        if (mDataList.Count == dataList.Count)
        {
            mDataListChange = false;
        }
        else
        {
            mDataListChange = true;
        }
        mDataList.Clear();
        mScrollValue = Mathf.Clamp01(scrollValue);

        for (int i = 0; i < dataList.Count; i++)
        {
            T temp = dataList[i];
            mDataList.Add(temp);
        }
        if (mPanel == null)
            FindPanel();

        // Two rows beyond the visible ones, so rows on both ends can be partly shown during a
        // scroll.
        int maxCount = (mShowLines + 2) * gc.PerCount;

        gc.MaxCount = maxCount;
        gc.RowCount = dataList.Count;
        // Rounds the item count up to whole rows and subtracts the pool size. Example: 10 items,
        // PerCount 3, 2 rows shown gives maxCount 12 and (10 + 2) - 12 = 0. It is negative when
        // the data is smaller than the pool, and ExChange then clamps the index to 0.
        mEdgeDataIndex = mDataList.Count % gc.PerCount == 0 ? mDataList.Count - maxCount : (mDataList.Count + (gc.PerCount - (mDataList.Count % gc.PerCount))) - maxCount;

        mCanMoveMinLength = 0f;

        mCanMoveMinLength += mDir == Arrangement.Vertical ? edgeDeltaPos0.y : edgeDeltaPos0.x ;
        // Scrollable rows times margin, e.g. 10 items, PerCount 3, 2 rows shown, margin 100:
        // ceil(3.33 - 2) = 2 rows, so 200 units.
        mCanMoveMaxLength = mDataList.Count % gc.PerCount == 0 ? (mDataList.Count / gc.PerCount - mShowLines) * mMargin : Mathf.CeilToInt(mDataList.Count * 1f / gc.PerCount - mShowLines) * mMargin;
        mCanMoveMaxLength += mDir == Arrangement.Vertical ? edgeDeltaPos1.y : edgeDeltaPos1.x;

        if (isDisableIfNotFull)
        {
            if (mCanMoveMaxLength <= 0)
            {
                isCanDrag = false;
                if (scrollBar != null)
                    scrollBar.gameObject.SetActive(false);
            }
        }

        Reset();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        if (!mIsInit && UICamera.currentCamera != null)
        {
            if (mPanel == null)
                FindPanel();
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null)
                sp.enabled = false;
            Transform trans = UICamera.currentCamera.transform;
            mPlane = new Plane((mPanel != null ? mPanel.cachedTransform.rotation : trans.rotation) * Vector3.back, UICamera.lastHit.point);
            
            if (mDataListChange || isForceInitRefresh)
            {
                // Setting -1 guarantees that UpdateCurPosIndex below sees a change and fires
                // onPosIndexChange.
                mLastPosIndex = -1;
                mCurPosIndex = -1;
                // Forces a mismatch with the stored position so LateUpdate fires onPosChangeChange
                // after the refresh.
                mLastTargetPos += Vector3.one;
                if (scrollBar != null && isCanDrag)
                {
                    // Share of items that fit in the view, with a floor of 0.125; e.g. 2 rows × 3
                    // of 30 items gives 0.2.
                    float size = mShowLines * gc.PerCount * 1f / mDataList.Count;
                    scrollBar.barSize = Mathf.Max(0.125f,size);


                }

                isForceInitRefresh = false;
                mCurDataIndex =0;
                // Fills the pool from data index 0 first; target is then placed from mScrollValue,
                // and the second call turns that position into the real first index.
                ExChangeGCGameObjectAndUpdateData(true,false);

                mScrollValue = Mathf.Clamp(mScrollValue,0,1);

                if (isCanDrag)
                {
                    if (mDir == Arrangement.Vertical)
                    {
                        target.localPosition = mInitTopTargetLocalPos + new Vector3(0, mScrollValue * mCanMoveMaxLength, 0);
                    }
                    else
                    {
                        target.localPosition = mInitTopTargetLocalPos + new Vector3(-mScrollValue * mCanMoveMaxLength, 0, 0);
                    }
                }
                else
                {
                    target.localPosition = mInitTopTargetLocalPos;
                }
                if (mDragEffect == DragEffectType.ConstrainGC)
                {
                    if (mIsResetPosInEffectGC)
                    {
                        // Snaps to whole rows: scroll 0.37 of a 900-unit range is 333, which
                        // rounds to 3 rows, so 300, then it is clamped to the move limits.
                        float posDeltaLength = mDir == Arrangement.Vertical ? target.localPosition.y - mInitTopTargetLocalPos.y : -(target.localPosition.x - mInitTopTargetLocalPos.x);
                        //对坐标进行取整
                        posDeltaLength = Mathf.RoundToInt(posDeltaLength / mMargin) * mMargin;
                        if (posDeltaLength > mCanMoveMaxLength)
                            posDeltaLength = mCanMoveMaxLength;
                        if (posDeltaLength < mCanMoveMinLength)
                            posDeltaLength = mCanMoveMinLength;
                        Vector3 newPos = mInitTopTargetLocalPos;
                        if (mDir == Arrangement.Vertical)
                        {

                            newPos.y += posDeltaLength;
                        }
                        else
                        {
                            newPos.x += -posDeltaLength;
                        }
                        target.localPosition = newPos;
                    }
                }
                ExChangeGCGameObjectAndUpdateData(false,false);
            }
            else {
                // Re-runs onRefresh over the current pool without moving target.
                ExChangeGCGameObjectAndUpdateData(true, false);
            }
            mIsInitSetPosIndexChange = true;
            UpdateCurPosIndex();
            mIsInitSetPosIndexChange = false;

            mIsInit = true;
            mScroll = 0f;
        }
    }

    /// <summary>
    /// 重新初始化各项参数（需要Awake()之后，Start()之前调用）。
    /// </summary>
    public void Reset()
    {
        mIsInit = false;
        mDataListChange = true;
        isForceInitRefresh = true; 
        Init();
    }
    #endregion


    #region 杂乱的辅助函数


    //如果是垂直滚动，使用VerMargin，始终认为垂直方向上的Margin为100
    public int GetGCMargin()
    {
        return mDir == Arrangement.Vertical  ? gc.VerMargin : gc.HorMargin;
    }

    /// <summary>
    /// Leaves mPanel null when target is null.
    /// </summary>
    private void FindPanel()
    {
        mPanel = target != null ? UIPanel.Find(target.transform, false) : null;
    }
    #endregion

    #region NGUI官方源码
    /// <summary>
    /// A press clears momentum, measures the bounds and rebuilds the drag plane; in ConstrainGC
    /// mode it also destroys any tween on target so the drag is not fought. A release from the same
    /// touch either springs back or snaps.
    /// </summary>
    public void OnPress(bool pressed)
    {
        if (enabled &&
            NGUITools.GetActive(gameObject) && target != null)
        {
            if (pressed)
            {
                if (!mPressed)
                {
                    mTouchID = UICamera.currentTouchID;
                    mMomentum = Vector3.zero;
                    mPressed = true;
                    mStarted = false;
                    mScroll = 0;

                    if (mPanel == null) FindPanel();
                    mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

                    SpringPosition sp = target.GetComponent<SpringPosition>();
                    if (sp != null) sp.enabled = false;

                    Transform trans = UICamera.currentCamera.transform;
                    mPlane = new Plane((mPanel != null ? mPanel.cachedTransform.rotation : trans.rotation) * Vector3.back, UICamera.lastHit.point);

                    //检测是否有滚动强制进行的动画。
                    if (mDragEffect == DragEffectType.ConstrainGC)
                    {
                        iTween itween = target.GetComponent<iTween>();
                        if (itween != null)
                        {
                            GameObject.DestroyImmediate(itween);
                        }
                        itween = null;
                    }

                    //记录下滚动起始位置
                    mPressPosIndex = mCurPosIndex;
                }
            }
            else if (mPressed && mTouchID == UICamera.currentTouchID)
            {
                mPressed = false;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);
                //如果是正常的Momentum
                if (mDragEffect == DragEffectType.Momentum)
                {
                    // With immediate false, NGUI springs target back when the content lies outside
                    // the clip area.
                    mPanel.ConstrainTargetToBounds(target, ref mBounds, false);
                    return;
                }

                PlayConstrainGCEffect();
                return;
            }
        }
    }

    /// <summary>
    /// 拖拽面有关拖拽的全部事件都交给Momentum框架的UIDragPanel来实现，虽然有点low，不过NGUI提供的东西真难用。
    /// </summary>
    /// <param name="delta"></param>
    public void OnDrag(Vector2 delta)
    {
        if (!mIsInit)
            return;
        if (!isCanDrag)
            return;
        if (mDataList.Count == 0)
            return;
        if (mPressed && enabled && NGUITools.GetActive(gameObject) && target != null)
        {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
            float dist = 0f;
            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;
                

                // mLastPos still holds the previous gesture's point, so the first move of a drag
                // only records the position.
                if (!mStarted)
                {
                    mStarted = true;
                    offset = Vector3.zero;
                }

                // Converts to target's local space, zeroes the cross-axis component with scale,
                // and converts back to world space.
                if (offset.x != 0f || offset.y != 0f)
                {
                    offset = target.InverseTransformDirection(offset);
                    offset.Scale(scale);
                    offset = target.TransformDirection(offset);
                }
                // Lerp at 0.67 adds 0.67 × offset × momentumAmount × 0.01; with momentumAmount 35
                // that is about 0.23 × offset per event.
                mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (momentumAmount * 0.01f), 0.67f);
                target.position += offset;
                ExChangeGCGameObjectAndUpdateData(false);
                UpdateCurPosIndex();
            }
        }
        isfirsted = true;
    }

    private Vector3 mGCPosDelta = Vector3.zero;
    /// <summary>
    /// Retries Init, then handles the frames after release. In Momentum mode, SpringDampen moves
    /// target and the pool refresh follows. Running tweens and forced scrolls also refresh the
    /// pool, and scroll-axis changes are reported. When dragging is off, everything after Init is
    /// skipped.
    /// </summary>
    private void LateUpdate()
    {
        Init();
        if (!mIsInit)
            return;
        if (!isCanDrag)
            return;
        float delta = UpdateRealTimeDelta();
        
        
        if (target == null)
            return;
        if (mPressed)
        {
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null)
                sp.enabled = false;
            mScroll = 0;
        }
        else if (!Mathf.Approximately(mScroll, 0f) || mMomentum.magnitude > 0.0001f)
        {
            mMomentum += scale * (-mScroll * 0.05f);
            mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);

            if(mMomentum.magnitude > 0.0001f)
            {
                if (mPanel == null) FindPanel();

                if (mPanel != null && mDragEffect == DragEffectType.Momentum)
                {
                    // SpringDampen returns this frame's movement and decays mMomentum through the
                    // ref argument.
                    target.position += NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
                    mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

                    // When no correction is needed, any spring left on target is disabled.
                    if (!mPanel.ConstrainTargetToBounds(target, ref mBounds, false))
                    {
                        SpringPosition sp = target.GetComponent<SpringPosition>();
                        if (sp != null)
                            sp.enabled = false;
                    }
                    ExChangeGCGameObjectAndUpdateData(false);
                    UpdateCurPosIndex();
                    return;
                }
            }
            else {
                mScroll = 0f;
            }
        }

        // Tween motion does not go through OnDrag, so the pool has to follow it here each frame.
        if (itween != null && itween.isRunning)
        {
            UpdateCurPosIndex();
            ExChangeGCGameObjectAndUpdateData(false);
        }

        // Compares only the scroll-axis component, so movement across the axis raises nothing.
        if (onPosChangeChange != null)
        {
            if(mDir == Arrangement.Vertical)
            {
                if (mLastTargetPos.y != target.localPosition.y)
                {
                    mLastTargetPos.y = target.localPosition.y;
                    onPosChangeChange(this);
                }
            }
            else
            {
                if (mLastTargetPos.x != target.localPosition.x)
                {
                    mLastTargetPos.x = target.localPosition.x;
                    onPosChangeChange(this);
                }
            }
        }
        // ForceScroll only records the offset; it is applied here, after stopping any tween on
        // target.
        if (mIsForceScrollValue)
        {
            mIsForceScrollValue = false;
            iTween.Stop(target.gameObject);
            target.localPosition = mInitTopTargetLocalPos + mForceMovePos;

            UpdateCurPosIndex();
            ExChangeGCGameObjectAndUpdateData(false);
        }
        // Decays leftover momentum without moving target, which is the case for modes other than
        // Momentum.
        if (mMomentum.magnitude > 0.0001f)
        {
            NGUIMath.SpringDampen(ref mMomentum, 9, delta);
        }
        mIsForceScrollValue = false;
    }

    #endregion

    #region 核心代码
    private Vector3 mInitTopTargetLocalPos = Vector3.zero;

    /// <summary>
    /// With isInit, fills the pool starting at mCurDataIndex. Otherwise it derives the first
    /// visible index from target's offset, and on a change rotates pooled objects, shifts
    /// gc.PosDelta and refreshes only newly exposed data.
    /// </summary>
    public void ExChangeGCGameObjectAndUpdateData(bool isInit = false, bool isForceUpdateGCItemPos = false)
    {
        if (isInit)
        {
            if (mDataListChange)
            {
                gc.PosDelta = Vector3.zero;
                gc.ReBuild(0, true);
            }
            // Records the active state of each pooled object so later passes call SetActive only
            // when the state actually changes.
            mGCGameObjectActiveStateDic.Clear();
            for (int i = 0; i < gc.MaxCount; i++)
            {
                if (i + mCurDataIndex >= mDataList.Count)
                {
                    gc.controlList[i].SetActive(false);
                    mGCGameObjectActiveStateDic.Add(gc.controlList[i], false);
                }
                else
                {
                    gc.controlList[i].SetActive(true);
                    mGCGameObjectActiveStateDic.Add(gc.controlList[i], true);
                    if (onRefresh != null)
                        onRefresh(this, i + mCurDataIndex, gc.controlList[i], mDataList[i + mCurDataIndex]);
                }
            }
            mLastDataIndex = mCurDataIndex;
        }
        else
        {
            //手动代码计算当前数据的起始位置
            float needMovePos = mDir == Arrangement.Vertical ? (target.localPosition - mInitTopTargetLocalPos).y : (mInitTopTargetLocalPos - target.localPosition).x;
            if(isCanDrag)
            {
                if (mCanMoveMaxLength != 0)
                {
                    mScrollValue = needMovePos / mCanMoveMaxLength;
                }
            }
            
            // Whole rows scrolled times items per row; e.g. an offset of 250 with margin 100 and
            // PerCount 3 gives 2 rows, so index 6. The edge clamp comes before the 0 clamp, so a
            // negative edge index yields 0.
            int index = (int)(needMovePos / mMargin);
            index *= gc.PerCount;

            if (index > mEdgeDataIndex)
                index = mEdgeDataIndex;
            if (index < 0)
                index = 0;
            mCurDataIndex = index;
            
            
            // Nothing changes until a whole row has been crossed, unless a forced update is
            // requested.
            if (mCurDataIndex == mLastDataIndex&&!isForceUpdateGCItemPos)
            {
                return;
            }

            // Before the first drag, a negative gc.Positive jumps to the last full pool, e.g. 20
            // items with MaxCount 7 gives index 13. Vertical draggable lists also move target by
            // (index + 1) rows of gc.mVerMargin on top of the scroll offset.
            if (gc.Positive < 0 && !isfirsted)    
            {
                if (mDataList.Count < gc.MaxCount)
                    mCurDataIndex = 0;
                else
                    mCurDataIndex = mDataList.Count - gc.MaxCount;
                if (isCanDrag)
                {
                    if (mDir == Arrangement.Vertical)
                    {
                        int temp = 1 + mCurDataIndex;
                        if (mDataList.Count == gc.MaxCount - 1)
                            temp -= 1;
                        target.localPosition = mInitTopTargetLocalPos + new Vector3(0, mScrollValue * mCanMoveMaxLength + temp * gc.mVerMargin, 0);
                    }
                } 
            }

            if (mDir == Arrangement.Vertical)
            {
                // Shifts the grid by whole rows against the target offset, e.g. index 6, PerCount
                // 3, margin 100 gives -200 in y; horizontal lists shift positively in x.
                mGCPosDelta.y = (-mCurDataIndex / gc.PerCount) * mMargin;
            }
            else
            {
                mGCPosDelta.x = (mCurDataIndex / gc.PerCount) * mMargin;
            } 
    

            gc.PosDelta = mGCPosDelta ;
            //计算上下滚动多了几行.相除后的余数始终为0
            int row = (mCurDataIndex - mLastDataIndex) / gc.PerCount;
            int minIndex = 0;
            int maxIndex = 0;
            if (row > 0)
            {
                // First data index in the rows just exposed at the tail, e.g. current 9 + (12 - 2
                // × 3) = 15. When row exceeds the pool's row count, this falls below the current
                // index and every slot is refreshed.
                minIndex = mCurDataIndex + (gc.MaxCount - (row) * gc.PerCount);
                maxIndex = Int32.MaxValue;
                for (int i = 0; i < row; i++)
                {
                    mAssistList.Clear();
                    for (int j = 0; j < gc.PerCount; j++)
                    {
                        //挪第一行到最后一行
                        GameObject obj = gc.controlList[j];
                        mAssistList.Add(obj);
                    }

                    // Each object taken from the head is inserted one place further from the end,
                    // so a moved row lands reversed; every moved slot is refreshed below, so the
                    // data still matches.
                    for (int j = 0; j < mAssistList.Count; j++)
                    {
                        GameObject obj = mAssistList[j];
                        gc.controlList.Remove(obj);
                        gc.controlList.Insert(gc.MaxCount - 1 - j, obj);
                    }
                }
            }
            else
            {
                // Backward or zero movement refreshes data indexes from the new first index
                // through first + rows × PerCount inclusive; with row 0 only the first index is
                // refreshed.
                minIndex = mCurDataIndex;
                maxIndex = mCurDataIndex + ((-row) * gc.PerCount);
                for (int i = 0; i < -row; i++)
                {
                    mAssistList.Clear();
                    for (int j = 0; j < gc.PerCount; j++)
                    {
                        GameObject obj = gc.controlList[gc.MaxCount - gc.PerCount + j];
                        mAssistList.Add(obj);
                    }
                    
                    // Inserting at j keeps the moved tail row in its original order at the head.
                    for (int j = 0; j < mAssistList.Count; j++)
                    {
                        GameObject obj = mAssistList[j];
                        gc.controlList.Remove(obj);
                        gc.controlList.Insert(j, obj);
                       
                    }
                }
            }

            gc.ReBuild(mCurDataIndex, false);
            // Slots past the data end are hidden and the rest are shown, toggling only objects
            // recorded in the state dictionary whose stored state differs.
            for (int i = 0; i < gc.MaxCount; i++)
            {
                int count = i + mCurDataIndex;
                if (count >= mDataList.Count)
                {
                    if (mGCGameObjectActiveStateDic.ContainsKey(gc.controlList[i]) && mGCGameObjectActiveStateDic[gc.controlList[i]])
                    {
                        gc.controlList[i].SetActive(false);
                        mGCGameObjectActiveStateDic[gc.controlList[i]] = false;
                    }
                }
                else
                {
                    if (mGCGameObjectActiveStateDic.ContainsKey(gc.controlList[i]) && !mGCGameObjectActiveStateDic[gc.controlList[i]])
                    {
                        mGCGameObjectActiveStateDic[gc.controlList[i]] = true;
                        gc.controlList[i].SetActive(true);
                    }
                    if (count >= minIndex && count <= maxIndex && onRefresh != null)
                        onRefresh(this, count, gc.controlList[i], mDataList[count]);
                }
            }
            mLastDataIndex = mCurDataIndex;
        }
    }
    #endregion

    /// <summary>
    /// Reused buffer holding one row of objects while it moves within controlList.
    /// </summary>
    private List<GameObject> mAssistList = new List<GameObject>();
    private Dictionary<GameObject, bool> mGCGameObjectActiveStateDic = new Dictionary<GameObject, bool>();

    /// <summary>
    /// Row index before the latest UpdateCurPosIndex; -1 forces the next update to count as a
    /// change.
    /// </summary>
    private int mLastPosIndex = -1;
    private int mCurPosIndex = -1;
    /// <summary>
    /// Rounds the scroll offset to the nearest row, e.g. 260 / 100 gives 3, and clamps it between
    /// the edgeDeltaPos0 row and Count - 1. On a change it raises onPosIndexChange with the pooled
    /// slot of that row's first item when the pool holds it.
    /// </summary>
    public void UpdateCurPosIndex()
    {
        mLastPosIndex = mCurPosIndex;
        if (mDir == Arrangement.Vertical)
        {
            mCurPosIndex = Mathf.RoundToInt((target.transform.localPosition - mInitTopTargetLocalPos).y / (gc.VerMargin));
            mCurPosIndex = Mathf.Max(0 + Mathf.RoundToInt(edgeDeltaPos0.y /GetGCMargin()), Mathf.Clamp(mCurPosIndex, 0 + Mathf.RoundToInt(edgeDeltaPos0.y / gc.VerMargin), mDataList.Count - 1));
        }
        else
        {
            mCurPosIndex = -Mathf.RoundToInt((target.transform.localPosition - mInitTopTargetLocalPos).x / gc.HorMargin);
            mCurPosIndex = Mathf.Max(0 - Mathf.RoundToInt(edgeDeltaPos0.x / GetGCMargin()), Mathf.Clamp(mCurPosIndex, 0 - Mathf.RoundToInt(edgeDeltaPos0.y / gc.VerMargin), mDataList.Count - 1));
        }

        if (mLastPosIndex != mCurPosIndex && onPosIndexChange != null)
        {
            // Example: row 3 with PerCount 3 is data 9; with mCurDataIndex 6 that is
            // controlList[3].
            int posDataIndex = mCurPosIndex * gc.PerCount;
            if(posDataIndex - mCurDataIndex >=0 && (posDataIndex - mCurDataIndex < gc.controlList.Count) && posDataIndex >=0 && posDataIndex < mDataList.Count)
                onPosIndexChange(this, mCurPosIndex, gc.controlList[posDataIndex - mCurDataIndex], mDataList[posDataIndex]);
            else
                onPosIndexChange(this, mCurPosIndex, null, null);
        }
    }

    /// <summary>
    /// 强制移动到某个index的位置
    /// </summary>
    private Vector3 mForceMovePos = Vector3.zero;

    /// <summary>
    /// Uses integer division, so index 7 with PerCount 3 is 2 rows, 200 units at margin 100; the
    /// move happens in the next LateUpdate and is not clamped here.
    /// </summary>
    public void ForceScroll(int index)
    {
        mForceMovePos = Vector3.zero;

        if (mDir == Arrangement.Vertical)
        {
            mForceMovePos.y = Mathf.CeilToInt(index / (gc.PerCount))*GetGCMargin();
        }
        else
        {
            mForceMovePos.x = - Mathf.CeilToInt(index / (gc.PerCount)) * GetGCMargin();
        }

         mIsForceScrollValue = true;

    }

    /// <summary>
    /// 强制滚动到一个范围内，使index能够出现在可视范围。
    /// </summary>
    /// <param name="index"></param>
    public void ScrollInRange(int index)
    {
        index = Mathf.Clamp(index, 0, (Mathf.CeilToInt(mDataList.Count * 1f / gc.PerCount) - mShowLines) * gc.PerCount);
        ForceScroll(index);
    }

    /// <summary>
    /// Ignored while the stored tween runs. External calls are clamped to the move limits measured
    /// from the top position, with x negated for horizontal lists. The move is then either
    /// immediate or a 0.3-second local easeOutQuad tween that calls OnComplete on this GameObject.
    /// </summary>
    public void MoveTarget(Vector3 moveTargetPos, bool isExteralCall = false,bool isImmiSet = false,bool isDestoryItween = false)
    {
        if (isDestoryItween)
        {
            iTween oldTween = gc.GetComponent<iTween>();
            if (oldTween != null)
                GameObject.DestroyImmediate(oldTween);
            oldTween = null;
        }
            if (itween != null)
            {
                if (itween.isRunning)
                    return;
            }

            if (isExteralCall)
            {
                //需要加以判断的方向为下和左，下对应Vertical，左对应Horizontal（横向滚动时左为下）
                if (mDir == Arrangement.Vertical)
                {
                    moveTargetPos.y = (moveTargetPos.y - mInitTopTargetLocalPos.y) > mCanMoveMaxLength ? mCanMoveMaxLength + mInitTopTargetLocalPos.y : moveTargetPos.y;
                    moveTargetPos.y = (moveTargetPos.y - mInitTopTargetLocalPos.y) < mCanMoveMinLength ? mCanMoveMinLength + mInitTopTargetLocalPos.y : moveTargetPos.y;
                }
                else
                {
                    moveTargetPos.x = (-moveTargetPos.x + mInitTopTargetLocalPos.x) > mCanMoveMaxLength ? -mCanMoveMaxLength + mInitTopTargetLocalPos.x : moveTargetPos.x;
                    moveTargetPos.x = (-moveTargetPos.x + mInitTopTargetLocalPos.x) < mCanMoveMinLength ? -mCanMoveMinLength + mInitTopTargetLocalPos.x : moveTargetPos.x;
                }
            }
            if(isImmiSet)
            {
                target.localPosition = moveTargetPos;
            }
            else
            {
                iTween.MoveTo(target.gameObject, iTween.Hash("position", moveTargetPos,
                "time", 0.3f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true, "oncompletetarget",
                gameObject,
                "oncomplete", "OnComplete"));

                itween = target.GetComponent<iTween>();
            }
    }

    /// <summary>
    /// 拖拽回弹，计算因为拖拽移动的量所得到的偏差，对于偏差的修正却不完美，只能大概到的地方即可。
    /// </summary>
    private void PlayConstrainGCEffect()
    {
        Vector3 deltaPos = target.localPosition - mInitTopTargetLocalPos;
        float DeltaLength = 0;
        float momentumValue = 0.0f;
        float momentumMinValue = 0.01f;
        if (mDir == Arrangement.Vertical)
        {
            DeltaLength = deltaPos.y;
            momentumValue = mMomentum.y;
            if (momentumValue > momentumMinValue || momentumValue < -momentumMinValue)
            {
                DeltaLength += Mathf.Sign(momentumValue) * mMargin;
            }
        }
        else
        {
            DeltaLength = -deltaPos.x;
            momentumValue = mMomentum.x;
            if (momentumValue > momentumMinValue || momentumValue < -momentumMinValue)
            {
                DeltaLength += -Mathf.Sign(momentumValue) * mMargin;
            }
        }
  
        // After rounding, the result is clamped into the move limits.
        DeltaLength = Mathf.RoundToInt(DeltaLength / mMargin) * mMargin;
        if (DeltaLength > mCanMoveMaxLength)
            DeltaLength = mCanMoveMaxLength;
        if (DeltaLength < mCanMoveMinLength)
            DeltaLength = mCanMoveMinLength;

        Vector3 newPos = mInitTopTargetLocalPos;
        if (mDir == Arrangement.Vertical)
        {
            newPos.y += DeltaLength;
        }
        else
        {
            newPos.x += -DeltaLength;
        }
        // If the callback returns null, no tween starts and target stays where it was released.
        if(onReleaseRefresh != null)
        {
            mReleaseHashTable.Clear();
            iTween t = onReleaseRefresh(this, target.gameObject, newPos,mReleaseHashTable);
            if (t != null)
            {
                iTween.MoveTo(target.gameObject, mReleaseHashTable);
                itween = target.GetComponent<iTween>();
            }
        }
        else
        {
            MoveTarget(newPos, false,false,true);
        }
        mMomentum = Vector3.zero;
    }

    /// <summary>
    /// Returns the number after a single '_' in the object name, or -1 when there isn't exactly
    /// one; Convert.ToInt32 throws FormatException when that part is not numeric.
    /// </summary>
    public static int GetIndex(GameObject go)
    {
        string[] array = go.name.Split('_');
        if (array.Length == 2)
        {
            return Convert.ToInt32(array[1]);
        }
        return -1;
    }

    /// <summary>
    /// 如果是在EffectGC模式下，有些时候需要key某一时刻中止矫正现象，比如在伤害冒泡的时候不需要中心对齐（这个时候可能会和震动冲突），默认充值值为True
    /// </summary>
    private bool mIsResetPosInEffectGC = true;
    /// <summary>
    /// False when the content fits in the view; it then blocks OnDrag and everything LateUpdate
    /// does after Init.
    /// </summary>
    private bool isCanDrag = true;
    /// <summary>
    /// Reused table, cleared before each onReleaseRefresh call.
    /// </summary>
    private Hashtable mReleaseHashTable = new Hashtable();
}
