/*
 * Controller for the box-opening reward window. It finds or adds the UIBoxOpenShowWndComponent
 * under "Anchors" and registers it as a sub panel. SetData turns a reward list into the public
 * rewardStruct, which the component reads when it shows, so SetData has to run before the window
 * is shown.
 */
using System;
using System.Collections.Generic;

public class UIBoxOpenShowWnd : ViewController
{
    public BattleResultRewardStruct rewardStruct;
    private UIBoxOpenShowWndComponent _comp;

    public UIBoxOpenShowWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName, -1)
    {

    }

    public UIBoxOpenShowWndComponent Comp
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
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIBoxOpenShowWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIBoxOpenShowWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SetData(List<RewardItems> rewardItemList)
    {
        // Each call builds a new struct, so earlier rewards never carry over.
        rewardStruct = new BattleResultRewardStruct();
        rewardStruct.BattleDropPropertyList = new List<BattleDropProperty>();
        for (int i = 0; i < rewardItemList.Count; i++)
        {
            RewardItems rewardItems = rewardItemList[i];
            // Entries with ItemID 0 are dropped. The count is cast to UInt16, so values above
            // 65535 wrap.
            if (rewardItems.ItemID > 0)
            {
                BattleDropProperty properyt = new BattleDropProperty();
                properyt.ItemID = rewardItems.ItemID;
                properyt.ItemCount = (UInt16)rewardItems.ItemCount;
                rewardStruct.BattleDropPropertyList.Add(properyt);
            }      
        }
    }
}
