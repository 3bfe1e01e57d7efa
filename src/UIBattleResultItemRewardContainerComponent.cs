/*
 * Fills the reward grid of the battle result screen in a coroutine. It first waits for the package
 * to finish initialising. It continues only when the result window has reward data with a nonzero
 * ShowHeroDropId, and for first-pass rewards only once that reward has arrived. It copies the drop
 * list, may append a guild score entry, and merges entries with the same kind and template. For
 * each merged entry it creates an item head with a pop-in effect and updates the package. On a win
 * it also sets audio for the first three items.
 */
using UnityEngine;
using System;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;
using Assets.Script.Game;
using Assets.Script.Common;

public class UIBattleResultItemRewardContainerComponent : MonoBehaviour
{
	UIGrid ItemGrid;

	public virtual void init ()
	{
		ItemGrid = transform.Find ("Grid").GetComponent<UIGrid> ();
	}

	public virtual void SetData ()
	{
		StartCoroutine (ShowAnimator ());
	}

	IEnumerator ShowAnimator ()
	{
		//等待背包初始化完成
		while (AllWndInstance.Instance.PackageInstance.isInit == false) {
			yield return null;
		}
		//如果有掉落
		if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct != null && AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.ShowHeroDropId != 0) {
			
			if (AllWndInstance.Instance.BattleResultWndWndInstance.isFirstPassReward == true) {
				int ii = 0;
				// Polls every ConstValue.DeltaTime, giving up after more than
				// ConstValue.FirstTimeOut checks.
				while (AllWndInstance.Instance.BattleResultWndWndInstance.haveGetFirstPassReward == false) {
					ii++;
					if (ii > ConstValue.FirstTimeOut)
						break;
					yield return new WaitForSeconds (ConstValue.DeltaTime);
				}
				// If the first-pass reward still has not arrived, the coroutine ends and the grid
				// stays empty.
				if (AllWndInstance.Instance.BattleResultWndWndInstance.haveGetFirstPassReward == false) {
					yield break;
				}
			}
				
			UIPanel panel = gameObject.GetComponent<UIPanel> ();
			// A fully transparent panel gets only a single extra frame; it is not waited on until
			// visible.
			if (panel.alpha == 0) {
				yield return null;
			}
			NGUITools.PrefabPool.AddIsOpenPanel (panel);

			//alpha = 0,显示预处理
			panel.alpha = 0.01f;
			// Working on a copy keeps the appended guild entry out of the window's own list.
			List<BattleDropProperty> dropList = new List<BattleDropProperty> (AllWndInstance.Instance.BattleResultWndWndInstance.dropList);

			// At most one guild entry is added: the loop breaks after the first non-null servant
			// when the player has a guild. With no guild, nothing is added.
			foreach (ServantInPlayerProperty servant in AllWndInstance.Instance.FormationWndInstance.BattleFormationRoleDic.Values) {
				if (servant != null) {
					if (AllWndInstance.Instance.UIUnionWndInstance.GetMyGuild () != null) {
						BattleDropProperty battleDrop = new BattleDropProperty (GameItemType.GAME_ITEM_TYPE_GUILD_BUILD, AllWndInstance.Instance.UIUnionWndInstance.GetMyGuild ().FactionID, 1, -1, 0);
						Debug.Log ("ss 攻城战加工会积分1:" + battleDrop.ItemKind + "ItemTmplID:" + battleDrop.ItemTmplID + "个数：" + battleDrop.ItemNumber);

						// The score moves from InBattleScore toward OutBattleScore by (20 -
						// HpDeduct)/20. Example: In 100, Out 300, HpDeduct 5 gives 100 + 200 ×
						// 0.75 = 250.
						int totalScore = AllWndInstance.Instance.BattleResultWndWndInstance.GuildBattleScoreStruct.InBattleScore + (int)((AllWndInstance.Instance.BattleResultWndWndInstance.GuildBattleScoreStruct.OutBattleScore - AllWndInstance.Instance.BattleResultWndWndInstance.GuildBattleScoreStruct.InBattleScore) * ((float)(20 - AllWndInstance.Instance.BattleResultWndWndInstance.HpDeduct) / 20));
						battleDrop.ItemNumber = totalScore; 
						// The shown amount is the total minus GuildBattleSetScore. With 250 and a
						// set score of 200, it shows 50.
						battleDrop.ItemNumber = totalScore - AllWndInstance.Instance.BattleResultWndWndInstance.GuildBattleSetScore;
						Debug.Log ("ss 攻城战加工会积分:" + battleDrop.ItemKind + "ItemTmplID:" + battleDrop.ItemTmplID + "个数：" + battleDrop.ItemNumber);
						dropList.Add (battleDrop);
						break;
					}
				}
			}

			Dictionary<int,BattleDropProperty> battleDropPropertyDic = new Dictionary<int,BattleDropProperty> ();
			foreach (BattleDropProperty battleDrop in dropList) {
				// The key keeps kinds apart while template ids stay below 1000000. Example: kind
				// 3, template 1205 gives 3001205.
				int key = (int)battleDrop.ItemKind * 1000000 + (int)battleDrop.ItemTmplID;
				if (battleDropPropertyDic.ContainsKey (key)) {
					// Duplicates are summed into the first entry's object, so that object's
					// ItemNumber is changed in place.
					battleDropPropertyDic [key].ItemNumber = battleDropPropertyDic [key].ItemNumber + battleDrop.ItemNumber;
				} else {
					battleDropPropertyDic.Add (key, battleDrop);
				}
			}


			int idx = 0;
			foreach (var battleDrop in battleDropPropertyDic) {
				BattleDropProperty battleDrop2 = battleDrop.Value;
				GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject (null);
				itemObj.transform.parent = ItemGrid.transform;
				itemObj.transform.localScale = Vector3.one;
				Assets.Script.Common.ItemInGame item = new ItemInGame (battleDrop2.ItemKind, battleDrop2.ItemTmplID, battleDrop2.ItemNumber);
				item = AllWndInstance.Instance.PackageInstance.getDropItem (item, battleDrop2.ItemKind, battleDrop2.ItemTmplID, battleDrop2.ItemNumber);
				// A non-null match carries the IsFullJar flag, which sets the full marker passed
				// to the head below.
				ItemInGame addItem = AllWndInstance.Instance.BattleResultWndWndInstance.AddList.Contains (item);
				// For hero and equipment kinds, removeItemByItemKind runs before getItem adds the
				// same kind, template and count.
				if (battleDrop2.ItemKind == GameItemType.GAME_ITEM_TYPE_HERO || battleDrop2.ItemKind == GameItemType.GAME_ITEM_TYPE_EQUIPMENT)
					AllWndInstance.Instance.PackageInstance.removeItemByItemKind (battleDrop2.ItemKind, battleDrop2.ItemTmplID, battleDrop2.ItemNumber);
				int itemCount = 0;
				itemCount = battleDrop2.ItemNumber;
				AllWndInstance.Instance.PackageInstance.getItem (battleDrop2.ItemKind, battleDrop2.ItemTmplID, battleDrop2.ItemNumber);
		
				//显示满仓标记
				UICommonItemHeadComponent com = itemObj.transform.GetComponent<UICommonItemHeadComponent> ();

				com.SetData (battleDrop2.ItemKind, (int)battleDrop2.ItemTmplID, true, -1, itemCount, 1, 1, false, false, 0, addItem != null && addItem.IsFullJar);
				com.gameObject.transform.localPosition = new Vector3 (0f, 81f, 0f);

				//添加并初始化界面
				UIBattleResultItemComponent itemEffect = itemObj.AddComponent<UIBattleResultItemComponent> ();
				itemEffect.init ();
				GameItemType itemKind = battleDrop2.ItemKind;
				// Hero and fragment items land at full size, and all others at 0.75.
				itemEffect.SetData (idx, (itemKind == GameItemType.GAME_ITEM_TYPE_HERO || itemKind == GameItemType.GAME_ITEM_TYPE_FRAGMENT) ? 1f : 0.75f);

				//出现
				if (UIBattleResultWnd.GetBattleResultType () == UIBattleResultWnd.BattleResultType.Win) {
					// The first item mutes background music and starts the victory voice if that
					// component exists. The second and third items play their own UI sounds.
					if (idx == 0) {
						AudioManager.Instance.BackSoundVolume = 0f;
						PlayBattleEndVoice p = AllWndInstance.Instance.BattleResultWndWndInstance.GetComponent<PlayBattleEndVoice> ();
						if (p != null) {
							p.beginVictoryVoice ();
						}
					} else if (idx == 1) {
						AudioManager.Instance.PlayUISound ("fx_24");
					} else if (idx == 2) {
						AudioManager.Instance.PlayUISound ("fx_26");
					}
				}
				idx++;
			} 
			//刷新grid在item之后player前面，防止对应错误
			ItemGrid.repositionNow = true;
			ItemGrid.Reposition ();

		}
		yield return null;
	}
}
