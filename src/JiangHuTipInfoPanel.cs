/*
 * Switches a folding tip panel between a QiYu tab and a Judian tab. ToggleState is the single
 * place that changes viewState: it disables the active tab's button, shows only the matching panel
 * and refreshes the tab red points. Refresh picks a tab only while the state is still None,
 * favouring QiYu when the player has QiYu points, OpenQiYuFirst is set, or a challenge window is
 * open now. Judian tip events from JudianManager refresh the Judian panel and red points.
 */
using System;
using UnityEngine;

public class JiangHuTipInfoPanel : MonoBehaviour
{
	public enum ViewState
	{
		None,
		ShowQiYu,
		ShowJudian
	}

	[Header("折叠后的视图")]
	public GameObject FoldInView;

	[Header("展开后的视图")]
	public GameObject FoldOutView;

	[Header("页签栏")]
	public GameObject TabBar;

	[Header("奇遇页签")]
	public UIButton QiYuTab;

	[Header("奇遇小红点")]
	public UISprite QiYuRedPoint;

	[Header("据点页签")]
	public UIButton JudianTab;

	[Header("据点小红点")]
	public UISprite JudianRedPoint;

	[Header("奇遇面板")]
	public QiYuComp QiYuPanel;

	[Header("据点面板")]
	public JudianTipViewPanel JudianPanel;

	/// <summary>
	/// A one-shot request, cleared on every Refresh.
	/// </summary>
	public static bool OpenQiYuFirst = false;

	public JiangHuTipInfoPanel.ViewState viewState
	{
		get;
		private set;
	}

	private void ToggleState(JiangHuTipInfoPanel.ViewState _state)
	{
		this.viewState = _state;
		this.QiYuTab.isEnabled = (this.viewState != JiangHuTipInfoPanel.ViewState.ShowQiYu);
		this.JudianTab.isEnabled = (this.viewState != JiangHuTipInfoPanel.ViewState.ShowJudian);
		this.QiYuPanel.gameObject.SetActive(this.viewState == JiangHuTipInfoPanel.ViewState.ShowQiYu);
		this.JudianPanel.gameObject.SetActive(this.viewState == JiangHuTipInfoPanel.ViewState.ShowJudian);
		this.UpdateRedPoint();
	}

	/// <summary>
	/// A red point shows only on the tab that is not active, since the active tab's button is
	/// disabled.
	/// </summary>
	public void UpdateRedPoint()
	{
		this.QiYuRedPoint.gameObject.SetActive(this.QiYuTab.isEnabled && RedPoint.instance.GetTip(TipPos.QiYu));
		this.JudianRedPoint.gameObject.SetActive(this.JudianTab.isEnabled && RedPoint.instance.GetTip(TipPos.Judian));
	}

	public void OnQiYuTabClicked()
	{
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
		this.ToggleState(JiangHuTipInfoPanel.ViewState.ShowQiYu);
	}

	public void OnJudianTabClicked()
	{
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
		this.ToggleState(JiangHuTipInfoPanel.ViewState.ShowJudian);
	}

	public void Refresh()
	{
		// Once a tab has been chosen it is kept; the defaults apply only on the first Refresh.
		JiangHuTipInfoPanel.ViewState viewState = this.viewState;
		if (this.viewState == JiangHuTipInfoPanel.ViewState.None)
		{
			if (Player.LocalPlayer.Property.QiYuPoint.Value > 0 || JiangHuTipInfoPanel.OpenQiYuFirst || this.IsEnableChallengeHero())
			{
				viewState = JiangHuTipInfoPanel.ViewState.ShowQiYu;
			}
			else
			{
				viewState = JiangHuTipInfoPanel.ViewState.ShowJudian;
			}
		}
		JiangHuTipInfoPanel.OpenQiYuFirst = false;
		this.ToggleState(viewState);
	}

	/// <summary>
	/// Refresh runs here and again in Start, since Unity calls OnEnable before Start.
	/// </summary>
	private void OnEnable()
	{
		this.Refresh();
	}

	private void Start()
	{
		this.Fold(true);
		this.Refresh();
		JudianManager.Instance.OnJudianTipUpdated += new Action(this.OnJudianTipUpdated);
	}

	private void OnDestroy()
	{
		JudianManager.Instance.OnJudianTipUpdated -= new Action(this.OnJudianTipUpdated);
	}

	private void OnJudianTipUpdated()
	{
		if (this.viewState == JiangHuTipInfoPanel.ViewState.ShowJudian)
		{
			this.JudianPanel.Refresh();
		}
		this.UpdateRedPoint();
	}

	public void OnFoldInButtonClicked()
	{
		this.Fold(false);
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
	}

	public void OnFoldOutButtonClicked()
	{
		this.Fold(true);
		AllWndInstance.Instance.JiangHuLobbyMainWndInstance.BeginBlock(0.1f);
	}

	/// <summary>
	/// True shows FoldOutView and hides FoldInView; false does the reverse.
	/// </summary>
	private void Fold(bool foldOut)
	{
		this.FoldInView.SetActive(!foldOut);
		this.FoldOutView.SetActive(foldOut);
	}

	/// <summary>
	/// Uses a start-inclusive, end-exclusive test: with a row starting at 36000 that lasts 3600,
	/// second 39599 counts and 39600 does not.
	/// </summary>
	private bool IsEnableChallengeHero()
	{
		bool result = false;
		int secondOfDay = (int)(ViTimerInstance.ServerTime % 8640000uL / 100uL);
		foreach (SwordFightHeroStruct row in ViSealedDB<SwordFightHeroStruct>.Datas)
		{
			int startSecond = row.DayStartTime / 100;
			int endSecond = row.DayStartTime / 100 + row.ContinueTime / 100;
			if (secondOfDay >= startSecond && secondOfDay < endSecond)
			{
				result = true;
				break;
			}
		}
		return result;
	}
}
