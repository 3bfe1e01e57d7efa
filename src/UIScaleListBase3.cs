/*
 * Steps through a list of GameObjects over one shared linear 0-to-1 iTween value tween, starting
 * each item in turn as progress enters its share of the timeline. StartScale stores the list,
 * values and timings, resets the current index to -1 and calls _Start to launch the tween. iTween
 * then calls _ScaleIng by name on each update and _EndScale on completion. _ScaleIng calls
 * _StartID for each newly reached index, which fetches the item through _GetFlowItem and raises
 * OnItemObjStart.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIScaleListBase3 : MonoBehaviour
{
    public UIDelegate.BoolDele OnBreakTest;
    public UIDelegate.Dele OnEnd;
    public UIDelegate.Dele OnItemEnd;
    public UIDelegate.Dele<GameObject> OnItemObjStart;
    public UIDelegate.Dele<GameObject> OnItemObjEnd;

    protected List<GameObject> _objList = new List<GameObject>();
    protected Vector3 _startValue=Vector3.zero;

    protected Vector3 _endValue=Vector3.one;

    protected float _lastTime=1f;
    protected float _delayTime=1;

    protected float _itemLastTime = 0.3f;

    public static UIScaleListBase3 Get(GameObject go)
    {
        UIScaleListBase3 pos = go.transform.GetComponent<UIScaleListBase3>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleListBase3>();
        }
        return pos;
    }

     public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime)
     {
         _objList = list;
         _startValue = startValue;
         _endValue = endValue;
         _lastTime = lastTime;
         _delayTime = 0f;

         // -1 marks that no item has started, so the first update that maps to index 0 starts item
         // 0.
         _currIndex = -1;
         _Start();
     }

    public virtual void StartScale(List<GameObject> list, Vector3 startValue, Vector3 endValue, float lastTime, float itemLastTime,float delayTime)
    {
        _objList = list;
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;
        _delayTime = delayTime;
        _itemLastTime = itemLastTime;

        _currIndex = -1;
        _Start();


    }

     public virtual void EndFlow()
     {
     }

     int _currIndex = -1;

     protected virtual ScaleIndexItem _GetFlowItem(int index)
     {
         return ScaleIndexItem.Get(_objList[index]);
     }

     protected virtual void _StartID(int index)
     {

         ScaleIndexItem item = _GetFlowItem(index);

         if (this.OnItemObjStart != null)
             OnItemObjStart(_objList[index]);
     }

     /// <summary>
     /// Splits the total duration evenly among the items, or returns it whole for an empty list to
     /// avoid dividing by zero.
     /// </summary>
     private float _GetDivTime()
     {
         if (_objList.Count == 0)
             return this._lastTime;
         return this._lastTime / _objList.Count;
     }

     protected virtual void _ScaleIndexIng(int index,float value)
     {
     }


     protected virtual void _ScaleIng(float value)
     {
         int count = _objList.Count;
         // Each item owns an equal slice of progress: with 4 items, value 0.6 gives index 2, so
         // items 0 to 2 have started.
         int index = (int)(value * count);

         while (_currIndex < index)
         {
             // At value 1 the index equals the count, so this bound stops at the last item;
             // several items can start in one update if progress jumps.
             if (_currIndex + 1 < count)
             {

                 _currIndex++;
                 _StartID(_currIndex);
             }
             else
                 break;
         }
     }

     protected virtual void _EndScale()
     {
     }

     /// <summary>
     /// Stops any running value tween first, so a second StartScale replaces it.
     /// </summary>
     protected virtual void _Start()
     {
         iTween.Stop(gameObject, "value");
         iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "delay", _delayTime,
            "time", _lastTime,
            "easetype", iTween.EaseType.linear,
            "onupdatetarget", this.gameObject,
            "onupdate", "_ScaleIng",
            "oncompletetarget", this.gameObject,
            "oncomplete", "_EndScale",
            "ignoretimescale", false
            ));
     }

     private void _OnScaleIndexEnd()
     {
         if (this.OnItemEnd != null)
             OnItemEnd();
     }

     protected virtual void _EndScaleID(int index)
     {
         
     }

     private void _TreOnEnd()
     {

         if (this.OnEnd != null)
             this.OnEnd();

     }

    

}
