/*
 * Keeps one static load counter on a 0–1000 scale that any code can advance with AddPercent;
 * StartNewLoading and Open reset it. The window finds or adds a ResourceLoadComponent under
 * Anchors and hands it _GetResourceNessary, which divides the counter by 1000. The bar therefore
 * shows the counter as a 0–1 fill.
 */
using UnityEngine;

// 页面资源加载界面
public class ResourceLoadWnd : ViewController
{
	public static readonly float MaxProcessPercent = 1000f;
	
	
	public static float mCurrentProcessPercent;
	
    static public void StartNewLoading()
    {
        mCurrentProcessPercent = 0;
    }

    /// <summary>
    /// Adds the step, then caps the total at MaxPercent, which is itself capped at 1000; with no
    /// MaxPercent the cap is 1000. For example, 400 plus 200 with MaxPercent 500 gives 500. No
    /// lower bound is applied.
    /// </summary>
    static public void AddPercent(float _step, float MaxPercent = 0.0f)
    {
        mCurrentProcessPercent += _step;
        if (MaxPercent > 0.0f)
        {
            if (MaxPercent > MaxProcessPercent)
            {				//若大于100%进度 ，则赋值为100%
                MaxPercent = MaxProcessPercent;
            }
            if (mCurrentProcessPercent > MaxPercent)
            {
                mCurrentProcessPercent = MaxPercent;					//若当前进度大于进度上限，则赋值为进度上限
            }
        }
        else
        {														//若并未给 MaxPercent 进行赋值，则赋值上限为100%
            // Using the value itself as the lower bound leaves only the upper limit active, so
            // 1050 becomes 1000.
            mCurrentProcessPercent = Mathf.Clamp(mCurrentProcessPercent, mCurrentProcessPercent, MaxProcessPercent);
        }
    }

    static public void SetResLoadDesc(string _desc)
    {
    }




    ResourceLoadComponent _comp;

    public ResourceLoadComponent ResourceLoadComp
    {
        get
        {
            return _comp;
        }
    }

    public ResourceLoadWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public override void Open()
    {
        base.Open();
        mCurrentProcessPercent = 0;
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<ResourceLoadComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<ResourceLoadComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void AddEventListener()
    {
        // DeleteEventListener clears this again, after which the component's Update stops reading
        // the counter.
        _comp.GetResourceNessary = _GetResourceNessary;
    }

    public override void DeleteEventListener()
    {
        _comp.GetResourceNessary = null;
    }

    public void SetLoadText(string text)
    {
        if (_comp.IsShow())
        {
            _comp.SetLoadText(text);

        }

    }

    private float _GetResourceNessary()
    {
        float value = mCurrentProcessPercent / MaxProcessPercent;
        return value;
    }
}
