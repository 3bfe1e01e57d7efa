/*
 * Writes the enemy character ID at a lineup index of the current RoundSpace battle into a string
 * variable, as decimal text.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("获取车轮敌方上阵人物ID")]
	public class FetchRoundFightEnemyID : FsmStateAction
	{
		[RequiredField]
		[Tooltip("上阵序号")]
		public FsmInt Index ;
		[RequiredField]
		[ActionSection("返回值")]
		[Tooltip("人物ID")]
		public FsmString enemyID ;
		
		public override void OnEnter()
		{
			ulong tem_friend_id = 0;
			GameSence tem_gameScene = GameWorld.Instance.Scene;
			if (tem_gameScene != null)
			{
				if (tem_gameScene.GetBattleProgress() != null)
				{			
					RoundSpace tem_roundSpace = tem_gameScene.GetBattleProgress() as RoundSpace;
					if (tem_roundSpace != null)
					{
						tem_friend_id = tem_roundSpace.GetEnemyIDByIndex(Index.Value);
					}
				}
			}
			
			// ID 0 becomes an empty string; 0 is also the result when there is no scene, no battle
			// or no RoundSpace. An ID of 42 becomes "42".
			enemyID.Value = tem_friend_id == 0?String.Empty:tem_friend_id.ToString();
			Finish();
		}
	}
}
