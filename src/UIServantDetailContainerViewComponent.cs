/*
 * Fills a servant's detail panel with its description and a striped list of attribute rows.
 * SetData stores the servant and calls initView, which reads the hero template, picks a filter
 * list by attack type, clears the grid and adds rows from three attribute lists in a fixed order.
 * The first list shows growth values worked out from the template and star, and the other two show
 * values from the servant's battle properties. init must run before SetData, because it finds the
 * grid, the row prefab and the description label that initView writes to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIServantDetailContainerViewComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    private HeroStruct heroStruct;

    private UIGrid Grid;
    private GameObject AttrItemPrefab;

    private UILabel ServantDescLabel;

    ViAsynCallback<ViReceiveDataNode, object> _BattlePropertyUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Finds the child objects by fixed hierarchy paths, so renaming or moving any of them in the
    /// prefab makes the lookup fail.
    /// </summary>
    public void init()
    {

        Grid = transform.Find("InfoContainer/ScrollView/Grid").GetComponent<UIGrid>();
        AttrItemPrefab = transform.Find("InfoContainer/ScrollView/AttrItemPrefab").gameObject;

        ServantDescLabel = transform.Find("ServantDescLabel").GetComponent<UILabel>();

        AddEventListener();
    }
    public void AddEventListener()
    {
    }

    /// <summary>
    /// Rebuilds the whole view each time it is called, so calling it again for another servant
    /// replaces every row.
    /// </summary>
    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        initView();
    }

    private void initView()
    {
        // The template is looked up by the servant's TemplateID on every rebuild, so a change of
        // template shows up on the next call.
        heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        List<int> valueStrList;
        // An ATKType of 0 uses the physical filter list and any other value uses the magic one.
        // Attribute IDs in the chosen list are left out of all three sections below.
        if (heroStruct.ATKType == 0)
        {
            valueStrList = ConstValue.PhyServantFilterAtrrList.Value;
        }
        else
        {
            valueStrList = ConstValue.MagicServantFilterAtrrList.Value;
        }
        ServantDescLabel.text = heroStruct.HeroDescription;
        var headCount = Grid.transform.childCount;
        //第一步先清空
        for (var i = headCount - 1; i > -1; i--)
        {
            var item = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(item);
        }
        // This row counter is shared by all three sections, so the stripes keep alternating across
        // section boundaries.
        var index = 0;
        var dataList =ConstValue.ServantGroupUpAtrrList.Value;
        for (var i = 0; i < dataList.Count; i++)
        {
            // A filtered ID is skipped before the counter advances, so skipping a row does not
            // break the stripe pattern.
            if (valueStrList.Contains(dataList[i]))
            {
                continue;
            }
            var item = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            item.SetActive(true);
            var titleLabel = item.transform.Find("DescLabel").GetComponent<UILabel>();
            // Uses text 1422 as the format, with the attribute name and the formatted base add
            // value for this attribute at the servant's current star.
            titleLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1422).Name,
                                            AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(dataList[i]),
                                            AllWndInstance.Instance.UIServantWndInstance.FormatValue(AllWndInstance.Instance.UIServantWndInstance.BaseAddValueByAttr((PropertyAddIndex)dataList[i], heroStruct, servantInPlayerProperty.HeroStar)));

            var bg = item.transform.Find("BG").gameObject;
            // Only rows with an even counter value show their background, so rows 0, 2, 4 are
            // striped. If the first section adds 3 rows, the first base row has counter 3 and
            // shows no background.
            bg.SetActive(index % 2 == 0);
            index++;
        }


        dataList = ConstValue.ServantBaseAtrrList.Value;
        for (var i = 0; i < dataList.Count; i++)
        {
            if (valueStrList.Contains(dataList[i]))
            {
                continue;
            }
            var item = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            item.SetActive(true);
            var valueLabel = item.transform.Find("DescLabel").GetComponent<UILabel>();
            // Base and damage rows share text 1423 and take their value string from the current
            // and base battle properties.
            valueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1423).Name,
                                            AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(dataList[i]),
                                            BattlePropertyHelper.GetValueFormatString((PropertyIndex)dataList[i],
                                                                                      servantInPlayerProperty.BattleProperty,
                                                                                      servantInPlayerProperty.BaseBattleProperty));


            var bg = item.transform.Find("BG").gameObject;
            bg.SetActive(index % 2 == 0);
            index++;
        }


        dataList = ConstValue.ServantHurtAtrrList.Value;
        for (var i = 0; i < dataList.Count; i++)
        {
            if (valueStrList.Contains(dataList[i]))
            {
                continue;
            }
            var item = NGUITools.AddChild(Grid.gameObject, AttrItemPrefab);
            item.SetActive(true);
            var valueLabel = item.transform.Find("DescLabel").GetComponent<UILabel>();
            valueLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1423).Name,
                                            AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(dataList[i]),
                                            BattlePropertyHelper.GetValueFormatString(
                                                (PropertyIndex)dataList[i],
                                                servantInPlayerProperty.BattleProperty,
                                                servantInPlayerProperty.BaseBattleProperty));

            var bg = item.transform.Find("BG").gameObject;
            bg.SetActive(index % 2 == 0);
            index++;
        }

        // Repositions once after all rows are added, so the grid lays out the full rebuilt list
        // together.
        Grid.repositionNow = true;
        Grid.Reposition();
    }

    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);

    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Rebuilds the full view from the stored servant, whatever event ID or node triggered it.
    /// </summary>
    private void _OnBattlePropertyUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        initView();
    }

}
