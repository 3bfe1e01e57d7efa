using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The level's script has reached its end: the level condition records the result (so that no later
	/// death settles it again) and the chief dispatcher sends the battle result to the server, whose
	/// answer starts the settlement.
	/// </summary>
	[ActionCategory("@ARPG_LevelLogic")]
	[Tooltip("关卡结束：记录结果并发送结算信息到Server")]
	public class LevelFinishSendResult : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡胜利")]
		public FsmBool IsVictory;

		public override void OnEnter()
		{
			if (!LevelConditionManager.IsSettle)
			{
				LevelConditionManager.IsSettle = true;
				LevelConditionManager.LevelIsVictory = IsVictory.Value;
				LevelConditionManager.levelResultIsVictory = IsVictory.Value;
				LevelConditionManager._FinishedEvent = IsVictory.Value ? 1 : 0;
				cGameChiefDispatcher.Instance.StartSendMessageProgress();
			}
			Finish();
		}
	}
}
