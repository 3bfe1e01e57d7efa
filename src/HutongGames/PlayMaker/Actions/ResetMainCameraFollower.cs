/*
 * If the smooth-follow camera controller exists, it is reset to the zero position and identity
 * rotation; then the action finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ResetMainCameraFollower : FsmStateAction
	{
		public override void OnEnter()
		{
		    if(cMainCameraManager.CameraSmoothFollowController!=null)
		    {
                // 恢复到人物身后的位置，坐标是相对人物的相对位置
                cMainCameraManager.CameraSmoothFollowController.transform.position = new Vector3(0, 0, 0);
                // Rotation is cleared along with position, so no leftover turn remains on the
                // follower.
                cMainCameraManager.CameraSmoothFollowController.transform.rotation = Quaternion.identity;
		    }
			Finish();
		}
	}
}
