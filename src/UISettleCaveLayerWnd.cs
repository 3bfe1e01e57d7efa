/*
 * Window controller that owns the cave-layer settlement component on the Anchors child. Callers
 * store the plunder fraction and map ID through SetData and SetMapID. AddReference finds or
 * attaches the component and passes both values on. SwitchSubPanel passes them on again and opens
 * the success panel, so values set after AddReference still reach the panel.
 */
using UnityEngine;

public class UISettleCaveLayerWnd : ViewController 
{
    private UISettleCaveLayerComponent _hudComp;
    private float _plunderPercent;
    private uint _mapID;
    public UISettleCaveLayerWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName): base(model,wndName,prefabName,-1)
    {

    }

    public UISettleCaveLayerComponent HudComp
    {
        get { return _hudComp; }
    }

    public override void Open()
    {
        base.Open();
    }
    
    public override void AddReference()
    {
        _hudComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISettleCaveLayerComponent>();
        if (_hudComp == null)
        {
            // Attaches the component when the prefab lacks it, so _hudComp is set after this step.
            _hudComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISettleCaveLayerComponent>();
        }
        _hudComp.SetData(_plunderPercent);
        HayDebug.LogWarning("AddReference:"+_mapID);
        _hudComp.SetMapID(_mapID);
        AddSubPanel(_hudComp);
    }

    public override void SwitchSubPanel()
    {
        base.SwitchSubPanel();

        if (_hudComp != null)
        {
            _hudComp.SetData(_plunderPercent);
            _hudComp.SetMapID(_mapID);
            // ShowSuccess stores the same fraction again and then shows the win sub-panel with it.
            _hudComp.ShowSuccess(_plunderPercent);

        }
    }
    public void SetMapID(uint mapID)
    {
        _mapID = mapID;
    }
    public void SetData(float plunderPercent)
    {
        _plunderPercent = plunderPercent;

    }
    
}
