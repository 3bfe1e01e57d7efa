/*
 * Runs a 0-to-1 easeInCirc iTween value tween and reports progress only through OnScaleIng; the
 * start and end vectors are stored, but nothing here reads them. iTween calls _ScaleIng by name on
 * each update and EndScale on completion. EndScale reports 1, raises OnScaleEnd, then clears both
 * callbacks, so they must be assigned again before each StartScale.
 */
using UnityEngine;

public class UIScaleItemN2 : MonoBehaviour {

    public UIDelegate.Dele OnScaleEnd;
    public UIDelegate.Dele<float> OnScaleIng;

    protected float _lastTime;

    protected Vector3 _startValue = Vector3.zero;

    protected Vector3 _endValue = Vector3.one;

    public static UIScaleItemN2 Get(GameObject go)
    {
        UIScaleItemN2 pos = go.transform.GetComponent<UIScaleItemN2>();
        if (pos == null)
        {
            pos = go.AddComponent<UIScaleItemN2>();
        }
        return pos;
    }
    
    public virtual void StartScale(Vector3 startValue, Vector3 endValue, float lastTime, float delayTime)
    {
        _startValue = startValue;
        _endValue = endValue;
        _lastTime = lastTime;

        // Stops all iTweens on the object, so a restart replaces the running tween.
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
        OnScaleIng = null;
        OnScaleEnd = null;
    }
}
