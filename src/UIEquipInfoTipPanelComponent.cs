/*
 * Fills an NGUI tooltip panel for one equipment item. SetData reads the item instance's saved
 * levels by id, using star 0, strength 1 and upgrade 0 when the lookup returns null. It then loads
 * the template and calls initView, which sets the name, the icon head, three attribute sections
 * and a description naming the heroes linked to the item's suit. Each section clears its grid,
 * adds one AttrPrefab row per attribute and repositions the grid. The panel height is set last
 * from whether the star section ended up visible, so that step must follow InitEquipStarView.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEquipInfoTipPanelComponent : MonoBehaviour {

    /// <summary>
    /// Sprite height used when the star section is hidden; HighHeight is used when it is shown.
    /// </summary>
    [SerializeField]
    [Header("没有升星时的高度")]
    private int ShortHeight;
    [SerializeField]
    [Header("有升星时的高度")]
    private int HighHeight;


    [SerializeField]
    private UILabel NameLabel;
    [SerializeField]
    private UILabel DescLabel;

    [SerializeField]
    private GameObject StrengContainer;
    [SerializeField]
    private GameObject RankUpContainer;
    [SerializeField]
    private GameObject StarUpContainer;
    /// <summary>
    /// Row template cloned for every attribute line; it must have children named AttrNameLabel and
    /// AttrValueLabel, because rows look them up by those names.
    /// </summary>
    [SerializeField]
    private GameObject AttrPrefab;

    [SerializeField]
    private UIGrid StrengAttrGrid;
    [SerializeField]
    private UIGrid StarAttrGrid;
    [SerializeField]
    private UIGrid RankAttrGrid;

    [SerializeField]
    private GameObject ItemHeadContainer;

    /// <summary>
    /// Saved levels for the item instance; null when the lookup by itemId finds nothing.
    /// </summary>
    ReceiveDataEquipProperty receiveDataEquipProperty;

    /// <summary>
    /// Levels actually shown in every section, rebuilt on each SetData call.
    /// </summary>
    EquipProperty equipProperty;

    /// <summary>
    /// Template row for the item, read for name, icon, rank, suit and strength attributes.
    /// </summary>
    EquipStruct equipStruct;

    /// <summary>
    /// Created on the first call and reused afterwards, so repeated SetData calls do not stack head
    /// objects.
    /// </summary>
    UICommonItemHeadComponent itemHeadComponent;

    /// <summary>
    /// 设置装备属性
    /// </summary>
    public void SetData(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
    {
        receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)itemId);

        // These defaults stay in place when receiveDataEquipProperty is null.
        equipProperty = new EquipProperty();
        equipProperty.StarLevel = 0;
        equipProperty.StrengthLevel = 1;
        equipProperty.UpgradeLevel = 0;
        equipProperty.TemplateID = (uint)itemTempleteID;

        //强化等级，进化等级，升星等级
        if (null != receiveDataEquipProperty) {
            // Saved values replace the defaults only when the lookup succeeded.
            equipProperty.StarLevel = receiveDataEquipProperty.StarLevel.Value;
            equipProperty.StrengthLevel = receiveDataEquipProperty.StrengthLevel.Value;
            equipProperty.UpgradeLevel = receiveDataEquipProperty.UpgradeLevel.Value;
        }
        //模板
        equipStruct = ViSealedDB<EquipStruct>.Data(itemTempleteID);

  

        initView(itemType, itemTempleteID, itemCount, itemId);
    }

    void initView(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
    {
        
        //名字
        NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);

        string texIconName = SysInfosVars.GetPNGFileName(equipStruct.Icon);

        //头像
        if (null == itemHeadComponent)
        {
            // New head is parented to ItemHeadContainer and reset to local origin and unit scale.
            GameObject headobjcet = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);

            headobjcet.SetActive(true);
            headobjcet.transform.localPosition = Vector3.zero;
            headobjcet.transform.localScale = new Vector3(1, 1, 1);
            itemHeadComponent = headobjcet.GetComponent<UICommonItemHeadComponent>();
        }
        // Passes the shown star and strength levels; rank falls back to 1 when the template is
        // null.
        itemHeadComponent.SetData(itemType, itemTempleteID, true, null == equipStruct ? 1 : equipStruct.EquipRankValue, itemCount, equipProperty.StarLevel, equipProperty.StrengthLevel, false, false, 0);

        //强化
        InitEquipStrengthView();
        //品阶
        InitEquipRankView();
        //升星
        InitEquipStarView();

        //描述
        DescLabel.text = EquipDesc();

        // Reads StarUpContainer.activeSelf, which InitEquipStarView has just set.
        GetComponent<UISprite>().height = StarUpContainer.activeSelf ? HighHeight : ShortHeight;
    }

    /// <summary>
    /// 装备描述
    /// </summary>
    string EquipDesc()
    {
        // Stays empty if the lookups below match no case.
        string ret = string.Empty;
        // Position of the item's suit id in DefinitionTypeEquipSuit; if the id is absent it stays
        // 0, which is the same result as a match at position 0.
        int equipSuitIndex = 0;
        for (int i = 0; i < ConstValue.DefinitionTypeEquipSuit.Value.Count; ++ i)
        {
            if (ConstValue.DefinitionTypeEquipSuit.Value[i] == equipStruct.EquipSuitID)
            {
                equipSuitIndex = i;
                break;
            }
        }
        //英雄列表
        List<ReceiveDataServantInPlayerProperty> ServantWithEquipSuitIDList = AllWndInstance.Instance.UIServantWndInstance.GetServantsByDefinitionType(equipSuitIndex, true);
        // With no matching servants the text depends on the case: index 0 gives text 3015, and
        // otherwise suit ids 1, 2 and 3 give texts 3016 to 3018.
        if (ServantWithEquipSuitIDList.Count == 0)
        {
            if (equipSuitIndex == 0)
            {
                ret = ViSealedDB<UITextStruct>.Data(3015).Name;
            }
            else if (equipStruct.EquipSuitID == 1)
            {
                ret = ViSealedDB<UITextStruct>.Data(3016).Name;
            }
            else if (equipStruct.EquipSuitID == 2)
            {
                ret = ViSealedDB<UITextStruct>.Data(3017).Name;
            }
            else if (equipStruct.EquipSuitID == 3)
            {
                ret = ViSealedDB<UITextStruct>.Data(3018).Name;
            }
        }
        else
        {
            // Names are joined with "、" after each one, for example "A、B、".
            string heroName = string.Empty;
            for (int i = 0; i < ServantWithEquipSuitIDList.Count; ++ i)
            {
                HeroStruct struHero = ViSealedDB<HeroStruct>.Data(ServantWithEquipSuitIDList[i].TemplateID.Value);
                heroName += struHero.Name + "、";
            }
            // Drops the final separator. The list is not empty in this branch, so at least one
            // character exists.
            heroName = heroName.Substring(0, heroName.Length-1);
            // Text 3048 is a format string that receives the joined names as {0}.
            ret = string.Format(ViSealedDB<UITextStruct>.Data(3048).Name, heroName);
        }
        return ret;
    }

    /// <summary>
    /// 品阶
    /// </summary>
    public void InitEquipRankView()
    {
        // Items ranked below EquipRankRankLimit hide the section and return before the grid is
        // cleared.
        if (equipStruct.EquipRankValue < ConstValue.EquipRankRankLimit.Value)
        {
            RankUpContainer.SetActive(false);
            return;
        }
        RankUpContainer.SetActive(true);

        int totalNum = RankAttrGrid.transform.childCount;
        // Destroys children from the last index down to 0.
        for (int i = RankAttrGrid.transform.childCount - 1; i > -1; --i)
        {
            GameObject go = RankAttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        int curentUpgradeLevel = equipProperty.UpgradeLevel;

        //基础属性
        EquipUpgradeStruct struEquipUpgrade = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)equipProperty.TemplateID, curentUpgradeLevel);

        for (int j = 0; j < struEquipUpgrade.EquipUpgradeNodeList.Length; ++j)
        {
            EquipUpgradeStruct.EquipUpgradeNode node = struEquipUpgrade.EquipUpgradeNodeList[j];
            int propertyId = node.PropertyID;

            // Nodes with property id 0 or less get no row.
            if (propertyId > 0)
            {
                GameObject attrObject = NGUITools.AddChild(RankAttrGrid.gameObject, AttrPrefab);

                attrObject.SetActive(true);

                UILabel attrNameLabel = attrObject.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                attrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyId);

                UILabel attrValueLabel = attrObject.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                attrValueLabel.text =  AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyId,node.PropertyValue);
            }

        }
        // Sets the flag and lays the grid out at once so the new rows do not overlap.
        RankAttrGrid.repositionNow = true;
        RankAttrGrid.Reposition();
    }


    /// <summary>
    /// 星级
    /// </summary>
    public void InitEquipStarView()
    {
        int currentStarLevel = equipProperty.StarLevel;

        // Hidden when the rank is below EquipStarRankLimit or the star level is 0. Star level 0 is
        // the default when no saved property was found, so such items always get ShortHeight.
        if (equipStruct.EquipRankValue < ConstValue.EquipStarRankLimit.Value || currentStarLevel == 0)
        {
            StarUpContainer.SetActive(false);
            return;
        }
        StarUpContainer.SetActive(true);

        int totalNum = StarAttrGrid.transform.childCount;
        for (int i = StarAttrGrid.transform.childCount - 1; i > -1; --i)
        {
            GameObject go = StarAttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        //基础属性
        EquipStarStruct struEquipStar = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)equipProperty.TemplateID, currentStarLevel);
        for (int j = 0; j < struEquipStar.EquipStarNodeList.Length; ++j)
        {
            EquipStarStruct.EquipStarNode node = struEquipStar.EquipStarNodeList[j];
            int propertyId = node.PropertyID;

            // Nodes with property id 0 or less get no row, as in the rank section.
            if (propertyId > 0)
            {
                GameObject attrObject = NGUITools.AddChild(StarAttrGrid.gameObject, AttrPrefab);

                attrObject.SetActive(true);

                UILabel attrNameLabel = attrObject.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                attrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(propertyId);

                UILabel attrValueLabel = attrObject.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                attrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(propertyId, node.PropertyValue);
            }
        }
        StarAttrGrid.repositionNow = true;
        StarAttrGrid.Reposition();
    }


    /// <summary>
    /// 强化
    /// </summary>
    public void InitEquipStrengthView()
    {
        // Unlike the other sections this one has no hide condition, so it is rebuilt on every
        // call.
        int totalNum = StrengAttrGrid.transform.childCount;
        for (int i = StrengAttrGrid.transform.childCount - 1; i > -1; --i)
        {
            GameObject go = StrengAttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        //复制UITextStruct的装备强化等级：105350
        GameObject attrObject = NGUITools.AddChild(StrengAttrGrid.gameObject, AttrPrefab);
        attrObject.SetActive(true);

        UILabel attrNameLabel = attrObject.transform.Find("AttrNameLabel").GetComponent<UILabel>();
        attrNameLabel.text = ViSealedDB<UITextStruct>.GetData(105350).Name;
        UILabel attrValueLabel = attrObject.transform.Find("AttrValueLabel").GetComponent<UILabel>();
        // Shows the strength level against twice the player's level; strength 5 at player level 30
        // reads "5/60".
        attrValueLabel.text = string.Format("{0}/{1}", equipProperty.StrengthLevel, Player.LocalPlayer.Property.Level.Value * 2);

        //强化属性
        for (int j = 0; j < equipStruct.UpgradeAttributeList.Length; ++j)
        {
            EquipStruct.BasicAttribute node = equipStruct.UpgradeAttributeList[j];
            // Nodes with property id 0 or less get no row, as in the other sections.
            if (node.PropertyID > 0)
            {
                attrObject = NGUITools.AddChild(StrengAttrGrid.gameObject, AttrPrefab);
                attrObject.SetActive(true);

                attrNameLabel = attrObject.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                attrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(node.PropertyID);
                attrValueLabel = attrObject.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                // The value text comes from GetEquipAttrValueString, which receives the node and
                // the current strength level.
                attrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValueString(node, equipProperty.StrengthLevel);
            }
        }
        // Lays out the strength grid after all its rows exist.
        StrengAttrGrid.repositionNow = true;
        StrengAttrGrid.Reposition();
    }
}
