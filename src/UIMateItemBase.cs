/*
 * Shows one skill entry for a unit: an icon, a type badge, a level or requirement label, a name
 * and an upgrade marker. AddReference caches the child widgets by path, so it has to run before
 * SetData or Show. Both of those call _Bind, which refreshes all four parts from the stored id,
 * SpellStruct3 and required level. _IsLevelArrived compares the local servant level with the
 * requirement, and its result picks both the label text and whether the sprites use the normal or
 * the grey atlas.
 */
using System;
using UnityEngine;

public class UIMateItemBase : BaseSubPanelComp
{
	

	public UIAtlas 			NormalAtlas;
	public UIAtlas 			GreyAtlas;
	private UISprite 		_skillIcon;
	private UISprite 		_skillType;
	private UILabel			_skillLevel;
	private GameObject 		_canUpMark;
	protected UILabel	 	_NameLabel;
	protected SpellStruct3 _data;
	protected UInt64		_id;
	protected UInt32		_needLevel;
	protected GameUnit 		_kUnit;

	private ViAsynCallback<ViReceiveDataNode,object> _SpellPropertyCallback =  new ViAsynCallback<ViReceiveDataNode, object>();
	
	public override void AddEventListener ()
	{
		base.AddEventListener ();
	}
	
	public override void RemoveEventListener ()
	{
		base.RemoveEventListener ();
	}
	
	public override void Show()
	{
		base.Show ();
        _Bind();
	}

	public override void Hide()
	{
		base.Hide ();
	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		_skillIcon			=	transform.Find("Item/Icon").GetComponent<UISprite>();
		_skillType			=	transform.Find("Item/Type").GetComponent<UISprite>();
		_skillLevel			=	transform.Find("Text/LevelLabel").GetComponent<UILabel>();
		_canUpMark			=	transform.Find("Item/CanUpMark").gameObject;
		_NameLabel			=	transform.Find("Text/NameLabel").GetComponent<UILabel>();
    }

	/// <summary>
	/// needLevel is stored unsigned. A negative argument wraps to a very large number, so
	/// _IsLevelArrived then stays false.
	/// </summary>
	public virtual void SetData(UInt64 id, SpellStruct3 data, int needLevel)
	{
        _id = id;
        _data = data;
        _needLevel = (UInt32)needLevel;
		_kUnit =  GameUnit.GetGameUnit (id);
        _Bind();
    }

    protected virtual void _Bind()
    {
        _SetLevel();
        _BindIcon();
        _SetCanUpTag();
        _SetNameLabel();
    }

    void _SetLevel()
    {
		int nextLevel = _GetNextSpellLevel();

		// When the level is reached the label reads "Lv.1", because _GetNextSpellLevel returns 1.
		// Otherwise text 103510 is used as a format string with _needLevel in slot {0}.
		if (_IsLevelArrived ())
		{//达到等级
            _skillLevel.text = string.Format("Lv.{0}", nextLevel);
		}
		else
		{
			
            _skillLevel.text = string.Format(_GetTextName(103510), _needLevel);
		}
    }
    /// <summary>
    /// 技能icon绑定
    /// </summary>
    void _BindIcon()
    {
		bool isLevelArrived = _IsLevelArrived();
		// Both sprites switch atlas together, so a locked skill shows its icon and badge grey.
		_skillIcon.atlas = isLevelArrived ? NormalAtlas : GreyAtlas;
		_skillType.atlas = isLevelArrived ? NormalAtlas : GreyAtlas;
        _skillIcon.spriteName = _data.IconName;
		// A SkillType of 8 selects one badge sprite, and every other value selects the other.
		_skillType.spriteName = _data.SkillType == 8 ? "BeiDong" : "ZhuDong";
    }

	protected int _GetNextSpellLevel()
	{
		return 1;
	}

	void _SetCanUpTag()
	{
		if (_canUpMark != null)
		{
			_canUpMark.SetActive(_IsEnableLevelUp());
		}
	}
	/// <summary>
	/// 是否可以显示升级的箭头(暂时是根据是否有升级材料显示)
	/// </summary>
	/// <returns><c>true</c>, if enable level up was ised, <c>false</c> otherwise.</returns>
	protected bool _IsEnableLevelUp()
	{
		bool isLevelArrived = _IsLevelArrived();
		int nextLevel = _GetNextSpellLevel();
		bool hasSkillPoints = LocalPlayerControler.Instance.GetSkillLevelUpZhenqi() > 0;
		// The next level is 1, so this is true once the level is 2 or higher.
		bool canUpgrade = nextLevel < _GetLevel();
		bool isEnableLevelUp = false;
		// Entries whose id is not the local player's never show the marker.
		if (_IsPlayer())	{	isEnableLevelUp = isLevelArrived && hasSkillPoints && canUpgrade;}
		else				{	isEnableLevelUp = false;}
		return isEnableLevelUp;
	}

	protected int _GetLevel()
	{	 
		if (_id == Player.LocalPlayer.ID)
			return LocalPlayerControler.Instance.GetLocalServantLevel();
		return LocalPlayerControler.Instance.GetLocalServantLevel();
	}

    void _SetNameLabel()
    {
		_NameLabel.text = _data.Name.Trim();
    }

	protected virtual bool _IsLevelArrived()
	{
		return _GetLevel() >= _needLevel;
	}

	protected bool _IsPlayer()
	{
		return _id == Player.LocalPlayer.ID;
	}

    /// <summary>
    /// Rebinds the whole entry on a spell update; the old value is ignored.
    /// </summary>
    void _OnSpellUpdate(uint eventID, ViReceiveDataNode node, object old)
    {
        _Bind();
    }
};
