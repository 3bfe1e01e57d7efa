/*
 * Window controller for the rival-selection screen, bound to a UISelectRivalComponent that it
 * finds or adds on the "Anchors" child. Opening or showing the window registers it with the main
 * bottom bar, and Close unregisters it. The bar's close action goes through _OnCloseCallBack into
 * the component's back handler. SetData and OnReconnectHandle do nothing until AddReference has
 * bound the component. HasTip reads player properties and config tables directly, without using
 * the component.
 */
using System.Collections.Generic;

public class SelectRivalWnd : ViewController {
    private UISelectRivalComponent _comp;
    private int _grabTargetItem;
    public SelectRivalWnd(WndModuleDefine.WNDMODULE model,string wndName,string prefabName)
		:base(model,wndName,prefabName){

	}
 
	public UISelectRivalComponent Comp
	{
		get{ return _comp;}
	}

    public override void Open()
    {
        base.Open();
        // The bar's close action is routed through _OnCloseCallBack, so it behaves like the
        // component's back button.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this,new UIDelegate.Dele(_OnCloseCallBack),1616);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, new UIDelegate.Dele(_OnCloseCallBack), 1616);
        base.Show();
    }

	public override void Back(){
		base.Back();
	}

    public override void Close()
    {
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // After a child window is pushed, the bottom bar is placed one depth above this window's
        // panel; for example, panel depth 10 gives the bar depth 11.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UISelectRivalComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UISelectRivalComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void OnReconnectHandle()
    {
        if (_comp!=null)
        {
            // Ends any existing listener handles before attaching them again, then redraws from
            // current player data.
            _comp.addPropertyListener();
            SetData();
        }
    }

    public void SetData()
    {
        if (_comp!=null)
        {
            _comp.SetData();
        }
    }

    public bool HasTip()
    {
        return hasRobCount() || hasChestToOpen();
    }

    private bool hasRobCount()
    {
        VipRewardStruct vipStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        int maxRobCount = vipStruct.MentalCollectMax;
        // Used collects are compared against the current VIP level's cap; for example, cap 5 with
        // count 3 gives true, and count 5 gives false.
        return Player.LocalPlayer.Property.MentalCollectCount.Value < maxRobCount;
    }

    private bool hasChestToOpen()
    {
        int len = Player.LocalPlayer.Property.MentalScoreRewardList.Array.Count;
        List<MentalScoreRewardStruct> msrsList = ViSealedDB<MentalScoreRewardStruct>.Datas;
        // Table index 0 is skipped, matching the chest items, which start at entry 1. Each entry's
        // ID is also its score threshold. Entries missing from the reward list are ignored, and a
        // value of 1 marks a collected chest.
        for (int i = 1, max = msrsList.Count; i < max; i++)
        {
            uint ID = (uint)msrsList[i].ID;
            ViStreamUInt32 streamID = new ViStreamUInt32(ID);
            ReceiveDataUInt32Property prop;
            if (Player.LocalPlayer.Property.MentalScoreRewardList.TryGetValue(streamID, out prop))
            {
                bool isCollected = prop.Value == 1; 
                bool isScoreEnough = Player.LocalPlayer.Property.MentalScore.Value >= ID; 
                if (!isCollected && isScoreEnough)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool isSweep { get; set; }

    public RewardItems mentalPieceReward { get; set; }

    /// <summary>
    /// Set by the component's refresh handler once the paid-refresh alert has been shown, so later
    /// paid refreshes skip it.
    /// </summary>
    public bool bNoticed { get; set; }
}
