/*
 * Shows a pooled drop-down of difficulty buttons and tracks which difficulty is selected. SetData
 * rebuilds the list from a map of difficulty index to the level it needs. It reuses the buttons
 * already created, adds any that are missing and deactivates the extras. Clicking the component
 * toggles the list. Picking an unlocked button moves the highlight, updates the header label and,
 * only if the index changed, fires the callback set through SetCallback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIActivityDifficultyComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject m_buttonPrefab;

	[SerializeField]
	private UIGrid m_grid;

	[SerializeField]
	private UISprite m_buttonsBG;

	[SerializeField]
	private UILabel m_difficultyLabel;

	[SerializeField]
	private UISprite m_arrowSprite;

	[SerializeField]
	private GameObject m_buttonsRoot;

	/// <summary>
	/// Invoked by ChangeDifficulty only when the selection actually changes, not on every pick.
	/// </summary>
	private UIDelegate.Dele m_callback;

	private int m_curDifficulty;

	private bool m_isShowButtons;

	/// <summary>
	/// Pool of buttons that grows but is never shrunk, so earlier buttons are kept and only hidden
	/// when a later SetData needs fewer.
	/// </summary>
	private List<CommonButton> m_buttonsList = new List<CommonButton>();

	/// <summary>
	/// Keyed by difficulty index; SetData and OnSelectDifficulty look up every index from 0 to
	/// Count-1, so those keys must all exist.
	/// </summary>
	private Dictionary<int, int> m_needLevelDict = new Dictionary<int, int>();

	/// <summary>
	/// Row height used to size the background: with 3 difficulties the background is 26 + 3 * 40 =
	/// 146 pixels tall.
	/// </summary>
	private int _cellHeight = 40;

	public int CurDifficulty
	{
		get
		{
			return m_curDifficulty;
		}
	}

	public void SetCallback(UIDelegate.Dele callback)
	{
		m_callback = callback;
	}

	public void SetData(int curDifficulty, Dictionary<int, int> needLevelDict)
	{
		m_needLevelDict = needLevelDict;
		int count = needLevelDict.Count;
		m_curDifficulty = curDifficulty;
		// The label is built before the negative clamp below, so a negative value falls outside
		// every DifficultyFormat case and shows only the prefix text.
		m_difficultyLabel.text = ViSealedDB<UITextStruct>.Data(100990).Name + DifficultyFormat(m_curDifficulty);
		if (m_curDifficulty < 0)
		{
			m_curDifficulty = 0;
		}
		m_buttonsBG.SetDimensions(135, 26 + count * _cellHeight);
		HideButtons();
		// Creates only the shortfall, e.g. 2 pooled buttons and 5 difficulties create 3 new ones
		// parented under the grid.
		if (m_buttonsList.Count < count)
		{
			int missingCount = count - m_buttonsList.Count;
			for (int i = 0; i < missingCount; i++)
			{
				GameObject buttonObject = UnityEngine.Object.Instantiate(m_buttonPrefab) as GameObject;
				buttonObject.transform.parent = m_grid.transform;
				buttonObject.transform.localPosition = Vector3.zero;
				buttonObject.transform.localScale = Vector3.one;
				CommonButton button = buttonObject.GetComponent<CommonButton>();
				button.SetButtonObj(buttonObject);
				button.SetLabelPivot(UIWidget.Pivot.Center);
				button.SetLabelPosition(Vector3.zero);
				m_buttonsList.Add(button);
			}
		}
		for (int j = 0; j < m_buttonsList.Count; j++)
		{
			CommonButton commonButton = m_buttonsList[j];
			if (j < count)
			{
				commonButton.SetActiveTrue();
				// The button's own index is passed back as callback data, which OnSelectDifficulty
				// casts back to the difficulty.
				commonButton.SetCallback(OnSelectDifficulty, j);
				int needLevel = m_needLevelDict[j];
				// Locked difficulties stay clickable, but their label shows the required level in
				// red with a black outline; OnSelectDifficulty rejects them.
				if ((int)Player.LocalPlayer.Property.Level < needLevel)
				{
					commonButton.SetLabelPivot(UIWidget.Pivot.Left);
					commonButton.SetLabel(FontColor.Red + DifficultyFormat(j) + ViSealedDB<UITextStruct>.Data(101000).Name + needLevel.ToString() + ViSealedDB<UITextStruct>.Data(101001).Name);
					commonButton.m_label.effectStyle = UILabel.Effect.Outline8;
					commonButton.m_label.effectDistance = new Vector2(1f, 1f);
					commonButton.m_label.effectColor = new Color32(0, 0, 0, byte.MaxValue);
				}
				else
				{
					commonButton.SetLabelPivot(UIWidget.Pivot.Center);
					commonButton.SetLabel(DifficultyFormatWithSpace(j));
					commonButton.m_label.effectStyle = UILabel.Effect.None;
				}
				// All highlights are cleared here, and only the current difficulty is highlighted
				// after the loop.
				commonButton.HideBG();
			}
			else
			{
				commonButton.SetActiveFalse();
			}
		}
		m_grid.Reposition();
		// The current difficulty must be less than the pool size, or this index throws.
		m_buttonsList[m_curDifficulty].ShowBG();
	}

	private void OnSelectDifficulty(object callbackData)
	{
		int difficulty = (int)callbackData;
		// Selection is ignored when the player's level is below the requirement, and the list then
		// stays open.
		if ((int)Player.LocalPlayer.Property.Level >= m_needLevelDict[difficulty])
		{
			// The old highlight is cleared before ChangeDifficulty overwrites m_curDifficulty, so
			// it still points at the previous button.
			m_buttonsList[m_curDifficulty].HideBG();
			m_buttonsList[difficulty].ShowBG();
			m_difficultyLabel.text = ViSealedDB<UITextStruct>.Data(101020).Name + DifficultyFormat(difficulty);
			ChangeDifficulty(difficulty);
			HideButtons();
		}
	}

	private void ChangeDifficulty(int difficulty)
	{
		if (m_curDifficulty != difficulty)
		{
			m_curDifficulty = difficulty;
			if (m_callback != null)
			{
				m_callback();
			}
		}
	}

	/// <summary>
	/// Toggles the button list open or closed, tracked through m_isShowButtons.
	/// </summary>
	private void OnClick()
	{
		if (m_isShowButtons)
		{
			HideButtons();
		}
		else
		{
			ShowButtons();
		}
	}

	private void ShowButtons()
	{
		m_buttonsRoot.SetActive(true);
		m_isShowButtons = true;
	}

	private void HideButtons()
	{
		m_buttonsRoot.SetActive(false);
		m_isShowButtons = false;
	}

	/// <summary>
	/// Only resets the stored index; buttons and labels keep showing the old selection until
	/// SetData runs again.
	/// </summary>
	public void Reset()
	{
		m_curDifficulty = 0;
	}

	/// <summary>
	/// Maps difficulties 0 to 4 to a color prefix; any other value gives an empty string.
	/// </summary>
	private string DifficultyFontColor(int difficulty)
	{
		string result = string.Empty;
		switch (difficulty)
		{
		case 0:
			result = FontColor.Green;
			break;
		case 1:
			result = FontColor.Blue;
			break;
		case 2:
			result = FontColor.Purple;
			break;
		case 3:
			result = FontColor.Yellow;
			break;
		case 4:
			result = FontColor.Red;
			break;
		}
		return result;
	}

	/// <summary>
	/// Maps difficulties 0 to 7 to their UI text entries; any other value gives an empty string.
	/// </summary>
	private string DifficultyFormat(int difficulty)
	{
		string result = string.Empty;
		switch (difficulty)
		{
		case 0:
			result = ViSealedDB<UITextStruct>.Data(101030).Name;
			break;
		case 1:
			result = ViSealedDB<UITextStruct>.Data(101040).Name;
			break;
		case 2:
			result = ViSealedDB<UITextStruct>.Data(101050).Name;
			break;
		case 3:
			result = ViSealedDB<UITextStruct>.Data(101060).Name;
			break;
		case 4:
			result = ViSealedDB<UITextStruct>.Data(101070).Name;
			break;
		case 5:
			result = ViSealedDB<UITextStruct>.Data(101080).Name;
			break;
		case 6:
			result = ViSealedDB<UITextStruct>.Data(101081).Name;
			break;
		case 7:
			result = ViSealedDB<UITextStruct>.Data(101082).Name;
			break;
		}
		return result;
	}

	/// <summary>
	/// Same index range as DifficultyFormat but reads a separate set of text entries, used for
	/// unlocked buttons.
	/// </summary>
	private string DifficultyFormatWithSpace(int difficulty)
	{
		string result = string.Empty;
		switch (difficulty)
		{
		case 0:
			result = ViSealedDB<UITextStruct>.Data(101090).Name;
			break;
		case 1:
			result = ViSealedDB<UITextStruct>.Data(101100).Name;
			break;
		case 2:
			result = ViSealedDB<UITextStruct>.Data(101110).Name;
			break;
		case 3:
			result = ViSealedDB<UITextStruct>.Data(101120).Name;
			break;
		case 4:
			result = ViSealedDB<UITextStruct>.Data(101130).Name;
			break;
		case 5:
			result = ViSealedDB<UITextStruct>.Data(101140).Name;
			break;
		case 6:
			result = ViSealedDB<UITextStruct>.Data(101141).Name;
			break;
		case 7:
			result = ViSealedDB<UITextStruct>.Data(101142).Name;
			break;
		}
		return result;
	}
}
