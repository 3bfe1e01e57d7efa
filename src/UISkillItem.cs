/// <summary>
/// Holds the per-row data for the skill list and the clickable skill cell. SkillItemLevelUpdateData
/// carries the servant id, spell id, required level and slot from the page's list builder to the
/// drag panel callback, and it compares equal by servant id alone. UISkillItem extends the base
/// cell with a level-up button and a click handler. A cell click reports its skill id, learned flag
/// and level through ShowSkillInfo. The level-up click checks three conditions before it sends the
/// request and replays the upgrade effect.
/// </summary>
public class SkillItemLevelUpdateData
{
	public UIDelegate.Dele OnReflesh;
	
	private ulong _id;
	private uint _skillID;
	private int _requireLevel;
	private byte _slot;
	
	public SkillItemLevelUpdateData()
	{
	}
	
	public void Init(ulong id, uint skillID, int requireLevel)
	{
		
		_id = id;
		_skillID = skillID;
		_requireLevel = requireLevel;
	}
	
	public void Reflesh()
	{
		if (OnReflesh != null)
		{
			OnReflesh();
		}
	}
	
	public ulong ID
	{
		get{return _id;}
	}
	
	public uint SkillID
	{
		get{return _skillID;}
	}
	
	public int RequireLevel
	{
		get{return _requireLevel;}
	}
	
	/// <summary>
	/// Rows for the same servant compare equal even when their spell ids or slots differ, so the
	/// rows built for one servant all compare equal.
	/// </summary>
	public override bool Equals(object other)
	{
		if (!(other is SkillItemLevelUpdateData))
		{
			return false;
		}
		SkillItemLevelUpdateData data = (SkillItemLevelUpdateData)other;
		return _id == data.ID;
	}
	
	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
	
	public void SetSlot(byte solt)
	{
		_slot=solt;
	}
	public byte GetSlot()
	{
		return _slot;
	}
	
	/// <summary>
	/// These operators compare the servant ids; a null side equals only another
	/// null.
	/// </summary>
	public static bool operator==(SkillItemLevelUpdateData lhs, SkillItemLevelUpdateData rhs)
	{
		if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null))
		{
			return object.ReferenceEquals(lhs, rhs);
		}
		return lhs.ID == rhs.ID;
	}
	
	public static bool operator!=(SkillItemLevelUpdateData lhs, SkillItemLevelUpdateData rhs)
	{
		return !(lhs == rhs);
	}
}

public class UISkillItem : UISkillBase
{
	private UnityEngine.GameObject _addIconSprite;
	private UnityEngine.GameObject _Effect_SkillUpgrade_New;
	public delegate void _ShowSkillInfo(uint skillId,bool isOpen,int skillLevel);
	/// <summary>
	/// Set by the page for each bound cell; while it is null, a click does nothing.
	/// </summary>
	public _ShowSkillInfo ShowSkillInfo;
	/// <summary>
	/// Spell id that the click reports; the page sets it separately from _data.
	/// </summary>
	public uint SkillId;
	
	public override void AddEventListener()
	{
		base.AddEventListener();
		// AddReference must run first, because _addIconSprite is read here.
		UIEventListener.Get(_addIconSprite.gameObject).onClick = _LevelUpBtnOnClick;
		UIEventListener.Get(base.gameObject).onClick = _OnItemClick;
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();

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
		_addIconSprite = transform.Find("AddIcon").gameObject;
		_Effect_SkillUpgrade_New=transform.Find("Effect_SkillUpgrade_New").gameObject;
	}
	
	public void Reflesh()
	{
		_Bind();
	}
	
	protected override void _Bind()
	{
		base._Bind();
		_SetDescriptionLabel();
		_SetAddIcon();
	}
	
	private void _SetAddIcon()
	{
		// The add button shows only when the skill in this slot is learned.
		bool isLevelArrived = _IsColorArrived();
		_addIconSprite.gameObject.SetActive(isLevelArrived);
	}
	
	private void _SetDescriptionLabel()
	{
		uint ID = _getSpellID();
		SpellStruct3 data = ViSealedDB<SpellStruct3>.Data(ID);
	}
	
	private void _ShowNotEnoughWater()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(81));
	}
	
	private void _ShowNotEnoughSpellPoint()
	{
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(73));
	}
	
	private uint _getSpellID()
	{
		// The spell id is the row's own id, plus the current level for a player.
		uint id = (uint)(_data.ID);
		if (_IsPlayer())
		{
			id += (uint)_GetCurrSpellLevel();
		}
		else
		{
			int level = _GetCurrSpellLevel();
		}
		return id;
	}
	
	private uint _GetBasicSpell(uint spellID)
	{
		// Integer division drops the last two digits; for example, 12345 gives 12300.
		uint basicGSpellID = spellID / 100 * 100;
		return basicGSpellID;
	}
	
	private void _LevelUpBtnOnClick(UnityEngine.GameObject go)
	{
		// Any positive GetSkillLevelUpZhenqi blocks the request and shows text 105260.
		if (LocalPlayerControler.Instance.GetSkillLevelUpZhenqi() > 0)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(105260));
			return;
		}
		// The cost stored at the last bind is compared with the player's JinBi.
		if (GetCoin() > Player.LocalPlayer.Property.JinBi.Value)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(535).Name );
			return;
		}
		// The servant level must exceed the current spell level plus the slot's limit. For
		// example, level 20 with spell level 15 and limit 5 is refused, because 20 <= 20.
		if (_GetLevel() <= _GetCurrSpellLevel()+ ConstValue.SpellLevelLimitList.Value[GetSlot()])
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(105270));
			return;
		}
		
		// The cell is selected first, so the info panel updates before the request goes out.
		_OnItemClick(null);
		
		ServantInPlayerProperty property= LocalPlayerControler.Instance.GetServantProperty(_id);
		PlayerCellInvoker.LevelUpServantSpell(Player.LocalPlayer, GetSlot(), property.TemplateID);
		// Turning the effect off and then on restarts it even if it is already showing.
		_Effect_SkillUpgrade_New.SetActive(false);
		_Effect_SkillUpgrade_New.SetActive(true);
	}

	private void _OnItemClick(UnityEngine.GameObject go)
	{
		if (ShowSkillInfo != null)
		{
			ShowSkillInfo(SkillId,_IsColorArrived(),_GetCurrSpellLevel());
		}
	}
	
}
