/*
 * Shows the suit that a given piece of equipment belongs to: its name, one icon per equipment
 * position, and the list of suit bonuses. SetData resolves the suit ID from the equipment template
 * and then calls initView, which rebuilds the grid. The servant's worn pieces of that suit come
 * first as active icons, followed by configured pieces for positions still unfilled as inactive
 * icons, so there is one icon per position. The ranks of worn pieces are tallied into
 * willOpenAttrLevel, which decides each bonus line's wording and tier value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIServantEquipSuitPanelComponent : MonoBehaviour
{
    //
    // 成员变量
    //
    /// <summary>
    /// 获得数据
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    private ReceiveDataEquipProperty receiveDataEquipProperty;
    /// <summary>
    /// Set from the template of the equipment passed to SetData; initView depends on it.
    /// </summary>
    private int EquipSuitID;


    private UILabel NameLabel;
    private UILabel DescLabel;
    private GameObject ItemPrefab;
    private UIGrid Grid;
    private UILabel TipLabel;

    //
    // 方法
    //
    public void init()
    {
        this.Grid = this.transform.Find("Grid").GetComponent<UIGrid>();
        this.ItemPrefab = this.transform.Find("ItemPrefab").gameObject;
        this.NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        this.DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();
        this.TipLabel = this.transform.Find("TipLabel").GetComponent<UILabel>();
        this.AddEventListener();
    }

    public void AddEventListener()
    {
    }

    public void RemoveEventListener()
    {
    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, ReceiveDataEquipProperty property)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.receiveDataEquipProperty = property;

        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        EquipSuitID = equipStruct.EquipSuitID;
        this.initView();
    }

    public void initView()
    {
        int childCount = this.Grid.transform.childCount;
        // Children are destroyed back to front, so the index of each remaining child stays valid.
        for (int i = childCount - 1; i > -1; i--)
        {
            var child = this.Grid.gameObject.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }

        // Entry k counts worn suit pieces whose rank exceeds k + 1. Example: worn ranks 3 and 2
        // give {2, 1, 0, 0, 0}.
        List<int> willOpenAttrLevel = new List<int>(5) { 0, 0, 0, 0, 0 };
        EquipSuitStruct equipSuitStruct = ViSealedDB<EquipSuitStruct>.Data(EquipSuitID);
        NameLabel.text = equipSuitStruct.Name;

        Dictionary<int, EquipStruct> equipSitDic = new Dictionary<int, EquipStruct>();
        // Walks the servant's slot list, skipping empty slots and pieces from other suits.
        for (int i = 0; i < ReceiveDataServantEquipList.Count; i++)
        {
            var equip = servantInPlayerProperty.HeroEquipList[i];
            if (equip.EquipID.Value > 0)
            {
                var equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)equip.EquipID.Value);
                EquipStruct equipStructTemp = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value);
                if (equipStructTemp.EquipSuitID == EquipSuitID)
                {
                    // The first worn piece found for a position takes that position; later ones of
                    // the same position are not shown.
                    if (!equipSitDic.ContainsKey(equipStructTemp.EquipPositionType.Value))
                    {
                        equipSitDic[equipStructTemp.EquipPositionType.Value] = equipStructTemp;

                        var go = NGUITools.AddChild(this.Grid.gameObject, ItemPrefab);
                        go.SetActive(true);
                        var comp = go.AddComponent<UIServantEquipSuitItemComponent>();
                        comp.init();
                        comp.SetData(servantInPlayerProperty, equipStructTemp, true);

                        int equipRank = equipStructTemp.EquipRankValue;
                        for (int j = 1; j < equipRank; j++)
                        {
                            willOpenAttrLevel[j - 1]++;
                        }
                    }
                }
            }
        }

        // Positions still missing are filled from the configuration table in table order and
        // marked inactive.
        for (int i = 0; i < ViSealedDB<EquipStruct>.Datas.Count; i++)
        {
            EquipStruct structTemp = ViSealedDB<EquipStruct>.Datas[i];
            if (structTemp.EquipSuitID == EquipSuitID)
            {
                if (!equipSitDic.ContainsKey(structTemp.EquipPositionType.Value))
                {
                    equipSitDic[structTemp.EquipPositionType.Value] = structTemp;

                    var go = NGUITools.AddChild(this.Grid.gameObject, ItemPrefab);
                    go.SetActive(true);
                    var comp = go.AddComponent<UIServantEquipSuitItemComponent>();
                    comp.init();
                    comp.SetData(servantInPlayerProperty, structTemp, false);
                }
            }
        }

        // The grid is repositioned once, after all children have been added.
        this.Grid.repositionNow = true;
        this.Grid.Reposition();
        string suitDesc = string.Empty;
        for (int i = 0; i < equipSuitStruct.EquipSuitList.Length; i++)
        {
            if (equipSuitStruct.EquipSuitList[i].PropertyID > 0)
            {
                if (willOpenAttrLevel[0] > i)
                {
                    int number = 0;
                    for (int j = 0; j < willOpenAttrLevel.Count; j++)
                    {
                        if (willOpenAttrLevel[j] > i)
                        {
                            number = j + 1;
                        }
                    }
                    suitDesc = suitDesc + string.Format(ViSealedDB<UITextStruct>.Data(1200).Name, i + 1, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(equipSuitStruct.EquipSuitList[i].PropertyID.Value), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(equipSuitStruct.EquipSuitList[i].PropertyID.Value, equipSuitStruct.EquipSuitList[i].EquipRankList[number - 1]), ViSealedDB<UITextStruct>.Data(594 + number).Name) + "  ";
                }
                else
                {
                    // Inactive lines use template 1201 with the first tier's value.
                    suitDesc = suitDesc + string.Format(ViSealedDB<UITextStruct>.Data(1201).Name, i + 1, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(equipSuitStruct.EquipSuitList[i].PropertyID.Value), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(equipSuitStruct.EquipSuitList[i].PropertyID.Value, equipSuitStruct.EquipSuitList[i].EquipRankList[0])) + "  ";
                }
            }
        }
        // Lines are joined with two spaces; the trailing pair is dropped and each remaining pair
        // becomes a line break, which would also split any double space inside a text.
        if (suitDesc.Length > 2)
        {
            suitDesc = suitDesc.Substring(0, suitDesc.Length - 2);
        }
        this.DescLabel.text = suitDesc.Replace("  ", "\n");
        this.TipLabel.text = ViSealedDB<UITextStruct>.Data(1681).Name;
    }

    public void SetShow(bool bShow)
    {
        this.gameObject.SetActive(bShow);
    }
}
