/*
 * Starts a guide page by looking up its data by ID and handing it to UIGuideDataManager.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("触发新手引导")]
	public class TriggerGuidePage : FsmStateAction
	{
		[RequiredField]
		[Tooltip("引导页面ID")]
		public FsmInt GuidePageID ;
		
		[Tooltip("拖拉角色坐标")]
		[RequiredField]
		public FsmVector3 temPosition;
		
		public override void OnEnter()
		{
			// A set position is stored on UISwipeComponent before the guide is handled, so it is
			// already in place when handleGuide runs.
			if (!temPosition.IsNone)
			{
				UISwipeComponent.MaunalPosition = temPosition.Value;
			}
			GuidePageStruct pageStru = ViSealedDB<GuidePageStruct>.Data(GuidePageID.Value);
			UIGuideDataManager.Instance.handleGuide(pageStru);
		}
	}
}
