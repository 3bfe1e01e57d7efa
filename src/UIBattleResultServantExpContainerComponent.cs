/*
 * Builds one hero entry in the grid for each non-null servant of the current battle formation,
 * cloned from the hidden HeroPrefab. Each entry gets an item head showing the hero's star and
 * level. It also gets a UIBattleResultHeroComponent that animates the experience gain. init must
 * run before SetData.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using Assets.Script.Game;

public class UIBattleResultServantExpContainerComponent : MonoBehaviour
{
	//英雄规格
	UIGrid HeroGrid;
	GameObject HeroPrefab;

	public virtual void init ()
	{
		HeroGrid = transform.Find ("Grid").GetComponent<UIGrid> ();
		HeroPrefab = transform.Find ("HeroPrefab").gameObject;
	}

	public virtual void SetData ()
	{
		StartCoroutine (ShowAnimator ());
	}

	IEnumerator ShowAnimator ()
	{
		initHeroView ();
		yield return null;
	}
		
	void initHeroView ()
	{
		for (int i = 0; i < BattleFormationManager.Instance.currentBattleFormationServants.Count; i++) {
			var servant = BattleFormationManager.Instance.currentBattleFormationServants [i];
			// Null slots are skipped, so the grid can hold fewer entries than the formation list.
			if (servant != null) {
				GameObject servantObj = NGUITools.AddChild (HeroGrid.gameObject, HeroPrefab);
				servantObj.SetActive (true);

				GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject (null);
				itemObj.AddComponent<UISprite> ();

				itemObj.transform.parent = servantObj.transform;
				itemObj.transform.localScale = Vector3.one;
				// The head sits 81 units above its entry.
				itemObj.transform.localPosition = new Vector3 (0f, 81f, 0f);
				HeroStruct heroStruct = ViSealedDB <HeroStruct>.GetData (servant.TemplateID.Value);

				UICommonItemHeadComponent com = itemObj.transform.GetComponent<UICommonItemHeadComponent> ();
				com.SetData (GameItemType.GAME_ITEM_TYPE_HERO, (int)servant.TemplateID, true, -1, 1, (int)servant.HeroStar, (int)servant.HeroLevel, false, false);

				var hero = servantObj.AddComponent<UIBattleResultHeroComponent> ();
				hero.init ();
				// Without reward data, each hero gets 0 experience, so its label stays empty. Its
				// bar and level-up logic still run against the formation dictionary.
				if(AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct!=null)
					hero.SetData ( AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.ServantExp, servant); 
				else
					hero.SetData (0, servant); 
			

			}
		} 
		// Reposition runs once, after all entries exist.
		HeroGrid.repositionNow = true;
		HeroGrid.Reposition ();
	}


}
