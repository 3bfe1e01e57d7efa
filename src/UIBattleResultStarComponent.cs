/*
 * Shows the star conditions of a cleared level. It takes the condition nodes with a positive value
 * from the level's first star condition list. It pairs them by index with the completion flags in
 * the clear result. Completed conditions fill the three slots from the top, and failed ones fill
 * from the bottom. Items are added one per frame. init must run first to find the slots and make
 * them transparent.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using Assets.Script.Game;


public class UIBattleResultStarComponent : MonoBehaviour
{
	uint levelId;
	//将星前UI
	GameObject StarConditionPrefab;

	GameObject ConditionContainer;

	GameObject PositionMove1;
	GameObject PositionMove2;
	GameObject PositionMove3;
	ClearSpaceResultProperty clearSpaceResultProperty;
	public virtual void init ()
	{
		StarConditionPrefab = transform.Find ("StarConditionPrefab").gameObject;

		ConditionContainer = transform.Find ("ConditionContainer").gameObject;

		PositionMove1 = transform.Find ("ConditionContainer/PositionMove1").gameObject;
		PositionMove2 = transform.Find ("ConditionContainer/PositionMove2").gameObject;
		PositionMove3 = transform.Find ("ConditionContainer/PositionMove3").gameObject;
		// All three slots start fully transparent.
		PositionMove1.GetComponent<UIWidget> ().alpha = 0f;
		PositionMove2.GetComponent<UIWidget> ().alpha = 0f;
		PositionMove3.GetComponent<UIWidget> ().alpha = 0f;
	}

	public virtual void SetData (uint levelId, ClearSpaceResultProperty kClearSpaceResultProperty)
	{
		this.clearSpaceResultProperty = kClearSpaceResultProperty;
		this.levelId = levelId;
		StartCoroutine (ShowAnimator ());

	}

	void addConditionItem (ConditionStruct conditionStruct, bool isCmp, int index)
	{
		// Each item is created under the container and then moved into a slot. An index outside 0
		// to 2 leaves it directly under the container.
		GameObject itemObj = NGUITools.AddChild (ConditionContainer, StarConditionPrefab);
		if (index == 0) {
			itemObj.transform.parent = PositionMove1.transform;
		} else if (index == 1) {
			itemObj.transform.parent = PositionMove2.transform;
		} else if (index == 2) {
			itemObj.transform.parent = PositionMove3.transform;
		}
		
		itemObj.SetActive (true);

		// An existing component on the prefab is reused; otherwise one is added and initialised.
		UIBattleResultConditionStarComponent com = itemObj.GetComponent<UIBattleResultConditionStarComponent> ();
		if (com == null) {
			com = itemObj.AddComponent<UIBattleResultConditionStarComponent> ();
			com.init ();
		}

		com.SetData (conditionStruct, isCmp, index, this);

	}

	IEnumerator ShowAnimator ()
	{
		SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data (levelId);

		List <ConditionStruct> ConditionList = new List<ConditionStruct> ();
		// Nodes with a value of 0 or less are dropped, so the list can hold fewer than three
		// entries.
		if (spaceStruct.StarConditionList [0].ContitionNode1.Value > 0) {
			ConditionList.Add (spaceStruct.StarConditionList [0].ContitionNode1);
		}
		if (spaceStruct.StarConditionList [0].ContitionNode2.Value > 0) {
			ConditionList.Add (spaceStruct.StarConditionList [0].ContitionNode2);
		}
		if (spaceStruct.StarConditionList [0].ContitionNode3.Value > 0) {
			ConditionList.Add (spaceStruct.StarConditionList [0].ContitionNode3);
		}

		int validId = 0;//up
		int unCmpValidId = 2;//under

		// ConditionList is read with the same index as CompleteConditonList, so the completion
		// list must not be longer than the kept nodes.
		for (int i = 0; i < clearSpaceResultProperty.CompleteConditonList.Count; i++) {

			// Any nonzero flag counts as complete.
			bool isCmp = clearSpaceResultProperty.CompleteConditonList [i].Value == 0 ? false : true;
			if (isCmp) {
				// Example: flags 1, 0, 1 place the first condition in slot 0, the second in slot 2
				// and the third in slot 1.
				addConditionItem (ConditionList [i], isCmp, validId);
				validId++;
			} else {
				addConditionItem (ConditionList [i], isCmp, unCmpValidId);
				unCmpValidId--;
			}
			yield return null;
		}
		yield return null;
	}


}
