/*
 * Base for show actions. It gets the owner's SkillShowController with GetComponent and reuses it
 * while the owner stays the same. It derives from FsmStateAction directly, so it has no Unbind.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("Show类别Action基础接口，本Action不执行任何动作，只作为其他Action的基础interface，执行内部通用动作")]
public class ShowControllerActionInterface : FsmStateAction
{
    private GameObject _mPreObject = null;
    private SkillShowController _mPreShowController = null;

    protected SkillShowController GetShowController()
    {
        if (_mPreObject == this.Owner)
        {
            return _mPreShowController;
        }

        _mPreShowController = this.Owner.GetComponent<SkillShowController>();

        // The owner is remembered only when the component exists, so a missing controller is
        // searched for again on every call.
        if (_mPreShowController != null)
        {
            _mPreObject = this.Owner;
        }
        else
        {
            _mPreObject = null;
        }

        return _mPreShowController;
    }
}
