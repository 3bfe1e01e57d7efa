/*
 * Generic base that animates a list of GameObjects one after another, each moving from its start
 * value by a length derived from its start and end values. StartFlow stores the lists and timing
 * and starts item 0. _StartFlowID activates the item, gets its animator through _GetFlowItem,
 * routes the item's callbacks to _FlowIng and _EndFlowID, and starts it. When an item ends, the
 * next index starts unless IsWaiting is set, in which case Next continues; running past the list
 * raises OnEnd.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIValueTempleteListBase<T>:MonoBehaviour
{
    public UIDelegate.Dele<GameObject,float> OnItemFlowIng;
    public UIDelegate.Dele<GameObject> OnItemStart;
    public UIDelegate.Dele<GameObject> OnItemEnd;
    public UIDelegate.Dele<int> OnItemBack;
    public UIDelegate.Dele OnEnd;

    protected float _delayTime;
    protected int _currentIndex;

    protected List<GameObject> _objList=new List<GameObject>();
    protected List<T> _startPosList = new List<T>();
    protected List<T> _endPosList = new List<T>();

    /// <summary>
    /// When true, the sequence pauses after each item ends, and Next advances to the following
    /// index.
    /// </summary>
    public bool IsWaiting = false;

    protected iTween.EaseType _flowType = iTween.EaseType.spring;

    protected float _lastTime = 1f;

    public static UIValueTempleteListBase<T> Get(GameObject go)
    {
        UIValueTempleteListBase<T> pos = go.transform.GetComponent<UIValueTempleteListBase<T>>();
        if (pos == null)
        {
            pos = go.AddComponent<UIValueTempleteListBase<T>>();
        }
        return pos;
    }

    public virtual void StartFlow(List<GameObject> list, List<T> startPosList, List<T> endPosList, float lastTime)
    {
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;

        // Delay and easing from an earlier call are kept, since this overload does not reset them.
        _currentIndex = 0;

        _SetVisible();
        _StartFlowID(0);
    }

    public virtual void StartFlow(List<GameObject> list, List<T> startPosList, List<T> endPosList, float lastTime, float delayTime)
    {
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;


        _currentIndex = 0;

        _SetVisible();
        _StartFlowID(0);
    }

    public virtual void StartFlow(List<GameObject> list, List<T> startPosList, List<T> endPosList, float lastTime, float delayTime,iTween.EaseType flowType)
    {
        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _flowType = flowType;

        _currentIndex = 0;

        _SetVisible();
        _StartFlowID(0);
    }

    public virtual void EndFlow()
    {
    }

    public virtual void Next()
    {
        _currentIndex++;
        _StartFlowID(_currentIndex);
    }

    private void _SetVisible()
    {
    }

    protected virtual void _StartFlowID(int index)
    {
        // Runs the item only when both the object list and the start list reach this index;
        // otherwise the sequence ends.
        if (_objList.Count > index && _startPosList.Count > index)
        {
            T startPos = _startPosList[index];
            T endPos = _endPosList[index];

            UIValueIndexItemTemplete<T> item = this._GetFlowItem(_objList[index]);
            _objList[index].SetActive(true);


            if (this.OnItemStart != null)
                OnItemStart(item.gameObject);

            // Replacing, not adding, the item's callbacks keeps a reused item from also reporting
            // to an earlier list.
            item.OnFlowEnd = new UIDelegate.Dele<int>(this._EndFlowID);
            item.OnFlowIng = new UIDelegate.Dele<int, float>(this._FlowIng);

            // Every item gets the same delay unless a subclass overrides _getDelayTime.
            float delayTime = this._getDelayTime(index);


            item.StartFlow(index, startPos, this._GetLength(index), _lastTime, delayTime, this._flowType);
        }
        else
        {
            // Passing index + 1 makes _EndFlowID see an out-of-range index and raise OnEnd instead
            // of ending an item, so an empty list ends at once.
            _EndFlowID(index + 1);
        }
    }

    protected virtual float _getDelayTime(int index)
    {
        return this._delayTime;
    }

    protected virtual UIValueIndexItemTemplete<T> _GetFlowItem(GameObject go)
    {
        return UIValueIndexItemTemplete<T>.Get(go);
    }

    protected virtual void _FlowIng(int index, float value)
    {
        if (this.OnItemFlowIng != null)
            OnItemFlowIng(_objList[index].gameObject,value);
    }

    protected virtual T _GetLength(int index)
    {
        T startPos = _startPosList[index];
        T endPos = _endPosList[index];

        return default(T);
    }

    protected virtual void _EndItem(int index)
    {
       
        if (this.OnItemEnd != null)
            OnItemEnd(_objList[index].gameObject);

        if (this.OnItemBack != null)
            OnItemBack(index);
    }
    protected virtual void _EndFlowID(int index)
    {
        
        if (_objList.Count > index )
        {
            _EndItem(index);

            // With IsWaiting set, the chain stops here, after the item's callbacks, until Next is
            // called.
            if (this.IsWaiting)
                return;

            _StartFlowID(index + 1);
        }
        else
        {
            _TreOnEnd();
        }
    }

    private void _TreOnEnd()
    {

        if (this.OnEnd != null)
            this.OnEnd();

    }

}
