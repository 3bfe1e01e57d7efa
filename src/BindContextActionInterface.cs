/*
 * Base PlayMaker action whose virtual Unbind does nothing until a subclass overrides it.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("辅助类接口!管理bind类Action的Unbind操作!")]
public class BindContextActionInterface : FsmStateAction
{
    public virtual void Unbind()
    {

    }
}
