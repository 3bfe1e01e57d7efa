/*
 * Reads an entity's rigidity value, looked up by numeric string ID, into an int variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("获取刚性值")]
	public class GetCharacterBreakValue : FsmStateAction
	{
		[RequiredField]
		[Tooltip("关卡ID")]
		public FsmString characterId ;
		
		[RequiredField]
		[Tooltip("关卡通关状态")]
		[ActionSection("返回值")]
		public FsmInt breakValue ;
		
		public override void OnEnter()
		{
			ulong tem_num = 0;
			// The output is reset to 0 first, so a non-numeric ID or a missing entity yields 0
			// instead of a stale value.
			breakValue.Value = 0;
			if (ulong.TryParse(characterId.Value, out tem_num))
			{
				GameBattleEntity entity = GameEntityManager.Get(tem_num);
				if (entity != null)
				{
					breakValue.Value = entity.GetRigidity();
				}
			}
			Finish();
		}
	}
}
