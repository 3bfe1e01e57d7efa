/*
 * Shows a reward popup window and manages its place among other windows. Opening it tears down the
 * resident NPC-talk window, and closing it calls BeginBlock(0.1f) on the lobby main window.
 * AddReference finds or creates the UIRewardShowViewComponent under "Anchors". Until it has run,
 * _comp is null and every SetData overload only shifts panel depths. Each SetData overload first
 * shifts child panel depths and then hands its rewards to the component. CheckHeroChips builds an
 * optional tip for hero rewards the player already owns.
 */
using System.Collections.Generic;
using UnityEngine;




public class UIRewardShowViewWnd : ViewController
{
    private UIRewardShowViewComponent _comp;
    public bool ShowJiangHuQiYuFinishEffect;

    public UIRewardShowViewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {

    }

    public UIRewardShowViewComponent Comp
    {
        get { return _comp; }
    }


    public override void Open()
    {
        base.Open();

        // The base open runs first, then the window manager is asked to destroy the resident
        // NPC-talk window module.
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_NPCTAlK_WND);
    }

    public override void Close()
    {
        base.Close();

        // After the base close, the lobby main window instance gets BeginBlock with an argument of
        // 0.1f.
        AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
    }

    public override void AddReference()
    {
        // The component already on the prefab's "Anchors" child is reused, and one is added only
        // when it is absent. AddSubPanel then registers it with the base view.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRewardShowViewComponent>();
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRewardShowViewComponent>();
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Adds the delta to every active UIPanel under the window root, because
    /// GetComponentsInChildren skips inactive objects by default. The shift is cumulative and never
    /// reset, so depths 0 and 2 become 5 and 7 with delta 5, and 10 and 12 after a second call with
    /// 5.
    /// </summary>
    void AlterUIPanelDepth(int PanelDepthDelta)
    {
        if (PanelDepthDelta == 0)
        {
            return ;
        }
        else
        { 
            UIPanel[] panels = WndRootGameobject.GetComponentsInChildren<UIPanel>();
            foreach (var uiPanel in panels)
            {
                uiPanel.depth += PanelDepthDelta;
            }
        }
    }

    public void SetData(BattleResultRewardStruct rewardStruct, string tip = "", UIRewardShowViewComponent.TipType tipeType = UIRewardShowViewComponent.TipType.GotReward, int PanelDepthDelta = 0)
    {
        // The depth shift happens even when the component reference is missing.
        AlterUIPanelDepth(PanelDepthDelta);

        if (_comp != null)
        {
            _comp.SetData(rewardStruct, tip, tipeType);
        }
    }

    public void SetData(RewardStruct rewardStruct, string tip = "", UIRewardShowViewComponent.TipType tipeType = UIRewardShowViewComponent.TipType.GotReward, int PanelDepthDelta = 0)
    {
        AlterUIPanelDepth(PanelDepthDelta);

        if (_comp != null)
        {
            _comp.SetData(rewardStruct, tip, tipeType);
        }
    }

    public void SetData(HangRewardItem HangReward, string tip = "", UIRewardShowViewComponent.TipType tipeType = UIRewardShowViewComponent.TipType.GotReward, int PanelDepthDelta = 0)
    {
        AlterUIPanelDepth(PanelDepthDelta);

        if (_comp != null)
        {
            // Only nonzero currency fields become entries, each as ItemType 1, in the fixed order
            // gold, XianYu, YuanBao. For example, JinBi 100, XianYu 0 and YuanBao 5 give two
            // items: gold 100, then money 5. All zeros pass an empty list on.
            List<RewardItems> rewardItems = new List<RewardItems>();
            if (HangReward.JinBi != 0)
            {
                RewardItems rw = new RewardItems();
                rw.ItemID = (uint)VirtualItemID.GAME_ITEM_ID_GOLD;
                rw.ItemCount = (uint) ( HangReward.JinBi);
                rw.ItemType = 1;
                rewardItems.Add(rw);
            }
            if (HangReward.XianYu != 0)
            {
                RewardItems rw = new RewardItems();
                rw.ItemID = (uint)VirtualItemID.GAME_ITEM_ID_XIANYU;
                rw.ItemCount = (uint)(HangReward.XianYu);
                rw.ItemType = 1;
                rewardItems.Add(rw);
            }
            if (HangReward.YuanBao != 0)
            {
                RewardItems rw = new RewardItems();
                rw.ItemID = (uint)VirtualItemID.GAME_ITEM_ID_MONEY;
                rw.ItemCount = (uint)(HangReward.YuanBao);
                rw.ItemType = 1;
                rewardItems.Add(rw);
            }

            _comp.SetData(rewardItems, tip, tipeType);
        }
    }

    public void SetData(List<RewardItems> rewardItems, string tip = "", UIRewardShowViewComponent.TipType tipeType = UIRewardShowViewComponent.TipType.GotReward, int PanelDepthDelta = 0)
    {
        AlterUIPanelDepth(PanelDepthDelta);

        if (_comp != null)
        {
            _comp.SetData(rewardItems, tip, tipeType);
        }
    }

    /// <summary>
    /// Looks only at ItemType 2 entries with a positive ItemID and treats that ID as a servant
    /// template ID. The first one the local player already owns produces a tip from text entry 362,
    /// filled with the servant's name and GetServantNeedChipCount(servant.ID, 0). Later matches are
    /// ignored, and an empty list or no match returns string.Empty.
    /// </summary>
    public string CheckHeroChips(List<RewardItems> rewardItemsList)
    {
        string tip = string.Empty;
        for (int i = 0; i < rewardItemsList.Count; i++)
        {
            RewardItems asset = rewardItemsList[i];
            if (asset.ItemType != 2) continue;
            int servantId = (int)asset.ItemID;
            if (servantId > 0)
            {
                ReceiveDataServantInPlayerProperty servantInfo = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantId);
                if (servantInfo != null)
                {
                    var servant = ViSealedDB<HeroStruct>.Data(servantId);
                    tip = string.Format(ViSealedDB<UITextStruct>.Data(362).Name, servant.Name, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(servant.ID, 0));
                    break;
                }
            }
        }

        return tip;
    }

    /// <summary>
    /// Same search as the list overload, but over RewardNodeList and reading the hero record with
    /// GetData.
    /// </summary>
    public string CheckHeroChips(RewardStruct rewardStruct)
    {
        string tip = string.Empty;
        for(int i=0;i < rewardStruct.RewardNodeList.Length;i++)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            if(node.ItemType != 2)continue;
            int servantId = node.ItemID;
            if (servantId > 0)
            {
                ReceiveDataServantInPlayerProperty servantInfo = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(servantId);
                if(servantInfo != null)
                {
                    var servant = ViSealedDB<HeroStruct>.GetData(servantId);
                    int quality = servant.StarValue;
                    tip = string.Format(ViSealedDB<UITextStruct>.Data(362).Name, servant.Name, AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(servant.ID,0));
                    break;
                }
            }
        }

        return tip;
    }
}
