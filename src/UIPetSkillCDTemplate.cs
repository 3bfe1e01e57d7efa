/*
 * Adds nothing of its own; all behaviour comes from UIBattleSkillComponent.
 */
using UnityEngine;

//宠物技能CD模板
public class UIPetSkillCDTemplate : UIBattleSkillComponent
{
    public UIPetSkillCDTemplate()
    {
    }

}
