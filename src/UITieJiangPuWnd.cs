/*
 * Window controller for the TieJiangPu window. Open, Show and Close pair the window with the
 * shared bottom bar, whose close callback routes to the component's back handler. AddReference
 * finds or adds UITieJiangPuWndComponent under "Anchors". Tab switches and melt and exchange
 * responses are forwarded to it with null checks. The controller also builds the tab data:
 * decomposable and refinable equipment and mental books from the local player's collections, and
 * craftable equipment from the equipment table, filtered and sorted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITieJiangPuWnd : ViewController
{
    public UITieJiangPuWndComponent.TIJIANGPU_SHOW_STATE defaultShowState;

    /// <summary>
    /// Null until AddReference. DeleteEventListener and _OnCloseCallBack use it without a check.
    /// </summary>
    private UITieJiangPuWndComponent _comp;

    public UITieJiangPuWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UITieJiangPuWndComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
        // Open registers the bottom bar after base.Open, while Show registers it before base.Show.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1429, null);
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1429, null);
        base.Show();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // After a child is popped, the bottom bar's depth is set one above this window's panel, so
        // depth 10 gives 11.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(this.WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void Close()
    {
        // The bottom bar is detached before the base close runs.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void CloseChild()
    {
        if (_comp != null)
        {
            // Closing a child, such as the item-track window, refreshes the compose panel first so
            // that held counts are re-read.
            _comp.UpDateHeChengPanelView();
        }
        base.CloseChild();
    }


    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        _comp.DeleteEventListener();
    }

    private void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();
        // The component is added only if "Anchors" lacks it, then registered as a sub-panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITieJiangPuWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITieJiangPuWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public void SwitchToTab(UITieJiangPuWndComponent.TIJIANGPU_SHOW_STATE toState, ReceiveDataEquipProperty receiveDataEquipProperty)
    {
        if (_comp != null)
        {
            _comp.switchToTab(toState, receiveDataEquipProperty);
        }
    }

    public void OnResponeEquipComposeSuccess(uint uiTemplateID)
    {
        // A single reward entry of count 1 for the composed template is shown in the reward child
        // window.
        List<RewardItems> rewardData = new List<RewardItems>();
        RewardItems rewardItem = new RewardItems();
        rewardItem.ItemCount = 1;
        rewardItem.ItemID = uiTemplateID;
        rewardItem.ItemType = 3;
        rewardData.Add(rewardItem);

        PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(rewardData, string.Empty, UIRewardShowViewComponent.TipType.ComposeSuccess, 0);
    }

    public void OnResponeEquipMeltSuccess()
    {
        if (_comp != null)
        {
            _comp.OnResponeEquipMeltSuccess();
        }
    }

    public void OnResponeMentalMeltSuccess()
    {
        if (_comp != null)
        {
            _comp.OnResponeMentalMeltSuccess();
        }
    }

    public void OnResponeExchangeHeroChipOk(int iChipCount)
    {
        if (_comp != null)
        {
            _comp.OnResponeExchangeHeroChipOk(iChipCount);
        }
    }



    /// <summary>
    /// Skips empty slots (TemplateID 0) and equipped entries (EquipHero &gt; 0). It keeps only
    /// entries with some growth: UpgradeExp &gt; 0, StarLevel &gt; 0, StrengthLevel &gt; 1 or
    /// UpgradeLevel &gt; 0. An entry at StrengthLevel 1 with everything else 0 is left out.
    /// </summary>
    public List<ReceiveDataEquipProperty> GetFenJieEquipList()
    {
        List<ReceiveDataEquipProperty> dataList = new List<ReceiveDataEquipProperty>();
        foreach (var kvPair in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty rDEP = kvPair.Value.Property;
            if (rDEP.TemplateID.Value == 0)
            {
                continue;
            }

            if (rDEP.EquipHero.Value > 0)
            {
                continue;
            }

            if (rDEP.UpgradeExp.Value > 0 || rDEP.StarLevel.Value > 0 || rDEP.StrengthLevel.Value > 1 || rDEP.UpgradeLevel.Value > 0)
            {
                dataList.Add(rDEP);
            }
        }

        // List.Sort is not stable, so entries with equal keys can appear in any order.
        dataList.Sort(SortFenJieEquip);
        return dataList;
    }

    /// <summary>
    /// Same empty and equipped filters, plus StrengthLevel must exceed 1. The result stays in
    /// collection order, unsorted.
    /// </summary>
    public List<MentalBookProperty> GetTiLianMentalList()
    {
        List<MentalBookProperty> dataList = new List<MentalBookProperty>();
        foreach (var kvPair in Player.LocalPlayer.Property.MentalBookPropertyList.Array)
        {
            ReceiveDataMentalBookProperty rDMBP = kvPair.Value.Property;
            if (rDMBP.TemplateID.Value == 0)
            {
                continue;
            }

            if (rDMBP.EquipHero.Value > 0)
            {
                continue;
            }

            if (rDMBP.StrengthLevel.Value <= 1)
            {
                continue;
            }

            dataList.Add((MentalBookProperty)rDMBP);
        }
        return dataList;
    }

    private int SortFenJieEquip(ReceiveDataEquipProperty a, ReceiveDataEquipProperty b)
    {
        EquipStruct aEquipStruct = ViSealedDB<EquipStruct>.Data((int)a.TemplateID.Value);
        EquipStruct bEquipStruct = ViSealedDB<EquipStruct>.Data((int)b.TemplateID.Value);

        // The ascending key is rank*1000 minus suit ID. Rank 3 suit 12 gives 2988, rank 3 suit 5
        // gives 2995, and rank 4 suit 0 gives 4000, so that is the resulting order.
        int aValue = aEquipStruct.EquipRankValue * 1000 - aEquipStruct.EquipSuitID;
        int bValue = bEquipStruct.EquipRankValue * 1000 - bEquipStruct.EquipSuitID;

        if (aValue > bValue)
        {
            return 1;
        }
        else if (aValue < bValue)
        {
            return -1;
        }

        return 0;
    }



    /// <summary>
    /// Keeps unequipped, non-empty equipment whose GoldCost exceeds 1.
    /// </summary>
    public List<ReceiveDataEquipProperty> GetTiLianEquipList()
    {
        List<ReceiveDataEquipProperty> dataList = new List<ReceiveDataEquipProperty>();
        foreach (var kvPair in Player.LocalPlayer.Property.EquipPropertyList.Array)
        {
            ReceiveDataEquipProperty rDEP = kvPair.Value.Property;
            if (rDEP.TemplateID.Value == 0)
            {
                continue;
            }

            if (rDEP.EquipHero.Value > 0)
            {
                continue;
            }

            if (rDEP.GoldCost.Value > 1)
            {
                dataList.Add(rDEP);
            }
        }

        // Uses the same rank and suit key as the FenJie list.
        dataList.Sort(SortTiLianEquip);
        return dataList;
    }

    private int SortTiLianEquip(ReceiveDataEquipProperty a, ReceiveDataEquipProperty b)
    {
        EquipStruct aEquipStruct = ViSealedDB<EquipStruct>.Data((int)a.TemplateID.Value);
        EquipStruct bEquipStruct = ViSealedDB<EquipStruct>.Data((int)b.TemplateID.Value);

        int aValue = aEquipStruct.EquipRankValue * 1000 - aEquipStruct.EquipSuitID;
        int bValue = bEquipStruct.EquipRankValue * 1000 - bEquipStruct.EquipSuitID;

        if (aValue > bValue)
        {
            return 1;
        }
        else if (aValue < bValue)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Starts at index 1, so Datas[0] is never listed. A template qualifies when its first compose
    /// requirement has a positive item ID and count. Rank 5 templates also require the player to
    /// hold a property for that material.
    /// </summary>
    public List<EquipStruct> GetHeiChengEquipList()
    {
        List<EquipStruct> dataList = new List<EquipStruct>();
        for (int i = 1; i < ViSealedDB<EquipStruct>.Datas.Count; i++)
        {
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Datas[i];

            uint itemId = (uint)(equipStruct.ComposeNeedList[0].ItemID.Value);
            int needCount = equipStruct.ComposeNeedList[0].NeedCount;

            if (itemId > 0 && needCount > 0)
            {
                if (equipStruct.EquipRankValue == 5)
                {
                    var itemProperty = LocalPlayerControler.Instance.GetItemPropertyByTemplateId(itemId);
                    if (itemProperty != null)
                    {
                        dataList.Add(equipStruct);
                    }
                }
                else
                {
                    dataList.Add(equipStruct);
                }
            }
        }
        dataList.Sort(SortHeChengEquip);
        return dataList;
    }

    private int SortHeChengEquip(EquipStruct a, EquipStruct b)
    {
        // Held counts are fetched again on every comparison.
        int aItemCount = LocalPlayerControler.Instance.GetItemCount((uint)(a.ComposeNeedList[0].ItemID), GameItemType.GAME_ITEM_TYPE_ITEM);
        int bItemCount = LocalPlayerControler.Instance.GetItemCount((uint)(b.ComposeNeedList[0].ItemID), GameItemType.GAME_ITEM_TYPE_ITEM);

        // The key is sorted descending and is rank*1000, plus 10000 when enough is held, plus the
        // held count. Rank 3 with 40 of 30 gives 13040, which comes before rank 4 with 10 of 30,
        // giving 4010.
        int aValue = a.EquipRankValue * 1000 + (aItemCount >= a.ComposeNeedList[0].NeedCount ? 10000 : 0) + aItemCount;
        int bValue = b.EquipRankValue * 1000 + (bItemCount >= b.ComposeNeedList[0].NeedCount ? 10000 : 0) + bItemCount;

        if (aValue > bValue)
        {
            return -1;
        }
        else if (aValue < bValue)
        {
            return 1;
        }

        return 0;
    }



}
