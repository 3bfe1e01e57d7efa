/*
 * Calls AI_Enter_STBY on the main controller's character when one exists. Finish runs either way,
 * so the FSM moves on even with no character.
 */
namespace HutongGames.PlayMaker.Actions
{
    using UnityEngine;
	
	/// <summary>
	/// 通知当前对象进入 STBY
	/// </summary>
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class AIEventEnterSTBY : CharacterActionInterface
	{
		public override void OnEnter()
	    {
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();
			if(character != null)
				character.AI_Enter_STBY();

			Finish();
		}
	}
}
