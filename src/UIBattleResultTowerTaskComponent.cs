/*
 * Lists three tower task rows from the result window's towerBatlleResult: the condition reward,
 * the default reward and the servant reward. A row with a positive reward counts as done. It shows
 * the "Dui" icon, green text and a star count, while others show "Cuo" and hide the count. Rows
 * slide in from x 800, each 0.2 s after the last. When a done row arrives, a copy of its star icon
 * flies to a fixed point and grows. On finishing, it passes the reward count, carried in object
 * names, to the asset component given to setAssetComponent. The copy is then destroyed.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using Assets.Script.Game;


public class UIBattleResultTowerTaskComponent : MonoBehaviour
{
	GameObject TaskItemPrefab;

	GameObject PrefabContainer;

	UILevelSweepAssetComponent AssetComponent ;
	public virtual void init ()
	{
		PrefabContainer = transform.Find ("PrefabContainer").gameObject;
		TaskItemPrefab = transform.Find ("TaskItemPrefab").gameObject;
	}

	public virtual void SetData ()
	{
		StartCoroutine (ShowAnimator ());
	}

	IEnumerator ShowAnimator ()
	{
		float showDelayTime = 0f;
		for (int i = 0; i < 3; i++) {
			GameObject itemObj = NGUITools.AddChild (PrefabContainer, TaskItemPrefab);
			itemObj.SetActive (true);

			bool isCmp = false;

			int rewardStar = 0;
			string desc = string.Empty;
			if (i == 0) {
				// Only the first row's description is formatted, with the name of the shown
				// condition.
				rewardStar = AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.ConditonRewardStar;
				desc = ViSealedDB <UITextStruct>.Data (630).Name;
				desc = string.Format (desc, ViSealedDB<ConditionStruct>.Data (AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.ShowConditionID).Name);
			} else if (i == 1) {
				rewardStar = AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.DefaultRewardStar;
				desc = ViSealedDB <UITextStruct>.Data (631).Name;
			} else if (i == 2) {
				rewardStar = AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.ServantRewardStar;
				desc = ViSealedDB <UITextStruct>.Data (632).Name;
			} else if (i == 3) {
				rewardStar = AllWndInstance.Instance.BattleResultWndWndInstance.towerBatlleResult.RewardScore;
				desc = ViSealedDB <UITextStruct>.Data (633).Name;
			}

			// A reward of 0 or less marks the row as not done.
			if (rewardStar > 0) {
				isCmp = true;
			}

			float gridY = -74f;
			string color = string.Empty;
			UILabel Label = itemObj.transform.Find ("Label").GetComponent<UILabel> ();
			UISprite Icon = itemObj.transform.Find ("Icon").GetComponent<UISprite> ();
			GameObject Container = itemObj.transform.Find ("Container").gameObject;
			if (isCmp) {
				Icon.spriteName = "Dui";
				color = "[00ff00]";
				Label.text = color + desc + ViSealedDB<UITextStruct>.Data (101340).Name;
				Container.SetActive (true);
				// The star count sits just right of the label, offset by the label's width.
				Container.transform.localPosition = new Vector3 (Label.transform.GetComponent<UIWidget> ().width, 0, 0);
				UILabel starLabel = Container.transform.Find ("Label").GetComponent<UILabel> ();
				starLabel.text = "x" + rewardStar;

				UISprite Star = Container.transform.Find ("Star").GetComponent<UISprite> ();
				if (i == 3)
					Star.spriteName = "JiFenIcon";
				else
					Star.spriteName = "Xing";
			} else {
				Icon.spriteName = "Cuo";
				color = "[ffffff]";
				Label.text = color + desc + "[-]";
				Container.SetActive (false);
			}
			Icon.MakePixelPerfect ();

			// Example: the row at index 2 waits 0.4 s and settles at y = -148.
			showDelayTime = i * 0.2f;
			itemObj.transform.localPosition = new Vector3 (800f, gridY * i, 0f);
			// The row name carries the reward count down the callback chain until starOnComplete
			// parses it.
			itemObj.name = rewardStar.ToString ();
			if (isCmp) {
				// Only done rows get a completion callback, so only they spawn a flying star.
				iTween.MoveTo (itemObj, iTween.Hash ("position", new Vector3 (0f, gridY * i, 0f), "delay", showDelayTime,
					"time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
					"oncompletetarget", gameObject, "oncomplete", "iTweenOnComplete", "oncompleteparams", itemObj));
			} else {
				iTween.MoveTo (itemObj, iTween.Hash ("position", new Vector3 (0f, gridY * i, 0f), "delay", showDelayTime,
					"time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
			}
		}

		yield return null;
	}

	void iTweenOnComplete (GameObject itemObj)
	{
		GameObject icon = itemObj.transform.Find ("Container/Star").gameObject;
		// Copying the row name onto the star lets the clone made next inherit the count.
		icon.name = itemObj.name;
		playStarRewardAnimation (icon);
	}

	void playStarRewardAnimation (GameObject Icon)
	{
		// The clone goes under the row's parent container. Its start point is the sum of the
		// icon's, Container's and row's local positions.
		GameObject star = Instantiate (Icon) as GameObject;
		star.name = Icon.name;
		star.transform.parent = Icon.transform.parent.parent.parent;
		star.transform.localPosition = Icon.transform.localPosition + Icon.transform.parent.localPosition + Icon.transform.parent.parent.localPosition;
		star.transform.localScale = Icon.transform.localScale;
		iTween.ScaleTo (star, iTween.Hash ("scale", new Vector3 (1.5f, 1.5f, 1.5f), "delay", 0.5f,
			"time", 0.5f, "easetype", iTween.EaseType.easeInCirc, "islocal", true));
		// "Xing" stars fly to (-16, 68), and any other sprite flies to (122, 68).
		if (Icon.GetComponent<UISprite> ().spriteName == "Xing") {
			iTween.MoveTo (star, iTween.Hash ("position", new Vector3 (-16f, 68f, 0f), "delay", 0.5f,
				"time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
				"oncompletetarget", gameObject, "oncomplete", "starOnComplete", "oncompleteparams", star));
		} else {
			iTween.MoveTo (star, iTween.Hash ("position", new Vector3 (122f, 68f, 0f), "delay", 0.5f,
				"time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
				"oncompletetarget", gameObject, "oncomplete", "starOnComplete", "oncompleteparams", star));
		}
	}

	void starOnComplete (GameObject Icon)
	{ 
		// Without an asset component set, the star is destroyed and no count is added.
		if (AssetComponent != null) {        
			AssetComponent.updateCount (int.Parse (Icon.name));
		}
		NGUITools.Destroy (Icon);
	}

	public void setAssetComponent (UILevelSweepAssetComponent com)
	{
		AssetComponent = com;
	}
}
