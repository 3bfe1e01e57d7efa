using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Readies the skill the character was commanded to fire: its skill executor creates and starts the
	/// skill context, which writes the context's unique ID into the character FSM.
	/// </summary>
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("角色准备释放技能（技能ID、目标ID、目标位置取自状态机变量）")]
	public class SkillExecReadyFiredSkill : CharacterActionInterface
	{
		[RequiredField]
		[Tooltip("技能模板ID")]
		public FsmInt SkillTemplateID;

		[Tooltip("目标角色ID")]
		public FsmString TargetCharacterID;

		[Tooltip("目标位置")]
		public FsmVector3 TargetPosition;

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if (character != null && character.SkillExecModule != null && character.SkillExecModule.Executor != null)
			{
				character.SkillExecModule.Executor.ReadyFriedSkill(SkillTemplateID.Value, TargetCharacterID.Value, TargetPosition.Value);
			}
			Finish();
		}
	}

	/// <summary>
	/// Fires the readied skill context of the given unique ID (the skill FSM gets SkillEvent_Skill_Fired).
	/// </summary>
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("角色释放已准备的技能")]
	public class SkillExecFiredSkill : CharacterActionInterface
	{
		[RequiredField]
		[Tooltip("技能实例唯一ID")]
		public FsmInt SkillUniqueID;

		[Tooltip("目标角色ID")]
		public FsmString TargetCharacterID;

		[Tooltip("目标位置")]
		public FsmVector3 TargetPosition;

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if (character != null && character.SkillExecModule != null && character.SkillExecModule.Executor != null)
			{
				character.SkillExecModule.Executor.FiredSkill(SkillUniqueID.Value, TargetCharacterID.Value, TargetPosition.Value);
			}
			Finish();
		}
	}
}
