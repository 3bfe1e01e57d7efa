/*
 * Base skill cell that shows one servant skill slot. AddReference caches the child widgets,
 * SetData stores the servant id, spell row and required level and then binds, and Show binds
 * again. _Bind sets the level text and coin cost, then the name and the frame background, all
 * keyed on whether the servant has learned the skill in _slot, as read from LocalPlayerControler.
 * SetSlot must be called before binding, because the slot selects the learned flag, the spell
 * level and the cost row. Subclasses override _Bind and the learned and name steps.
 */
using UnityEngine;

public class UISkillBase : BaseSubPanelComp
{
	private UISprite _skillIcon;
	private UISprite _skillType;
	private UILabel _skillLevel;
	private UISprite _itemBg;
	private UISprite _itemBgDi;
	private UnityEngine.GameObject _canUpMark;
	private UILabel _useJinBi;
	private UnityEngine.GameObject _coinIcon;
	private UISprite _skillKuangBg;

	/// <summary>
	/// Index of the servant's skill slot; it selects the learned flag, the spell level and the
	/// SkillCostNodeList entry.
	/// </summary>
	private byte _slot;
	private int _coin;

	protected UILabel _NameLabel;

	protected SpellStruct3 _data;
	protected ulong _id;
	protected uint _needLevel;
	private ViAsynCallback<ViReceiveDataNode,object> _SpellPropertyCallback = new ViAsynCallback<ViReceiveDataNode,object>();
	
	public override void AddEventListener()
	{
		base.AddEventListener();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}
	
	public override void Show()
	{
		base.Show();

		_Bind();	
	}
	
	public override void Hide()
	{
		base.Hide();


	}

	public override void AddReference()
	{
		base.AddReference();



		_skillIcon = transform.Find("Item/Icon").GetComponent<UISprite>();
		_skillType = transform.Find("Item/Type").GetComponent<UISprite>();
		_skillLevel = transform.Find("Text/LevelLabel").GetComponent<UILabel>();

		_canUpMark = transform.Find("Item/CanUpMark").gameObject;

		_NameLabel=transform.Find("Text/NameLabel").GetComponent<UILabel>();

		_useJinBi=transform.Find("Coin/Label").GetComponent<UILabel>();
		_coinIcon=transform.Find("Coin/Icon").gameObject;

		// The back sprites and the frame are optional children and stay null when missing.
		if(transform.Find("Back/ItemBG")!=null)
		{
			_itemBg=transform.Find("Back/ItemBG").GetComponent<UISprite>();
		}
		if(transform.Find("Back/ItemBGDi")!=null)
		{
			_itemBgDi=transform.Find("Back/ItemBGDi").GetComponent<UISprite>();
		}
		if(transform.Find("Item/KuangBg")!=null)
		{
			_skillKuangBg=transform.Find("Item/KuangBg").GetComponent<UISprite>();
		}
	}
	
	public virtual void SetData(ulong id,SpellStruct3 data,int needLevel)
	{
		_id = id;
		_data = data;
		_needLevel = (uint)needLevel;
		_Bind();
	}
	
	protected virtual void _Bind()
	{
		_SetLevel();
		_BindIcon();
		_SetNameLabel();
		_SetSkillBg();
	}

	private void _SetUseJinBi(int level)
	{
		// Level 0 or below hides the cost. Otherwise the cost is NeedZhenqi of the _slot entry in
		// that level's cost list; for example, level 3 with slot 2 reads SkillCostNodeList[2] of
		// LevelStruct 3.
		if (level<=0)
		{
			_coinIcon.SetActive(false);
			_useJinBi.text=string.Empty;
		}
		else
		{
			_coinIcon.SetActive(true);
			_coin=ViSealedDB<LevelStruct>.Data(level).SkillCostNodeList[_slot].NeedZhenqi;
			_useJinBi.text=_coin.ToString();
		}
	}

	private void _SetSkillBg()
	{
		if (!_IsColorArrived())
		{
			_skillKuangBg.spriteName="skillRankBg_0";
		}
	}

	private void _SetLevel()
	{
		// The level shown is the next one for a player and the current one otherwise.
		int levelx = _IsPlayer() ? _GetNextSpellLevel() : _GetCurrSpellLevel();
		// A learned skill shows its level through UI text 94. An unlearned one shows the unlock
		// text in red, chosen by the required level.
		if (_IsColorArrived())
		{
			_skillLevel.text = string.Format (_GetTextName (94), levelx);
		} 
		else
		{
			_skillLevel.color=Color.red;
			_skillLevel.text = _GetOpenSkillStr(_needLevel);
		}
		
		// The coin cost follows levelx even when the skill is not learned.
		_SetUseJinBi(levelx);
	}
	private string _GetOpenSkillStr(uint needLevel)
	{
		// Required levels 1, 2, 4 and 7 each map to their own text; any other value falls back to
		// the text used for level 1.
		switch(needLevel)
		{
		case 1:
			return     _GetTextName(303);
		case 2:
			return     _GetTextName(304);
		case 4:
			return     _GetTextName(305);
		case 7:
			return     _GetTextName(306);
		}
		return _GetTextName(303);
	}

	/// <summary>
	/// Both back sprites must exist in the prefab, because neither is null-checked here.
	/// </summary>
	public void SetItemBgSpriteName(string spriteName, string diName)
	{
		_itemBg.spriteName = spriteName;
		_itemBgDi.spriteName = diName;
	}

	private void _BindIcon()
	{
		bool isArrived = _IsColorArrived();
	}
	
	/// <summary>
	/// The next level is one above the current one; for example, current level 3 gives 4.
	/// </summary>
	protected int _GetNextSpellLevel()
	{
		return _GetCurrSpellLevel() + 1;
	}
	
	protected int _GetCurrSpellLevel()
	{
		return LocalPlayerControler.Instance.GetSevantSpellLevel(_id, _slot);
	}

	protected int _GetColor()
	{
		return LocalPlayerControler.Instance.GetColorOfEnitity(_id);
	}
	
	protected int _GetLevel()
	{
		int a= LocalPlayerControler.Instance.GetLevelOfEnitity(_id);

		return a;
	}
	
	protected virtual void _SetNameLabel()
	{
		_NameLabel.text = _data.Name.Trim();
		if(!_IsColorArrived())
		{
			// Names of unlearned skills are greyed to 150 of 255 in each channel.
			_NameLabel.color=new Color(0.5882353f, 0.5882353f, 0.5882353f);
		}

	}

	protected virtual bool _IsColorArrived()
	{
		return LocalPlayerControler.GetServantIsLearn(_id,_slot);
	}
	
	/// <summary>
	/// Compares the servant's entity level with the required level; for example, level 5 against a
	/// requirement of 4 passes.
	/// </summary>
	protected virtual bool _IsLevelArrived()
	{
		return _GetLevel() >= _needLevel;
	}
	
	protected bool _IsPlayer()
	{
		return false;
	}
	
	/// <summary>
	/// Rebinds the whole cell whenever the spell data changes.
	/// </summary>
	private void _OnSpellUpdate (uint eventID,  ViReceiveDataNode node, object old)
	{
		_Bind();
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
	/// Returns the cost stored by the last _SetUseJinBi; when that level was zero or below, the old
	/// value is kept.
	/// </summary>
	public int GetCoin()
	{
		return _coin;
	}
}
