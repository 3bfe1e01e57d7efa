/*
 * Holds the state until GameSkillSelect.m_s_bIsExceShipSkill is false. It finishes in OnEnter if
 * the flag is already clear; otherwise it checks the flag on every update.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class IsPlaySkillShip : FsmStateAction 
    {   
        //-------------------------
        public override void OnEnter()
        {
            if (!GameSkillSelect.m_s_bIsExceShipSkill)
            {
                this.Finish();
            }
        }
        public override void OnUpdate()
        {
            if (!GameSkillSelect.m_s_bIsExceShipSkill)
            {
                this.Finish();
            }
        }
    }
}
