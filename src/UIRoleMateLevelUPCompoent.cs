/*
 * Level-up panel for a mate. It shows the icon, a colored name with the level, the power, the next
 * level, an exp bar, and three potion items bound to the current id. AddEventListener wires the
 * level-up button and attaches a callback to the local player's servant property list, so any
 * update re-runs SetData(_id); RemoveEventListener ends that callback. SetData(ulong) rebinds the
 * potions, refreshes the info and the exp bar. A level-up click passes three checks before the
 * upgrade effect plays for one second.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleMateLevelUPCompoent : UIRoleBoardLeftBase
{
	private UILabel _powerPlusLabel;
	private UILabel _levelLabel;
	private UILabel _levelNextLabel;
	private UILabel _bloodPlusLabel;
	private UILabel _attackPlusLabel;
	private UILabel _defencePlusLabel;
	private UILabel _costLabel;
	private UILabel _nameLab;
	private UILabel _topPowerLab;
	private UILabel _typeLab;
	private UILabel _maxlvLab;
	private UILabel _attackLab;
	private UILabel _physicalDefenseLabel;
	private UILabel _magicDefenseLabel;
	private UILabel _spLabel;
	private UILabel _hpLabel;
	private UILabel _powerLabel;
	private UILabel _attackNextLabel;
	private UILabel _spNextLabel;
	private UILabel _magicDefenseNextLabel;
	private UILabel _hpNextLabel;
	private UILabel _physicalNextDefenseLabel;
	private UILabel _powerNextLabel;
	private UILabel _bloodLab;
	
	private UISprite _iconSprite;
	private MateCommonInfo _info;
	private GameObject _levelUpBtn;
	private GameObject _effectObj;

	private UseLiquidItem _primaryLiquid;
	private UseLiquidItem _middleLiquid;
	private UseLiquidItem _advancedLiquid;
	private UIDampTemplate _expBar;

	/// <summary>
	/// One callback instance is attached in AddEventListener and ended in RemoveEventListener, so
	/// the two calls must stay paired.
	/// </summary>
	private ViAsynCallback<ReceiveDataServantInPlayerProperty> _servantInPlayerPropertyListUpdateCallBack =
		new ViAsynCallback<ReceiveDataServantInPlayerProperty>();


	private List<GameObject> skills = new List<GameObject>();
	private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();
	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(_levelUpBtn).onClick = _UpLevelBtnOnClick;
		Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_servantInPlayerPropertyListUpdateCallBack,
		                                                                                       _ServantInPlayerPropertyListUpdateCallBack);
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_servantInPlayerPropertyListUpdateCallBack.End();
	}
	
	public override void Show()
	{
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void AddReference()
	{
		base.AddReference();
		
		_iconSprite = transform.Find("IconInfo/Icon").GetComponent<UISprite>();
		_nameLab = transform.Find("IconInfo/LabName").GetComponent<UILabel>();
		_topPowerLab = transform.Find("IconInfo/Power").GetComponent<UILabel>();
		_powerPlusLabel = transform.Find("IconInfo/PowerPlusLabel").GetComponent<UILabel>();
		_levelLabel = transform.Find("IconInfo/LevelLabel").GetComponent<UILabel>();
		_levelNextLabel = transform.Find("IconInfo/NextLevelLabel").GetComponent<UILabel>();
		_bloodPlusLabel = transform.Find("RightAttr/ValuesPlus/HP").GetComponent<UILabel>();
		_attackPlusLabel = transform.Find("RightAttr/ValuesPlus/Attack").GetComponent<UILabel>();
		_bloodLab = transform.Find("RightAttr/Values/HP").GetComponent<UILabel>();
		_attackLab = transform.Find("RightAttr/Values/Attack").GetComponent<UILabel>();
		_physicalDefenseLabel = transform.Find("RightAttr/Values/PhysicalDefense").GetComponent<UILabel>();
		_spLabel = transform.Find("RightAttr/Values/SP").GetComponent<UILabel>();
		_magicDefenseLabel = transform.Find("RightAttr/Values/MagicDefense").GetComponent<UILabel>();
		_powerLabel = transform.Find("RightAttr/Values/HitPower").GetComponent<UILabel>();
		_attackNextLabel = transform.Find("RightAttr/NextValues/Attack").GetComponent<UILabel>();
		_spNextLabel = transform.Find("RightAttr/NextValues/SP").GetComponent<UILabel>();
		_magicDefenseNextLabel = transform.Find("RightAttr/NextValues/MagicDefense").GetComponent<UILabel>();
		_hpNextLabel = transform.Find("RightAttr/NextValues/HP").GetComponent<UILabel>();
		_physicalNextDefenseLabel = transform.Find("RightAttr/NextValues/PhysicalDefense").GetComponent<UILabel>();
		_powerNextLabel = transform.Find("RightAttr/NextValues/HitPower").GetComponent<UILabel>();
		_primaryLiquid = transform.Find("Liquids/PrimaryLiquid").GetComponent<UseLiquidItem>();
		_middleLiquid = transform.Find("Liquids/MiddleLiquip").GetComponent<UseLiquidItem>();
		_advancedLiquid = transform.Find("Liquids/AdvancedLiquid").GetComponent<UseLiquidItem>();
		_expBar = transform.Find("Liquids/ExpRoot").GetComponent<UIDampTemplate>();
		// Each child widget gets its own AddReference before SetData, because SetData writes into
		// those child widgets.
		_expBar.AddReference();
		_primaryLiquid.AddReference();
		// The potions are bound to _id here and rebound whenever SetData(ulong) changes the id.
		// The numbers 60, 200 and 500 are passed to each potion as given.
		_primaryLiquid.SetData(_id,60);
		_middleLiquid.AddReference();
		_middleLiquid.SetData(_id,200);
		_advancedLiquid.AddReference();
		_advancedLiquid.SetData(_id,500);
		_costLabel = transform.Find("RightAttr/Cost/NumLabel").GetComponent<UILabel>();
		_levelUpBtn = transform.Find("Buttons/ButtonLevelUP").gameObject;
		_effectObj = transform.Find("Effect_SkillUpgrade").gameObject;
		_effectObj.SetActive(false);
		
	}

	public override void SetData (ulong id)
	{
		base.SetData (id);
		
		MateCommonInfo info = _GetMateCommonInfo(id);
		
		// The potions are rebound to the new id so they act on the mate now shown.
		_primaryLiquid.SetData(_id,60);
		_middleLiquid.SetData(_id,200);
		_advancedLiquid.SetData(_id,500);
		SetData(info);
		_SetEnableTags();
		_SetExp();
	}

	protected override void _OnShengShuiChanged ()
	{
		base._OnShengShuiChanged ();
		// Recomputes the tags whenever the base class reports this change, without a full SetData.
		_SetEnableTags();
	}

	//获得经验
	private void _SetExp()
	{
		ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(_id);
		
		int level = servant.HeroLevel;
		
		LevelStruct levelInfo=ViSealedDB<LevelStruct>.Data(level);
		// The bar's maximum is the exp the level table lists for the servant's current level, and
		// its value is the servant's current exp.
		_expBar.SetMaxValue(levelInfo.ServantExp);
		_expBar.SetValue(servant.HeroExp);
	}

	void _ServantInPlayerPropertyListUpdateCallBack(uint eventID,
	                                            ReceiveDataServantInPlayerProperty node)
	{
		// eventID and node are ignored: any change in the list refreshes the panel for the current
		// _id, whichever servant changed.
		SetData(_id);
	}
	
	public void SetData(MateCommonInfo info)
	{
		_info = info;

		_iconSprite.spriteName = info.Icon;
		
		// The label is recolored by quality and its text set to the name followed by the level;
		// for example, name X at level 5 reads "XLv.5". The local format receives that same
		// string.
		string format = GetLabColor(_nameLab, info.Quality).text = string.Format("{0}Lv.{1}", info.Name,info.Level);
		
		_topPowerLab.text = string.Format("{0}", info.Power);
		
		// Shows the level after the current one; level 5 shows "Lv.6".
		_levelNextLabel.text = string.Format("Lv.{0}", info.Level+1);
	}

	
	private void _UpLevelBtnOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();

		// Checks run in order. First, the quality's level cap (text 82). Then, the mate's level
		// must be below the local servant level (text 83), so an equal level is refused too. Last,
		// the effect must not be running.
		if (this._info.Level >= AllWndInstance.Instance.MateInstance.LimitLv(this._info.Quality))
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(82));
			return;
		}
		
		if (this._info.Level >= LocalPlayerControler.Instance.GetLocalServantLevel())
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(83));
			return;
		}
		
		// While the effect object is active, the click is ignored, so repeated clicks during the
		// one-second effect do nothing.
		if (_IsCantUp())
		{
			return;
		}
		
		_ShowEffect();
		// Invoke looks the method up by name, so renaming _HideEffect would stop the effect from
		// being hidden without any compile error.
		Invoke("_HideEffect", 1);
	}

	private void _SetEnableTags()
	{
	}
	
	private bool _IsCantUp()
	{
		return _effectObj.activeSelf;
	}
	
	private void _ShowEffect()
	{
		// Turning the object off and back on gives it a fresh enable, so the effect restarts from
		// its beginning.
		_effectObj.SetActive(false);
		_effectObj.SetActive(true);
	}
	
	private void _HideEffect()
	{
		_effectObj.SetActive(false);
	}
	
	string _Type(int type)
	{
		switch(type)
		{
		case 0:
			// Types 0 to 3 map to four text entries; any other value gives an empty string.
			return _GetTextName(105200);
		case 1:
			return _GetTextName(105210);
		case 2:
			return _GetTextName(105220);
		case 3:
			return _GetTextName(105230);
		}
		return string.Empty;
	}

	private UILabel GetLabColor(UILabel lab, int quality)
	{
		// Same color mapping as on the base info panel: 0 to 3 are white, green, blue and magenta;
		// 4 and all other values are yellow.
		switch (quality)
		{
		case 0:
			lab.color = Color.white;
			return lab;
		case 1:
			lab.color = Color.green;
			return lab;
		case 2:
			lab.color = Color.blue;
			return lab;
		case 3:
			lab.color = Color.magenta;
			return lab;
		case 4:
			lab.color = Color.yellow;
			return lab;
		default:
			lab.color = Color.yellow;
			return lab;
		}
	}
}
