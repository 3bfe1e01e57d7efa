using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// The skill hits its target: the skill context confirms the chosen export types (the spell's
	/// effects) on that character, which computes the damage and the buffs.
	/// </summary>
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("技能击中目标，指定技能效果作用类别")]
	public class SkillConfirmExportToTarget : SkillActionInterface
	{
		[RequiredField]
		[Tooltip("目标ID")]
		public FsmString TargetID;

		[Tooltip("目标是敌人")]
		public FsmBool IsEnemy;

		[Tooltip("技能效果1")]
		public FsmBool EnableSkillExportType1;

		[Tooltip("技能效果2")]
		public FsmBool EnableSkillExportType2;

		[Tooltip("技能效果3")]
		public FsmBool EnableSkillExportType3;

		[Tooltip("受击朝向位置")]
		public FsmVector3 LookAtPosition;

		[Tooltip("使用指定的受击朝向位置")]
		public FsmBool SpecialPositionFlag;

		public override void OnEnter()
		{
			SkillControllerContext _pContext = GetSkillControllerContext();
			if (_pContext != null && cCharacterManager.ValidUniqueIDStr(TargetID.Value))
			{
				_pContext.ConfirmSkillExportToTarget(IsEnemy.Value, TargetID.Value, EnableSkillExportType1.Value, EnableSkillExportType2.Value,
					EnableSkillExportType3.Value, LookAtPosition.Value, SpecialPositionFlag.Value, null, 0);
			}
			Finish();
		}
	}

	/// <summary>
	/// The skill ends itself: the context sends SkillEvent_Skill_Finished, leaves its caster and stops
	/// on the next timer tick.
	/// </summary>
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("技能请求结束")]
	public class SkillRequestStop : SkillActionInterface
	{
		public override void OnEnter()
		{
			SkillControllerContext _pContext = GetSkillControllerContext();
			if (_pContext != null)
			{
				_pContext.SkillRequestStop();
			}
			Finish();
		}
	}
}
