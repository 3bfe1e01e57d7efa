using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Sets the output true when today's max boss damage is not above zero.
	/// </summary>
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("判断世界Boss是否第一次打")]
	public class IsFirstFightWorldBoss : FsmStateAction
	{


		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmBool IsFirstFight ;
		
		public override void OnEnter()
		{
			bool tem_IsFirstFight = false;
			// With no local player or no property the output is false.
			if (Player.LocalPlayer!=null  && Player.LocalPlayer.Property!=null)
			{
				tem_IsFirstFight = Player.LocalPlayer.Property.TodayBossDamageMax <= 0;
			}
			
			IsFirstFight.Value = tem_IsFirstFight;
			Finish();
		}
	}
}
