/*
 * Starts one round of the current RoundSpace battle between a friend and an enemy, both given as
 * string IDs.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("开始车轮战中的一轮")]
	public class StartRoundFight : FsmStateAction
	{
		[RequiredField]
		[Tooltip("友方人物ID")]
		public FsmString FriendID ;
		[RequiredField]
		[Tooltip("敌方人物ID")]
		public FsmString EnemyID ;
		
		public override void OnEnter()
		{
			GameSence tem_gameScene = GameWorld.Instance.Scene;
			if (tem_gameScene != null)
			{
				if (tem_gameScene.GetBattleProgress() != null)
				{			
					// Only a RoundSpace battle can start rounds; any other battle type makes this
					// cast null, and the action just finishes.
					RoundSpace tem_roundSpace = tem_gameScene.GetBattleProgress() as RoundSpace;
					if (tem_roundSpace != null)
					{
						ulong tem_friendID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(FriendID.Value);
						ulong tem_enemyID = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(EnemyID.Value);
						// Both IDs must resolve. If either is the error sentinel, no round starts
						// and nothing reports it.
						if (tem_friendID != cCharacterManager.ErrorUniqueCharacterID && cCharacterManager.ErrorUniqueCharacterID != tem_enemyID)
						{
							tem_roundSpace.StartRoundByFriendAndEnemyID(tem_friendID, tem_enemyID);
						}
					}
				}
			}
			Finish();
		}
	}
}
