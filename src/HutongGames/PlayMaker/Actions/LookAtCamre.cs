/*
 * Turns an object to face a camera point, rotating around Y only.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class LookAtCamre : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject Obj ;

		public override void OnEnter()
		{
            Vector3 vPos = Vector3.zero;
            // During a ship skill the look point is 5 units behind the Manual character and 0.8
            // units up. Otherwise it is the main camera's position.
            if (GameSkillSelect.m_s_bIsExceShipSkill)
            {
                vPos = cCharacterManager.Instance.Manual.Root.transform.position - cCharacterManager.Instance.Manual.Root.transform.forward.normalized * 5 + new Vector3(0, 0.8f, 0);
            }
            else
            {
                vPos = cMainCameraManager.mMainCamera.transform.position;
            }
            // Copying the object's own height into the look point keeps the rotation flat, with no
            // tilt.
            vPos.y = Obj.Value.transform.position.y;
			Obj.Value.transform.LookAt(vPos);
			Finish();
		}
	}
}
