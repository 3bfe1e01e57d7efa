/*
 * Level-up tab for one weapon. It shows the weapon item with its stars and level, the coin cost,
 * and each attribute's current and next-level values. Clicking the button checks the weapon level
 * against the owner's level and the coin cost against the balance, showing a notice when either
 * check fails. When UIWeaponComponent reports updated data, UpdateData plays the flash effect and
 * rebinds. After a scale run ends, the attributes animate from the previous level to the current
 * one. When the attribute list reports that its effect has ended, the display returns to current
 * and next-level values.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponLevelUpComponent : UIWeaponComponetBase
{
    private GameObject _levelUpEffect;
    private GameObject _levelUpBtn;
    private EnitityAttributeList _attributeList;
    private UIEnitityStarsComponent _starsList;

    private UIItemTempleteWithName _item;

    private UILabel _coinCaption;
    private UILabel _coinLabel;

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_levelUpBtn).onClick = _CombinBtnOnClick;
        // When the attribute list finishes its animation, the display is reset to current and
        // next-level values.
        _attributeList.OnEffectEnd = _EndEffects2;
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
        // Hiding the tab also turns off the flash so it is not left active.
        this._levelUpEffect.SetActive(false);
    }

    public override void AddReference()
    {
        base.AddReference();
        _levelUpBtn = this.transform.Find("Buttons/ButtonBack").gameObject;
        _attributeList = this.transform.Find("Attributes").GetComponent<EnitityAttributeList>();
        _attributeList.Show();

        _item = this.transform.Find("Item").GetComponent<UIItemTempleteWithName>();
        _item.AddReference();
        
        
        this._starsList = this.transform.Find("Stars").GetComponent<UIEnitityStarsComponent>();
        // The star container is sized to six entries before its references are set up.
        this._starsList.InitSize(6);
        this._starsList.AddReference();

        _coinCaption = this.transform.Find("Coin/Caption").GetComponent<UILabel>();
        _coinLabel = this.transform.Find("Coin/Label").GetComponent<UILabel>();
        _levelUpEffect = this.transform.Find("FX_Item_LevelUp").gameObject;
        this._SetCaptions();
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);
    }

    public override void SetItem(int id)
    {
        // base.SetItem stores the index and reaches this class's _Bind through the virtual call;
        // the attributes are then shown as current-level and next-level values.
        base.SetItem(id);
        _Bind();
        _ResetAttributes();
    }

    public override void UpdateData()
    {
        base.UpdateData();
        // The flash and the scale run start before the rebind, and the attribute animation follows
        // when the run ends.
        _StartSuccessEffect();
        _Bind();
    }

    #region Bind
    protected override void _Bind()
    {
        base._Bind();
        _SetCostLabel();
        uint artId = (uint)this._GetWeaponStruct().ID;
        // Star and level come from the local player's artifact property for this weapon's ID, not
        // from the stored data.
        int Star = LocalPlayerControler.Instance.GetArtifactProperty(artId).Star;
        int Level = LocalPlayerControler.Instance.GetArtifactProperty(artId).Level;
        _starsList.SetData(Star);


        // The item view receives a new WeaponDataBase built from the record ID and the current
        // star and level.
        WeaponDataBase cBase = new WeaponDataBase();
        cBase.ItemTemplate = this._GetWeaponStruct().ID;
        cBase.Stars = Star;
        cBase.Level = Level;
        _item.Show();
        _item.SetData(cBase);
    }
    #endregion

    #region 设置文本
    private void _SetCaptions()
    {
        _SetLevelBtnCaption();
        _SetCoinCaption();
    }

    private void _CombinBtnOnClick(GameObject go)
    {

        //-- 玩家等级限制
        int CurPlayerLevel = LocalPlayerControler.Instance.GetLevelOfEnitity(_id);	//当前玩家等级

        uint artId = (uint)this._GetWeaponStruct().ID;
        int weaponLevel = LocalPlayerControler.Instance.GetArtifactProperty(artId).Level;
        // The weapon level is capped by the owner's level: for example, owner level 30 and weapon
        // level 30 are blocked with text 139.
        if (weaponLevel >= CurPlayerLevel)	//当前强化等级大于或等于等级上限时，不能强化成功
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(139).Name);
            return;
        }
       
        //-- 金币不足
        long needCoin = _GetRequiredCoin();
        // For example, a cost of 500 and a balance of 499 are blocked with text 72; a balance
        // equal to the cost passes.
        if (needCoin > Player.LocalPlayer.Property.JinBi.Value)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(72).Name);
            return;
        }

        // When both checks pass, the shown code only replays the flash effect.
        _ShowSuccessEffect();
    }

    private void _RefleshAttributes()
    {
        

    }

    /// <summary>
    /// Builds a new list and assigns it to the ref parameter, so any list the caller passed in is
    /// discarded.
    /// </summary>
    private void _GetDataAttributes(bool isReflesh, ref List<AttrbuiteData> attributeList)
    {
        List<AttrbuiteData> dataList = new List<AttrbuiteData>();
        ArtiFactStruct artiFactStruct = _GetWeaponStruct();
        ArtifactProperty artifactProperty = LocalPlayerControler.Instance.GetArtifactProperty((uint)artiFactStruct.ID);
        for (int i = 0; i < artiFactStruct.BasicAttribute.Length; i++)
        {
            if (artiFactStruct.BasicAttribute[i].PropertyID == 0)
                continue;
            WeaponAttributeUpData uw = new WeaponAttributeUpData();
            uw.AttributeType = artiFactStruct.BasicAttribute[i].PropertyID;
            // True gives values for Level−1 and Level (the step just taken); false gives Level and
            // Level+1 (the preview). For example, base 100, growth 50 and level 4 give 101 and 102
            // when true, and 102 and 102 when false, because of truncation. Star must be at least
            // 1.
            if (isReflesh)
            {
                uw.AttributeValue = (int)(artiFactStruct.BasicAttribute[i].PropertyValue + ((artifactProperty.Level - 1) * (artiFactStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f)));
                uw.AttributePlusValue = (int)(artiFactStruct.BasicAttribute[i].PropertyValue + (artifactProperty.Level * (artiFactStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f)));
            }
            else
			{
				uw.AttributeValue = (int)(artiFactStruct.BasicAttribute[i].PropertyValue + ((artifactProperty.Level) * (artiFactStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f)));
				uw.AttributePlusValue = (int)(artiFactStruct.BasicAttribute[i].PropertyValue + ((artifactProperty.Level + 1) * (artiFactStruct.BasicAttribute[i].GrowthValue[artifactProperty.Star - 1] * 0.01f)));
			}
            
            dataList.Add(uw);
        }
        attributeList = dataList;		
    }

    private void _SetAttributes(bool isReflesh)
    {
		List<AttrbuiteData> dataList = new List<AttrbuiteData>();
		_GetDataAttributes(isReflesh, ref dataList);
        // False replaces the list contents outright; true goes through UpdateData, which is the
        // path used for the animated change.
        if (isReflesh == false)
            _attributeList.SetData(dataList);
		else
			_attributeList.UpdateData(dataList);
    }

    private void _SetCoinCaption()
    {
        _coinCaption.text = _GetTextName(140);
    }

    private void _SetCostLabel()
    {
        _coinLabel.text = this._GetRequiredCoin().ToString();
        // The label turns red only when the cost exceeds the balance; an equal amount stays white.
        if (_GetRequiredCoin() > Player.LocalPlayer.Property.JinBi.Value)
        {
            _coinLabel.color = Color.red;
        }
        else
        {
            _coinLabel.color = Color.white;
        }
    }

    private long _GetRequiredCoin()
    {
        uint artId = (uint)this._GetWeaponStruct().ID;
        int Level = LocalPlayerControler.Instance.GetArtifactProperty(artId).Level;
        // The cost depends on the weapon's current level and the selected weapon index.
        return (LocalPlayerControler.Instance.GetRequiredCoinToLevelUpForWeapon(Level, _selectedIndex));
    }


    private void _SetLevelBtnCaption()
    {
        _levelUpBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(136);
    }

    private void _StartSuccessEffect()
    {
		_ShowSuccessEffect();
		UIScaleItemN2 node = UIScaleItemN2.Get(this.gameObject);
		node.OnScaleEnd = _EndEffect;
		// Scales from one to one, so nothing visibly changes; the run is used for its OnScaleEnd
		// callback.
		node.StartScale(Vector3.one,Vector3.one, 2.0f, 0.0f);
    }

    private void _ShowSuccessEffect()
    {
		// Turning the effect off and then on re-enables it even if it was already active.
		this._levelUpEffect.SetActive(false);
		this._levelUpEffect.SetActive(true);
	}
	private void _EndEffect()
	{
		this._levelUpEffect.SetActive(false);
		// After the flash ends, the attributes animate from the previous-level values to the
		// current ones.
		_StartAttributesEffect();
    }

    private void _EndEffects2()
    {
        // Called when the attribute list's effect ends; it returns the display to the current/next
        // preview.
        _ResetAttributes();
    }

    private void _ResetAttributes()
    {
		List<AttrbuiteData> dataList = new List<AttrbuiteData>();
		_GetDataAttributes(false, ref dataList);
        _attributeList.SetData(dataList);

    }
    private void _StartAttributesEffect()
	{
		
		List<AttrbuiteData> dataList = new List<AttrbuiteData>();
		_GetDataAttributes(true, ref dataList);
        _attributeList.UpdateData(dataList);

	}

    #endregion
}
