/*
 * Window controller for the HP display, built around an HPComponentOpt on the window's "Anchors"
 * child. AddReference reuses or adds that component and registers it as a sub-panel. The per-id
 * setters then forward to it, and they do nothing while it is null. Hide and both destroy paths
 * pass through to the component, while the show-HP flag and the scene id are only stored here.
 */
using UnityEngine;

public class HPWnd : ViewController
{
    public HPWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    private HPComponentOpt _hpComp = null;

    public HPComponentOpt HudComp
    {
        get { return _hpComp; }
    }

    public override void Show()
    {
        base.Show();
        HayDebug.LogWarning("Show");
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Hide()
    {
        HayDebug.LogWarning("Hide");
        if (_hpComp != null)
        {
            _hpComp.Hide();
        }

        base.Hide();
    }

    public override void AddReference()
    {
        // The prefab may or may not already carry the component. When GetComponent finds none, one
        // is added, so later calls have a component to forward to.
        _hpComp = WndRootGameobject.transform.Find("Anchors").GetComponent<HPComponentOpt>();
        if (_hpComp == null)
        {
            _hpComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<HPComponentOpt>();
        }

        // The component sets up its own references here, before AddSubPanel registers it.
        _hpComp.AddReference();
        AddSubPanel(_hpComp);
    }

    public override void CallbackDestoryWnd()
    {
        if (_hpComp != null)
        {
            _hpComp.Destroy();
        }
    }

    public void SetElite(ulong id, bool bActive)
    {
        if (_hpComp != null)
        {
            _hpComp.SetElite(id, bActive);
        }
    }

    public void SetElementType(ulong id, int element)
    {
        if (_hpComp != null)
        {
            _hpComp.SetElementType(id, element);
        }
    }

    public void SetHPStyle(ulong id, int style)
    {
        if (_hpComp != null)
        {
            _hpComp.SetHPStyle(id, style);
        }
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        if (_hpComp != null)
        {
            _hpComp.SetHPLayerCount(id, layCount);
        }
    }

    public void SetBuffActive(ulong id, bool bActive)
    {
        if (_hpComp != null)
        {
            _hpComp.SetBuffActive(id, bActive);
        }
    }

    public void SetBuffMaxValue(ulong id, int value)
    {
        if (_hpComp != null)
        {
            _hpComp.SetBuffMaxValue(id, value);
        }
    }

    public void SetBuffValue(ulong id, int value)
    {
        if (_hpComp != null)
        {
            _hpComp.SetBuffValue(id, value);
        }
    }

    public void SetBuffDeltaValue(ulong id, int value)
    {
        if (_hpComp != null)
        {
            _hpComp.SetBuffDeltaValue(id, value);
        }
    }

    /// <summary>
    /// Written only by SetSenceID; no other code in this class reads it.
    /// </summary>
    ulong _id;

    public void SetSenceID(ulong id)
    {
        _id = id;
    }

    public void SetProcessTime(ulong id, float time)
    {
        if (_hpComp != null)
        {
            _hpComp.SetProcessTime(id, time);
        }
    }

    /// <summary>
    /// Calls the component's parameterless HideFriendHP, unlike HideFriendHP(ulong) below, which
    /// targets one id.
    /// </summary>
    public void HideAllFriendHP()
    {
        if (_hpComp != null)
        {
            _hpComp.HideFriendHP();
        }
    }

    public void ActiveFriendHP()
    {
        if (_hpComp != null)
        {
            _hpComp.ActiveFriendHP();
        }
    }

    public void HideFriendHP(ulong id)
    {
        if (_hpComp != null)
        {
            _hpComp.HideFriendHP(id);
        }
    }

    /// <summary>
    /// Only stored by ShowHP and returned by ShouldShowHP. This class does not act on it, so
    /// callers must check it themselves.
    /// </summary>
    bool _shouldShowHP = false;

    public bool ShouldShowHP()
    {
        return _shouldShowHP;
    }

    public void ShowHP(bool bActive)
    {
        _shouldShowHP = bActive;
    }

    public void ClearHideBloodBar()
    {
        if (_hpComp != null)
        {
            _hpComp.ClearHideBloodBar();
        }
    }

    /// <summary>
    /// Goes through the HudComp property, which returns the same _hpComp field; CallbackDestoryWnd
    /// also destroys it.
    /// </summary>
    public override void Destroy()
    {
        if(HudComp != null)
        {
            HudComp.Destroy();
        }
    }
}
