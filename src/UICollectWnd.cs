/*
 * Window controller that keeps the servant id and clip counts in public fields, attaches a
 * UICollectHeroComponent to the Anchors child, and asks it to refresh through SetData.
 */
using UnityEngine;

public class UICollectWnd : ViewController
{
    public int servantId;
    public int servantClipMaxCount;
    public int CurrentHeroClipCount;
    private UICollectHeroComponent _comp;
    public UICollectWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UICollectHeroComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        // Reuses a component already on Anchors, otherwise adds one, then registers it as a sub
        // panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UICollectHeroComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UICollectHeroComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData()
    {
        if( _comp!= null )
        {
            _comp.SetData();
        }
    }
}
