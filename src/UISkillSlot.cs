/*
 * Slot widget for one spell. Init caches the child widgets. LevelLimit must be set before
 * SpellData, because assigning SpellData binds at once and compares the servant level with the
 * limit. Below the limit, the icons use the grey atlas and the label shows the unlock text; at or
 * above it, they use the normal atlas and the label shows a level. A click plays a sound and
 * passes the spell and the limit to ShowSpellData.
 */
using UnityEngine;

public class UISkillSlot :  MonoBehaviour
{
	public UIAtlas NormalAtlas;
	public UIAtlas GreyAtlas;
	public delegate void ShowDescription(SpellStruct3 data, int limitLv, bool delay = false);
	public ShowDescription ShowSpellData;
	// 技能图标
	private UISprite _skillIcon;
	// 主动技能标志
	private UISprite _skillType;
	// 技能等级
	private UILabel _skillLevel;
	// 技能选择标志
	private UnityEngine.GameObject _selected;
	private UnityEngine.GameObject _canUpMark;
	private int _levelLimit;
	// 技能数据
	private SpellStruct3 _spellData;
	
	public int LevelLimit
	{
		get {return _levelLimit;}
		set {_levelLimit = value;}
	}
	
	public SpellStruct3 SpellData
	{
		get {return this._spellData;}
		set
		{
			this._spellData = value;
			SetData(value);
		}
	}
	
	public void Init()
	{
		_skillIcon = transform.Find("Icon").GetComponent<UISprite>();
		_skillType = transform.Find("Type").GetComponent<UISprite>();
		_skillLevel = transform.Find("Label").GetComponent<UILabel>();
		_selected = transform.Find("Selected").gameObject;
		_canUpMark = transform.Find("CanUpMark").gameObject;
		_selected.SetActive(false);
	}
	
	public bool IsSelected
	{
		get { return _selected.activeSelf; }
		set { _selected.SetActive(value); }
	}
	
	private void SetData(SpellStruct3 data)
	{
		int player_level = LocalPlayerControler.Instance.GetLocalServantLevel();
		// spell_level is fixed at 10, so the label reads Lv.10 and the up mark needs a servant
		// level above 10.
		int spell_level = 10;
		bool isArrived = LocalPlayerControler.Instance.GetLocalServantLevel() >= _levelLimit;
		
		_skillIcon.atlas = isArrived ? NormalAtlas : GreyAtlas;
		_skillType.atlas = isArrived ? NormalAtlas : GreyAtlas;
		_skillIcon.spriteName = data.IconName;
		// SkillType 100 picks one sprite and any other type the second one; type 1 hides the
		// marker entirely.
		_skillType.spriteName = data.SkillType == 100 ? "BeiDong" : "ZhuDong";
		_skillType.gameObject.SetActive(data.SkillType != 1);
		_skillLevel.fontSize = isArrived ? 26 : 20;
		
		bool canUp = LocalPlayerControler.Instance.GetSkillLevelUpZhenqi() > 0;
		bool levelLimit = spell_level < player_level;
		// The up mark needs all three conditions: the level is reached, GetSkillLevelUpZhenqi is
		// positive, and the servant level is above the spell level.
		_canUpMark.SetActive(isArrived && canUp && levelLimit);

		if (isArrived)
		{
			_skillLevel.text = string.Format("Lv.{0}", spell_level);
		}
		else
		{
			_skillLevel.text = string.Format(ViSealedDB<UITextStruct>.GetData(105290).Name, _levelLimit);
		}
	}
	
	/// <summary>
	/// Nothing happens, not even the sound, until ShowSpellData is assigned.
	/// </summary>
	private void OnClick()
	{
		if (ShowSpellData != null)
		{
			_PlaySelectSound();
			ShowSpellData(_spellData, _levelLimit);
		}
	}
	
	private void _PlaySelectSound()
	{
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)eSoundNameUI.Cari_ChouSi_2],150,1f);
	}
}
