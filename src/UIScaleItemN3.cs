/*
 * Runs a 0-to-1 easeInCirc iTween value tween and reports progress only through OnScaleIng; the
 * start and end vectors are stored, but nothing here reads them. iTween calls _ScaleIng by name on
 * each update and EndScale on completion, which reports 1 and then raises OnScaleEnd. Unlike
 * UIScaleItemN2, both callbacks stay assigned after the end, so one setup serves repeated runs.
 */
using UnityEngine;

public class UIScaleItemN3 : MonoBehaviour {

    public UIDelegate.Dele OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;

    protected float _lastTime;

    protected Vector3 _startValue = Vector3.zero;

    protected Vector3 _endValue = Vector3.one;

    public static UIScaleItemN3 Get(GameObject go)
    {
        UIScaleItemN3 pos = go.transform.GetComponent<UIScaleItemN3>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItemN3>();
        }
        return pos;
    }
    
    public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;

        // A restart stops every iTween on the object before starting anew.
        iTween.Stop(gameObject);

        iTween.ValueTo(gameObject, iTween.Hash(
            "from", 0f,
            "to", 1f,
            "time", _lastTime,
            "delay", delayTime,
            "easetype", iTween.EaseType.easeInCirc,
            "onupdatetarget", this.gameObject,
            "onupdate", "_ScaleIng",
            "oncompletetarget", this.gameObject,
            "oncomplete", "EndScale",
            "ignoretimescale", false
            ));
    }

    protected virtual void _ScaleIng(float value)
    {

        if (this.OnScaleIng != null)
            this.OnScaleIng(value);
    }

    public virtual void EndScale()
    {
        this._ScaleIng(1f);

        if (this.OnScaleEnd != null)
            this.OnScaleEnd();
    }
}
