/*
 * Before a controller object is reused, walks every PlayMaker FSM component on this same
 * GameObject (children are not included) and calls Unbind on each state action that implements
 * BindContextActionInterface.
 */
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// 控制器对象上的辅助组件：回收控制器前，让它的状态机里所有绑定类动作解除绑定
/// </summary>
public class BindContextActionInterfaceAgent : MonoBehaviour
{
    public void Unbind()
    {
        PlayMakerFSM[] _fsms = GetComponents<PlayMakerFSM>();
        for (int i = 0; i < _fsms.Length; ++i)
        {
            // Components whose FSM or state list has not been built are skipped rather than
            // throwing.
            if (_fsms[i] == null || _fsms[i].Fsm == null || _fsms[i].Fsm.States == null)
            {
                continue;
            }
            foreach (FsmState _state in _fsms[i].Fsm.States)
            {
                if (_state == null || _state.Actions == null)
                {
                    continue;
                }
                foreach (FsmStateAction _action in _state.Actions)
                {
                    // Actions that do not implement the interface are passed over.
                    BindContextActionInterface _bind = _action as BindContextActionInterface;
                    if (_bind != null)
                    {
                        _bind.Unbind();
                    }
                }
            }
        }
    }
}
