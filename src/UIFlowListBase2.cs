/*
 * Moves all items together along straight lines under one shared iTween value. StartFlow places
 * each item at its start, then each frame _FlowIn sets item i to start plus (end minus start)
 * times value and reports the value through OnItemFlowIng. EndFlow runs when the tween completes
 * and snaps every item to its end. There is no per-item component and no one-by-one sequence.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIFlowListBase2 : MonoBehaviour
{

    public UIDelegate.Dele OnEnd;
    public UIDelegate.Dele<float> OnItemFlowIng;
    protected float _delayTime;
    protected List<GameObject> _objList = new List<GameObject>();
    protected List<Vector3> _startPosList = new List<Vector3>();
    protected List<Vector3> _endPosList = new List<Vector3>();
    protected iTween.EaseType _flowType = iTween.EaseType.spring;
    protected float _lastTime = 1;

    public static UIFlowListBase2 Get(GameObject go)
    {


        UIFlowListBase2 sl = go.transform.GetComponent<UIFlowListBase2>();
        if (sl == null)
        {

            sl = go.AddComponent<UIFlowListBase2>();
        }
        return sl;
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

        // Positions are set before the tween, so items sit at their starts during any delay.
        _InitStartObj();

        // Stops an earlier run on this object, so two tweens do not move the same items.
        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "delay", delayTime,
            "easetype", flowType,
            "onupdatetarget", gameObject,
            "onupdate", "_FlowIn",
            "oncompletetarget", gameObject,
            "oncomplete", "EndFlow",
            "ignoretimescale", false
            ));
    }

    void _InitStartObj()
    {
        for (int i = 0; i < _objList.Count; i++)
        {
            _objList[i].transform.localPosition = _startPosList[i];
        }
    }
    protected virtual void _FlowIn(float value)
    {
        for (int i = 0; i < _objList.Count; i++)
        {
            // E.g. start (0,0,0), end (0,200,0) and value 0.5 give (0,100,0); both position lists
            // are read by the item's index.
            Vector3 deltaPos =(_endPosList[i]-_startPosList[i])*value ;
            Vector3 startPos = _startPosList[i];


            _objList[i].transform.localPosition= startPos+deltaPos;





        }

        if (OnItemFlowIng != null)
        {
           
            OnItemFlowIng(value);
        }




    }
    /// <summary>
    /// Sets the exact final positions, stops the tween, then notifies OnEnd, so a flow that OnEnd
    /// starts keeps its tween.
    /// </summary>
    public virtual void EndFlow()
    {
        _FlowIn(1f);
        Stop();
        if (OnEnd != null)
        {

            OnEnd();
        }
    }
    /// <summary>
    /// Stops every iTween on this object, which leaves the items where they are.
    /// </summary>
    public virtual void Stop()
    {
        iTween.Stop(gameObject);
    }
}
