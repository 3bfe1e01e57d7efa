/*
 * Shows a battle label and a count label on the result screen. The label text comes from the UI
 * text table, chosen by whether the fighting formation is FORMATION_JUDIAN_ROB and by isActivity.
 * init does nothing, so the widgets are looked up each time SetData runs.
 */
using UnityEngine;
using ProtoBuf;
using Assets.Script.Game;

public class UIBattleResultJuDianComponent : MonoBehaviour
{
	UILabel BattleLabel;

	UILabel BattleValueLabel;

	public virtual void init ()
	{
		
	}

	public virtual void SetData (bool isActivity)
	{
		initView (isActivity);
	}

	void initView (bool isActivity)
	{
		BattleLabel = transform.Find ("BattleLabel").GetComponent<UILabel> ();
		if (AllWndInstance.Instance.JudianMainWnd.FighingFormationType == FormationType.FORMATION_JUDIAN_ROB) {
			if (isActivity) {
				BattleLabel.text = ViSealedDB<UITextStruct>.GetData (20103).Name;
			} else {
				BattleLabel.text = ViSealedDB<UITextStruct>.GetData (20107).Name;
			}
		} else {
			if (isActivity) {
				BattleLabel.text = ViSealedDB<UITextStruct>.GetData (20102).Name;
			} else {
				BattleLabel.text = ViSealedDB<UITextStruct>.GetData (20106).Name;
			}
		}

		BattleValueLabel = transform.Find ("BattleValueLabel").GetComponent<UILabel> ();
		// The count is shown as "x" followed by ShengWangCount from the result window.
		BattleValueLabel.text = "x" + AllWndInstance.Instance.BattleResultWndWndInstance.ShengWangCount;
	}
}
