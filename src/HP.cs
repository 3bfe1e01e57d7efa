/*
 * Maintains a head-top HP bar. Init locates the "HPRoot" damp template and the name and HP labels.
 * HP values are passed to the template as an absolute value or a delta. The hook methods for
 * buffs, elements, elite and title are empty virtuals here. HPBuffComponet supplies versions
 * backed by a second "SPRoot" template, an elite object and a title label. Every frame, Update
 * recomputes which parts are visible from the HP window setting, SetShow, the big-space check and
 * ShowName.
 */
using UnityEngine;

public class BaseHPTemplete : BaseSubPanelComp
{
	public bool ShowName = false;
    bool _isEnemy;

	protected UIDampTemplate _hpDamp;
	private UILabel _nameLabel;
	private UILabel _hpLabel;

	/// <summary>
	/// _currentHP is written by both SetHP and SetDamageHP; _displayHP only by SetHP.
	/// </summary>
	int _currentHP = 100;
	int _displayHP = 100;
	int _maxHP = 100;
	protected int _colorType = 2;
	protected int _layCount = 1;
    protected bool m_bIsShow = true;

    public virtual void SetElementVisible(bool bActive) 
	{
	}

	public virtual void Init()
	{
		_hpDamp = transform.Find("HPRoot").GetComponent<UIDampTemplate>();
		_hpDamp.AddReference();
		// Starts as a full bar (1 of 1) until SetMaxHP and SetHP supply real values.
		_hpDamp.SetMaxValue(1);
		_hpDamp.SetValue(1);
		_nameLabel = transform.Find("Name/NameLabel").GetComponent<UILabel>();
		_hpLabel = transform.Find("HP/Label").GetComponent<UILabel>();
	}

	public virtual void SetElite(bool bActive)
	{
	}

	public virtual void SetElementType(int type)
	{
	}
    public virtual void SetBuffActive(bool bActive)
    {
    }

    public virtual void SetBuffMaxValue(int value)
    {

    }
    public virtual void SetBuffValue(int value)
    {

    }
    public virtual void SetBuffDeltaValue(int value)
    {

    }
    public virtual void SetProcessTime(float time)
    {

    }
    public virtual void SetTitle(string title)
    {

    }
    void _SetNameAcctive()
    {
        bool isActive = GameWorld.Instance.IsCaveSpace() || GameWorld.Instance.IsStorySpace();
        _nameLabel.gameObject.SetActive(isActive);
    }

    public virtual void SetCharacterName(string characterName)
	{
		if(_nameLabel != null)
		{
			_nameLabel.text =characterName;
		}
	}
	public virtual void SetHPLayerCount(int layCount)
	{
		_layCount = layCount;
		_hpDamp.SetHPLayerCount(layCount);
	}
	public virtual void SetHPStyle(int hpStyle)
	{
		_colorType = hpStyle;
		_hpDamp.SetHPStyle(hpStyle);
	}

	public virtual void SetMaxHP(int maxHP)
	{
		_maxHP = maxHP;
		_hpDamp.SetMaxValue(_GetMaxHP());
	}

	private int _GetMaxHP()
	{
		return _maxHP;
	}

	public virtual void SetHP(int hp)
	{
        // Absolute set, unlike SetDamageHP, which passes its value to the template as a delta.
        _hpDamp.SetValue(hp);
		_currentHP = hp;
		_displayHP = hp;
	}

	public virtual void SetDamageHP(int hp)
	{
		_hpDamp.SetDeltaValue(hp);
		_currentHP = hp;
	}	

	public void SmoothDampStart()
	{

	}

	/// <summary>
	/// Visibility is recomputed every frame, so a change from SetShow or the HP window shows on the
	/// next frame.
	/// </summary>
	void Update()
	{
		SetHPActive(false);
	}

	public void SetHPActive(bool bActive)
	{
		// Before Init, _hpDamp is null and the visibility pass is skipped.
		if(_hpDamp != null)
		{
			_SetNameVisible();
		}
	}

    protected virtual void _SetNameVisible()
    {
        // If the HP window says no or SetShow(false) was called, the bar, the element and the name
        // are all hidden.
        if (!AllWndInstance.Instance.HPWndWndInstance.ShouldShowHP() || !m_bIsShow)
        {
            _hpDamp.gameObject.SetActive(false);
            SetElementVisible(false);
            if (_nameLabel != null)
            {
                _nameLabel.gameObject.SetActive(false);
            }
            return;
        }
        // In a big space the bar and element are hidden, but the name still follows ShowName
        // below.
        if(_IsInBigSpace())
        {
            _hpDamp.gameObject.SetActive(false);
            SetElementVisible(false);
        }
        else
        {
            _hpDamp.gameObject.SetActive(true);
            SetElementVisible(true);
        }
        if (_nameLabel != null)
        {
            if (ShowName)
                _nameLabel.gameObject.SetActive(ShowName);
            else
                _nameLabel.gameObject.SetActive(false);
        }
   }

    bool _IsInBattleSence()
    {
        
        return    GameWorld.Instance.IsCaveSpace()
                ||  GameWorld.Instance.IsStorySpace()
                ||  GameWorld.Instance.IsArenaSpace()
                ||  _IsInGrabSpace()
                ||  GameWorld.Instance.IsActivitySpace()
                || GameWorld.Instance.IsTowerSpace()
            ;
    }
    bool _IsInBigSpace()
    {
        return GameWorld.Instance.IsInBigSpace();
    }
    bool _IsArenaSpace()
    {
        return GameWorld.Instance.IsArenaSpace();
    }
    bool _IsInGrabSpace()
    {
        return GameWorld.Instance.IsGrabSpace();
    }
    public void SetShow(bool bIsShow)
    {
        // Stored only; it is read by the next frame's visibility pass.
        m_bIsShow = bIsShow;
    }

}
public class HPBuffComponet : UIRoleComponent
{
    protected GameObject _eliteObj;
    UIDampTemplate _buff;
    UISprite _elementSprite;
    UILabel _titleLabel;

    
    /// <summary>
    /// The buff template starts hidden until SetBuffActive(true).
    /// </summary>
    public override void Init()
    {
        base.Init();
        _buff = transform.Find("SPRoot").GetComponent<UIDampTemplate>();
        _buff.AddReference();
        _buff.Hide();

        _eliteObj = transform.Find("Elite").gameObject;
        _titleLabel = transform.Find("Title/NameLabel").GetComponent<UILabel>();
        // The sprite is fetched from the same "Title/NameLabel" object as the title label.
        _elementSprite = transform.Find("Title/NameLabel").GetComponent<UISprite>();
    }
    public override void SetBuffActive(bool bActive)
    {
        if (bActive)
        {
            _buff.Show();
        }
        else
        {
            _buff.Hide();
        }
    }
    public override void SetProcessTime(float time)
    {
        _buff.SetProcessTime(time);
    }
    public override void SetBuffMaxValue(int value)
    {
        _buff.SetMaxValue(value);
    }
    public override void SetBuffValue(int value)
    {
        _buff.SetValue(value);
    }
    public override void SetBuffDeltaValue(int value)
    {
        _buff.SetDeltaValue(value);
    }


    public override void SetElite(bool bActive)
    {
    }

    public override void SetElementType(int type)
    {
        // Hides the elite object whatever type is passed.
        _eliteObj.gameObject.SetActive(false);
    }

	public override void SetElementVisible(bool bActive)
	{
		_eliteObj.gameObject.SetActive(bActive);
	}

    public override void SetTitle(string title)
    {
        // The title label is made visible on every set, even for an empty title.
        _titleLabel.gameObject.SetActive(true);
        _titleLabel.text = title;
    }
}
