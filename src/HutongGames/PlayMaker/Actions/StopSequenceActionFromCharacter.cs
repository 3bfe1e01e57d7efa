/*
 * PlayMaker action that stops the action sequence on the main controller's character by hand. It
 * also closes the battle window's skill tips for that character's ID.
 */
namespace HutongGames.PlayMaker.Actions
{
	using UnityEngine;
	
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("结束动作序列,动作序列为空,返回待机动作")]
	public class StopSequenceActionFromCharacter : CharacterActionInterface
	{
		[RequiredField]
		[Tooltip("持续当前动作,不强制切换IDLE")]
		public FsmBool KeepAction;

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null && character.AnimationModuleAgent != null)
			{
				// KeepAction is passed straight through to the agent.
				character.AnimationModuleAgent.StopSequenceActionManual(KeepAction.Value);
				// The tips close only when both the character and the agent exist, right after the
				// sequence is stopped.
				AllWndInstance.Instance.BattleWndInstance.CloseSkillTips(character.ID);
			}
			
			Finish();
		}
	}
}
