/*
 * Base for buff actions. GetBuffControllerContext passes the owner and two cache fields to
 * ArpgAUX, which asks BuffControllerContextManager for the owner's context.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("Buff类别Action基础接口，本Action不执行任何动作，只作为其他Action的基础interface，执行内部通用动作")]
public class BuffActionInterface : BindContextActionInterface
{
    private GameObject _mPreObject = null;
    private BuffControllerContext _mPreBuffControllerContext = null;

    protected BuffControllerContext GetBuffControllerContext()
    {
        // A null owner clears both cached fields and returns null.
        return ArpgAUX.GetBuffControllerContext(this.Owner, ref _mPreObject, ref _mPreBuffControllerContext);
    }
}
