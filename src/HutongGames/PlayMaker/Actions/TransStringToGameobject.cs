/*
 * Parses a numeric string ID and writes the matching living character's root GameObject to obj.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置目标坐标")]
	public class TransStringToGameobject : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmString characterID ;

		public FsmGameObject obj;

		public override void OnEnter()
		{
			ulong tem_id = 0;
			if (ulong.TryParse(characterID.Value, out tem_id))
			{
				iCharacterControllerBaseInterface tem_character = cCharacterManager.Instance.GetCharacterInAllGroup(tem_id);
				if (tem_character != null)
				{
					// Dead, missing or unparseable characters leave obj unchanged rather than
					// cleared.
					if (!tem_character.IsDead)
					{
						obj.Value = tem_character.Root;
					}

				}

			}
			Finish();
		}
	}
}
