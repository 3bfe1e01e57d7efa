using UnityEngine;

/// <summary>
/// Loading window shown while resources are checked, updated and loaded. The percent runs from 0
/// to 1000; the window shows it on the "Anchors/Progress" slider and the step text on the
/// "Anchors/Desc" label when the prefab has them.
/// </summary>
public class UILogoWnd : ViewController
{
    public const float MAX_PERCENT = 1000f;

    private float _percent = 0f;
    private string _resLoadDesc = string.Empty;
    private UISlider _progress;
    private UILabel _descLabel;

    public UILogoWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public float Percent
    {
        get { return _percent; }
    }

    public string ResLoadDesc
    {
        get { return _resLoadDesc; }
    }

    public override void AddReference()
    {
        Transform progress = WndRootGameobject.transform.Find("Anchors/Progress");
        _progress = progress != null ? progress.GetComponent<UISlider>() : null;
        Transform desc = WndRootGameobject.transform.Find("Anchors/Desc");
        _descLabel = desc != null ? desc.GetComponent<UILabel>() : null;
        _Refresh();
    }

    /// <summary>
    /// Starts a new loading step from 0.
    /// </summary>
    public void StartNewLoading()
    {
        _percent = 0f;
        _resLoadDesc = string.Empty;
        _Refresh();
    }

    public void SetPercent(float percent)
    {
        _percent = Mathf.Clamp(percent, 0f, MAX_PERCENT);
        _Refresh();
    }

    public void SetResLoadDesc(string desc)
    {
        _resLoadDesc = desc ?? string.Empty;
        _Refresh();
    }

    private void _Refresh()
    {
        if (_progress != null)
        {
            _progress.value = _percent / MAX_PERCENT;
        }
        if (_descLabel != null)
        {
            _descLabel.text = _resLoadDesc;
        }
    }
}
