/*
 * Shows a servant's equipment suit bonuses and a list of equipment effects, marking which ones its
 * equipment unlocks. SetData fixes the suit ID from the hero's definition type. SetShow(true) and
 * UpdateView both rebuild the text through initSuitView, which runs init on first use and then
 * refreshes the effect items. The effect item components are created once and reused on later
 * refreshes. Each item gets OnItemClick as its callback, which moves the selection and tells the
 * servant display which suit rank to show.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantSuitPanelComponent : MonoBehaviour {

    ServantInPlayerProperty servantInPlayerProperty;

    bool isInit = false;

    //显示套装属性
    int suitId;
    UILabel NameLabel;
    UILabel DescLabel;
    UILabel TipLabel;

    List<UIServantEquipEffectItemComponent> effectComponents = new List<UIServantEquipEffectItemComponent>();

    GameObject effectPrefab;
    UIGrid effectGrid;

    public void init()
    {
        isInit = true;
        NameLabel = transform.Find("TitleContainer/NameLabel").GetComponent<UILabel>();
        DescLabel = transform.Find("DescLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        effectPrefab = transform.Find("EffectContainer/EffectPrefab").gameObject;
        effectGrid = transform.Find("EffectContainer/Grid").GetComponent<UIGrid>();

        AddEventListener();
    }

    public void AddEventListener()
    {

    }

    public void RemoveEventListener()
    {

    }

    public void SetData(ServantInPlayerProperty property, int TemplateID)
    {
        servantInPlayerProperty = property;
        // A template ID of 0 on the property is filled in from the given value before the hero
        // data is looked up.
        if (servantInPlayerProperty.TemplateID == 0)
        {
            servantInPlayerProperty.TemplateID = (uint)TemplateID;
        }
        HeroStruct m_kHeroData = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        // suitId is set only here, so UpdateView keeps the suit chosen by the last SetData call.
        suitId = ConstValue.DefinitionTypeEquipSuit.Value[m_kHeroData.DefinitionType];
    }

    void initView()
    {
        initSuitView();
    }

    void initSuitView()
    {
        if(!isInit)
        {
            init();
        }
        // equipRank[k] ends up as the number of equipped items whose rank value exceeds k + 1. An
        // item of rank value 3 adds one to entries 0 and 1, and an item of rank value 1 adds
        // nothing.
        List<int> equipRank = new List<int>(5);
        equipRank.Add(0);
        equipRank.Add(0);
        equipRank.Add(0);
        equipRank.Add(0);
        equipRank.Add(0);
        EquipSuitStruct suitStruct = ViSealedDB<EquipSuitStruct>.Data(suitId);
        NameLabel.text = suitStruct.Name;
        Dictionary<int, EquipStruct> equipDic = new Dictionary<int, EquipStruct>();
        for (int i = 0; i < ReceiveDataServantEquipList.Count; i++)
        {
            ServantEquip SE = servantInPlayerProperty.HeroEquipList[i];
            // Slots with an EquipID of 0 are treated as empty and skipped.
            if (SE.EquipID > 0)
            {
                ReceiveDataEquipProperty equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)SE.EquipID);
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value);
                for (int j = 1; j < equipStruct.EquipRankValue; j++)
                {
                    equipRank[j - 1]++;
                }
            }
        }
        string tmp = string.Empty;
        // 套装属性
        for (int i = 0; i < suitStruct.EquipSuitList.Length; i++)
        {
            if (suitStruct.EquipSuitList[i].PropertyID > 0)
            {
                // Bonus i is active once more than i items have a rank value of at least 2. Its
                // rank is the highest k + 1 for which more than i items reach rank value k + 2.
                // With items of rank value 2, 3 and 3, equipRank is [3, 2, 0, 0, 0], so bonus 0
                // shows rank 2 and bonus 2 shows rank 1.
                bool bActived = equipRank[0] > i;
                if (bActived)
                {
                    int curRank = 0;
                    for (int j = 0; j < equipRank.Count; j++)
                    {
                        if (equipRank[j] > i)
                        {
                            curRank = j + 1;
                        }
                    }
                    // The value shown is taken from EquipRankList at the reached rank, and the
                    // rank's name text is looked up at 594 plus that rank.
                    tmp += string.Format(ViSealedDB<UITextStruct>.Data(1200).Name, 
                        i + 1,
                        AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(suitStruct.EquipSuitList[i].PropertyID.Value),
                        AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(suitStruct.EquipSuitList[i].PropertyID.Value, suitStruct.EquipSuitList[i].EquipRankList[curRank - 1]),
                        ViSealedDB<UITextStruct>.Data(594+curRank).Name) + ConstString.LF_4;
                }
                else
                {
                    // An inactive bonus shows its first-rank value in a different text format.
                    tmp += string.Format(ViSealedDB<UITextStruct>.Data(1201).Name,
                        (i + 1),
                        AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(suitStruct.EquipSuitList[i].PropertyID.Value),
                        AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(suitStruct.EquipSuitList[i].PropertyID.Value, suitStruct.EquipSuitList[i].EquipRankList[0])) + ConstString.LF_4;
                }
            }
        }
        // Every entry ends with the LF_4 separator. Three characters are cut from the end, and
        // then the remaining separators become newlines.
        if (tmp.Length > 3)
        {
            tmp = tmp.Substring(0, tmp.Length - 3);
        }
        DescLabel.text = tmp.Replace(ConstString.LF_4, "\n");

        TipLabel.text = ViSealedDB<UITextStruct>.Data(1681).Name;

        initEffectView();
    }


    void initEffectView()
    {
        int curSuitRank = servantInPlayerProperty.GetSuiteRank();
        // Items are built only on the first call, one for each effect entry from index 1 up, so
        // entry 0 is never shown. Later calls only refresh them with the current suit rank.
        if (effectComponents.Count == 0)
        {
            for (int i = 1; i < ViSealedDB<EquipEffectStruct>.Datas.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(effectGrid.gameObject, effectPrefab);
                obj.SetActive(true);
                UIServantEquipEffectItemComponent comp = obj.GetComponent<UIServantEquipEffectItemComponent>();
                if (comp == null)
                {
                    comp = obj.AddComponent<UIServantEquipEffectItemComponent>();
                    comp.init();
                }
                effectComponents.Add(comp);
            }
        }
        for (int i = 0; i < effectComponents.Count; i++)
        {
            UIServantEquipEffectItemComponent comp = effectComponents[i];
            // Item i shows entry i + 1, which matches the skipped first entry.
            EquipEffectStruct equipEffectStruct = ViSealedDB<EquipEffectStruct>.Datas[i + 1];
            comp.SetData(equipEffectStruct, curSuitRank, OnItemClick);
        }
    }

    public void ShowDefaultEffect()
    {
        // 自动选择当前满足功能
        int curSuitRank = servantInPlayerProperty.GetSuiteRank();
        // Starts from entry 1 and moves on to each later entry whose NeedSuitRank the servant's
        // suit rank meets. The last such entry in table order is selected; if none qualifies,
        // entry 1 stays selected.
        EquipEffectStruct equipEffectStruct = ViSealedDB<EquipEffectStruct>.Datas[1];
        for (int i = 2; i < ViSealedDB<EquipEffectStruct>.Datas.Count; i++)
        {
            EquipEffectStruct curEquipEffectStruct = ViSealedDB<EquipEffectStruct>.Datas[i];
            if (curEquipEffectStruct.NeedSuitRank <= curSuitRank)
            {
                equipEffectStruct = curEquipEffectStruct;
            }
        }
        OnItemClick(equipEffectStruct);
    }

    public void UpdateView(ServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        initSuitView();
    }
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            initView();
        }
    }

    public void OnItemClick(EquipEffectStruct equipEffectStruct)
    {
        for (int i = 0; i < effectComponents.Count; i++)
        {
            effectComponents[i].UpdateSelectedView(equipEffectStruct.ID);
        }
        // The servant display is told only the needed suit rank of the chosen effect.
        AllWndInstance.Instance.UIServantWndInstance.Comp.servantShowComponent.ShowEquipEffect(equipEffectStruct.NeedSuitRank);
    }
}
