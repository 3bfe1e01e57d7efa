/*
 * Drives a servant's equipment window and supplies equipment rules that other windows call: which
 * bag items and loose gear can feed rank-up or star-up, how much exp they give, how an equip's
 * attributes add up, and which hint a slot shows. Lifecycle overrides pair the window with the
 * shared bottom bar and forward to a component that AddReference finds under "Anchors".
 * AddReference must run before Open, Back or DeleteEventListener touch it. Static rows come from
 * ViSealedDB by template ID. Several methods reach each other through
 * AllWndInstance.Instance.UIServantEquipMainInstance rather than this instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIServantEquipMainWnd : ViewController
{
    /// <summary>
    /// Open reads this only to put the hero's name in the bottom bar title; a null value leaves the
    /// title unchanged.
    /// </summary>
    public ReceiveDataServantInPlayerProperty servantInPlayerProperty = null;
    public int equipSlot;
    /// <summary>
    /// Filled by AddReference; OnReconnectHandle is the only member here that checks it for null
    /// before use.
    /// </summary>
    private UIServantEquipMainWndComponent _comp;
    public UIServantEquipMainWndComponent.EQUIP_SHOW_STATE defaultShowState;
    /// <summary>
    /// One-shot request: Open reads it from the registered instance, opens the exchange view
    /// through the component's exchange button handler, then clears it so a later Open does not
    /// repeat it.
    /// </summary>
    public bool needAutoPopExChangeWnd = false;

    public UIServantEquipMainWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName):base(model, wndName, prefabName, -1)
    {
    }

    public UIServantEquipMainWndComponent Comp
    {
        get { return _comp; }
    }
    public override void Open()
    {
        base.Open();
        // Registers with the shared bottom bar and hands it _OnCloseCallBack, so closing from the
        // bar runs the component's back handler.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);
        if (servantInPlayerProperty != null)
        {
            // A missing hero row leaves the bar title as it was.
            HeroStruct tmpData = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
            if (tmpData != null)
            {
                AllWndInstance.Instance.MainBottomWndInstance.SetTitle(tmpData.Name);
            }
        }
        if (AllWndInstance.Instance.UIServantEquipMainInstance.needAutoPopExChangeWnd == true)
        {
            // The exchange button handler is called with a null argument; the flag is cleared
            // right after so the auto-open happens once.
            _comp._ExChangeBtnOnClick(null);
            AllWndInstance.Instance.UIServantEquipMainInstance.needAutoPopExChangeWnd = false;
        }
    }

    public override void Show()
    {
        // Re-registers with the bottom bar before base.Show, the same pairing Open makes, so a
        // window shown again gets the bar back.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack);        
        base.Show();
    }

    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);
        // After a child pops, the bottom bar panel is set one above this window's own UIPanel
        // depth, e.g. depth 20 gives the bar 21, so the bar draws over this window.
        AllWndInstance.Instance.MainBottomWndInstance.SetPanelDepth(
            WndRootGameobject.GetComponent<UIPanel>().depth + 1);
    }

    public override void Close()
    {
        // Detaches the bottom bar before base.Close runs.
        AllWndInstance.Instance.MainBottomWndInstance.CloseBottomWnd(this);
        base.Close();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // The component's listeners are removed along with the window's own, which needs
        // AddReference to have run.
        _comp.DeleteEventListener();
    }

    private void _OnCloseCallBack()
    {
        // The bar's close control is routed to the component's back button handler, called with a
        // null argument.
        _comp._BackBtnOnClick(null);
    }

    public override void AddReference()
    {
        base.AddReference();
        // Reuses a component already on the "Anchors" child and adds one only if none is there;
        // the child must exist, since Find returns null otherwise and the following call throws.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIServantEquipMainWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIServantEquipMainWndComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void Back()
    {
        // When the open child is the equip recommend window, the component's equip list is
        // refreshed with false before base.Back runs.
        if (this.OpenChildType == (int)WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND)
        {
            _comp.updateEquipListView(false);
        }
        base.Back();
    }

    public override void OnReconnectHandle()
    {
        if ((_comp != null))
        {
            // After a reconnect the servant record is fetched again from LocalPlayerControler by
            // the template ID the component holds, and reapplied with the component's current
            // slot, so the view works on the fetched record.
            ReceiveDataServantInPlayerProperty data = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)(_comp.servantInPlayerProperty.TemplateID.Value));
            _comp.SetData(data, _comp.EquipSlot);
        }
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int equipSlot)
    {
        // Only stores the values; the component is not updated here.
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.equipSlot = equipSlot;
    }
    
    /// <summary>
    /// Builds the feed list for rank-up: bag items of the rank-up item type, then, unless onlyItem
    /// is true, loose equipment passing the filters below, all sorted by SortByRank.
    /// CheckEquipRankUp passes true, so only items count toward its exp total.
    /// </summary>
    public List<ViReceiveDataNode> GetRankUpEquipList(bool onlyItem = false)
    {
        List<ViReceiveDataNode> tempList = new List<ViReceiveDataNode>();
        for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; ++i)
        {
            ReceiveDataItemProperty temp = Player.LocalPlayer.Property.ItemPropertyList[i].Property;
            int tempTemplateID = (int)temp.TemplateID;
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(tempTemplateID);
            // Items with no ItemStruct row are skipped instead of failing the whole list.
            if(null == itemStruct)
                continue;
            if (itemStruct.m_ItemType.Value == (int)GameItemType.GAME_ITEM_TYPE_EQUIP_RANKUP)
            {
                tempList.Add(temp);
            }
        }

        // Equipment must be unworn, must have GoldCost and strength at most 1, and must have no
        // star, upgrade level or upgrade exp. It must also have a rank below 4. GoldCost uses "> 1"
        // here, while GetStarUpEquipList uses "> 0", so the two lists do not accept the same gear.
        if (onlyItem == false)
        {
            foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataEquipProperty>>
                pair in Player.LocalPlayer.Property.EquipPropertyList.Array)
            {
                ReceiveDataEquipProperty equipProperty = pair.Value.Property;
                // Entries with template ID 0 carry no equipment and are skipped.
                if (equipProperty.TemplateID.Value == 0)
                {
                    continue;
                }
                if (equipProperty.EquipHero.Value > 0) //装备
                {
                    continue;
                }

                if (equipProperty.GoldCost.Value > 1) //可出售
                {
                    continue;
                }

                if (equipProperty.StrengthLevel.Value > 1) //已强化
                {
                    continue;
                }

                if (equipProperty.StarLevel.Value > 0) //已升星
                {
                    continue;
                }

                if (equipProperty.UpgradeLevel.Value > 0) //已进阶
                {
                    continue;
                }

                if (equipProperty.UpgradeExp.Value > 0) //已进阶
                {
                    continue;
                }
                EquipStruct eStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value);
                if (eStruct.EquipRankValue >= 4) //4转装备不能用来强化
                {
                    continue;
                }
                tempList.Add(equipProperty);
            }
        }
        // Sorting runs after both passes, so items and equipment are ordered together by
        // SortByRank's key, not by the order they were added.
        tempList.Sort(SortByRank);

        return tempList;
    }

    /// <summary>
    /// Orders nodes by a computed key, highest first: items score 100000 minus item rank, equipment
    /// 10000 minus rank×100 minus suit ID, mental books 10000 minus rank×100, any other type 0.
    /// Example: an item of rank 3 scores 99997 and sorts ahead of equipment of rank 3, suit 2,
    /// which scores 9698; within one kind, lower rank comes first.
    /// </summary>
    public int SortByRank(ViReceiveDataNode a, ViReceiveDataNode b)
    {
        int eqiupARank = 0;
        if (a is ReceiveDataItemProperty)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data((a as ReceiveDataItemProperty).TemplateID.Value);
            eqiupARank = 100000 - itemStruct.m_ItemRank;
        }
        else if (a is ReceiveDataEquipProperty)
        {
            EquipStruct thisEquipStruct = ViSealedDB<EquipStruct>.Data((a as ReceiveDataEquipProperty).TemplateID.Value);
            // Suit ID orders gear of equal rank while it stays under 100: rank 2 suit 5 scores
            // 9795 and sorts ahead of rank 2 suit 7 at 9793.
            eqiupARank = 10000 - thisEquipStruct.EquipRankValue * 100 - thisEquipStruct.EquipSuitID;
        }
        else if (a is ReceiveDataMentalBookProperty)
        {
            MentalBookStruct thisMentalBookStruct = ViSealedDB<MentalBookStruct>.Data((a as ReceiveDataMentalBookProperty).TemplateID.Value);
            eqiupARank = 10000 - thisMentalBookStruct.MentalRankValue * 100;
        }

        int eqiupBRank = 0;
        if (b is ReceiveDataItemProperty)
        {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data((b as ReceiveDataItemProperty).TemplateID.Value);
            eqiupBRank = 100000 - itemStruct.m_ItemRank;
        }
        else if (b is ReceiveDataEquipProperty)
        {
            EquipStruct thisEquipStruct = ViSealedDB<EquipStruct>.Data((b as ReceiveDataEquipProperty).TemplateID.Value);
            eqiupBRank = 10000 - thisEquipStruct.EquipRankValue * 100 - thisEquipStruct.EquipSuitID;
        }
        else if (b is ReceiveDataMentalBookProperty)
        {
            MentalBookStruct thisMentalBookStruct = ViSealedDB<MentalBookStruct>.Data((b as ReceiveDataMentalBookProperty).TemplateID.Value);
            eqiupBRank = 10000 - thisMentalBookStruct.MentalRankValue * 100;
        }
        // Returning -1 when A's key is larger puts larger keys first in List.Sort; equal keys
        // return 0, and List.Sort is not stable, so tied entries may come out in any order.
        if (eqiupARank > eqiupBRank)
        {
            return -1;
        }
        if (eqiupARank < eqiupBRank)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Sums an equip's attribute values by property ID from three sources: the first upgrade
    /// attribute scaled by strength level through GetEquipAttrValue, the star row for the current
    /// star level, and the upgrade row for the current upgrade level. IDs of 0 or less are skipped,
    /// and an ID found in several sources adds up, e.g. 50 from strength and 20 from stars give 70.
    /// </summary>
    public Dictionary<int, float> EquipAttrDic(EquipProperty equipProperty)
    {
        Dictionary<int, float> attrDic = new Dictionary<int, float>();
        int starLvl = equipProperty.StarLevel;
        int strenthLvl = equipProperty.StrengthLevel;
        int upgradeLvl = equipProperty.UpgradeLevel;
        //基础属性强化
        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID);
        // Only the first entry of UpgradeAttributeList is read; later entries add nothing to the
        // result.
        EquipStruct.BasicAttribute tempAttr = equipStruct.UpgradeAttributeList[0];
        int tempPropertyId = tempAttr.PropertyID;
        if (tempPropertyId > 0)
        {
            float tempValue = AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValue(tempAttr, strenthLvl);
            if (attrDic.ContainsKey(tempPropertyId))
                attrDic[tempPropertyId] += tempValue;
            else
                attrDic[tempPropertyId] = tempValue;
        }
        //升星
        if (starLvl > 0)
        {
            // Only the row keyed by the current star level is read; rows for lower levels are not
            // summed.
            EquipStarStruct equipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)equipProperty.TemplateID, starLvl);
            for (int index = 0; index < equipStarStruct.EquipStarNodeList.Length; ++index)
            {
                EquipStarStruct.EquipStarNode tempNode = equipStarStruct.EquipStarNodeList[index];
                tempPropertyId = tempNode.PropertyID;
                if (tempPropertyId > 0)
                {
                    if (attrDic.ContainsKey(tempPropertyId))
                        attrDic[tempPropertyId] += tempNode.PropertyValue;
                    else
                        attrDic[tempPropertyId] = tempNode.PropertyValue;
                }
            }
        }
        //进阶
        if (upgradeLvl > 0)
        {
            // As with stars, only the row for the current upgrade level is read.
            EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)equipProperty.TemplateID, upgradeLvl);
            for (int index = 0; index < equipUpgradeStruct.EquipUpgradeNodeList.Length; ++index)
            {
                EquipUpgradeStruct.EquipUpgradeNode tempNode = equipUpgradeStruct.EquipUpgradeNodeList[index];
                tempPropertyId = tempNode.PropertyID;
                if (tempPropertyId > 0)
                {
                    if (attrDic.ContainsKey(tempPropertyId))
                        attrDic[tempPropertyId] += tempNode.PropertyValue;
                    else
                        attrDic[tempPropertyId] = tempNode.PropertyValue;
                }
            }
        }
        return attrDic;
    }

    /// <summary>
    /// Fills one equipment slot view: the item head under itemHeadParent, an arrow icon and a tip
    /// label, both hidden first and shown only when a hint applies. The hero's suit ID comes from
    /// DefinitionTypeEquipSuit indexed by the hero's DefinitionType and is used to match bag gear
    /// for an empty slot. headComponent is null on return when the slot is empty.
    /// </summary>
    public void InitEquipView(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int equipSlot, ReceiveDataServantEquip receiveDataServantEquip, ReceiveDataEquipProperty receiveDataEquipProperty,
                Transform itemHeadParent, out UICommonItemHeadComponent headComponent, UISprite UpIcon, UILabel TipLabel, bool isUpdate = false)
    {
        headComponent = null;
        TipLabel.gameObject.SetActive(false);
        UpIcon.gameObject.SetActive(false);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
        int heroSuitId = ConstValue.DefinitionTypeEquipSuit.Value[heroStruct.DefinitionType];
        if (receiveDataEquipProperty != null)
        {
            
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
            // Looks for an existing head anywhere under the parent; the result picks one of the
            // three paths below.
            headComponent = itemHeadParent.transform.GetComponentInChildren<UICommonItemHeadComponent>();
            //只更新信息
            if (isUpdate && headComponent != null)
            {
                headComponent.UpdateStarLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.StarLevel.Value);
                headComponent.UpdateUpgradeLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP,
                        receiveDataEquipProperty.UpgradeLevel.Value);
                headComponent.UpdateStrengthLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.StrengthLevel.Value);
            }
            else if(headComponent == null)
            {
                // With no head found, all children of the parent are cleared before a fresh head
                // is created, set up and placed at local origin with unit scale.
                while (itemHeadParent.transform.childCount > 0)
                {
                    NGUITools.Destroy(itemHeadParent.transform.GetChild(0));
                }
                GameObject itemComponentGameObject = UICommonItemHeadComponent.CreateItemGameObject(itemHeadParent);
                headComponent = itemComponentGameObject.transform.GetComponent<UICommonItemHeadComponent>();
                headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, 0, 0, receiveDataEquipProperty.StarLevel.Value, receiveDataEquipProperty.StrengthLevel.Value, false, false,
                    receiveDataEquipProperty.UpgradeLevel.Value);
                itemComponentGameObject.SetActive(true);
                itemComponentGameObject.transform.localScale = Vector3.one;
                itemComponentGameObject.transform.localPosition = Vector3.zero;
            }
            else
            {
                // A head found while isUpdate is false is reactivated and fully reset through
                // SetData.
                headComponent.gameObject.SetActive(true);
                headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, 0, 0, receiveDataEquipProperty.StarLevel.Value, receiveDataEquipProperty.StrengthLevel.Value, false, false,
                     receiveDataEquipProperty.UpgradeLevel.Value);
            }
            // The slot passed here is equipSlot minus one, while the bag lookups for an empty slot
            // take equipSlot as is.
            bool hasBetterEquip = AllWndInstance.Instance.UIServantWndInstance.ServantHasBetterEquip(servantInPlayerProperty, equipSlot - 1);
            // Hints go in priority order: a better equip wins and also shows the green tip label;
            // otherwise strengthen, then rank-up, then star-up, each setting only the icon.
            if (hasBetterEquip)
            {
                UpIcon.spriteName = "LvSeJianTou";
                UpIcon.gameObject.SetActive(true);
                TipLabel.gameObject.SetActive(true);
                TipLabel.color = Color.green;
                TipLabel.text = ViSealedDB<UITextStruct>.Data(1436).Name;
            }
            else
            {
                int tempLvl = 0;
                bool equipCanStreng = AllWndInstance.Instance.UIServantWndInstance.CheckEquipStreng(receiveDataEquipProperty, ref tempLvl, false);
                if (AllWndInstance.Instance.UIServantWndInstance.CheckEquipStreng(receiveDataEquipProperty, ref tempLvl, false))
                {
                    UpIcon.spriteName = "HuangSeJianTou";
                    UpIcon.gameObject.SetActive(true);
                }
                else if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipRankUp(receiveDataEquipProperty, false, true))
                {
                    UpIcon.spriteName = "ZiSeJianTou";
                    UpIcon.gameObject.SetActive(true);
                }
                else if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipStarUp(receiveDataEquipProperty, false))
                {
                    UpIcon.spriteName = "HongSeJianTou";
                    UpIcon.gameObject.SetActive(true);
                }
            }
        }
        else//没有装备
        {
            // Empty slot: the head area is cleared, and hints are shown only when the equipment
            // function is open; otherwise both stay hidden.
            while (itemHeadParent.transform.childCount > 0)
            {
                NGUITools.Destroy(itemHeadParent.transform.GetChild(0));
            }
            headComponent = null;
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, false))
            {
                bool hasBest = false;
                bool hasBetter = false;
                //获取最优装备
                int bestRank = 0;
                // bestRank is the highest rank among gear from GetNotEquipListFromBagByType whose
                // suit ID matches the hero's; it stays 0 when nothing matches.
                List<ReceiveDataEquipProperty> tempEquipList = AllWndInstance.Instance.UIServantWndInstance.
                    GetNotEquipListFromBagByType(equipSlot, heroSuitId);
                if (tempEquipList.Count > 0)
                {
                    for (int i = 0; i < tempEquipList.Count; ++i)
                    {
                        EquipStruct tempEquipStruct = ViSealedDB<EquipStruct>.Data(tempEquipList[i].TemplateID.Value);
                        if (tempEquipStruct.EquipSuitID == heroSuitId && tempEquipStruct.EquipRankValue > bestRank)
                            bestRank = tempEquipStruct.EquipRankValue;
                    }
                }

                int bestComposeRank = 0;
                // bestComposeRank is the highest rank among the equipment the listed items compose
                // into, found through each item's m_ComposeID.
                List<ReceiveDataItemProperty> tempComposeEquipList = AllWndInstance.Instance.UIServantEquipRecommendInstance.
                    GetComposeEquipListByType(equipSlot, heroSuitId);
                if (tempComposeEquipList.Count > 0)
                {
                    for (int i = 0; i < tempComposeEquipList.Count; ++i)
                    {
                        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(tempComposeEquipList[i].TemplateID.Value);
                        EquipStruct tempEquipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
                        if (tempEquipStruct.EquipRankValue > bestComposeRank)
                            bestComposeRank = tempEquipStruct.EquipRankValue;
                    }
                }

                // A match in either list sets both flags. Otherwise the broader bag list decides:
                // a non-empty list sets hasBetter, and an entry in it with EquipHero 0 also sets
                // hasBest.
                if (bestRank > 0 || bestComposeRank > 0)
                {
                    hasBest = true;
                    hasBetter = true;
                }
                else
                {
                    List<ReceiveDataEquipProperty> tempEquipList1 = AllWndInstance.Instance.UIServantWndInstance.
                    GetEquipListFromBagByType(equipSlot, heroSuitId);
                    if (tempEquipList1.Count > 0)
                    {
                        hasBetter = true;
                        for (int i = 0; i < tempEquipList1.Count; ++i)
                        {
                            if (tempEquipList1[i].EquipHero.Value == 0)
                            {
                                hasBest = true;
                                break;
                            }
                        }
                    }
                }
                if (hasBest)
                {
                    TipLabel.gameObject.SetActive(true);
                    TipLabel.color = Color.green;
                    UpIcon.spriteName = "LvSeJianTou";
                    UpIcon.gameObject.SetActive(true);
                    // Example: bag best rank 3 and compose best rank 4 pick text 1437 because
                    // composing ranks higher; equal ranks, or bag gear alone, pick text 1435.
                    if (bestComposeRank > bestRank)
                    {
                        TipLabel.text = ViSealedDB<UITextStruct>.Data(1437).Name;
                    }
                    else
                    {
                        TipLabel.text = ViSealedDB<UITextStruct>.Data(1435).Name;
                    }
                    
                }
                else if (hasBetter)
                {
                    // hasBetter alone shows the same text as the bag case but in grey and without
                    // the icon.
                    TipLabel.gameObject.SetActive(true);
                    TipLabel.color = Color.grey;
                    TipLabel.text = ViSealedDB<UITextStruct>.Data(1435).Name;
                }
                else if (AllWndInstance.Instance.UIServantEquipRecommendInstance.HasRecommondEquip(servantInPlayerProperty.TemplateID.Value, equipSlot, 0))
                {
                    TipLabel.gameObject.SetActive(true);
                    TipLabel.color = new Color(0, 255 / 255f, 255 / 255f);
                    TipLabel.text = ViSealedDB<UITextStruct>.Data(1438).Name;
                }
            }
        }
    }

    /// <summary>
    /// Gates rank-up in order: function unlocked, equip rank at least EquipRankRankLimit, upgrade
    /// level below EquipRankUpMax, strength level at least the row's NeedEquipLevel, and, when
    /// checkItems is true, enough feed exp. Each failed level or limit gate shows its notice when
    /// popTip is true; the exp gate fails without a notice.
    /// </summary>
    public bool CheckEquipRankUp(ReceiveDataEquipProperty receiveDataEquipProperty, bool popTip = true, bool checkItems = true)
    {
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_UPGRADE, popTip) == false)
        {
            return false;
        }
        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        if (equipStruct.EquipRankValue < ConstValue.EquipRankRankLimit.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(1446).Name);
            }
            return false;
        }
        if (receiveDataEquipProperty.UpgradeLevel.Value >= ConstValue.EquipRankUpMax.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(3008).Name);
            }
            return false;
        }
        int upgradeLevel = receiveDataEquipProperty.UpgradeLevel.Value; //当前装备类型晋升等级
        // Requirements are read from the row for the current upgrade level; template 1203 at level
        // 2 reads row 120302.
        EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)(receiveDataEquipProperty.TemplateID.Value), upgradeLevel);
        if (equipUpgradeStruct.NeedEquipLevel > receiveDataEquipProperty.StrengthLevel.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", string.Format(ViSealedDB<UITextStruct>.Data(3043).Name, equipUpgradeStruct.NeedEquipLevel));
            }
            return false;
        }

        if (checkItems)
        {
            List<ViReceiveDataNode> rankUpEquipList = AllWndInstance.Instance.UIServantEquipMainInstance.GetRankUpEquipList(true);
            // With no feed items the check fails before the exp needed is worked out.
            if (rankUpEquipList.Count == 0)
            {
                return false;
            }
            // Exp still needed is NeedExp minus exp already stored on the equip; e.g. 500 needed
            // with 200 stored leaves 300, so feed worth 100 and 150 (250 in total) fails the
            // check.
            int needExp = equipUpgradeStruct.NeedExp - receiveDataEquipProperty.UpgradeExp.Value;
            int totalExp = 0;
            for (int i = 0; i < rankUpEquipList.Count; ++i)
            {
                totalExp += AllWndInstance.Instance.UIServantEquipMainInstance.ItemExp(rankUpEquipList[i]);
            }
            if (totalExp < needExp)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Gates star-up: function unlocked, equip rank at least EquipStarRankLimit, star level below
    /// the cap for its rank, then enough loose material for each need of the current star row. The
    /// first three gates show a notice when popTip is true; a material shortage returns false
    /// without one.
    /// </summary>
    public bool CheckEquipStarUp(ReceiveDataEquipProperty receiveDataEquipProperty, bool popTip = true)
    {
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STAR, popTip) == false)
        {
            return false;
        }
        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        if (equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value)
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(1449).Name);
            }
            return false;
        }
        bool isMax = IsEquipStarMax(equipStruct, receiveDataEquipProperty.StarLevel.Value);
        if (isMax) //等级已满
        {
            if (popTip)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage("", ViSealedDB<UITextStruct>.Data(3010).Name);
            }
            return false;
        }
        EquipStarStruct equipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)receiveDataEquipProperty.TemplateID.Value, receiveDataEquipProperty.StarLevel.Value);

        // Needs with NeedCount 0 are ignored. Each remaining need is tested on its own against a
        // fresh candidate list for the equip's position type and the need's rank, so two needs of
        // the same rank are each compared with the whole list rather than a shared pool.
        for (int i = 0; i < equipStarStruct.UpgradeNeedNodeList.Length; ++i)
        {
            EquipStarStruct.UpgradeNeedNode tempNode = equipStarStruct.UpgradeNeedNodeList[i];
            if (tempNode.NeedCount > 0)
            {
                List<ViReceiveDataNode> candidateList = AllWndInstance.Instance.UIServantEquipMainInstance.GetStarUpEquipList(equipStruct.EquipPositionType.Value, tempNode.NeedRank);
                if (candidateList.Count < tempNode.NeedCount)
                    return false;
            }
        }
        return true;

    }

    /// <summary>
    /// Only ranks 4, 5 and 6 have a star cap here, each from its own ConstValue limit; any other
    /// rank returns false, which CheckEquipStarUp treats as below the cap.
    /// </summary>
    public bool IsEquipStarMax(EquipStruct equipStruct, int starLevel)
    {
        bool isMax = false;
        if (equipStruct.EquipRankValue == 4 && starLevel >= ConstValue.EquipStarUpZiMaxLimit.Value)
        {
            isMax = true;
        }
        else if (equipStruct.EquipRankValue == 5 && starLevel >= ConstValue.EquipStarUpChengMaxLimit.Value)
        {
            isMax = true;
        }
        else if (equipStruct.EquipRankValue == 6 && starLevel >= ConstValue.EquipStarUpJinMaxLimit.Value)
        {
            isMax = true;
        }
        return isMax;
    }

    /// <summary>
    /// Template 1203 at level 2 reads row 120302; levels must stay within 0 to 99 or keys run into
    /// the next template's.
    /// </summary>
    public EquipUpgradeStruct equipUpgradeStruct(int TemplateID, int upgradeLevel)
    {
        //装备模板ID×100+装备进阶等级
        return ViSealedDB<EquipUpgradeStruct>.Data(TemplateID * 100 + upgradeLevel);
    }

    /// <summary>
    /// Uses the same key scheme as equipUpgradeStruct, so the same 0 to 99 level range applies.
    /// </summary>
    public EquipStarStruct equipStarUpStruct(int TemplateID, int starLevel)
    {
        //装备模板ID×100+装备升星等级
        return ViSealedDB<EquipStarStruct>.Data(TemplateID * 100 + starLevel);
    }

    //通过装备的类型及等级，获取装备列表，包含道具、装备
    public List<ViReceiveDataNode> GetStarUpEquipList(int equipType, int equipRank, bool sort = false, bool onlyItem = false)
    {
        // Items qualify when their type is the star-up type, their m_EffectValue equals equipType
        // and their m_ItemRank equals equipRank.
        List<ViReceiveDataNode> tempList = new List<ViReceiveDataNode>();
        for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; ++i)
        {
            ReceiveDataItemProperty temp = Player.LocalPlayer.Property.ItemPropertyList[i].Property;
            int tempTemplateID = (int)temp.TemplateID;
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(tempTemplateID);
            if (null == itemStruct)
                continue;
            if (itemStruct.m_ItemType.Value == (int)GameItemType.GAME_ITEM_TYPE_EQUIP_STARUP && itemStruct.m_EffectValue == equipType
                && itemStruct.m_ItemRank == equipRank)
            {
                tempList.Add(temp);
            }
        }

        if (onlyItem == false)
        {
            foreach (KeyValuePair<ViStreamUInt64, ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataEquipProperty>>
                pair in Player.LocalPlayer.Property.EquipPropertyList.Array)
            {
                ReceiveDataEquipProperty equipProperty = pair.Value.Property;
                if (equipProperty.TemplateID.Value == 0)
                {
                    continue;
                }
                if (equipProperty.EquipHero.Value > 0) //装备
                {
                    continue;
                }

                if (equipProperty.GoldCost.Value > 0) //可出售
                {
                    continue;
                }

                if (equipProperty.StrengthLevel.Value > 1) //已强化
                {
                    continue;
                }

                if (equipProperty.StarLevel.Value > 0) //已升星
                {
                    continue;
                }

                if (equipProperty.UpgradeLevel.Value > 0) //已进阶
                {
                    continue;
                }

                if (equipProperty.UpgradeExp.Value > 0) //已进阶
                {
                    continue;
                }
                EquipStruct eStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value);
                // Unlike the rank-up list, position type and rank must match the request exactly,
                // with no upper rank cut.
                if (eStruct.EquipPositionType.Value != equipType || eStruct.EquipRankValue != equipRank) //类型，品级不符合
                {
                    continue;
                }
                tempList.Add(equipProperty);
            }
        }
        // Unsorted by default; CheckEquipStarUp only needs the count.
        if (sort)
        {
            tempList.Sort(SortByRank);
        }

        return tempList;
    }

    /// <summary>
    /// Mental books and other node types fall through to GAME_ITEM_TYPE_NULL.
    /// </summary>
    public GameItemType ItemItemType(ViReceiveDataNode value)
    {
        GameItemType type = GameItemType.GAME_ITEM_TYPE_NULL;
        if (value is ReceiveDataItemProperty)
        {
            type = GameItemType.GAME_ITEM_TYPE_ITEM;
        }
        else if (value is ReceiveDataEquipProperty)
        {
            type = GameItemType.GAME_ITEM_TYPE_EQUIP;
        }
        return type;
    }
    
    /// <summary>
    /// Returns 0 for node types not listed.
    /// </summary>
    public uint ItemTemplateID(ViReceiveDataNode value)
    {
        uint id = 0;
        if (value is ReceiveDataItemProperty)
        {
            id = (value as ReceiveDataItemProperty).TemplateID.Value;
        }
        else if (value is ReceiveDataEquipProperty)
        {
            id = (value as ReceiveDataEquipProperty).TemplateID.Value;
        }
        else if (value is ReceiveDataMentalBookProperty)
        {
            id = (value as ReceiveDataMentalBookProperty).TemplateID.Value;
        }
        return id;
    }

    /// <summary>
    /// The instance ID field differs per kind: ID for items, EquipID for equipment, MentalID for
    /// mental books; other types give 0.
    /// </summary>
    public uint ItemID(ViReceiveDataNode value)
    {
        uint id = 0;
        if (value is ReceiveDataItemProperty)
        {
            id = (value as ReceiveDataItemProperty).ID.Value;
        }
        else if (value is ReceiveDataEquipProperty)
        {
            id = (value as ReceiveDataEquipProperty).EquipID.Value;
        }
        else if (value is ReceiveDataMentalBookProperty)
        {
            id = (value as ReceiveDataMentalBookProperty).MentalID.Value;
        }
        return id;
    }

    /// <summary>
    /// Feed exp per node: an item gives its m_EffectValue, equipment its template's
    /// EquipUpgradeExp, any other type 0. For star-up items GetStarUpEquipList compares that same
    /// m_EffectValue field with the position type.
    /// </summary>
    public int ItemExp(ViReceiveDataNode value)
    {
        int exp = 0;
        if (value is ReceiveDataItemProperty)
        {
            ItemStruct tempItemStruct = ViSealedDB<ItemStruct>.Data(ItemTemplateID(value));
            exp = tempItemStruct.m_EffectValue;
        }
        else if (value is ReceiveDataEquipProperty)
        {
            EquipStruct tempEquipStruct = ViSealedDB<EquipStruct>.Data(ItemTemplateID(value));
            exp = tempEquipStruct.EquipUpgradeExp;
        }
        return exp;
    }

    /// <summary>
    /// Sums ItemExp over lists keyed 0 up to MaxEquipItemCount minus one; keys outside that range,
    /// missing keys and null or empty lists add nothing. With a max of 5, lists at keys 0 and 2
    /// count and one at key 7 is skipped.
    /// </summary>
    public int ItemTotalExp(Dictionary<int, List<ViReceiveDataNode>> rankUpEquips)
    {
        int totalExp = 0;
        for (int i = 0; i < UIServantEquipRankUpPanelComponent.MaxEquipItemCount; ++i)
        {
            
            if (rankUpEquips.ContainsKey(i))
            {
                List<ViReceiveDataNode> tempValue = rankUpEquips[i];
                if (tempValue != null && tempValue.Count > 0)
                {
                    for (int j = 0; j < tempValue.Count; ++j)
                    {
                        totalExp += ItemExp(tempValue[j]);
                    }
                }
            }
        }
        return totalExp;
    }

    /// <summary>
    /// Returns the first EquipStruct row, in table order, whose suit ID matches the hero's and
    /// whose position type and rank match; null when none does.
    /// </summary>
    public EquipStruct DefaultEquipStruct(ServantInPlayerProperty servantInPlayerProperty, int equipType, int equipRank)
    {
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        int heroSuitId = ConstValue.DefinitionTypeEquipSuit.Value[heroStruct.DefinitionType];
        for (int i = 0; i < ViSealedDB<EquipStruct>.Datas.Count; ++i)
        {
            EquipStruct equipStruct = ViSealedDB<EquipStruct>.Datas[i];
            if (equipStruct.EquipSuitID == heroSuitId && (int)equipStruct.EquipPositionType == equipType
                && equipStruct.EquipRankValue == equipRank)
            {
                return equipStruct;
            }
        }
        return null;
    }
}
