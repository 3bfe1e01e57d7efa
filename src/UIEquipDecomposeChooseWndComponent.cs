/*
 * Holds the body of the rank-choice dialog. SetData records the panel that asked for a choice and
 * re-initialises every rank item under AnchorCenter/Grid, which clears their selections. Confirm
 * reports each item's selection and rank to the recorded panel, trying FenJie, then TiLian, then
 * LianHun, and using the first that is not null. It then plays UI sound 24 and steps back through
 * the parent controller. The close button only plays the sound and steps back.
 */
using UnityEngine;

public class UIEquipDecomposeChooseWndComponent : BaseWinPanel
{
	GameObject _backBtn = null;
	GameObject ConfirmBtn = null;

	UITieJiangFenJiePanelComponent TieJiangFenJiePanelComponent = null;
	UITieJiangTiLianPanelComponent TieJiangTiLianPanelComponent = null;
	UITieJiangLianHunPanelComponent TieJiangLianHunPanelComponent = null;

	UIEquipDecomposeChooseItemComponent[] items;

	public override void AddReference ()
	{
		base.AddReference();

		_backBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
		ConfirmBtn = transform.Find("AnchorCenter/ConfirmBtn").gameObject;
		transform.localPosition = new Vector3 (0, 0, -1000);
	}

	public override void AddEventListener ()
	{
		base.AddEventListener();
		UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
		UIEventListener.Get(ConfirmBtn).onClick = _ConfirmBtnOnClick;
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener ();
	}


	/// <summary>
	/// This overload leaves the other two fields set, but confirm checks this field first, and the
	/// other overloads clear it. So the panel from the most recent SetData receives the result.
	/// </summary>
	public void SetData(UITieJiangFenJiePanelComponent value)
	{
		TieJiangFenJiePanelComponent = value;
		initView ();
		
	}

	public void SetData(UITieJiangTiLianPanelComponent value)
	{
		TieJiangTiLianPanelComponent = value;
		TieJiangFenJiePanelComponent = null;
		TieJiangLianHunPanelComponent = null;
		initView ();
	}

	public void SetData(UITieJiangLianHunPanelComponent value)
	{
		TieJiangLianHunPanelComponent = value;
		TieJiangFenJiePanelComponent = null;
		TieJiangTiLianPanelComponent = null;
		initView ();
	}




	private void initView()
	{
		items = transform.Find ("AnchorCenter/Grid").GetComponentsInChildren<UIEquipDecomposeChooseItemComponent> ();
		for (int i = 0; i < items.Length; i++) 
		{
			// Every item gets the FenJie field, which is null in the other two modes; init also
			// resets each item's selection.
			items[i].init(TieJiangFenJiePanelComponent);
		}
	}

	public void _BackBtnOnClick(GameObject go = null)
	{
		SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames [24]);
		_GetController().GetParent().Back();
	}
	public void _ConfirmBtnOnClick(GameObject go = null)
	{
		// The items are fetched again so the list matches the current children.
		// GetComponentsInChildren skips inactive objects by default, so hidden rank items are not
		// reported.
		items = transform.Find ("AnchorCenter/Grid").GetComponentsInChildren<UIEquipDecomposeChooseItemComponent> ();
		if (TieJiangFenJiePanelComponent != null) 
		{
			for (int i = 0; i < items.Length; i++) 
			{
				// Every item is reported, selected or not, so the panel also receives false for
				// unchosen ranks.
				TieJiangFenJiePanelComponent.OnChooseCallBack(items[i].isSelected(),items[i].EquipRank);
			}
		}

		else if (TieJiangTiLianPanelComponent != null) 
		{
			for (int i = 0; i < items.Length; i++) 
			{
				TieJiangTiLianPanelComponent.OnChooseCallBack(items[i].isSelected(),items[i].EquipRank);
			}
		}
		else if (TieJiangLianHunPanelComponent != null) 
		{
			for (int i = 0; i < items.Length; i++) 
			{
				TieJiangLianHunPanelComponent.OnChooseCallBack(items[i].isSelected(),items[i].EquipRank);
			}
		}

		SoundManager.Instance.PlayUISound (CommonResourceName.UISoundNames [24]);
		_GetController().GetParent().Back();
	}
}
