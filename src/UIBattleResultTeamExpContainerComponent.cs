/*
 * Animates the team level bar on the result screen. Old level and experience come from the result
 * window's LastLevel and LastExp, and new ones from the local player's property. On a level-up,
 * the bar fills from the old fraction to full and shows the marker and new level. It then tweens
 * again from empty to the new fraction. At or above ConstValue.TeamLevelMax the bar ends full with
 * the max label shown. Without a local player, nothing is updated.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;

using Assets.Script.Game;


public class UIBattleResultTeamExpContainerComponent : MonoBehaviour
{
	UILabel LevelLabel;
	UILabel ExpLabel;
	UISlider Slider;
	int addExp;

	UILabel MaxLevelLabel;
	GameObject UP_2;

	public virtual void init ()
	{
		LevelLabel = transform.Find ("LevelLabel").GetComponent<UILabel> ();
		ExpLabel = transform.Find ("ExpLabel").GetComponent<UILabel> ();
		Slider = transform.Find ("LevelBar/Slider").GetComponent<UISlider> ();

		UP_2 = transform.Find ("UP_2").gameObject;
		MaxLevelLabel = transform.Find ("MaxLevelLabel").GetComponent<UILabel> ();
		// The max label starts hidden, and the coroutine shows it only at the level cap.
		MaxLevelLabel.gameObject.SetActive (false);
	}

	public virtual void SetData (int addExp)
	{
		this.addExp = addExp;
		StartCoroutine (ShowAnimator ());
	}

	IEnumerator ShowAnimator ()
	{
		if (Player.LocalPlayer != null && Player.LocalPlayer.Property != null) {
			int teamLevel = Player.LocalPlayer.Property.Level.Value;
			int oldTeamLevel = AllWndInstance.Instance.BattleResultWndWndInstance.LastLevel;
			LevelLabel.text = "Lv." + oldTeamLevel;
			ExpLabel.text = string.Format (ViSealedDB<UITextStruct>.Data (101330).Name, addExp);
			int oldExp = AllWndInstance.Instance.BattleResultWndWndInstance.LastExp;
			int newExp = Player.LocalPlayer.Property.Exp.Value;
			float fromValue = 0f;
			float toValue = 0f;
			// On a level-up, the first pass fills to the end of the old level. Example: old
			// TeamExp 1000 and oldExp 400 give 0.4 to 1.
			if (teamLevel > oldTeamLevel) { 
				LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data (oldTeamLevel);
				fromValue = oldExp / (float)levelStruct.TeamExp;
				toValue = 1f;

				// Reaching the cap exactly zeroes both values, so the second pass clears the bar
				// before the final check fills it.
				if (teamLevel == ConstValue.TeamLevelMax.Value) {
					newExp = 0;
					oldExp = 0;
				} else if (teamLevel > ConstValue.TeamLevelMax.Value) {
					fromValue = 1f;
					toValue = 1f;
					Slider.value = fromValue;
					newExp = 0;
					oldExp = 0;
				}
			} else {
				// Without a level-up, both fractions use the current level's requirement. Example:
				// 1000 needed, 400 to 700 gives 0.4 to 0.7.
				LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data (teamLevel);
				fromValue = oldExp / (float)levelStruct.TeamExp;
				toValue = newExp / (float)levelStruct.TeamExp;


				if (teamLevel >= ConstValue.TeamLevelMax.Value) {
					fromValue = 1f;
					toValue = 1f;
					Slider.value = fromValue;
					newExp = 0;
					oldExp = 0;
					MaxLevelLabel.gameObject.SetActive (true);
					MaxLevelLabel.text = ViSealedDB<UITextStruct>.Data (107340).Name;
				}
			}

			float iTweenTime = 0.5f;
			// The pause happens only when the bar rises.
			if (toValue > fromValue) {
				Slider.value = fromValue;
				yield return new WaitForSeconds (0.5f);
			}
			iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", iTweenTime, "onupdatetarget", gameObject, "onupdate", "OnValueUpdate", "ignoretimescale", false));

			// Waiting the tween length lets the marker and new level appear after the fill.
			yield return new WaitForSeconds (iTweenTime);
			if (teamLevel > oldTeamLevel) {
				UP_2.SetActive (false);
				UP_2.SetActive (true);
				LevelLabel.text = "Lv." + teamLevel;
			}

			yield return new WaitForSeconds (0.1f);
			if (teamLevel > oldTeamLevel) {
				//升级一直到第二次
				if (newExp > 0) {
					// Only one level boundary is animated: the second pass starts from empty and
					// uses the new level's requirement, however many levels were gained.
					LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data (teamLevel);
					fromValue = 0f;
					toValue = newExp / (float)levelStruct.TeamExp;	
					iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", iTweenTime, "onupdatetarget", gameObject, "onupdate", "OnValueUpdate", "ignoretimescale", false ));
				} else { 
					Slider.value = 0;
				}

			}
			// The final cap check overrides any earlier tween value.
			if (teamLevel >= ConstValue.TeamLevelMax.Value) {
				Slider.value = 1;
				MaxLevelLabel.gameObject.SetActive (true);
				MaxLevelLabel.text = ViSealedDB<UITextStruct>.Data (107340).Name;
			}

		}
		yield return null;
	}

	void OnValueUpdate (float value)
	{
		Slider.value = value;
	}


}
