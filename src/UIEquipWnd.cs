/*
 * Controller of the equip window. AddReference wires the main equip panel, the suit comparison
 * panel and the material-road panel from the prefab. The class also offers helpers for owned
 * material counts and for mapping quality to a frame sprite and to a label colour.
 */
using UnityEngine;

public class UIEquipWnd : ViewController
{
    private UIEquipComponent _comp;
    public UIEquipComponent Comp
    {
        get { return _comp; }
    }

    private UIEquipSuit _suitComp;
    public UIEquipSuit SuitComp
    {
        get { return _suitComp; }
    }

    private UIEquipMatRoad _roadComp;
    public UIEquipMatRoad RoadComp
    {
        get { return _roadComp; }
    }


    public UIEquipWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // The main panel is taken from "Anchors", or added if the prefab lacks it. The suit and
        // road panels have no such fallback and stay null if their paths are missing, and only the
        // main panel is registered through AddSubPanel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIEquipComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIEquipComponent>();
        }

        _suitComp = WndRootGameobject.transform.Find("Anchors/SuitCompareUI").GetComponent<UIEquipSuit>();
        _roadComp = WndRootGameobject.transform.Find("Anchors/MaterialRoad").GetComponent<UIEquipMatRoad>();

        AddSubPanel(_comp);
    }

    public bool MeetNeed(ReceiveDataItemProperty data)
    {
        return false;
    }

    public bool CanStreng()
    {
        return false;
    }


    #region 根据ID查询指定物品

    /// <summary>
    /// 根据ID查询指定物品个数(装备专用)
    /// </summary>
    /// <param name="matId">材料ID</param>
    public int GetSlotCnt(int matId)
    {
        int cnt = 0;
        // Scans every inventory entry, and a later match overwrites an earlier one. With stacks of
        // 5 and then 3, the result is 3, and a material that is not found gives 0.
        foreach (var item in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            if ((int) item.Property.TemplateID == matId)
            {
                cnt = (int) item.Property.StackCount;
            }
        }
        return cnt;
    }

    public string GetQuality(int quality)
    {
        // Qualities 0 to 4 map to frame sprite names; any other value, including a negative one,
        // gets the quality 4 sprite.
        switch (quality)
        {
            case 0:
                return "BaiBianKuang";

            case 1:
                return "LvSeBianKuang";

            case 2:
                return "LanSeBianKuang";

            case 3:
                return "ZiSeBianKuang";

            case 4:
                return "HuangSeBianKuang";

            default:
                return "HuangSeBianKuang";
        }
    }

    public UILabel GetLabColor(UILabel lab, int quality)
    {
        // Colours the label in place and returns that same label: white, green, blue, magenta and
        // yellow for 0 to 4, and yellow for anything else.
        switch (quality)
        {
            case 0:
                lab.color = Color.white;
                return lab;

            case 1:
                lab.color = Color.green;
                return lab;

            case 2:
                lab.color = Color.blue;
                return lab;

            case 3:
                lab.color = Color.magenta;
                return lab;

            case 4:
                lab.color = Color.yellow;
                return lab;

            default:
                lab.color = Color.yellow;
                return lab;
        }
    }

    #endregion
}
