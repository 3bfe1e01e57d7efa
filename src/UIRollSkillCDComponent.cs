/*
 * Adds nothing of its own; all behaviour comes from UIBattleSkillComponent.
 */
using UnityEngine;

//翻滚技能CD模板
public class UIRollSkillCDComponent : UIBattleSkillComponent
{
    public UIRollSkillCDComponent()
    {
    }

}
