/*
 * Applies a relative position offset to the camera for the current mode.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class SetMainCameraRelativelyPosition : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmVector3 DeltaPosition ;
		
		public override void OnEnter()
		{
                // While a ship skill is executing, the offset goes to ShipCamara instead of the
                // main camera manager. LookAtCamre checks the same flag.
                if (!GameSkillSelect.m_s_bIsExceShipSkill)
                {
                    cMainCameraManager.Instance.SetCameraRelativelyPosition(DeltaPosition.Value);

                }
                else
                {
                    cMainCameraManager.ShipCamara.SetCameraRelativelyPosition(DeltaPosition.Value);
                }
        
			Finish();
		}
	}
}
