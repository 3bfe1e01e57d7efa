/*
 * Writes the result of GuideGroup.TestOnlineRecord for a guide page ID into bIsFirst, passing it
 * through unchanged, and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("是否触发新手引导")]
	public class IsFirstTriggerGuidePage : FsmStateAction
	{
		[RequiredField]
		[Tooltip("引导页面ID")]
		public FsmInt GuidePageID ;

		[RequiredField]
		[ActionSection("返回值")]
		[Tooltip("")]
		public FsmBool bIsFirst;

		public override void OnEnter()
		{
			bool bResult = GuideGroup.TestOnlineRecord(GuidePageID.Value);
			bIsFirst.Value = bResult;
			Finish();
		}
	}
}
