/*
 * Base for skill actions; GetSkillControllerContext gets the owner's context through ArpgAUX and
 * SkillControllerContextManager.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("Skill类别Action基础接口，本Action不执行任何动作，只作为其他Action的基础interface，执行内部通用动作")]
public class SkillActionInterface : BindContextActionInterface
{
    private GameObject _mPreObject = null;
    private SkillControllerContext _mPreSkillControllerContext = null;

    protected SkillControllerContext GetSkillControllerContext()
    {
        // A null owner clears both cache fields and returns null.
        return ArpgAUX.GetSkillControllerContext(this.Owner, ref _mPreObject, ref _mPreSkillControllerContext);
    }
}
