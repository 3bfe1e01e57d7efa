/*
 * Plays a list of items one after another. StartFlow stores the items, their start and end
 * positions and the timing, then _StartFlowID starts item 0. The OnFlowEnd of that item calls
 * _EndFlowID, which reports the item and starts the next one unless OnBreakTest returns true. When
 * the index passes the last item, the bound-flow hook runs and OnEnd fires. The three lists are
 * read by the same index, so the start and end lists need at least as many entries as the item
 * list.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIFlowListBase : MonoBehaviour
{

    /// <summary>
    /// Checked after each item ends; returning true stops the sequence early, and OnEnd is still
    /// raised.
    /// </summary>
    public UIDelegate.BoolDele OnBreakTest;
    public UIDelegate.Dele<GameObject, float> OnItemFlowIng;
    public UIDelegate.Dele<GameObject> OnItemStart;
    public UIDelegate.Dele<GameObject> OnItemEnd;
    public UIDelegate.Dele OnEnd;
    protected float _delayTime;
    /// <summary>
    /// StartFlow keeps references to the caller's lists and does not copy them.
    /// </summary>
    protected List<GameObject> _objList = new List<GameObject>();
    protected List<Vector3> _startPosList = new List<Vector3>();
    protected List<Vector3> _endPosList = new List<Vector3>();
    protected iTween.EaseType _flowType = iTween.EaseType.spring;
    protected float _lastTime = 1;

    public static UIFlowListBase Get(GameObject go)
    {


        UIFlowListBase sl = go.transform.GetComponent<UIFlowListBase>();
        if (sl == null)
        {

            sl = go.AddComponent<UIFlowListBase>();
        }
        return sl;
    }

    /// <summary>
    /// The overloads that omit delayTime or flowType keep whatever _delayTime and _flowType were
    /// set earlier, because only the fields passed in are assigned.
    /// </summary>
    public virtual void StartFlow(List<GameObject> list,
        List<Vector3> startPosList,
        List<Vector3> endPosList,
        float lastTime)
    {

        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _SetVisible();
        _StartFlowID(0);
    }

    public virtual void StartFlow(List<GameObject> list,
        List<Vector3> startPosList,
        List<Vector3> endPosList,
        float lastTime,
        float delayTime)
    {

        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _SetVisible();
        _StartFlowID(0);
    }

    public virtual void StartFlow(List<GameObject> list,
        List<Vector3> startPosList,
        List<Vector3> endPosList,
        float lastTime,
        float delayTime,
        iTween.EaseType flowType)
    {

        _objList = list;
        _startPosList = startPosList;
        _endPosList = endPosList;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _flowType = flowType;
        _SetVisible();
        _StartFlowID(0);
    }
    public virtual void EndFlow()
    {
    }

    void _SetVisible()
    {
    }
    /// <summary>
    /// Starts the item at index; when index is past the end, it goes on to finish through
    /// _EndFlowID(index + 1).
    /// </summary>
    protected virtual void _StartFlowID(int index)
    {
        if (_objList.Count > index)
        {
            Vector3 startPos = _startPosList[index];
            Vector3 endPos = _endPosList[index];


            UIFlowIndexItem fl = _GetFlowItem(_objList[index]);
            _objList[index].SetActive(true);
            if (OnItemStart != null)
            {
                OnItemStart(fl.gameObject);
            }

            // Linking the item's end to _EndFlowID chains the sequence: each item's completion
            // starts the next one.
            fl.OnFlowEnd = _EndFlowID;
            fl.OnFlowIng = _FlowIng;
            float delayTime = _getDelayTime(index);
            // The flow length is end plus offset minus start, e.g. start (0,0,0) and end (0,-50,0)
            // give a length of (0,-50,0).
            fl.StartFlow(index, startPos, endPos + _getDeltaPos(index) - startPos, _lastTime, delayTime, _flowType);


        }
        else
        {
            _EndFlowID(index + 1);
        }
    }

    protected virtual float _getDelayTime(int index)
    {

        return _delayTime;
    }

    protected virtual UIFlowIndexItem _GetFlowItem(GameObject go)
    {
        return UIFlowIndexItem.Get(go);
    }

    protected virtual void _FlowIng(int index, float value)
    {

        if (OnItemFlowIng != null)
        {
            OnItemFlowIng(_objList[index].gameObject, value);
        }
    }

    protected virtual void _EndItem(int index)
    {
        if (OnItemEnd != null)
        {
            OnItemEnd(_objList[index].gameObject);
        }
    }

    /// <summary>
    /// Receives either the index of a finished item or an index past the end. An empty list goes
    /// straight to the second branch, so OnEnd fires without any item starting.
    /// </summary>
    protected virtual void _EndFlowID(int index)
    {

        if (_objList.Count > index)
        {
            bool isbreak = false;
            _EndItem(index);
            if (OnBreakTest != null)
            {

                isbreak = OnBreakTest();

            }
            if (isbreak)
            {
                _TreOnEnd();

            }
            else
            {

                _StartFlowID(index + 1);
            }
        }
        else
        {
            // The bound flows start before OnEnd, so OnEnd handlers find them already running.
            _StartBoundFlows();
            _TreOnEnd();
        }
    }
    void _TreOnEnd()
    {
        if (OnEnd != null)
        {

            OnEnd();
        }
    }

    /// <summary>
    /// Offset added to each end position; it is zero here, and subclasses override it.
    /// </summary>
    protected virtual Vector3 _getDeltaPos(int index)
    {

        return Vector3.zero;
    }

    /// <summary>
    /// Hooks that run after the last item; they do nothing here.
    /// </summary>
    protected virtual void _StartBoundFlows()
    {

    }
    protected virtual void _BoundFlow(int index)
    {

    }
}
