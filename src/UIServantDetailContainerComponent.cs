/*
 * Builds a servant's detail view: a description label plus a grid of attribute rows, rebuilt from
 * scratch each time the container is shown, or when property data arrives while it is active. init
 * must run first to find the grid, row prefab and label. SetData or OnBattlePropertyUpdateCallBack
 * stores the servant's property. initView then reads the hero template by its TemplateID, picks a
 * filter list by attack type, clears the grid and adds one row for each unfiltered attribute
 * across three attribute lists. Row names and values come from UIServantWndInstance and
 * BattlePropertyHelper.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantDetailContainerComponent : MonoBehaviour
{
    /// <summary>
    /// Set only by SetData or the update callback; initView reads it without a null check, so it
    /// must be set before SetShow(true).
    /// </summary>
    private ServantInPlayerProperty servantInPlayerProperty;
    private HeroStruct heroStruct;
    private UIGrid Grid;
    private GameObject AttrItemPrefab;
    private UILabel ServantDescLabel;

    /// <summary>
    /// Must run before SetShow or the update callback, because initView relies on the grid, prefab
    /// and label found here.
    /// </summary>
    public void init()
    {
        Grid = transform.Find("ScrollView/Table/InfoContainer/Grid").GetComponent<UIGrid>();
        AttrItemPrefab = transform.Find("ScrollView/Table/InfoContainer/AttrItemPrefab").gameObject;
        ServantDescLabel = transform.Find("ScrollView/Table/ZhuanJiContainer/ServantDescLabel").GetComponent<UILabel>();
        AddEventListener();
    }

    #region EventHandler

    public void AddEventListener()
    {
    }
    public void RemoveEventListener()
    {
    }

    #endregion
    /// <summary>
    /// Only stores the data; nothing is drawn until SetShow(true) or the update callback runs
    /// initView.
    /// </summary>
    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
    }

    void initView()
    {
        heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

        List<int> FilterAtrrList;
        // An ATKType of 0 selects the physical filter list and any other value selects the magic
        // one; every attribute in the chosen list is skipped in all three loops below.
        if (heroStruct.ATKType == 0)
        {
            FilterAtrrList = ConstValue.PhyServantFilterAtrrList.Value;
        }
        else
        {
            FilterAtrrList = ConstValue.MagicServantFilterAtrrList.Value;
        }

        ServantDescLabel.text = heroStruct.HeroDescription;

        int childcount = Grid.transform.childCount;
        // Counts down from the last child so each remaining index stays valid even if a destroy
        // detaches the child at once.
        for (int i = childcount - 1; i > -1; i--)
        {
            GameObject child = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }

        // itemIndex keeps counting across all three lists, so the BG stripe alternates over the
        // whole grid: rows 0, 2 and 4 show their background and rows 1, 3 and 5 do not, whichever
        // list a row came from.
        int itemIndex = 0;
        // 伙伴属性
        List<int> uplist = ConstValue.ServantGroupUpAtrrList.Value;
        for (int i = 0; i < uplist.Count; i++)
        {
            if (FilterAtrrList.Contains(uplist[i]))
            {//过滤掉其中
                continue;
            }
            GameObject itemGo = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            itemGo.SetActive(true);
            UILabel descLabel = itemGo.transform.Find("DescLabel").GetComponent<UILabel>();
            // UI text 1422 is the format pattern, filled with the attribute name and the formatted
            // base add value computed from the hero template and the servant's HeroStar.
            descLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1422).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(uplist[i]),
                AllWndInstance.Instance.UIServantWndInstance.FormatValue(AllWndInstance.Instance.UIServantWndInstance.BaseAddValueByAttr((PropertyAddIndex)uplist[i], heroStruct, servantInPlayerProperty.HeroStar)));
            GameObject bg = itemGo.transform.Find("BG").gameObject;
            bg.SetActive(itemIndex % 2 == 0);
            itemIndex++;
        }

        // 伙伴属性
        List<int> baseList = ConstValue.ServantBaseAtrrList.Value;
        for (int i = 0; i < baseList.Count; i++)
        {
            if (FilterAtrrList.Contains(baseList[i]))
            {//过滤掉其中
                continue;
            }
            GameObject itemGo = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            itemGo.SetActive(true);
            UILabel descLabel = itemGo.transform.Find("DescLabel").GetComponent<UILabel>();
            // Base rows use UI text 1423 and take their value from the current and base battle
            // properties, not from the template.
            descLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1423).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(baseList[i]),
                BattlePropertyHelper.GetValueFormatString((PropertyIndex)baseList[i], servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty));
            GameObject bg = itemGo.transform.Find("BG").gameObject;
            bg.SetActive(itemIndex % 2 == 0);
            itemIndex++;
        }

        // 伤害减免
        List<int> attsList = ConstValue.ServantHurtAtrrList.Value;
        for (int i = 0; i < attsList.Count; i++)
        {
            if (FilterAtrrList.Contains(attsList[i]))
            {//过滤掉其中
                continue;
            }
            GameObject itemGo = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            itemGo.SetActive(true);
            UILabel descLabel = itemGo.transform.Find("DescLabel").GetComponent<UILabel>();
            // Damage reduction rows share the 1423 pattern and the same battle property lookup as
            // the base rows.
            descLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1423).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attsList[i]),
                BattlePropertyHelper.GetValueFormatString((PropertyIndex)attsList[i], servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty));
            GameObject bg = itemGo.transform.Find("BG").gameObject;
            bg.SetActive(itemIndex % 2 == 0);
            itemIndex++;
        }
        // Forces the grid to lay out the rows that were just added instead of waiting for a later
        // frame.
        Grid.repositionNow = true;
        Grid.Reposition();
    }
    /// <summary>
    /// Showing always rebuilds the rows; hiding only deactivates the object and leaves the rows in
    /// place.
    /// </summary>
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            initView();
        }
    }

    void OnEnable()
    {

    }
    void OnDisable()
    {

    }


    /// <summary>
    /// The new data is always stored, but the rows are rebuilt only while the object is active in
    /// the hierarchy; a hidden container uses the stored data on its next SetShow(true).
    /// </summary>
    public void OnBattlePropertyUpdateCallBack(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        if (this.gameObject.activeInHierarchy)
        {
            initView();
        }
    }
}
