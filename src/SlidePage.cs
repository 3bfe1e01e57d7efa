/*
 * Pages a horizontal row of elements by moving the Table transform in steps of ElementWidth. A
 * move can come from a press and release on the draggable content panel, from a click on a page
 * indicator, or from a call to MoveByIndex. Awake records the table's starting x, and SetStates
 * uses it to fix the page count, the right-hand limit and the optional indicator objects, so
 * SetStates has to run after Awake. Every move goes through SelectByIndex, which updates the
 * indicators and the current index, and then through MoveByPos or RecoverPos, which tween the
 * table with iTween. mIsTween is true from TweenBegin until TweenEnd and blocks input meanwhile,
 * and mContentPanelBeginX holds the x at which the table should rest for the current page.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 通用滑动翻页(目前只支持水平滚动)
/// </summary>
public class SlidePage : MonoBehaviour {
    /// <summary>
    /// onClickItem receives the current page index. onCurrIndexChangeCallback reuses this signature
    /// and gets the new index each time mCurrentIndex is assigned.
    /// </summary>
    public delegate void OnClickItem(int index);
    public delegate void OnPressItem(GameObject go, bool isPress);
    public delegate void OnDragItem(GameObject go, Vector2 delta);
    public delegate void OnStartCallback();
    /// <summary>向左或向右翻页失败时触发回调函数(1：向右；2：向左)</summary>
    public delegate void OnNotifyCallback(int param);
    public delegate void OnMoveIndexCallback();
    public delegate void OnNotifyCallbackII();
    public delegate void OnMoveByPosCallback();
    /// <summary>左右相邻元素的间隔，默认为254</summary>
    public float ElementWidth = 254;
    /// <summary>翻页速度，默认值为0.15</summary>
    public float Speed = 0.15f;
    /// <summary>自动清除元素列表，默认为true</summary>
    public bool IsAutoRemoveElements = true;
    /// <summary>指标元素列表</summary>
    private List<SlidePageState> mStateObjList = new List<SlidePageState>();
    /// <summary>
    /// Holds the objects that RemoveElements destroys. It is replaced only through the ElementList
    /// setter.
    /// </summary>
    private List<GameObject> mElementList = new List<GameObject>();
    public OnClickItem onClickItem;
    public OnPressItem onPressItem;
    public OnDragItem onDragItem;
    public OnStartCallback onStartCallback;
    public OnNotifyCallback onNotifyCallback;
    public OnMoveIndexCallback onMoveIndexCallback;
    public OnNotifyCallbackII onTweenBeginCallback;
    public OnNotifyCallbackII onTweenEndCallback;
    public OnClickItem onCurrIndexChangeCallback;
    public BoxCollider DragBoxCollider;
    public UIGrid Table;
    public GameObject StateTemplate;
    public UIGrid StateGrid;
    public GameObject ContentPanel;
    /// <summary>
    /// When true, the callback handed to MoveByIndex is dropped after it fires once in
    /// OnMoveByPosComplete. When false, it also fires after each later Increase, Decrease or
    /// multi-step tween, until another MoveByIndex call replaces it.
    /// </summary>
    public bool IsMoveByPosCallbackOnce = false;
    private bool mIsHideLeftAndRightBtn = false;          // 不预先显示左右按钮..
    private OnMoveByPosCallback onMoveByPosCallback;
    private UIDragObject mDragObj;
    /// <summary>
    /// Clears the references to Table, StateGrid and the drag object, so any later move, which
    /// reads Table, cannot run.
    /// </summary>
    public void Release()
    {
        Table = null;
        StateGrid = null;
        mDragObj = null;
    }

    #region Property...
    private int _currentIndex = 0;
    public int mCurrentIndex
    {
        get { return _currentIndex; }
        // Every assignment raises onCurrIndexChangeCallback, even when the value has not changed.
        set
        {
            _currentIndex = value;
            if (onCurrIndexChangeCallback != null)
                onCurrIndexChangeCallback(_currentIndex);
        }
    }
    /// <summary>已添加的元素列表</summary>
    public List<GameObject> ElementList
    {
        get { return mElementList; }
        set
        {
            // When auto-removal is on, the old list's objects are destroyed and the old list is
            // emptied before the new one is stored. Handing back the same list the getter returned
            // therefore leaves it empty.
            if (IsAutoRemoveElements)
                RemoveElements();
            mElementList = value;
        }
    }
    public bool IsHideLeftAndRightBtn
    {
        get { return mIsHideLeftAndRightBtn; }
        set
        {
            mIsHideLeftAndRightBtn = value;
        }
    }

    /// <summary>滑动多个item</summary>
    public bool EnableMultiStep
    {
        get { return mEnableMultiStep; }
        set { mEnableMultiStep = value; }
    }
    #endregion

    /// <summary>
    /// Both fields start at the table's initial x. mTablePosX stays fixed as the page-0 position
    /// and the left limit, while mContentPanelBeginX follows the current page.
    /// </summary>
    void Awake()
    {
        //获取初始值
        mContentPanelBeginX = Table.transform.localPosition.x;
        mTablePosX = mContentPanelBeginX;
    }

    //初始化
    void Start()
    {
        // mStart lets ShowBtn touch mDragObj only once this method has looked it up.
        mStart = true;
        mDragObj = ContentPanel.GetComponent<UIDragObject>();
        // ContentPanel or one of its children must carry a UIDragObject, because the press and
        // drag listeners below are attached to that object.
        if (mDragObj == null)
        {
            mDragObj = ContentPanel.GetComponentInChildren<UIDragObject>();
        }
        if( DragBoxCollider == null )
        {
            DragBoxCollider = ContentPanel.GetComponent<BoxCollider>();
        }	
        // Assigning onPress and onDrag replaces any handler already set on that listener.
        UIEventListener.Get(mDragObj.gameObject).onPress = OnDragObjPress;
        UIEventListener.Get(mDragObj.gameObject).onDrag = OnDragObjDrag;
        // Applies the button and listener flags that callers may have set before Start ran.
        ShowBtn(mIsShowBtn);
        EnableDragObj(mIsEnableListener);
        if (onStartCallback != null) onStartCallback();
    }

    #region 属性Property
    /// <summary>
    /// When false, OnStateClick and OnDragObjPress ignore input, and EnableDragObj turns off the
    /// ContentPanel's UIDragObject.
    /// </summary>
    private bool mIsEnableListener = true;
    /// <summary>是否允许触发事件和显示按钮</summary>
    public bool IsShowBtn
    {
        get { return mIsShowBtn; }
        set
        {
            // Only stores the flag. Unlike ShowBtn, it does not enable or disable mDragObj.
            mIsShowBtn = value;
        }
    }
    /// <summary>是否允许触发事件和显示按钮</summary>
    public bool IsEnableListener
    {
        get { return mIsEnableListener; }
        set
        {
            mIsEnableListener = value;
            EnableDragObj(value);
        }
    }
    public int CurrentIndex { get { return mCurrentIndex; } }
    /// <summary>
    /// Stays at 5 until SetStates replaces it. CheckMove and SelectByIndex treat 0 to mMaxNum - 1
    /// as the valid indices.
    /// </summary>
    private int mMaxNum = 5;         //最多item个数
    private bool mIsShowState = true;
    private bool mIsShowBtn = true;
    private bool mEnableMultiStep = true;
    #endregion

    //重新设置最多个数
    public void SetStates(uint pageCount, bool show_state = true)
    {
        mMaxNum = (int)pageCount;
        // The span from page 0 to the last page. With the default ElementWidth of 254 and 5 pages
        // it is 4 * 254 = 1016, so the last page sits at mTablePosX - 1016. With pageCount 0, pageCount - 1
        // wraps round as an unsigned value, so callers need at least one page.
        mTotalWidth = (uint)((pageCount - 1) * ElementWidth);
        mRightPosX = mTablePosX - mTotalWidth;

        // The old indicators are destroyed first, so a second call replaces the indicator set
        // rather than appending to it.
        foreach (SlidePageState info in mStateObjList)
        {
            Destroy(info.Owner);
            Destroy(info);
        }
        mStateObjList.Clear();
        mIsShowState = show_state;
        // With show_state false, no indicators exist, and SelectByIndex skips them through
        // mIsShowState.
        if (!show_state) return;
        GameObject indicatorObject;
        SlidePageState pageState;
        for (uint i = 0; i < pageCount; i++)
        {
            indicatorObject = NGUITools.AddChild(StateGrid.gameObject, StateTemplate);
            indicatorObject.SetActive(true);
            // The page index is written as the object name, so that OnStateClick can read it back
            // with Convert.ToInt32.
            indicatorObject.name = i.ToString();
            // The template needs children named "BG" and "Check".
            pageState = new SlidePageState(indicatorObject.transform.Find("BG").gameObject, indicatorObject.transform.Find("Check").gameObject, indicatorObject);
            mStateObjList.Add(pageState);
            UIEventListener.Get(indicatorObject).onClick = OnStateClick;
        }
        // The current page starts selected. This line needs an indicator at the current index, so
        // show_state with pageCount 0 throws here.
        mStateObjList[mCurrentIndex].SetSelect(true);
        StateGrid.Reposition();
    }
    //状态指标
    protected void OnStateClick(GameObject target)
    {
        if (!mIsEnableListener) return;
        // An indicator named "3" leads to MoveByIndex(3).
        int index = Convert.ToInt32(target.name);
        MoveByIndex(index);
    }
    /// <summary>
    /// 通过下标移动
    /// </summary>
    /// <param name="index">item下标</param>
    /// <param name="to_tween">移动是否需要补间动画（默认是 为 true）</param>
    /// <param name="callback">移动到指定位置时回调方法</param>
    public void MoveByIndex(int index, bool to_tween = true, OnMoveByPosCallback callback = null)
    {
        // An unchanged or out-of-range index returns before the stored callback is touched, so any
        // earlier callback stays in place.
        if (index == mCurrentIndex) return;
        if (!CheckMove(index)) return;
        onMoveByPosCallback = callback;
        // For example, moving from page 1 to page 3 with ElementWidth 254 gives an offset of -2,
        // so the target x is the resting x minus 508. Higher indices move the table to the left.
        int pageOffset = mCurrentIndex - index;
        SelectByIndex(index);
        // The target is built from mContentPanelBeginX, the resting x of the current page, and not
        // from the live table x. A move started mid-drag therefore still lands on a page position.
        Vector3 targetPos = new Vector3(mContentPanelBeginX + (pageOffset * ElementWidth), Table.transform.localPosition.y, Table.transform.localPosition.z);
        if (to_tween)
        {
            MoveByPos(targetPos, 0.3f);
        }
        else
        {
            Table.gameObject.transform.localPosition = targetPos;
            // Without a tween, completion runs at once. TweenEnd clears mIsTween and re-enables
            // the collider even though TweenBegin never ran.
            OnMoveByPosComplete();
        }
        // The resting x is updated at once, before any tween finishes.
        mContentPanelBeginX = targetPos.x;
    }

    /// <summary>根据Index判断是否有滑动</summary>
    private bool CheckMove(int index)
    {
        if (index >= 0 && index < mMaxNum)
            return true;
        return false;
    }
    //控制NGUI拖动事件主控制
    public void EnableDragObj(bool value)
    {
        if (ContentPanel != null)
        {
            // Looks only on ContentPanel itself, whereas Start also searches its children.
            UIDragObject dragObject = ContentPanel.GetComponent<UIDragObject>();
            if (dragObject != null)
                dragObject.enabled = value;
        }

    }
    /// <summary>
    /// 移除添加的元素列表
    /// 如果需要自己释放元素，注意IsAutoRemoveElements为true
    /// </summary>
    public void RemoveElements()
    {
        if (mElementList != null)
        {
            for (int i = 0, imax = mElementList.Count; i < imax; ++i)
            {
                // DestroyImmediate removes each object at once rather than at the end of the
                // frame. The list is cleared afterwards.
                DestroyImmediate(mElementList[i]);
            }
            mElementList.Clear();
        }

    }
    public void ShowBtn(bool value)
    {
        mIsShowBtn = value;
        // Before Start, mDragObj is not yet found, so only the flag is stored. Start applies it
        // later.
        if (!mStart) return;
        mDragObj.enabled = value;
    }
    // 如果本SlidePage存在必须隐藏左右按钮，更新隐藏左右的方法调用
    public void OnDragObjDrag(GameObject go, Vector2 delta)
    {
        // Drag deltas reach onDragItem only in this mode. btnAlphaZero records that the buttons
        // must fade back in when the next tween ends.
        if (mIsHideLeftAndRightBtn)
        {
            btnAlphaZero = true;
            _SetLeftAndRightBtnAlpha(0);
            if (onDragItem != null)
                onDragItem(go, delta);
        }

    }
    /// <summary>是否禁用继续响应处理</summary>
    private bool CheckDisableState()
    {
        // Button clicks are refused while the listener is off, a tween runs, or a press is held.
        if (CheckHandleState() || mPressed)
            return true;
        return false;
    }
    private bool CheckHandleState()
    {
        return (!mIsEnableListener || mIsTween);
    }

    #region 按键处理
    /// <summary>是否在补间动画中（锁住用户操作）</summary>
    private bool mIsTween;
    /// <summary>SlidePage是否在工作中</summary>
    private bool mStart;
    private bool mPressed = false;
    private int mTouchID = 0;
    /// <summary>由drag引发的弹回</summary>
    private bool mIsDragBegin = false;
    public void OnDragObjPress(GameObject go, bool state)
    {
        //return if the user is tweening
        if (CheckHandleState() || mIsDragBegin)
        {
            if (!state && mPressed && mTouchID == UICamera.currentTouchID)
            {
                mPressed = false;
                mTouchID = 0;
                mIsDragBegin = false;
                if (DragBoxCollider != null)
                {
                    DragBoxCollider.enabled = true;
                }
            }
            return;
        }


        // 按下
        if (state)
        {
            // A second press while one is already held is ignored. mTouchID ties the later release
            // to the touch that started it.
            if (!mPressed)
            {

                mTouchID = UICamera.currentTouchID;
                mPressed = true;
            }
            else
                return;
        }
        //松开
        else if (mPressed && mTouchID == UICamera.currentTouchID)
        {
            mPressed = false;
            mTouchID = 0;
            // mIsDragBegin refuses new presses until TweenEnd clears it. Every branch of the
            // release handling below starts a tween, which ends in TweenEnd.
            mIsDragBegin = true;
        }
        else
            return;
        
        if (state)
        {
            // 按到
            mContentPanelBeginX = Table.transform.localPosition.x;
        }
        else
        {
            // 松开
            float end_x = Table.transform.localPosition.x;
            // The value is positive when the table was dragged left, which is toward higher
            // indices. For example, a press at x 0 and a release at -300 gives 300, a forward
            // move. The value is truncated to an int.
            int diff_val = (int)(mContentPanelBeginX - end_x);
            if (diff_val > 10)
            {
                // 右移
                if (!CheckMove(mCurrentIndex + 1))
                {
                    // Already on the last page: the table snaps back to the right-hand limit.
                    mContentPanelBeginX = mRightPosX;
                    RecoverPos();
                    return;
                }
                // A multi-page jump is tried first, and Increase runs only if CheckMultiStep
                // declines.
                if (!CheckMultiStep(diff_val))
                    Increase();
                
            }
            else if (diff_val < -10)
            {
               
                // 左移
                if (!CheckMove(mCurrentIndex - 1))
                {
                    // Already on page 0: the table snaps back to the starting x.
                    mContentPanelBeginX = mTablePosX;
                    RecoverPos();
                    return;
                }
                if (!CheckMultiStep(diff_val))
                    Decrease();
            }
            else
            {
                // A movement within 10 units either way counts as a tap. The table snaps back and
                // onClickItem gets the current index.
                RecoverPos();
                if (onClickItem != null)
                    onClickItem(mCurrentIndex);
            }
        }
    }
    //保正拉上去后为0
    private void FixedUpdate()
    {
        // When idle on the last page of a multi-page set, any x that differs from mRightPosX is
        // set to it directly, without a tween.
        if (!mPressed && !mIsTween)
        {
            int maxNum = mMaxNum - 1;
            if (maxNum > 0)
            {
                if (mCurrentIndex == maxNum)
                {
                    if (!Mathf.Approximately(Table.gameObject.transform.localPosition.x, mRightPosX))
                    {
                        mContentPanelBeginX = mRightPosX;
                        Table.gameObject.transform.localPosition = new Vector3(mContentPanelBeginX, Table.transform.localPosition.y, Table.transform.localPosition.z);
                    }
                }
            }
        }


    }
    /// <summary>
    /// The drag is turned into whole pages, rounding up from a remainder of 0.3. With ElementWidth
    /// 254, 400 gives 1.57 and becomes 2, 300 gives 1.18 and becomes 1, and 80 gives 0.31 and
    /// becomes 1. A value of 50 gives 0, so the method returns false and the caller steps once. It
    /// also returns false when multi-step is off.
    /// </summary>
    private bool CheckMultiStep(int diff_val)
    {
        if (!mEnableMultiStep) return false;
        int dragDistance = Math.Abs(diff_val);
        float pageSpan = (dragDistance * 1f) / ElementWidth;
        int stepCount = (int)pageSpan;
        if (pageSpan - stepCount >= 0.3f)
            stepCount++;
        if (stepCount <= 0) return false;
        if (diff_val > 0)
        {
            if (stepCount > mMaxNum)
                stepCount = mMaxNum;            
            int targetIndex = CurrentIndex + stepCount;
            // The target is clamped to the last page. For example, on page 3 of 5, a step of 2
            // reaches 5, is cut to 4, and the step count becomes 1.
            if (targetIndex >= mMaxNum)
            {
                targetIndex = mMaxNum - 1;
                stepCount = targetIndex - CurrentIndex;
            }
            SelectByIndex(targetIndex);
            // Offsets from the resting x, not the live x, so the table lands exactly on a page.
            float targetBeginX = mContentPanelBeginX - ElementWidth * stepCount;
            Vector3 targetPos = new Vector3(targetBeginX, Table.transform.localPosition.y, Table.transform.localPosition.z);
            MoveByPos(targetPos, Speed);
            mContentPanelBeginX = targetPos.x;
        }
        else
        {
            int targetIndex = CurrentIndex - stepCount;
            if (targetIndex < 0)
            {
                targetIndex = 0;
                // targetIndex is 0 here, so the count becomes CurrentIndex, which is the distance
                // back to page 0.
                stepCount = CurrentIndex + targetIndex;
            }
            SelectByIndex(targetIndex);
            float targetBeginX = mContentPanelBeginX + ElementWidth * stepCount;
            Vector3 targetPos = new Vector3(targetBeginX, Table.transform.localPosition.y, Table.transform.localPosition.z);
            MoveByPos(targetPos, Speed);
            mContentPanelBeginX = targetPos.x;
        }
        return true;
    }
    #endregion

    //回弹
    private void RecoverPos()
    {
        // Tweens linearly over 0.1 s back to the resting x. It completes through OnTweenComplete,
        // so the move callbacks in OnMoveByPosComplete do not fire.
        Vector3 restPos = new Vector3(mContentPanelBeginX, Table.transform.localPosition.y, Table.transform.localPosition.z);
        TweenBegin();
        //使用补间动画
        iTween.MoveTo(Table.gameObject, iTween.Hash("position", restPos, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true, "oncomplete", "OnTweenComplete", "oncompletetarget", this.gameObject, "oncompleteparams", restPos));
    }

    private void TweenBegin()
    {
        // The drag collider is disabled for the length of the tween, so that it takes no input
        // until TweenEnd.
        mIsTween = true;
        if (DragBoxCollider != null)
            DragBoxCollider.enabled = false;
        if (onTweenBeginCallback != null) onTweenBeginCallback();
        if (mIsHideLeftAndRightBtn)
        {
            btnAlphaZero = true;
            _SetLeftAndRightBtnAlpha(0);
        }
    }

    private void TweenEnd()
    {
        mIsTween = false;
        if (DragBoxCollider != null)
            DragBoxCollider.enabled = true;
        mIsDragBegin = false;
        if (onTweenEndCallback != null) onTweenEndCallback();
        // The fade-in starts only if the buttons were hidden. Update then raises the alpha from 0
        // to 1.
        if (mIsHideLeftAndRightBtn && btnAlphaZero)
        {
            alphaTweenTime = 0f;
            btnAlphaTurnning = true;
        }
    }
    private void _SetLeftAndRightBtnAlpha(float alpha)
    {
    }
    private void OnTweenComplete(Vector3 destination)
    {
        TweenEnd();
    }

    private void OnDragFinished()
    {
    }
    bool btnAlphaTurnning = false;
    float alphaTweenTime = 0f;
    float alphaTweenTotalTime = 0.3f;
    bool btnAlphaZero = false;
    void Update()
    {
        // Runs only during a fade. For example, after 0.15 s of the 0.3 s total the alpha is 0.5.
        // Once past 0.3 s it is set to 1 and the fade stops.
        if (!btnAlphaTurnning) return;
        alphaTweenTime += Time.deltaTime;
        float tempAlpha = 0f;
        if (alphaTweenTime > alphaTweenTotalTime)
        {
            tempAlpha = 1;
            btnAlphaTurnning = false;
        }
        else
        {
            tempAlpha = alphaTweenTime / alphaTweenTotalTime;
        }
        _SetLeftAndRightBtnAlpha(tempAlpha);

    }

    #region 补间动画
    private float mLastAlpha = -1f;
    #endregion
    #region 移动
    /// <summary>新父节点上的局部位置</summary>
    private float mContentPanelBeginX;
    private float mTablePosX;       //  Table中x 的坐标
    private uint mTotalWidth;
    /// <summary>
    /// The x of the last page, set by SetStates.
    /// </summary>
    private float mRightPosX;

    #endregion
    #region 按钮处理
    /// <summary>
    /// 向左移动一个元素
    /// </summary>
    /// <returns></returns>
    private bool Decrease()
    {
        int targetIndex = mCurrentIndex - 1;
        // At page 0, SelectByIndex fails, nothing moves, and false is returned. OnBtnLeftClick
        // reports that with onNotifyCallback(2).
        if (!SelectByIndex(targetIndex))
            return false;
        Vector3 targetPos = new Vector3(mContentPanelBeginX + ElementWidth, Table.transform.localPosition.y, Table.transform.localPosition.z);
        MoveByPos(targetPos, Speed);
        mContentPanelBeginX = targetPos.x;
        return true;
    }
    /// <summary>
    /// 向右移动一个元素
    /// </summary>
    /// <returns></returns>
    private bool Increase()
    {
        int targetIndex = mCurrentIndex + 1;
        // At the last page, nothing moves and false is returned. OnBtnRightClick reports that with
        // onNotifyCallback(1).
        if (!SelectByIndex(targetIndex))
            return false;
        Vector3 targetPos = new Vector3(mContentPanelBeginX - ElementWidth, Table.transform.localPosition.y, Table.transform.localPosition.z);
        MoveByPos(targetPos, Speed);
        mContentPanelBeginX = targetPos.x;
        return true;
    }

    private void OnBtnLeftClick(GameObject target)
    {
        if (CheckDisableState()) return;
        if (!Decrease() && onNotifyCallback != null) onNotifyCallback(2);
    }
    private void OnBtnRightClick(GameObject target)
    {
        if (CheckDisableState()) return;
        if (!Increase() && onNotifyCallback != null) onNotifyCallback(1);
    }

    /// <summary>利用补间动画的方式移动指定坐标</summary>
    private void MoveByPos(Vector3 pos, float time = 0.3f)
    {
        TweenBegin();
        //使用补间动画
        iTween.MoveTo(Table.gameObject, iTween.Hash("position", pos, "time", time, "easetype", iTween.EaseType.easeInCubic, "islocal", true, "oncomplete", "OnMoveByPosComplete", "oncompletetarget", this.gameObject));

    }
    private void OnMoveByPosComplete()
    {
        // The per-move callback runs first, then onMoveIndexCallback, then TweenEnd. Input
        // therefore stays locked while both callbacks run.
        if (onMoveByPosCallback != null)
        {
            onMoveByPosCallback();
            if (IsMoveByPosCallbackOnce)
                onMoveByPosCallback = null;
        }
        if (onMoveIndexCallback != null) onMoveIndexCallback();
        TweenEnd();
    }
    /// <summary>
    /// 通过选择某个下标
    /// <param name="index">可选下标</param>
    /// </summary>
    private bool SelectByIndex(int index)
    {
        // When indicators are shown, mStateObjList must hold an entry for the old index and the
        // new one. The old indicator is deselected before the new one is selected.
        if (index >= 0 && index < mMaxNum)
        {
            if (mIsShowState)
            {
                var state = mStateObjList[mCurrentIndex];
                state.SetSelect(false);
                mStateObjList[index].SetSelect(true);
            }
            mCurrentIndex = index;
            return true;
        }
        return false;
    }
    #endregion
}
