/*
 * A single equipment slot cell. Init caches the child widgets and hides the optional rarity
 * effects. SetSlotIndex picks a background sprite for the slot type. SetData fills the quality
 * frame, rarity effect, required level and strengthen tip from the item template. Init must run
 * first, since the other methods write to the widgets it caches. Selection is not a field: it
 * lives in the active flag of the "Selected" child.
 */
using UnityEngine;

public class UIEquipItem : UISlotBase
{
    UISprite _equipIcon, _equipBg, _equipQuality;
    UILabel _equipTitle, _equipLv;
    GameObject _selected;
    GameObject _strengTip;
    GameObject _purpleEffect;
    GameObject _yellowEffect;
    protected EquipSlotType _slotID;
    int _equipLev;
    int _strengthLev;

    public ReceiveDataItemProperty Data
    {
        get { return _data; }
        set { _data = value; }
    }

    public EquipSlotType SlotID
    {
        get { return _slotID; }
    }

    /// <summary>
    /// Set from the item template's required level in SetData; the suit button compares it against
    /// 20.
    /// </summary>
    public int EquipLev
    {
        get { return _equipLev; }
    }

    public int StrengthLev
    {
        get { return _strengthLev; }
        set
        {
            _strengthLev = value;
            // Values below 1 clear the label; 3 shows "+3".
            _equipLv.text = value < 1 ? string.Empty : "+" + value.ToString();
        }
    }

    public bool IsSelected
    {
        get { return _selected.activeSelf; }
        set { _selected.SetActive(value); }
    }

    public override void Init()
    {
        base.Init();

        _equipIcon = transform.Find("Icon").GetComponent<UISprite>();
        _equipBg = transform.Find("ItemBG").GetComponent<UISprite>();
        _equipQuality = transform.Find("Quality").GetComponent<UISprite>();
        _equipTitle = transform.Find("LabName").GetComponent<UILabel>();
        _equipLv = transform.Find("StrengLv").GetComponent<UILabel>();
        _selected = transform.Find("Selected").gameObject;
        _strengTip = transform.Find("StrengTip").gameObject;
        
        // The rarity effect children are optional. When one is absent its field stays null, and
        // SetData checks for that before using it.
        if (transform.Find("Effect_RareQuality_Purple") != null)
        {
            _purpleEffect = transform.Find("Effect_RareQuality_Purple").gameObject;
            _purpleEffect.SetActive(false);
        }
        if (transform.Find("Effect_RareQuality_Yellow") != null)
        {
            _yellowEffect = transform.Find("Effect_RareQuality_Yellow").gameObject;
            _yellowEffect.SetActive(false);
        }
        _strengTip.SetActive(false);
    }

    public virtual void SetSlotIndex(EquipSlotType type)
    {
        _slotID = type;

        _equipBg.spriteName = _GetSlotType(type);
    }

    public override void SetData(ReceiveDataItemProperty data)
    {
        base.SetData(data);

        ItemStruct item = ViSealedDB<ItemStruct>.Data((int)data.TemplateID.Value);

        var strenghtLv = 0;
        _equipLv.text = strenghtLv < 1 ? string.Empty : "+" + strenghtLv.ToString() ;
        // The quality frame sprite comes from the equipment instance, looked up by the template's
        // colour.
        _equipQuality.spriteName = AllWndInstance.Instance.EquipInstance.GetQuality(item.GetColor());

        if (_purpleEffect != null)
        {
            // Rank 3 shows the purple effect and rank 4 or above shows the yellow one; lower ranks
            // show neither.
            _purpleEffect.SetActive(item.m_ItemRank == 3); 
        }
        if (_yellowEffect != null)
        {
            _yellowEffect.SetActive(item.m_ItemRank >= 4);
        }
        _equipLev = item.m_NeedLevel;
        _data = data;

        // The strengthen tip shows when the equipment instance reports that this item meets its
        // need.
        _strengTip.SetActive(AllWndInstance.Instance.EquipInstance.MeetNeed(data));
    }

    protected virtual string _GetColorFormatStr(int colorType)
    {
        // Colour types of zero or below fall back to 1 before the table lookup.
        if (colorType <= 0)
        {
            colorType = 1;
        }

        var tempStr = ViSealedDB<ColorStruct>.Data(colorType).ColorFormatStr;

        // Wraps the colour format in NGUI colour markup with a {0} slot for string.Format and a
        // [-] to close the colour.
        return "[" + tempStr + "]{0}[-]";
    }

    string _GetSlotType(EquipSlotType slotType)
    {
        switch (slotType)
        {
            case EquipSlotType.WEAPON:
                return "weapon";
            case EquipSlotType.CLOTH:
                return "armo";
            case EquipSlotType.HELMET:
                return "helm";
            case EquipSlotType.CUFF:
                return "bracer";
            case EquipSlotType.BELT:
                return "belt";
            case EquipSlotType.BOOT:
                return "boots";
            case EquipSlotType.NECKLACE:
                return "amulet";
            case EquipSlotType.RING:
                return "ring";
        }

        // Slot types not listed above get an empty sprite name.
        return string.Empty;
    }
}
