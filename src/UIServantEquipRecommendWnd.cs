/*
 * Controller for the equip recommendation window, which also holds lookup helpers used elsewhere.
 * AddReference binds the component on the "Anchors" child, adding one if it is missing, and
 * registers it as a sub panel; SetData forwards to that component only after this binding.
 * GetComposeEquipListByType collects materials the player holds enough of. RecommondEquip picks
 * the configured equipment whose rank matches the next rank to recommend. HasRecommondEquip
 * reports whether any drop source for that equipment is open to the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UIServantEquipRecommendWnd : ViewController
{
    //
    // 成员变量
    // 
    private UIServantEquipRecommendWndComponent _comp;
    //
    // 属性
    //
    public UIServantEquipRecommendWndComponent Comp
    {
        get
        {
            return this._comp;
        }
    }

    //
    // 构造方法
    //
    public UIServantEquipRecommendWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    //
    // 方法
    //
    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        this._comp.DeleteEventListener();
    }


    public override void AddReference()
    {
        base.AddReference();

        this._comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantEquipRecommendWndComponent>();
        // A prefab without the component gets one added, so _comp is non-null after AddReference.
        if (this._comp == null)
        {
            this._comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantEquipRecommendWndComponent>();
        }
        this.AddSubPanel(this._comp);
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int equipSlot)
    {
        // Calls made before AddReference find _comp null and are ignored.
        if (this._comp != null)
        {
            this._comp.SetData(servantInPlayerProperty, equipSlot);
        }
    }

    public List<ReceiveDataItemProperty> GetComposeEquipListByType(int equipType, int suitId)
    {
        List<ReceiveDataItemProperty> stateList = new List<ReceiveDataItemProperty>();
        List<EquipStruct> datas = AllWndInstance.Instance.UIServantWndInstance.GetEquipListFromConfigByType(equipType, suitId);
        for (int i = 0; i < datas.Count; i++)
        {
            EquipStruct equipStruct = datas[i];
            // Only the first compose requirement counts. Two configured pieces that need the same
            // material each add the same item property, so an entry can appear twice.
            uint needItemTemplateId = (uint)equipStruct.ComposeNeedList[0].ItemID.Value;
            int needCount = equipStruct.ComposeNeedList[0].NeedCount;
            if (needItemTemplateId > 0 && needCount > 0)
            {
                ReceiveDataItemProperty itemProperty = LocalPlayerControler.Instance.GetItemPropertyByTemplateId(needItemTemplateId);
                if (itemProperty != null && itemProperty.StackCount.Value >= needCount)
                {
                    stateList.Add(itemProperty);
                }
            }
        }
        return stateList;
    }

    public void OnResponeEquipComposeSuccess(uint uiTemplateID)
    {
        List<RewardItems> secTraction = new List<RewardItems>();

        RewardItems rewardItem1 = new RewardItems();
        rewardItem1.ItemCount = 1;
        rewardItem1.ItemID = uiTemplateID;
        rewardItem1.ItemType = 3;
        secTraction.Add(rewardItem1);

        // The reward window is pushed as a child first and then filled with the single composed
        // equipment.
        this.PopChild(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        AllWndInstance.Instance.RewardShowViewWndInstance.SetData(secTraction, string.Empty, UIRewardShowViewComponent.TipType.ComposeSuccess, 0);
    }

    public EquipStruct RecommondEquip(uint servantTemplateID, int equipSlot, int currentEquipRank = 0)
    {
        EquipStruct result = null;

        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateID);
        int equipSuitId = ConstValue.DefinitionTypeEquipSuit.Value[heroStruct.DefinitionType];
        // willOpenEquipRank is fixed by the first level threshold the player has not reached. With
        // thresholds [10, 20, 30], level 5 gives 2 and level 15 gives 3. Level 35 passes every
        // threshold and gives Count + 1 = 4.
        int willOpenEquipRank = ConstValue.RecommendEquipRank.Value.Count + 1;
        for (int i = 0; i < ConstValue.RecommendEquipRank.Value.Count; i++)
        {
            if (Player.LocalPlayer.Property.Level.Value < ConstValue.RecommendEquipRank.Value[i])
            {
                willOpenEquipRank = (i + 1) + 1;
                break;
            }
        }

        int recommendEquipRank = currentEquipRank + 1;
        // The larger value wins, so a current rank of 4 with willOpenEquipRank 3 recommends rank
        // 5.
        recommendEquipRank = Math.Max(willOpenEquipRank, recommendEquipRank);

        List<EquipStruct> datas = AllWndInstance.Instance.UIServantWndInstance.GetEquipListFromConfigByType(equipSlot, equipSuitId);

        for (int i = 0; i < datas.Count; i++)
        {
            // The first configured piece of the slot and suit with exactly that rank is returned;
            // if none matches, the result is null.
            if (datas[i].EquipRankValue == recommendEquipRank)
            {
                result = datas[i];
                break;
            }
        }
        return result;
    }

    public bool HasRecommondEquip(uint servantTemplateID, int equipSlot, int currentEquipRank = 0)
    {
        EquipStruct itemStruct = RecommondEquip(servantTemplateID, equipSlot, currentEquipRank);
        if (itemStruct != null)
        {
            // Drop sources default to the equipment's own loot list and are replaced by the
            // material item's list when a material is required.
            ViStaticArray<LootNode> kLootList = itemStruct.LootNodeList;
            int itemID = itemStruct.ComposeNeedList[0].ItemID.Value;
            if (itemID > 0)
            {
                ItemStruct item = ViSealedDB<ItemStruct>.Data(itemID);
                kLootList = item.m_kLootList;
            }

            for (int j = 0; j < kLootList.Length; j++)
            {
                LootNode node = kLootList[j];
                // Only nodes with a positive value and LootType 1 are checked, and the first open
                // space returns true.
                if (node.LootValue > 0 && node.LootType.Value == 1)
                {
                    if (LocalPlayerControler.Instance.IsSpaceOpen((uint)node.LootValue, true))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
