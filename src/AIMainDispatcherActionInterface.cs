/*
 * Base for main-dispatcher AI actions. GetAIContext asks AIContextManager, through ArpgAUX, for
 * the owner's main-dispatcher context, and gets null when the owner is null.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("@ARPG_Action_Interface")]
[Tooltip("AI类别Action基础接口，本Action不执行任何动作，只作为其他Action的基础interface，执行内部通用动作")]
public class AIMainDispatcherActionInterface : BindContextActionInterface
{
    private GameObject _mPreObject = null;
    private AIContextExecutorBasic _mPreAIContext = null;

    protected AIContextExecutorBasic GetAIContext()
    {
        return ArpgAUX.GetAIContextFromMainDispatcher(this.Owner, ref _mPreObject, ref _mPreAIContext);
    }
}
