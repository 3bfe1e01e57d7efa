/*
 * Shows an icon with two counts and animates the second. Init must run first, to find the
 * children, hide the icon and clear both labels. SetData then fills them, counts the second label
 * up from the previous value, and runs a scale effect on both labels when that value rose.
 */
using UnityEngine;

public class UIScrollNumber : MonoBehaviour
{
    UISprite _icon;

    UILabel _curLab;
    UILabel _robLab;
    float _lastValue;
    float _endValue;
    int _oldCnt = 0;

    void Awake()
    {
    }

    void _AddReference()
    {
        _icon = transform.Find("Icon").GetComponent<UISprite>();

        _curLab = transform.Find("Label1").GetComponent<UILabel>();
        _robLab = transform.Find("Label2").GetComponent<UILabel>();
    }


    public void Init()
    {
        _AddReference();
        _icon.gameObject.SetActive(false);

        _curLab.text = string.Empty;
        _robLab.text = string.Empty;
    }

    public void SetData(string spriteName, int curCnt, int robCnt)
    {
        _icon.gameObject.SetActive(true);
        _icon.spriteName = spriteName;
        _curLab.text = curCnt.ToString();
        _robLab.text = robCnt.ToString();
        // The label text set above is overwritten once the 0.2 second delayed tween starts.
        // _oldCnt begins at 0, so the first call counts up from zero.
        StartScale(_oldCnt, robCnt);
        if (robCnt > _oldCnt)
        {
            _shakeValue(_curLab);
            _shakeValue(_robLab);
        }
        _oldCnt = robCnt;
    }

    void StartScale(float lastValue, float endValue)
    {

        _lastValue = lastValue;
        _endValue = endValue;

        // Stops any running tween on this object, so a new count doesn't interleave with the old
        // one.
        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "delay", 0.2, "time", 0.3, "easetype", iTween.EaseType.easeInCirc,
        "onupdatetarget", gameObject, "onupdate", "_ScaleIng", "oncompletetarget", gameObject, "oncomplete", "_EndScale", "ignoretimescale", false));

    }

    void _ScaleIng(float value)
    {
        // Maps the tween's 0–1 onto the range: going from 4 to 10, a value of 0.5 gives 7.
        float curValue = (_endValue - _lastValue) * value + _lastValue;
        _robLab.text = string.Format("{0}", (int)curValue);
    }


    void _shakeValue(UILabel lab)
    {
        cWndManager.Instance.ShowScaleWnd(lab.gameObject);
    }

}
