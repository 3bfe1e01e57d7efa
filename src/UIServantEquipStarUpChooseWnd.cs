/*
 * Wraps UIServantEquipStarUpChooseWndComponent as a view controller. AddReference finds the
 * component on the "Anchors" child, adds it if missing, and registers it as a sub panel. The three
 * SetData overloads forward a rank-up panel, star-up cost slot or mental cost slot to it. Before
 * AddReference they do nothing, and DeleteEventListener needs it to have run.
 */
using UnityEngine;

public class UIServantEquipStarUpChooseWnd : ViewController {
    private UIServantEquipStarUpChooseWndComponent _comp;

    public UIServantEquipStarUpChooseWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1) {
    }
    public UIServantEquipStarUpChooseWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }


    public override void Open()
    {
        base.Open();
    }
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    public override void AddReference()
    {
        base.AddReference();
        this._comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantEquipStarUpChooseWndComponent>();
        if (this._comp == null) {
            this._comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantEquipStarUpChooseWndComponent>();
        }
        AddSubPanel(_comp);
    }
    public void SetData(UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent) {
        if (_comp != null) {
            _comp.SetData(EquipRankUpPanelComponent);
        }
    }
    public void SetData(UIServantEquipStarUpCostItemComponent costItemComponent) {
        if (_comp != null) {
            _comp.SetData(costItemComponent);
        }
    }
    public void SetData(UIMentalStrongUpCostItemComponent costItemComponent) {
        if (_comp != null) {
            _comp.SetData(costItemComponent);
        }
    }
}
