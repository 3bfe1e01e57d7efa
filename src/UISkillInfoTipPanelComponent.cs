/*
 * Fills a skill tip panel with a name, a level, a skill head icon and a description. init binds
 * the child labels and the icon container and must run before SetData, which looks up the skill
 * record by template ID and rebuilds the view. Active skills take their damage text from the
 * servant window. Passive skills fill their description template with formatted attribute values
 * from the passive skill data for that level.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISkillInfoTipPanelComponent:MonoBehaviour
{
    private SpellStruct3 spellStruct3;
    private int skillLevel;
    private UILabel NameLabel;
    private UILabel LevelLabel;
    private UILabel DesclLabel;
    private GameObject ItemHeadContainer;
    private bool isServantSkill;
    private ServantInPlayerProperty servantInPlayerProperty;

    public void init()
    {
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
        DesclLabel = transform.Find("DesclLabel").GetComponent<UILabel>();
        ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;
    }

    public void SetData(int templeteID, int level,bool isServantSkill = false, ServantInPlayerProperty servantInPlayerProperty = default(ServantInPlayerProperty))
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
        this.isServantSkill = isServantSkill;
        skillLevel = level;
        spellStruct3 = ViSealedDB<SpellStruct3>.GetData(templeteID);
        initView();
    }

    void initView()
    {
        // Only the first child is destroyed; since each rebuild adds a single head, this removes
        // the previous one before the new one is attached.
        if (ItemHeadContainer.transform.childCount > 0)
        {
            NGUITools.Destroy(ItemHeadContainer.transform.GetChild(0));
        }
        GameObject item = null;
        string desc = string.Empty;
        NameLabel.text = spellStruct3.Name;
        // The head is always made at the 65 size type with rank 1 and open, whatever the skill
        // level.
        item = UISkillHeadComponent.createHead(UISkillHeadComponent.TYPE_SIZ_65, spellStruct3.IconName, 1,true);
        if (spellStruct3.IsActiveSkill>0)
        {
            desc = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(spellStruct3,skillLevel, servantInPlayerProperty);
        }
        else
        {
            desc = this.PassiveSkillDesc(spellStruct3, skillLevel);
        }
        // "~~~" in the stored description marks where the label should break lines.
        DesclLabel.text = desc.Replace("~~~", "\n");
        item.transform.parent = ItemHeadContainer.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        LevelLabel.text = "Lv."+skillLevel;
    }

    private string PassiveSkillDesc(SpellStruct3 spellStruct,int skillLevel)
    {
        string descTemplate = spellStruct.EffectLocalID;
        PassiveSkillStruct passiveSkillStruct = AllWndInstance.Instance.UIServantWndInstance.GetPassSkill(spellStruct.ID, skillLevel);
        List<string> compleateDescValueList = new List<string>();
        for (int i = 0; i < passiveSkillStruct.PassiveSkillNodeList.Length; i++)
        {
            PassiveSkillStruct.SkillProoertyNode skillNode = passiveSkillStruct.PassiveSkillNodeList[i];
            // Only nodes with a positive property ID and a positive value contribute, each adding
            // one argument in node order. For example, nodes (3, 10) and (0, 5) give a single
            // argument that fills {0}.
            if (skillNode.PropertyID.Value > 0 && skillNode.PropertyValue > 0)
            {
                compleateDescValueList.Add(AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(skillNode.PropertyID.Value, skillNode.PropertyValue));
            }
        }
        // With no qualifying nodes the raw template is returned as it is. Otherwise string.Format
        // throws FormatException if the template has more placeholders than values.
        if (compleateDescValueList.Count>0)
        {
            return string.Format(descTemplate, compleateDescValueList.ToArray());
        }
        else
        {
            return descTemplate;
        }
    }
}
