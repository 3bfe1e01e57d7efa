/*
 * Moves a living character, found by numeric string ID, to a position and sets its root's euler
 * angles.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置目标坐标")]
	public class SetCharacterPositionAndAnger : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmString characterID ;

		public FsmVector3 Position;
		public FsmVector3 Anger;


		public override void OnEnter()
		{

			ulong tem_id = 0;
			// Non-numeric IDs, missing characters and dead characters are all skipped. Position
			// and Anger are only ever applied together.
			if (ulong.TryParse(characterID.Value, out tem_id))
			{
				iCharacterControllerBaseInterface tem_character = cCharacterManager.Instance.GetCharacterInAllGroup(tem_id);
				if (tem_character != null)
				{
					if (!tem_character.IsDead)
					{
						tem_character.SetPosition(Position.Value);
						tem_character.Root.transform.eulerAngles = Anger.Value;
					}

				}

			}
			Finish();
		}
	}
}
