/*
 * Shows one piece of equipment in a detail panel: its icon, its name colored by rank with an
 * upgrade suffix, a quality glow, a star row, and three attribute lists for strengthening, star-up
 * and rank-up. Call init first to cache the child objects by path. SetData then stores the item's
 * live property, looks up its static template by TemplateID, and rebuilds the whole view. Each
 * OnEquip...CallBack method clears one UIGrid and refills it from AttrPrefab, so it can be called
 * again alone to refresh that section. The star and rank sections are hidden when the template's
 * rank is below the configured limits.
 */
using UnityEngine;

public class UIServantEquipInfoPanelComponent : MonoBehaviour {

    /// <summary>
    /// Holds the item's live values, such as the star, upgrade and strength levels. equipStruct
    /// holds its template data. SetData fills both, and every refresh method reads them, so none of
    /// the refresh methods may run before SetData.
    /// </summary>
    ReceiveDataEquipProperty receiveDataEquipProperty;
    EquipStruct equipStruct;

    public void init()
    {
        // These paths must match the prefab's hierarchy. If a child is missing, Find returns null
        // and the following GetComponent or gameObject access throws.
        IconTexture = transform.Find("IconTexture").GetComponent<UITexture>();
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        Stars = transform.Find("Stars").gameObject;
        AttrPrefab = transform.Find("AttrPrefab").gameObject;
        StrengAttrGrid = transform.Find("StrengContainer/Grid").GetComponent<UIGrid>();
        StarAttrGrid = transform.Find("StarUpContainer/Grid").GetComponent<UIGrid>();
        RankAttrGrid = transform.Find("RankUpContainer/Grid").GetComponent<UIGrid>();
        StarUpContainer = transform.Find("StarUpContainer").gameObject;
        RankUpContainer = transform.Find("RankUpContainer").gameObject;

        // AddEventListener is empty, so init only caches references.
        AddEventListener();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {

    }    

    public void SetData(ReceiveDataEquipProperty property)
    {
        receiveDataEquipProperty = property;
        // The template supplies Icon, Name, EquipRankValue and UpgradeAttributeList for all of the
        // drawing below.
        equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        initView();
    }

    /// <summary>
    /// The three refresh methods are called directly with empty arguments; they ignore eventID,
    /// dataNode and oldObject, so the same methods can also serve as data-change callbacks.
    /// </summary>
    void initView()
    {
        string pngFile = SysInfosVars.GetPNGFileName(equipStruct.Icon);
        IconTexture.textureName = pngFile;
        // The rank callback also sets NameLabel, so the name is written during this initial pass
        // as well.
        OnEquipStrengthUpdateCallBack(0, null, null);
        OnEquipRankUpdateCallBack(0, null, null);
        OnEquipStarUpdateCallBack(0, null, null);
        initEquipEffect();
    }

    void initEquipEffect()
    {
        // The container is enabled on every call. Among the six numbered glows, only the one equal
        // to EquipRankValue stays active. For example, rank 3 shows PinZhiGuangYun_3 and hides the
        // other five. A rank outside 1 to 6 hides all six.
        transform.Find("EffectContainer").gameObject.SetActive(true);
        for(int i=1; i<7; ++i)
        {
            if(i == equipStruct.EquipRankValue)
            {
                transform.Find("EffectContainer/PinZhiGuangYun_"+i).gameObject.SetActive(true);
            }
            else
            {
                transform.Find("EffectContainer/PinZhiGuangYun_"+i).gameObject.SetActive(false);
            }
        }
    }

    public void showStar()
    {
        // Items ranked below EquipStarRankLimit get no star row at all.
        if(equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value)
        {
            Stars.SetActive(false);
            return;
        }
        
        Stars.SetActive(true);
        // Seven sprites, Star0 through Star6, are used. The first StarLevel of them get "Xing" and
        // the rest get "XingQuSe". For example, StarLevel 3 sets Star0 to Star2 to "Xing" and
        // Star3 to Star6 to "XingQuSe". Any level of 7 or more sets all seven to "Xing".
        for(int i=0; i<7; ++i)
        {
            UISprite curstar = Stars.transform.Find("Star"+i).GetComponent<UISprite>();
            if(i < receiveDataEquipProperty.StarLevel.Value)
            {
                curstar.spriteName = "Xing";
            }
            else
            {
                curstar.spriteName = "XingQuSe";
            }
        }
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public void OnEquipStarUpdateCallBack(uint eventID, ViReceiveDataNode dataNode, object oldObject)
    {
        // showStar applies the same rank check, so the star row and the star attribute section are
        // hidden or shown together.
        showStar();
        if(equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value)
        {
            StarUpContainer.SetActive(false);
            return;
        }
        StarUpContainer.SetActive(true);

        int count = StarAttrGrid.transform.childCount;
        // Every existing row is removed before rebuilding, so repeated refreshes do not stack
        // duplicate rows.
        for (int i = StarAttrGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = (StarAttrGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy (go);
        }
        int curStarLevel = receiveDataEquipProperty.StarLevel.Value;
        // The star-up attribute nodes come from the main equipment window for this template and
        // the current star level.
        EquipStarStruct starStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)receiveDataEquipProperty.TemplateID.Value, curStarLevel);
        for(int j=0; j<starStruct.EquipStarNodeList.Length; ++j)
        {
            EquipStarStruct.EquipStarNode node = starStruct.EquipStarNodeList[j];
            int AttrTypeID = node.PropertyID;
            // Nodes with a PropertyID of zero or less produce no row.
            if(AttrTypeID > 0)
            {
                GameObject go = NGUITools.AddChild(StarAttrGrid.gameObject, AttrPrefab);
                go.SetActive(true);
                UILabel NameLabel = go.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                NameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttrTypeID);

                UILabel AttrLabel = go.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                AttrLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(AttrTypeID, node.PropertyValue);
            }
        }
        // The grid is laid out again after rows were added.
        StarAttrGrid.repositionNow = true;
        StarAttrGrid.Reposition();
    }

    public void OnEquipRankUpdateCallBack(uint eventID, ViReceiveDataNode dataNode, object oldObject)
    {       
        // UpgradeLevel drives both the "+N" name suffix and the rank-up attribute lookup below.
        int equipRankValue = receiveDataEquipProperty.UpgradeLevel.Value;
        if(equipRankValue > 0)
        {
            // The text uses NGUI color markup with the template rank's color string. For example,
            // upgrade level 2 gives "[color]Name +2[-]", and level 0 falls to the branch without a
            // suffix.
            NameLabel.text = string.Format("[{0}]{1} +{2}[-]" 
                                       , ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr
                                       , equipStruct.Name
                                       , equipRankValue);
        }
        else
        {
            NameLabel.text = string.Format("[{0}]{1}[-]" 
                                       , ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr
                                       , equipStruct.Name);
        }


        // This uses EquipRankRankLimit, which is separate from the star limit. The name above is
        // written before this early return, so it updates even when the section is hidden.
        if(equipStruct.EquipRankValue < ConstValue.EquipRankRankLimit.Value)
        {
            RankUpContainer.SetActive(false);
            return;
        }
        RankUpContainer.SetActive(true);
        
        // All earlier rank rows are cleared before the rebuild, as in the star section.
        int count = RankAttrGrid.transform.childCount;
        for (int i = RankAttrGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = (RankAttrGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy (go);
        }

        int curRankLevel = receiveDataEquipProperty.UpgradeLevel.Value;
        // The rank-up nodes are keyed by template and the current UpgradeLevel.
        EquipUpgradeStruct rankStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, curRankLevel);

        for(int j=0; j<rankStruct.EquipUpgradeNodeList.Length; ++j)
        {
            EquipUpgradeStruct.EquipUpgradeNode node = rankStruct.EquipUpgradeNodeList[j];
            int AttrTypeID = node.PropertyID;
            if(AttrTypeID > 0)
            {
                GameObject go = NGUITools.AddChild(RankAttrGrid.gameObject, AttrPrefab);
                go.SetActive(true);
                UILabel NameLabel = go.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                NameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttrTypeID);
                
                UILabel AttrLabel = go.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                AttrLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(AttrTypeID, node.PropertyValue);
            }
        }
        // The grid is laid out again after the rows are rebuilt.
        RankAttrGrid.repositionNow = true;
        RankAttrGrid.Reposition();
    }

    public void OnEquipStrengthUpdateCallBack(uint eventID, ViReceiveDataNode dataNode, object oldObject)
    {       
        int count = StrengAttrGrid.transform.childCount;
        for (int i = StrengAttrGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = (StrengAttrGrid.transform.GetChild(i)).gameObject;
            NGUITools.Destroy (go);
        }
        // display equip level limited
        {
            // This first row is added on every refresh. Its name comes from UI text entry 105430,
            // and its value reads "strength level/player level". For example, strength 15 and
            // player level 40 give "15/40".
            GameObject go = NGUITools.AddChild(StrengAttrGrid.gameObject, AttrPrefab);
            go.SetActive(true);
            UILabel NameLabel = go.transform.Find("AttrNameLabel").GetComponent<UILabel>();
            NameLabel.text = ViSealedDB<UITextStruct>.Data(105430).Name;
            
            UILabel AttrLabel = go.transform.Find("AttrValueLabel").GetComponent<UILabel>();
            AttrLabel.text = string.Format("{0}/{1}", receiveDataEquipProperty.StrengthLevel.Value, Player.LocalPlayer.Property.Level.Value);
        }
        // The remaining rows come from the template's UpgradeAttributeList, with each value
        // computed for the current StrengthLevel.
        for(int j=0; j<equipStruct.UpgradeAttributeList.Length; ++j)
        {
            EquipStruct.BasicAttribute node = equipStruct.UpgradeAttributeList[j];
            int AttrTypeID = node.PropertyID;
            if(AttrTypeID > 0)
            {
                GameObject go = NGUITools.AddChild(StrengAttrGrid.gameObject, AttrPrefab);
                go.SetActive(true);
                UILabel NameLabel = go.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                NameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttrTypeID);
                
                UILabel AttrLabel = go.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                AttrLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValueString(node, receiveDataEquipProperty.StrengthLevel.Value);
            }
        }
        StrengAttrGrid.repositionNow = true;
        StrengAttrGrid.Reposition();
    }

    /// <summary>
    /// Filled by init. Inside the refresh loops, locals named NameLabel hide this field; they refer
    /// to each row's AttrNameLabel, not to the panel title.
    /// </summary>
    UILabel NameLabel;
    UITexture IconTexture;
    GameObject AttrPrefab;
    UIGrid StrengAttrGrid;
    UIGrid StarAttrGrid;
    UIGrid RankAttrGrid;
    GameObject StarUpContainer;
    GameObject RankUpContainer;
    GameObject Stars;
}
