/*
 * Reports a level as passed when the local player has more than zero stars on it.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("判断关卡是否通关")]
	public class IsLevelPassed : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡ID")]
		public FsmInt LevelID ;
		
		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmBool IsPassed ;

		[Tooltip("是否活动副本")]
		public FsmBool IsActivitySpace ;
		
		public override void OnEnter()
		{
			bool tem_passed = false;
            // Without a LocalPlayerControler instance the result stays false. The ID is cast to
            // uint, so -1 becomes 4294967295.
            if (LocalPlayerControler.Instance != null)
            {
                int tem_star = LocalPlayerControler.Instance.GetStars((uint)LevelID.Value, IsActivitySpace.Value);
                if (tem_star > 0)
                {
                    tem_passed = true;
                }
            }
			
			IsPassed.Value = tem_passed;
			Finish();
		}
	}
}
