/*
 * Drives a panel of three restraint upgrade slots for one friendship, plus two scrolling lists of
 * attribute bonuses. Init caches the friendship's runtime property and its table row, and when the
 * object is active initView builds both lists through FillPropertyDes. SetShow and UpdateView
 * re-read the property and rebuild. A LevelUp click checks the slot's table condition and XianYu
 * cost; on success it only sets freshView, and Update then polls the player's friendship data each
 * frame until a slot level differs, plays the upgrade effect, fires the level-up callback and
 * re-runs Init. Slots are numbered 0 to 2 and are found from digits in GameObject names.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class RalationSolderComponent : MonoBehaviour
{
    /// <summary>
    /// Runtime friendship state. Its RestainLevelList holds one level per slot, and Update compares
    /// it with fresh data to spot a level-up.
    /// </summary>
    FriendshipProperty mProperty = new FriendshipProperty();
    /// <summary>
    /// Table row looked up by the property's IntimateID. It is passed to every FriendConditionMgr
    /// check, and its ID keys the per-friendship bonus list.
    /// </summary>
    FriendshipStruct mStruct;
    /// <summary>
    /// Base restraint row. Slot rows are addressed as its ID plus a level offset, so one
    /// friendship's level rows must sit at consecutive IDs.
    /// </summary>
    RestrainLevelStruct mResTrain;

    /// <summary>
    /// One root per slot, indexed 0 to 2 to match RestainLevelList and the FriendRestrainNodeList
    /// entries.
    /// </summary>
    GameObject[] SolderItemRoot = new GameObject[3];

    /// <summary>
    /// A repeat call with the stored id does nothing, so reloading the same friendship goes through
    /// UpdateView instead. An IntimateID of 0 stops before any view is built, but the id and both
    /// lookups are already stored by then.
    /// </summary>
    public void Init(int id, LevelUpSkillCallBack Callback)
    {
        if(friendshipId == id)
        {
            return;
        }

        friendshipId = id;
        if (SolderUpCallBack == null && Callback != null)
        {
            SolderUpCallBack = Callback;
        }

        mProperty = LocalPlayerControler.Instance.GetFriendByid(id);
        // Keyed by IntimateID rather than by the id passed in.
        mStruct = ViSealedDB<FriendshipStruct>.Data(mProperty.IntimateID);

        if (mProperty.IntimateID == 0)
        {
            return;
        }

        // When inactive the view is left stale; SetShow(true) rebuilds it later.
        if(this.gameObject.activeInHierarchy)
        {
            initView();
        }
    }

    /// <summary>
    /// Activation comes first because UpdateView only rebuilds while activeInHierarchy is true.
    /// </summary>
    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);

        if (bShow)
        {
            UpdateView();
        }
    }

    /// <summary>
    /// Re-reads the property by the stored friendshipId but keeps mStruct from the last Init.
    /// </summary>
    public void UpdateView()
    {
        if (this.gameObject.activeInHierarchy)
        {
            mProperty = LocalPlayerControler.Instance.GetFriendByid(friendshipId);
            initView();
        }
    }
    /// <summary>
    /// Prefix that onPress strips. Its length, 8, is where the slot digit starts in names like
    /// template1.
    /// </summary>
    private  string templateName = "template";
    int friendshipId;
    /// <summary>
    /// The node lookups run once, guarded by scrollNode; both lists are refilled on every call.
    /// </summary>
    public void initView()
    {
        if (scrollNode == null)
        {
            Addreferance();
        }

        InitScrollViewSelf();
        InitScrollViewAll();
    }

    /// <summary>
    /// Invoked with true by Update once a level change is seen. Init keeps only the first non-null
    /// value.
    /// </summary>
    LevelUpSkillCallBack SolderUpCallBack = null;
    /// <summary>
    /// Receives condition types 2 and 3 that fail on a LevelUp click. Like SolderUpCallBack, only
    /// the first non-null value is kept.
    /// </summary>
    LessCallBack lessCallBack = null;

    public void SetDelegate(LessCallBack callback)
    {
        if(lessCallBack == null && callback != null)
        {
            lessCallBack = callback;
        }
    }

    void Addreferance()
    {
        // Both children must exist under this transform, because .gameObject is read straight from
        // each Find result.
        scrollNode = transform.Find("ScrollView").gameObject;
        _AllServantScrollNode = transform.Find("ScrollViewAll").gameObject;
    }


    UIScrollViewExt _scrollView = null;
    GameObject scrollNode;
    UIScrollViewExt _AllServantScrollView = null;
    GameObject _AllServantScrollNode;
    byte RestrainLevelUpIndex;
    /// <summary>
    /// Slot whose upgrade effect EndEffect hides.
    /// </summary>
    int LevelUpIndex;
    /// <summary>
    /// Set by an accepted LevelUp click. While it is true, Update polls fresh friendship data every
    /// frame.
    /// </summary>
    bool freshView;

    /// <summary>
    /// Created once with 296 by 42 cells from the propertyDes template. Later calls reuse it and
    /// ask AddItem for one cell per entry of the combined table from
    /// RalationMainComponent.GetAllAttributeAdd.
    /// </summary>
    public void InitScrollViewSelf()
    {
        if (_scrollView == null)
        {
            _scrollView = new UIScrollViewExt();
            _scrollView.CreateScrollView(scrollNode,new Vector2(296,42),"propertyDes", UIScrollView.Movement.Vertical, 1);
        }

        Dictionary<int, int> getDic = RalationMainComponent.GetAllAttributeAdd();
        int count = getDic.Count;
        
        List<Transform> _items = _scrollView.AddItem(getDic.Count);
        FillPropertyDes(_items, getDic);
    }

    /// <summary>
    /// Same layout as InitScrollViewSelf, but filled with the bonuses GetAttributeAdd collects for
    /// this friendship's table ID.
    /// </summary>
    public void InitScrollViewAll()
    {
        if (_AllServantScrollView == null)
        {
            _AllServantScrollView = new UIScrollViewExt();
            _AllServantScrollView.CreateScrollView(_AllServantScrollNode, new Vector2(296, 42), "propertyDes", UIScrollView.Movement.Vertical, 1);
        }

        // A new dictionary on each call, so entries never carry over from an earlier friendship.
        Dictionary<int, int> skillDic = new Dictionary<int,int>();
        RalationMainComponent.GetAttributeAdd(mStruct.ID,ref skillDic);
        int count = skillDic.Count;
        
        List<Transform> _allItems = _AllServantScrollView.AddItem(skillDic.Count);
        FillPropertyDes(_allItems, skillDic);
    }

    /// <summary>
    /// Walks the dictionary in enumeration order and writes into the cell at the same position, so
    /// _scrollItem needs at least as many entries as skillList. An empty dictionary writes nothing.
    /// </summary>
    private void FillPropertyDes(List<Transform> _scrollItem, Dictionary<int, int> skillList)
    {
        int count = 0;

        foreach (KeyValuePair<int, int> item in skillList)
		{
		    AttributeNameStruct attrName = ViSealedDB<AttributeNameStruct>.Data(item.Key);
		    string nameText = ViSealedDB<AttributeNameStruct>.Data(item.Key).Name;
		    // Cells are renamed propertyDes0, propertyDes1 and so on by position.
		    _scrollItem[count].name = "propertyDes" + count.ToString();
		    _scrollItem[count].Find("ProperName").GetComponent<UILabel>().text = nameText;
		    // Percent values are stored in hundredths and cut by integer division, so 1250 shows
		    // as +12%, while a flat 1250 shows as +1250.
		    if(attrName.IsPercent == 1)
		        _scrollItem[count].Find("TitleName").GetComponent<UILabel>().text = "+" + (item.Value / 100) + "%";
		    else
                _scrollItem[count].Find("TitleName").GetComponent<UILabel>().text = "+" + item.Value;
		    
            // Even rows show their bg child and odd rows hide it, which gives alternating stripes.
            if (count % 2 == 0)
            {
                _scrollItem[count].Find("bg").gameObject.SetActive(true);
            }
            else
            {
                _scrollItem[count].Find("bg").gameObject.SetActive(false);
            }
            ++count;
		}
    }
    /// <summary>
    /// Builds each of the three slots from the restraint rows: status colours, whether LevelUp
    /// shows, the condition text with its cost, the level label and a description of the slot's
    /// bonus.
    /// </summary>
    private void InitView()
    {
        for (int i = 0; i < SolderItemRoot.Length; ++i)
        {
            UILabel propertyNeedValueLabel = SolderItemRoot[i].transform.Find("GouyuCos").GetComponent<UILabel>();
            UILabel propertyDesLabel = SolderItemRoot[i].transform.Find("PropertyDes").GetComponent<UILabel>();
            GameObject LevelUp = SolderItemRoot[i].transform.Find("LevelUp").gameObject;
            UILabel nameLabel = SolderItemRoot[i].transform.Find("SkillInfo/NameLabel").GetComponent<UILabel>();
            UILabel levelLabel = SolderItemRoot[i].transform.Find("SkillInfo/LevelLabel").GetComponent<UILabel>();
            UILabel desclLabel = SolderItemRoot[i].transform.Find("SkillInfo/DesclLabel").GetComponent<UILabel>();
            UITexture ICON = SolderItemRoot[i].transform.Find("SkillInfo/ItemHeadContainer/Icon").GetComponent<UITexture>();


            // LevelUp is shown by default and is hidden below only for a level-0 slot that can't
            // be raised.
            LevelUp.SetActive(true);
            UIEventListener.Get(LevelUp).onClick = HandWidgetClick;
            RestrainLevelStruct currentTrainStr = null;

            // Levels 0 and 1 both read the base row; a level n above 0 reads base ID plus n - 1.
            // With a base ID of 500, level 0 or 1 gives 500 and level 3 gives 502.
            if (mProperty.RestainLevelList[i] > 0)
            {
                currentTrainStr = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[i] - 1);
            }
            else
            {
                currentTrainStr = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[i] );
            }

            RestrainLevelStruct.RestrainNode nextTrainStr = null;

            UILabel neesGouyuLabel = SolderItemRoot[i].transform.Find("Needs").GetComponent<UILabel>();
            if (currentTrainStr != null)
            {
                // Only the node at this slot's index within the row is used.
                nextTrainStr = currentTrainStr.FriendRestrainNodeList[i];
            }

            UITexture dams = SolderItemRoot[i].transform.Find("Item/Icon").gameObject.GetComponent<UITexture>();
            // At level 0 the base row's node decides: its first condition is checked against
            // mStruct and its NeedGouYu against the player's XianYu.
            if (mProperty.RestainLevelList[i] == 0)
            {

                neesGouyuLabel.color = new Color(113, 113, 113, 255);

                if (FriendConditionMgr.GetConditionValue(nextTrainStr.RestrainConditonNodeList[0], mStruct) && nextTrainStr.NeedGouYu <= Player.LocalPlayer.Property.XianYu.Value)
                {
                    propertyNeedValueLabel.color = new Color(0.91764705882352941176470588235294f, 0.82745098039215686274509803921569f, 0.09411764705882352941176470588235f);
                    propertyDesLabel.color = new Color(0.44313725490196078431372549019608f, 0.93333333333333333333333333333333f, 0.41960784313725490196078431372549f);
                }
                else
                {
                    // A locked level-0 slot loses its LevelUp button. Each label is then
                    // recoloured for its own failed check, so both can change.
                    LevelUp.SetActive(false);

                    propertyNeedValueLabel.color = new Color(0.91764705882352941176470588235294f, 0.82745098039215686274509803921569f, 0.09411764705882352941176470588235f);
                    propertyDesLabel.color = new Color(0.44313725490196078431372549019608f, 0.93333333333333333333333333333333f, 0.41960784313725490196078431372549f);

                    if (!FriendConditionMgr.GetConditionValue(nextTrainStr.RestrainConditonNodeList[0], mStruct))
                        propertyDesLabel.color = new Color(0.91372549019607843137254901960784f, 0f, 0f);

                    if (nextTrainStr.NeedGouYu > Player.LocalPlayer.Property.XianYu.Value)
                        propertyNeedValueLabel.color = new Color(0.89411764705882352941176470588235f, 0.25882352941176470588235294117647f, 0.13333333333333333333333333333333f);
                }
            }
            else
            {
                neesGouyuLabel.color = new Color(255, 255, 255, 255);

                // If the row at currentTrainStr.ID + 1 reads back with ID 0, the slot is treated
                // as being at its top level.
                if (ViSealedDB<RestrainLevelStruct>.Data(currentTrainStr.ID + 1).ID == 0)
                {
                    propertyNeedValueLabel.color = new Color(0.91764705882352941176470588235294f, 0.82745098039215686274509803921569f, 0.09411764705882352941176470588235f);
                    propertyDesLabel.color = new Color(0.44313725490196078431372549019608f, 0.93333333333333333333333333333333f, 0.41960784313725490196078431372549f);
                }
                else
                {
                    // Otherwise the next row's node for this slot is checked as at level 0, but
                    // LevelUp stays visible whatever the result.
                    var nextStageNode = ViSealedDB<RestrainLevelStruct>.Data(currentTrainStr.ID + 1);
                    
                    
                    if (FriendConditionMgr.GetConditionValue(nextStageNode.FriendRestrainNodeList[i].RestrainConditonNodeList[0], mStruct) && nextStageNode.FriendRestrainNodeList[i].NeedGouYu <= Player.LocalPlayer.Property.XianYu.Value)
                    {
                        propertyNeedValueLabel.color = new Color(0.91764705882352941176470588235294f, 0.82745098039215686274509803921569f, 0.09411764705882352941176470588235f);
                        propertyDesLabel.color = new Color(0.44313725490196078431372549019608f, 0.93333333333333333333333333333333f, 0.41960784313725490196078431372549f);
                    }
                    else
                    {
                        propertyNeedValueLabel.color = new Color(0.91764705882352941176470588235294f, 0.82745098039215686274509803921569f, 0.09411764705882352941176470588235f);

                        propertyDesLabel.color = new Color(0.44313725490196078431372549019608f, 0.93333333333333333333333333333333f, 0.41960784313725490196078431372549f);

                        // Unlike the level-0 branch, only one label is recoloured: the condition
                        // label when the condition fails, or the cost label when the condition
                        // passes but XianYu falls short.
                        if (!FriendConditionMgr.GetConditionValue(nextStageNode.FriendRestrainNodeList[i].RestrainConditonNodeList[0], mStruct))
                            propertyDesLabel.color = new Color(0.93725490196078431372549019607843f, 0.96078431372549019607843137254902f, 0.78823529411764705882352941176471f);
                        else if (nextStageNode.FriendRestrainNodeList[i].NeedGouYu > Player.LocalPlayer.Property.XianYu.Value)
                            propertyNeedValueLabel.color = new Color(0.89411764705882352941176470588235f, 0.25882352941176470588235294117647f, 0.13333333333333333333333333333333f);
                    }
                }
                
            }
            

            // At the top level the condition text becomes a fixed UI string, the GameObject child
            // is hidden and the cost is blanked. Otherwise the text and cost come from the row at
            // base ID plus the current level.
            if (ViSealedDB<RestrainLevelStruct>.Data(currentTrainStr.ID + 1).ID == 0)
            {
                propertyDesLabel.text = ViSealedDB<UITextStruct>.GetData(104180).Name;
                SolderItemRoot[i].transform.Find("GameObject").gameObject.SetActive(false);
                propertyNeedValueLabel.text = string.Empty;

            }
            else
            {
                // At level 0 this is the base row; at level 2 it is base ID + 2, one row past
                // currentTrainStr.
                var tempTrainStr = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[i]);
                propertyDesLabel.text = FriendConditionMgr.GetConditionText(tempTrainStr.FriendRestrainNodeList[i].RestrainConditonNodeList[0].ConditionType,
                    tempTrainStr.FriendRestrainNodeList[i].RestrainConditonNodeList[0].ConditonParamter1, tempTrainStr.FriendRestrainNodeList[i].RestrainConditonNodeList[0].ConditonParamter2);
                propertyNeedValueLabel.text = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[i]).FriendRestrainNodeList[i].NeedGouYu.ToString();
            }

            // Shows the raw stored level, for example Lv.0 for an untouched slot.
            levelLabel.text = "Lv." + mProperty.RestainLevelList[i].ToString();

            // The row at base ID plus the level; at level 0 it is the same row as currentTrainStr.
            RestrainLevelStruct.RestrainNode currentNode = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[i]).FriendRestrainNodeList[i];

            AttributeNameStruct attri = null;
            // The description takes one of three forms: a before-and-after pair when more levels
            // exist, a single value at the top level, or a prefixed preview at level 0. Percent
            // attributes divide PropertyValue by 100 using integer division and use their own set
            // of UI strings.
            if (mProperty.RestainLevelList[i] > 0)
            {
                if (ViSealedDB<RestrainLevelStruct>.Data(currentTrainStr.ID + 1).ID != 0)
                {
                    // Here nextTrainStr comes from row base + level - 1 and currentNode from base
                    // + level, so the text pairs those two rows' attributes and values.
                    attri = ViSealedDB<AttributeNameStruct>.Data(nextTrainStr.PropertyID.Value);

                    AttributeNameStruct currentAttri = ViSealedDB<AttributeNameStruct>.Data((int)currentNode.PropertyID);

                    if (attri.IsPercent.Value == 0)
                        desclLabel.text = attri.Name + ViSealedDB<UITextStruct>.GetData(104190).Name + nextTrainStr.PropertyValue.ToString()+ ViSealedDB<UITextStruct>.GetData(104191).Name
                            + currentAttri.Name + ViSealedDB<UITextStruct>.GetData(104192).Name + currentNode.PropertyValue.ToString();
                    else
                        desclLabel.text = attri.Name + ViSealedDB<UITextStruct>.GetData(104200).Name + (nextTrainStr.PropertyValue / 100).ToString() + ViSealedDB<UITextStruct>.GetData(104201).Name
                            + currentAttri.Name + ViSealedDB<UITextStruct>.GetData(104202).Name + (currentNode.PropertyValue / 100).ToString() + ViSealedDB<UITextStruct>.GetData(104203).Name;
                }
                else
                {
                    attri = ViSealedDB<AttributeNameStruct>.Data(nextTrainStr.PropertyID.Value);

                    if (attri.IsPercent.Value == 0)
                        desclLabel.text = attri.Name + ViSealedDB<UITextStruct>.GetData(104210).Name + nextTrainStr.PropertyValue.ToString() + ViSealedDB<UITextStruct>.GetData(104211).Name;
                    else
                        desclLabel.text = attri.Name + ViSealedDB<UITextStruct>.GetData(104220).Name + (nextTrainStr.PropertyValue / 100).ToString() + ViSealedDB<UITextStruct>.GetData(104221).Name;
                }
            }
            else
            {
                attri = ViSealedDB<AttributeNameStruct>.Data(nextTrainStr.PropertyID.Value);

                if (attri.IsPercent.Value == 0)
                    desclLabel.text =  ViSealedDB<UITextStruct>.GetData(104230).Name + attri.Name + ViSealedDB<UITextStruct>.GetData(104231).Name + nextTrainStr.PropertyValue.ToString();
                else
                    desclLabel.text = ViSealedDB<UITextStruct>.GetData(104240).Name + attri.Name + ViSealedDB<UITextStruct>.GetData(104241).Name + (nextTrainStr.PropertyValue / 100).ToString() + ViSealedDB<UITextStruct>.GetData(104242).Name;
            }

            // Pressing the item icon reaches onPress, which shows the slot's SkillInfo only while
            // it is held.
            UIEventListener.Get(SolderItemRoot[i].transform.Find("Item/Icon").gameObject).onPress = onPress;
        }
    }

    private void onPress(GameObject obj, bool pressed)
    {
        // The icon sits two levels below the slot root, and the root's name after the template
        // prefix is the index: template2 gives 2.
        int index = int.Parse(obj.transform.parent.parent.name.Substring(templateName.Length));
        if(pressed)
        {
            SolderItemRoot[index].transform.Find("SkillInfo").gameObject.SetActive(true);
        }
        else
        {
            SolderItemRoot[index].transform.Find("SkillInfo").gameObject.SetActive(false);
        }
    }

    public Dictionary<int, int> GetRestainAdd(int id)
    {
        FriendshipProperty mstruct = LocalPlayerControler.Instance.GetFriendByid(id);
        FriendshipStruct friendBase = ViSealedDB<FriendshipStruct>.Data(id);
        Dictionary<int, int> number = new Dictionary<int, int>();
        for (int i = 0; i < 3; ++i)
        {
            int restraiLevel = (int)mstruct.RestainLevelList[i];
            int prViousIndex = restraiLevel - 1;

            if (prViousIndex < 0)
            {
                continue;
            }

   
        }

        return number;
    }

    /// <summary>
    /// Only the LevelUp button is handled. The slot index is the last character of the parent's
    /// name, so a single digit is read: template2 gives 2. An accepted click changes no level here;
    /// it sets freshView so Update watches for the change.
    /// </summary>
    void HandWidgetClick(GameObject go)
    {
        string TempName1 = go.transform.name;

        int number = int.Parse(go.transform.parent.name.Substring(go.transform.parent.name.Length-1));
        switch(TempName1)
        {
            case "LevelUp":
                // At level 0 the slot's node is read straight from mResTrain. Higher levels read
                // the row at base ID plus the current level, the same row InitView takes the cost
                // from.
                if (mProperty.RestainLevelList[number] == 0)
                {
                    ConditonExNode conditionEx1 = mResTrain.FriendRestrainNodeList[number].RestrainConditonNodeList[0];

                    if (FriendConditionMgr.GetConditionValue(conditionEx1, mStruct) && mResTrain.FriendRestrainNodeList[number].NeedGouYu <= Player.LocalPlayer.Property.XianYu.Value)
                    {
                       freshView = true;
                       RestrainLevelUpIndex = (byte)number;
                    }
                    else 
                    {
                        // The condition is reported first. Types 2 and 3 go to lessCallBack with
                        // the IntimateID and the first parameter; other types re-run
                        // GetConditionValue with its third argument set to true. A XianYu
                        // shortfall is reported only when the condition passes.
                        if (!FriendConditionMgr.GetConditionValue(mResTrain.FriendRestrainNodeList[number].RestrainConditonNodeList[0], mStruct))
                        {
                            if(conditionEx1.ConditionType.Value == 2 || conditionEx1.ConditionType.Value == 3)
                            {
                                if(lessCallBack != null)
                                    lessCallBack.Invoke(conditionEx1.ConditionType.Value, (int)mProperty.IntimateID, conditionEx1.ConditonParamter1);
                            }
                            else
                                FriendConditionMgr.GetConditionValue(mResTrain.FriendRestrainNodeList[number].RestrainConditonNodeList[0], mStruct, true);
                        }
                        else if (mResTrain.FriendRestrainNodeList[number].NeedGouYu > Player.LocalPlayer.Property.XianYu.Value)
                        {
                            // The notice window is activated before ShowMessage is called on its
                            // instance.
                            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104250).Name);
                        }
                    }
                }
                else
                {
                    // Row for the next level: with a base ID of 500 and level 2 this is 502.
                    RestrainLevelStruct data = ViSealedDB<RestrainLevelStruct>.Data(mResTrain.ID + mProperty.RestainLevelList[number]);
                    ConditonExNode conditionEx = data.FriendRestrainNodeList[number].RestrainConditonNodeList[0];

                    if (FriendConditionMgr.GetConditionValue(conditionEx, mStruct) && data.FriendRestrainNodeList[number].NeedGouYu <= Player.LocalPlayer.Property.XianYu.Value)
                    {
                       freshView = true;
                       RestrainLevelUpIndex = (byte)number;

                    }
                    else if (!FriendConditionMgr.GetConditionValue( conditionEx, mStruct))
                    {
                        if (conditionEx.ConditionType.Value == 2 || conditionEx.ConditionType.Value == 3)
                        {
                            if (lessCallBack != null)
                                lessCallBack.Invoke(conditionEx.ConditionType.Value, (int)mProperty.IntimateID, conditionEx.ConditonParamter1);
                        }
                        else
                            FriendConditionMgr.GetConditionValue(conditionEx, mStruct, true);
                    }
                    else if (mResTrain.FriendRestrainNodeList[number].NeedGouYu > Player.LocalPlayer.Property.XianYu.Value)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.GetData(104060).Name);
                    }
                }

                break;

        }
    }


    public static bool CheckSolderCanUp(int ralationID)
    {
        return false;
    }

    /// <summary>
    /// Nothing runs until a LevelUp click sets freshView. After that, each frame compares every
    /// slot's level in fresh data with the cached copy and handles only the first slot that
    /// differs. If none differs yet, freshView stays set and the check repeats next frame.
    /// </summary>
    void Update()
    {
        if (!freshView)
        {
            return;
        }


        var finProperty = LocalPlayerControler.Instance.GetFriendByid((int)mProperty.IntimateID);
        for(int i = 0; i < 3; ++i)
        {
            if(finProperty.RestainLevelList[i] != mProperty.RestainLevelList[i])
            {
                // Turning the effect off and then on makes it start again even if it is still
                // active from an earlier upgrade.
                SolderItemRoot[i].transform.Find("Effect_SkillUpgrade_New").gameObject.SetActive(false);
                SolderItemRoot[i].transform.Find("Effect_SkillUpgrade_New").gameObject.SetActive(true);
                this.LevelUpIndex = i;
                if (SolderUpCallBack != null)
                {
                    SolderUpCallBack(true);
                }

                // Started by name, so EndEffect hides the effect half a second later for the slot
                // in LevelUpIndex.
                StartCoroutine("EndEffect");
                // Init returns early for an id it already holds, so the cached copy is taken from
                // the fresh data here and polling stops until the next level-up request.
                mProperty = finProperty;
                freshView = false;
                Init((int)mProperty.IntimateID,null);
                return;
            }
        }
        
    }

    /// <summary>
    /// Hides the effect on whichever slot LevelUpIndex names when the wait ends, so a newer
    /// level-up within that half second changes which slot gets cleared.
    /// </summary>
    IEnumerator EndEffect()
    {
        yield return new WaitForSeconds(.5f);
        SolderItemRoot[LevelUpIndex].transform.Find("Effect_SkillUpgrade_New").gameObject.SetActive(false);
    }
}
