/*
 * Builds and drives a friendship panel: a header for the base friend skill, plus a scrolling list
 * of talent nodes with one extra unlock row after the next node to unlock. Init and UpdateView
 * load the player's friendship record and the matching table row into shared fields, and initView
 * rebuilds the widgets from them. Press, click and item handlers map row names back to talent
 * nodes through GetDirectIndex and send an upgrade request. Update polls for the server-side level
 * change after that request. The static helpers total attribute bonuses and test whether a talent
 * can be activated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class RalationMainComponent : MonoBehaviour
{
    /// <summary>
    /// Live friendship record, fetched again by Init, SetShow and UpdateView; its TalentLevel
    /// drives almost every table index below.
    /// </summary>
    FriendshipProperty mProperty = new FriendshipProperty();
    /// <summary>
    /// Table row for this friendship. Entry 0 of FriendTalentSkillNodeList supplies the header
    /// skill, and entries 1 and up are the talent nodes listed as rows.
    /// </summary>
    FriendshipStruct mStruct;
    FriendshipStruct.FriendTalentSkillNode mSkillNode;
    UIScrollViewExt _scrollView;
    GameObject scrollNode;
    /// <summary>
    /// Each row is renamed PrefabName plus its row number so the click and press handlers can
    /// recover that number from the object name.
    /// </summary>
    private string PrefabName = "RalationSkillItem";
    /// <summary>
    /// Set when an upgrade request is sent; Update keeps polling until the talent level changes,
    /// then clears it.
    /// </summary>
    private bool LevelUp = false;
    /// <summary>
    /// Only changes the flag passed when setting the header icon.
    /// </summary>
    bool Actived = false;
    bool isInit = false;
    /// <summary>
    /// Starts at 0, so a first Init(0) returns early and leaves isInit false.
    /// </summary>
    int friendshipId = 0;

    public void Init(int id)
    {
        // Re-initialising with the same id does nothing, so the view is not rebuilt.
        if (friendshipId == id)
        {
            return;
        }
        friendshipId = id;
        mProperty = LocalPlayerControler.Instance.GetFriendByid(id);
        // An IntimateID of 0 means no active friendship record, so the table row is looked up by
        // the given id instead.
        if (mProperty.IntimateID == 0)
        {
            Actived = false;
            mStruct = ViSealedDB<FriendshipStruct>.Data(id);
        }
        else
        {
            Actived = true;
            mStruct = ViSealedDB<FriendshipStruct>.Data((int)mProperty.IntimateID);
        }
        isInit = true;
        // When the panel is hidden the build is deferred; SetShow(true) builds it once isInit is
        // set.
        if (gameObject.activeInHierarchy)
        {
            initView();
        }
    }
    /// <summary>
    /// Refreshes only mProperty; mStruct and Actived keep the values from the last Init or
    /// UpdateView.
    /// </summary>
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow && isInit)
        {
            mProperty = LocalPlayerControler.Instance.GetFriendByid(friendshipId);
            initView();
        }
    }
    public void UpdateView()
    {
        if (gameObject.activeInHierarchy)
        {
            // The old levels are captured before the refetch so the comparison below can detect a
            // change.
            int telentLevel = mProperty.TalentLevel;
            uint itymacylevel = mProperty.IntimateLevel;
            mProperty = LocalPlayerControler.Instance.GetFriendByid(friendshipId);
            if (mProperty.IntimateID == 0)
            {
                Actived = false;
                mStruct = ViSealedDB<FriendshipStruct>.Data(friendshipId);
            }
            else
            {
                Actived = true;
                mStruct = ViSealedDB<FriendshipStruct>.Data((int)mProperty.IntimateID);
            }
            // Only a talent or intimacy level change triggers a rebuild; for example, an
            // experience gain within the same level leaves the widgets untouched.
            if (telentLevel != mProperty.TalentLevel || itymacylevel != mProperty.IntimateLevel)
            {
                initView();
            }
        }
    }
    public void initView()
    {
        int exp = (int)mProperty.IntimateExp;
        if (exp == 0)
        {
            exp = 1; //用词条0表示默认亲密度，所以ID为0表示强这致为1级
        }
        UITexture itemHead = transform.Find("Skill0/icon").GetComponent<UITexture>();
        UILabel itemName = transform.Find("Skill0/TitleName").GetComponent<UILabel>();
        UILabel itemDes = transform.Find("Skill0/Des").GetComponent<UILabel>();
        // The header always shows the base skill of the node at the current TalentLevel, with the
        // intimacy level appended, for example "Name Lv3".
        itemName.text = mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data.Name + " Lv" + mProperty.IntimateLevel;
        itemDes.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data, (int)this.mProperty.IntimateLevel, new ServantInPlayerProperty()) + string.Format(ViSealedDB<UITextStruct>.Data(710).Name, mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].BaseAngerValue);
        if (Actived)
        {
            UICommonItemHeadComponent.SetSkillIconTexture(itemHead, mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data.IconName, true);
        }
        else
        {
            UICommonItemHeadComponent.SetSkillIconTexture(itemHead, mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data.IconName, false);
        }
        UIEventListener.Get(itemHead.gameObject).onPress = onPress;
        // The scroll view is created only once; later rebuilds reuse it and only add rows.
        if (_scrollView == null)
        {
            _scrollView = new UIScrollViewExt();
            scrollNode = transform.Find("ScrollView").gameObject;
            _scrollView.CreateScrollView(scrollNode, new Vector2(306, 104), PrefabName, UIScrollView.Movement.Vertical, 1);
        }
        // With 4 table entries and TalentLevel 1, addsize is 4: three talent rows plus one unlock
        // row. At TalentLevel 3 it is 3, because no unlock row remains.
        uint addsize = getAddSize();
        List<Transform> ret = _scrollView.AddItem((int)addsize);
        for (int i = 0; i < ret.Count; i++)
        {
            // Row names must end in the row number, since OnClick and onPress parse the last
            // character of the name.
            ret[i].name = PrefabName + i;
            initItem(ret[i], i);
        }
        // The scroll view position and clip offset depend on whether TalentLevel is exactly 2.
        if (mProperty.TalentLevel == 2)
        {
            _scrollView.GetScrollView().transform.localPosition = new Vector3(18, -19, 0);
            _scrollView.GetScrollView().transform.GetComponent<UIPanel>().clipOffset = new Vector2(0, -104);
        }
        else
        {
            _scrollView.GetScrollView().transform.localPosition = new Vector3(18, -123, 0);
            _scrollView.GetScrollView().transform.GetComponent<UIPanel>().clipOffset = new Vector2(0, 1);
        }
    }

    /// <summary>
    /// Fills one row. The row right after the next node to unlock shows the cost and unlock button
    /// ("Des"), and every other row shows a talent node ("Have"). With TalentLevel 1, row 0 shows
    /// node 1 lit, row 1 shows node 2 grey, row 2 is the unlock row for node 2, and row 3 shows
    /// node 3 grey.
    /// </summary>
    void initItem(Transform trans, int index)
    {
        FriendshipStruct.FriendTalentSkillNode node = null;
        // Both branches reduce to: index equals TalentLevel + 1 and the talent level is not yet
        // the last entry.
        if ((mProperty.TalentLevel == 0 && index == mProperty.TalentLevel + 1 && mProperty.TalentLevel < (mStruct.FriendTalentSkillNodeList.Length - 1))
            || (mProperty.TalentLevel > 0 && (index == mProperty.TalentLevel + 1) && mProperty.TalentLevel < (mStruct.FriendTalentSkillNodeList.Length - 1)))
        {
            // After mapping, index + 1 is the table entry of the node being unlocked; in the
            // example above, row 2 maps to 1, so node 2.
            index = GetDirectIndex(index);
            node = mStruct.FriendTalentSkillNodeList[index + 1];
            trans.Find("Have").gameObject.SetActive(false);
            trans.Find("Des").gameObject.SetActive(true);
            GameObject ItemRoom = trans.Find("Des/ItemRoot").gameObject;
            ConditonExNode costCondition = GetItemCostCondition(index + 1);
            UICommonItemHeadComponent[] itemHeadArr = ItemRoom.GetComponentsInChildren<UICommonItemHeadComponent>();
            // Item heads from an earlier build are destroyed first so that rebuilding does not
            // stack duplicates under ItemRoot.
            foreach (UICommonItemHeadComponent itemHead in itemHeadArr)
            {
                if (itemHead != null)
                {
                    GameObject.Destroy(itemHead.gameObject);
                }
            }
            GameObject ItemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemRoom.transform);
            // An item id of 0 means no item cost, so no cost icon data or background handler is
            // set here.
            if (costCondition != null && costCondition.ConditonParamter1 != 0)
            {
                int count = LocalPlayerControler.Instance.GetItemCount((uint)costCondition.ConditonParamter1, GameItemType.GAME_ITEM_TYPE_ITEM);
                ItemHead.AddComponent<UIWidget>().depth = 20;
                // When the player holds enough, the icon shows tips; otherwise clicking it opens
                // ItemClick to find the item.
                if (count >= costCondition.ConditonParamter2)
                {
                    ItemHead.GetComponent<UICommonItemHeadComponent>().SetEnableTips(true);
                    ItemHead.GetComponent<BoxCollider>().enabled = true;
                    UIEventListener.Get(ItemHead).onClick = null;
                }
                else
                {
                    ItemHead.GetComponent<UICommonItemHeadComponent>().SetEnableTips(false);
                    ItemHead.GetComponent<BoxCollider>().enabled = true;
                    UIEventListener.Get(ItemHead).onPress = null;
                    UIEventListener.Get(ItemHead).onClick = ItemClick;
                }
                ItemHead.GetComponent<UICommonItemHeadComponent>().SetData(GameItemType.GAME_ITEM_TYPE_ITEM, costCondition.ConditonParamter1, true);
                GameObject item = trans.Find("Des/Background").gameObject;
                UIEventListener.Get(item).onClick = OnClick;
            }
            UILabel ItemName = trans.Find("Des/ItemRoot/label").GetComponent<UILabel>();
            // costCondition is null when the next talent node carries no condition of type 105; the cost
            // label is then left empty.
            ItemName.text = costCondition != null ? getItemDes(costCondition.ConditonParamter1, costCondition.ConditonParamter2) : string.Empty;
            UILabel ActiveCondition = trans.Find("Des/ActiveCondition").GetComponent<UILabel>();
            GameObject activeItem = trans.Find("Des/Background").gameObject;
            UIEventListener.Get(activeItem).onClick = OnClick;
            ActiveCondition.text = FriendConditionMgr.GetConditionText(mStruct.FriendTalentSkillNodeList[index + 1].RestrainConditonNodeList[0].ConditionType, mStruct.FriendTalentSkillNodeList[index + 1].RestrainConditonNodeList[0].ConditonParamter1, mStruct.FriendTalentSkillNodeList[index + 1].RestrainConditonNodeList[0].ConditonParamter2, mStruct);
            // The button gets the first sprite only when the first restraint condition holds and
            // the item cost, if any, is affordable; otherwise it shows the grey sprite and the
            // LblBtnGet label.
            if (FriendConditionMgr.GetConditionValue(mStruct.FriendTalentSkillNodeList[index + 1].RestrainConditonNodeList[0], mStruct, false) && (costCondition == null || costCondition.ConditonParamter2 <= LocalPlayerControler.Instance.GetItemCount((uint)costCondition.ConditonParamter1, GameItemType.GAME_ITEM_TYPE_ITEM)))
            {
                trans.Find("Des/Background").GetComponent<UISprite>().spriteName = "HuangAnNiu96";
                trans.Find("Des/LblBtnGet").gameObject.SetActive(false);
                trans.Find("Des/Label").gameObject.SetActive(true);
            }
            else
            {
                trans.Find("Des/Background").GetComponent<UISprite>().spriteName = "HuiSeAnNiu96";
                trans.Find("Des/LblBtnGet").gameObject.SetActive(true);
                trans.Find("Des/Label").gameObject.SetActive(false);
            }
        }
        else
        {
            index = GetDirectIndex(index);
            node = mStruct.FriendTalentSkillNodeList[index + 1];
            trans.Find("Have").gameObject.SetActive(true);
            trans.Find("Des").gameObject.SetActive(false);
            UILabel ItemName = trans.Find("Have/TitleName").GetComponent<UILabel>();
            UITexture ItemHead = trans.Find("Have/icon").GetComponent<UITexture>();
            UILabel ActiveDes = trans.Find("Have/ActiveDes").GetComponent<UILabel>();

            // A node counts as unlocked when its table entry (index + 1) is at most TalentLevel;
            // unlocked nodes use a lit icon and green text, locked ones grey.
            if (index < mProperty.TalentLevel)
            {
                UICommonItemHeadComponent.SetSkillIconTexture(ItemHead, node.TalentIconName, true);
                ItemName.text = node.TalentName;
                ActiveDes.text = node.TalentNote + '\n' + string.Format(ViSealedDB<UITextStruct>.Data(708).Name, node.BaseAngerValue);
                ActiveDes.color = new Color(0, 1, 0);

            }
            else
            {
                UICommonItemHeadComponent.SetSkillIconTexture(ItemHead, node.TalentIconName, false);
                ItemName.text = node.TalentName;
                ActiveDes.text = node.TalentNote + '\n' + string.Format(ViSealedDB<UITextStruct>.Data(708).Name, node.BaseAngerValue);
                ActiveDes.color = new Color(0.7f, 0.7f, 0.7f);
            }
            UIEventListener.Get(ItemHead.gameObject).onPress = onPress;
        }
    }

    /// <summary>
    /// Formats "owned/needed" with NGUI colour tags: green when owned meets the cost, red
    /// otherwise. For example, 3 owned of 5 gives "[ff0000]3[ffffff]/5".
    /// </summary>
    string getItemDes(int itemID, int cost)
    {
        int count = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
        string itemDesc = null;
        if (count >= cost)
        {
            itemDesc = "[00ff00]" + count + "[ffffff]/" + cost;
        }
        else
        {
            itemDesc = "[ff0000]" + count + "[ffffff]/" + cost;
        }

        return itemDesc;
    }

    /// <summary>
    /// Opens the item-tracking window for the cost item of the node the clicked unlock row belongs
    /// to.
    /// </summary>
    void ItemClick(GameObject go)
    {
        if (AllWndInstance.Instance.RalationShipInstance.DisableInput)
        {
            return;
        }
        // The clicked object sits three levels under the row, so stripping PrefabName from the row
        // name yields the row number.
        int index = int.Parse(go.transform.parent.parent.parent.name.Substring(PrefabName.Length));

        index = GetDirectIndex(index);
        ConditonExNode node = GetItemCostCondition(index + 1);

        AllWndInstance.Instance.RalationShipInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);

        RewardItems item = new RewardItems();
        item.ItemID = (uint)node.ConditonParamter1;
        item.ItemType = 1;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(item);
    }

    /// <summary>
    /// Returns the first restraint condition of type 105 on the given table entry, which this class
    /// treats as the item cost; returns null when there is none.
    /// </summary>
    ConditonExNode GetItemCostCondition(int index)
    {
        FriendshipStruct.FriendTalentSkillNode node = mStruct.FriendTalentSkillNodeList[index];
        for (int i = 0; i < node.RestrainConditonNodeList.Array.Length; i++)
        {
            if (node.RestrainConditonNodeList.Array[i].ConditionType.Value == 105)
            {
                return node.RestrainConditonNodeList.Array[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Rows are one per talent node (Length - 1) plus one unlock row, which is dropped once the
    /// last node is reached.
    /// </summary>
    private uint getAddSize()
    {
        if (mProperty.TalentLevel == (mStruct.FriendTalentSkillNodeList.Length - 1))
        {
            return (uint)(mStruct.FriendTalentSkillNodeList.Length - 1);
        }
        return (uint)mStruct.FriendTalentSkillNodeList.Length;
    }

    /// <summary>
    /// Shows the SkillInfo tooltip while pressed and hides it on release.
    /// </summary>
    void onPress(GameObject go, bool Pressed)
    {
        Transform skillInfo = this.transform.Find("SkillInfo");

        if (Pressed)
        {
            int rowDigit = 0;
            int talentIndex = 0;
            // For a row icon, the grandparent is the row, so its final character gives the row
            // number. Only one character is read.
            if (Int32.TryParse(go.transform.parent.parent.name.Substring(go.transform.parent.parent.name.Length - 1), out rowDigit))
            {
                talentIndex = GetDirectIndex(rowDigit);
                skillInfo.gameObject.SetActive(true);
            }
            else if (Int32.TryParse(go.transform.parent.name.Substring(go.transform.parent.name.Length - 1), out rowDigit))
            {
                // The header icon's parent ends in a digit; -1 marks the tooltip as describing the
                // header skill rather than a talent node.
                talentIndex = -1;
                skillInfo.gameObject.SetActive(true);
            }
            else
            {
                return;
            }

            // The tooltip moves down 100 units per row: the header (-1) sits at y -77, and talent
            // index 1 at y -277.
            skillInfo.localPosition = new Vector3(-520, -77 - (talentIndex + 1) * (100),-1000 );
            UILabel skillName = skillInfo.Find("NameLabel").GetComponent<UILabel>();
            UILabel skillDes = skillInfo.Find("DesclLabel").GetComponent<UILabel>();
            UITexture iconTexture = skillInfo.Find("ItemHeadContainer/Icon").GetComponent<UITexture>();
            UILabel levelLabel = skillInfo.Find("LevelLabel").GetComponent<UILabel>();

            // Talent rows show node talentIndex + 1 without a level; the header shows the current
            // base skill with its intimacy level and damage text.
            if (talentIndex >= 0)
            {
                levelLabel.gameObject.SetActive(false);
                skillName.text = mStruct.FriendTalentSkillNodeList[talentIndex + 1].TalentName;
                UICommonItemHeadComponent.SetSkillIconTexture(iconTexture, mStruct.FriendTalentSkillNodeList[talentIndex + 1].TalentIconName, true);
                skillDes.text = mStruct.FriendTalentSkillNodeList[talentIndex + 1].TalentNote;
            }
            else
            {
                levelLabel.gameObject.SetActive(true);
                skillName.text = mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data.Name;
                levelLabel.text = "Lv." + mProperty.IntimateLevel.ToString();
                UICommonItemHeadComponent.SetSkillIconTexture(iconTexture, mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data.IconName, true);
                skillDes.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].FriendSkill.Data, (int)this.mProperty.IntimateLevel, new ServantInPlayerProperty()) + string.Format(ViSealedDB<UITextStruct>.Data(710).Name, mStruct.FriendTalentSkillNodeList[mProperty.TalentLevel].BaseAngerValue);
            }
        }
        else
        {
            skillInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Handles the unlock button; go is Des/Background, so its grandparent is the row.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (AllWndInstance.Instance.RalationShipInstance.DisableInput)
        {
            return;
        }
        string goName = go.transform.parent.parent.name;
        int index = int.Parse(goName.Substring(goName.Length - 1));

        // The +1 turns the row into a table entry. With TalentLevel 1, row 2 maps to 1, giving
        // entry 2.
        index = GetDirectIndex(index) + 1;

        // Only the node directly after the current level may be unlocked; skipping ahead shows a
        // notice instead.
        if (index - mProperty.TalentLevel > 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104160).Name);
            return;
        }

        // Already unlocked nodes are ignored silently.
        if (mProperty.TalentLevel >= index)
        {
            return;
        }

        // On success, LevelUp lets Update notice when the new level arrives; the entry number is
        // sent as a byte.
        if (CheckCanActive((int)mProperty.IntimateID, index))
        {
            LevelUp = true;
            PlayerCellInvoker.PlayerRequestLevelupTalent(Player.LocalPlayer, mProperty.IntimateID, (byte)index);
        }
        else
        {

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104170).Name);
        }
    }

    /// <summary>
    /// Maps a row number to a talent index, where index + 1 is the table entry. Rows up to
    /// TalentLevel keep their number, and later rows shift back by one to skip the unlock row. At
    /// TalentLevel 0, row 0 maps to 0, row 1 to 0 (the unlock row), and row 2 to 1.
    /// </summary>
    int GetDirectIndex(int telentIndex)
    {
        if (mProperty.TalentLevel > 0)
        {
            if (telentIndex <= mProperty.TalentLevel)
            {
                return telentIndex;
            }
            else
            {
                return telentIndex - 1;
            }
        }
        else
        {
            if (telentIndex <= mProperty.TalentLevel)
            {
                return mProperty.TalentLevel;
            }
            else
            {
                return telentIndex - 1;
            }
        }
    }

    /// <summary>
    /// Polls every frame after an upgrade request until the fetched talent level differs from the
    /// stored one.
    /// </summary>
    public void Update()
    {
        if (LevelUp)
        {
            var friendProperty = LocalPlayerControler.Instance.GetFriendByid((int)mProperty.IntimateID);
            if (mProperty.TalentLevel != friendProperty.TalentLevel)
            {
                TelentStruct telentStruct = new TelentStruct();
                // The tip shows the newly reached node, read from the fresh record's TalentLevel.
                telentStruct.TelentName = mStruct.FriendTalentSkillNodeList[friendProperty.TalentLevel].TalentName;
                telentStruct.TelentIcon = mStruct.FriendTalentSkillNodeList[friendProperty.TalentLevel].TalentIconName;
                AllWndInstance.Instance.FateTipWnd.ShowTelentLevelUp(telentStruct);
                // UpdateView sees the level change and rebuilds, because mProperty still holds the
                // old level at this point.
                UpdateView();
                LevelUp = false;
                AllWndInstance.Instance.RalationShipInstance.Show();
            }
        }
    }
    /// <summary>
    /// Does nothing when initView has already created _scrollView, since both share that field.
    /// </summary>
    public void InitScrollView()
    {
        if (_scrollView == null)
        {
            _scrollView = new UIScrollViewExt();
            _scrollView.CreateScrollView(scrollNode, new Vector2(296, 42), "propertyDes", UIScrollView.Movement.Vertical, 1);
        }
    }

    /// <summary>
    /// Sums attribute bonuses over every friendship record of the local player into one dictionary,
    /// keyed by property id.
    /// </summary>
    public static Dictionary<int, int> GetAllAttributeAdd()
    {
        Dictionary<int, int> AttibuteAddList = new Dictionary<int, int>();
        foreach (var property in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
        {
            FriendshipProperty tProperty = (FriendshipProperty)property.Value.Property;//各条缘分属性
            FriendshipStruct tStruct = ViSealedDB<FriendshipStruct>.Data((int)tProperty.IntimateID);//各条缘分数据

            // Records whose IntimateID has no table row, or a row with ID 0, add nothing.
            if (tStruct == null || tStruct.ID == 0)
            {
                continue;
            }

            GetAttributeAdd(tStruct.ID, ref AttibuteAddList);
        }
        return AttibuteAddList;
    }

    public static bool CheckShowTips(int intimateID)
    {
        var fstruct = ViSealedDB<FriendshipStruct>.Data(intimateID);
        var fProperty = LocalPlayerControler.Instance.GetFriendByid(intimateID);
        // True as soon as any of talent entries 1 to 3 passes CheckCanActive.
        for (int i = 1; i < 4; i++)
        {
            if (CheckCanActive(intimateID, i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Adds this friendship's attribute bonuses into the given dictionary and returns that same
    /// dictionary.
    /// </summary>
    public static Dictionary<int, int> GetAttributeAdd(int id, ref Dictionary<int, int> AttibuteAddList)
    {

        FriendshipProperty tProperty = LocalPlayerControler.Instance.GetFriendByid(id);//各条缘分属性
        FriendshipStruct tStruct = ViSealedDB<FriendshipStruct>.Data(id);//各条缘分数据
        List<FriendSkillLevelStruct> allDatas = ViSealedDB<FriendSkillLevelStruct>.Datas;
        FriendSkillLevelStruct skillLevelStruct = null, fristskill = null;
        // Finds the level table entry for the current intimacy level and the one for level 1; if
        // several match, the last one wins.
        for (int j = 0; j < allDatas.Count; j++)
        {
            FriendSkillLevelStruct skill = ViSealedDB<FriendSkillLevelStruct>.Data(allDatas[j].ID);
            if (skill.FriendshipID.Data.ID == tStruct.ID && skill.FriendLevel == tProperty.IntimateLevel)
            {
                skillLevelStruct = skill;
            }
            if (skill.FriendshipID.Data.ID == tStruct.ID && skill.FriendLevel == 1)
            {
                fristskill = skill;
            }
        }

        // Seeds the first five property ids of the level-1 entry with 0, so those attributes
        // appear even with no bonus.
        for (int j = 0; j < 5; j++)
        {
            if (!AttibuteAddList.ContainsKey(fristskill.LevelUpNodeList[j].PropertyID.Value))
            {
                AttibuteAddList.Add(fristskill.LevelUpNodeList[j].PropertyID.Value, 0);
            }
        }
        // Within the current level, only the first IntimateExp nodes count. For example, at level
        // 3 with IntimateExp 2, nodes 0 and 1 of level 3 are added.
        for (int j = 0; j < tProperty.IntimateExp; j++)
        {
            if (!AttibuteAddList.ContainsKey(skillLevelStruct.LevelUpNodeList[j].PropertyID.Value))
            {
                AttibuteAddList.Add(skillLevelStruct.LevelUpNodeList[j].PropertyID.Value, skillLevelStruct.LevelUpNodeList[j].PropertyValue);
            }
            else
            {
                AttibuteAddList[skillLevelStruct.LevelUpNodeList[j].PropertyID.Value] = AttibuteAddList[skillLevelStruct.LevelUpNodeList[j].PropertyID.Value] + skillLevelStruct.LevelUpNodeList[j].PropertyValue;
            }
        }

        // Every level below the current one contributes all five of its nodes in full; in the
        // example above, that is levels 1 and 2.
        for (int j = 0; j < allDatas.Count; j++)
        {
            FriendSkillLevelStruct skill = ViSealedDB<FriendSkillLevelStruct>.Data(allDatas[j].ID);
            if (skill.FriendshipID.Data.ID == tStruct.ID && skill.FriendLevel < tProperty.IntimateLevel)
            {
                for (int k = 0; k < 5; k++)
                {
                    // A new key is added when the id is absent and nonzero, or when the dictionary
                    // is empty; any other case adds to the existing entry.
                    if (!AttibuteAddList.ContainsKey(skill.LevelUpNodeList[k].PropertyID.Value) && skill.LevelUpNodeList[k].PropertyID.Value != 0 || AttibuteAddList.Count == 0)
                    {
                        AttibuteAddList.Add(skill.LevelUpNodeList[k].PropertyID.Value, skill.LevelUpNodeList[k].PropertyValue);
                    }
                    else
                    {
                        AttibuteAddList[skill.LevelUpNodeList[k].PropertyID.Value] = AttibuteAddList[skill.LevelUpNodeList[k].PropertyID.Value] + skill.LevelUpNodeList[k].PropertyValue;
                    }
                }
            }
        }
        return AttibuteAddList;
    }

    /// <summary>
    /// A talent entry can be activated only when it lies beyond the current talent level, the
    /// intimacy level reaches the entry's UpgradeLevel, and both of the first two restraint
    /// conditions hold.
    /// </summary>
    public static bool CheckCanActive(int intimateID, int TelentIndex)
    {
        FriendshipStruct fStruct = ViSealedDB<FriendshipStruct>.Data(intimateID);
        // An unknown friendship (ID 0) can never activate anything.
        if (fStruct.ID == 0)
        {
            return false;
        }
        FriendshipProperty fProperty = LocalPlayerControler.Instance.GetFriendByid(intimateID);

        // The entry's UpgradeLevel is read before the range checks, so TelentIndex must be a valid
        // index into the list.
        int addLevel = fStruct.FriendTalentSkillNodeList[TelentIndex].UpgradeLevel;

        if (TelentIndex <= fProperty.TalentLevel)
        {
            return false;
        }

        if (fProperty.IntimateLevel < addLevel)
        {
            return false;
        }

        //条件判断
        if (!FriendConditionMgr.GetConditionValue(fStruct.FriendTalentSkillNodeList[TelentIndex].RestrainConditonNodeList[0], fStruct, false))
        {
            return false;
        }

        // The second restraint condition must also pass; the item-cost condition checked in
        // initItem is one of these typed conditions.
        if (!FriendConditionMgr.GetConditionValue(fStruct.FriendTalentSkillNodeList[TelentIndex].RestrainConditonNodeList[1], fStruct, false))
        {
            return false;
        }

        return true;
    }
}
