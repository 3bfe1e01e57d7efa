/*
 * Shows one hero's experience gain on the battle result screen: a label with the gained amount, a
 * progress bar animated from the old fill to the new one, and a level-up marker. init caches the
 * child widgets and must run before SetData. SetData compares the received hero data with the
 * entry kept in the formation window's dictionary and starts the bar coroutine. It then writes the
 * new level and experience back into that dictionary. The coroutine drives the bar through iTween,
 * which calls OnValueUpdate with each interpolated value.
 */
using UnityEngine;
using System;
using System.Collections;
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;
using Assets.Script.Game;

public class UIBattleResultHeroComponent : MonoBehaviour
{
	UILabel Label;

	UIProgressBar LevelBar;

	GameObject UP_2;

	public virtual void init ()
	{
		Label = transform.Find ("Label").GetComponent<UILabel> ();
		LevelBar = transform.Find ("LevelBar").GetComponent<UIProgressBar> ();

		UP_2 = transform.Find ("UP_2").gameObject;
	}

	ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty;


	public virtual void SetData (int addExp, ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty)
	{
		this.receiveDataServantInPlayerProperty = receiveDataServantInPlayerProperty;

		UIBattleResultWnd.BattleResultType battleResultType = AllWndInstance.Instance.BattleResultWndWndInstance.resultType;
		//战胜
		if (battleResultType == UIBattleResultWnd.BattleResultType.Win) {
			// A gain of zero or less leaves the label empty instead of showing "EXP+0".
			Label.text = addExp > 0 ? "EXP+" + addExp : String.Empty;
		} else {
			
			Label.text = addExp > 0 ? "EXP+" + addExp : String.Empty;
		}

		// The marker starts hidden, and only the level-up path of the coroutine turns it on.
		UP_2.SetActive (false);

		if (AllWndInstance.Instance.FormationWndInstance.BattleFormationRoleDic != null) {

			// Heroes with no entry under their template id get no bar animation and no write-back.
			if (AllWndInstance.Instance.FormationWndInstance.BattleFormationRoleDic.ContainsKey ((int)this.receiveDataServantInPlayerProperty.TemplateID)) {
				ServantInPlayerProperty servantProperty = AllWndInstance.Instance.FormationWndInstance.BattleFormationRoleDic [(int)this.receiveDataServantInPlayerProperty.TemplateID];

				// A higher level runs the full 0-to-1 fill. Otherwise the old experience from the
				// dictionary is the bar's starting point.
				if (this.receiveDataServantInPlayerProperty.HeroLevel.Value > servantProperty.HeroLevel) {
					StartCoroutine (ShowAnimator (true));
				} else {
					StartCoroutine (ShowAnimator (false, servantProperty.HeroExp));
				}	
					
				servantProperty.HeroLevel = this.receiveDataServantInPlayerProperty.HeroLevel.Value;
				servantProperty.HeroExp = this.receiveDataServantInPlayerProperty.HeroExp.Value;
				// The dictionary now holds the new level and experience, so a second SetData for
				// the same hero would see no level change.
				AllWndInstance.Instance.FormationWndInstance.BattleFormationRoleDic [(int)this.receiveDataServantInPlayerProperty.TemplateID] = servantProperty;
			}
		}
	}

	IEnumerator ShowAnimator (bool levelUp = true, int oldExp = 0)
	{
		float fromValue = 0f;
		float toValue = 1f;

		if (!levelUp) {
			LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data (receiveDataServantInPlayerProperty.HeroLevel.Value);
			// Decimal division keeps the fraction, where int/int would truncate to 0. Example:
			// ServantExp 200, old 50, new 150 gives a bar from 0.25 to 0.75. A ServantExp of 0
			// throws DivideByZeroException.
			fromValue = (float)(oldExp / (decimal)levelStruct.ServantExp);
			toValue = (float)(receiveDataServantInPlayerProperty.HeroExp.Value / (decimal)levelStruct.ServantExp);
		} 

		LevelBar.value = fromValue;  
		// The half-second pause happens only when the bar will actually rise.
		if (toValue > fromValue) {
			//先停滞一下，等级上升留点动画效果时间
			yield return new WaitForSeconds (0.5f);
		}

		float iTweenTime = 0.3f;
		iTween.ValueTo (gameObject, iTween.Hash ("from", fromValue, "to", toValue, "time", iTweenTime, "onupdatetarget", gameObject, "onupdate", "OnValueUpdate", "ignoretimescale", false ));
		// The wait is longer than the 0.3 s tween, so the marker appears after the bar settles.
		yield return new WaitForSeconds (1);
		if (levelUp) {
			// Turning the marker off and on again makes it enable afresh, so anything that starts
			// on enable runs again.
			UP_2.SetActive (false);
			UP_2.SetActive (true);

			SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames [(int)(CommonResourceName.UISound.UpLevel)], 150, 1);
		}
		yield return null;
	}

	void OnValueUpdate (float value)
	{
		LevelBar.value = value;
	}
}
