/*
 * Drives one item slot. Init finds the optional Icon, YuanIcon and Name children, blanks and hides
 * both sprites, and hooks icon clicks. SetData stores the item, fills the name and icon from its
 * template, and hooks the clicks again. A click plays a select sound and hands the stored item to
 * OnIconClick.
 */
using UnityEngine;
public class UISlotBase : MonoBehaviour
{
    /// <summary>
    /// Called with the slot's current item when an icon is clicked; while it is null, clicks do
    /// nothing, not even the sound.
    /// </summary>
    public UIDelegate.Dele<ReceiveDataItemProperty> OnIconClick;

    protected ReceiveDataItemProperty _data;

    private UISprite _iconSprite;
    protected UISprite _yuanIconSprite;
    private UILabel _nameLabel;

    public virtual void Init()
    {
        if (transform.Find("Icon") != null)
        {
            _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
            _iconSprite.spriteName = string.Empty;
            _iconSprite.gameObject.SetActive(false);
        }

        if (transform.Find("YuanIcon") != null)
        {
            _yuanIconSprite = transform.Find("YuanIcon").GetComponent<UISprite>();
            _yuanIconSprite.spriteName = string.Empty;
            _yuanIconSprite.gameObject.SetActive(false);
        }


        if (transform.Find("Name") != null)
        {
            _nameLabel = transform.Find("Name").GetComponent<UILabel>();
        }

        _AddEvent();
    }

    public virtual void SetData(ReceiveDataItemProperty data)
    {
        _data = data;
        _Bind();

        _AddEvent();
    }

    protected virtual void _Bind()
    {
        // Awaken level is fixed at 0, so the base icon variant is always requested.
        byte AwakenLevel = 0;
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(_data.TemplateID.Value);
        string icon = itemStruct.GetIcon(AwakenLevel);
        if (_nameLabel != null)
        {
            _nameLabel.text = itemStruct.Note;
        }
        if (_iconSprite != null)
        {
            _iconSprite.gameObject.SetActive(true);
            _iconSprite.spriteName = icon;
            _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        }
        else if (_yuanIconSprite != null)
        {
            // The round variant is used only when there is no Icon child; its name is the template
            // icon plus "_yuan", e.g. "sword" becomes "sword_yuan", and its atlas is left as set
            // on the object.
            _yuanIconSprite.gameObject.SetActive(true);
            _yuanIconSprite.spriteName = string.Format("{0}{1}", icon, "_yuan");
        }
    }

    private void _AddEvent()
    {
        if (_iconSprite != null)
        {
            // Assigning onClick replaces any earlier handler, so calling _AddEvent again from
            // SetData does not stack handlers.
            UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
        }
        
        if (_yuanIconSprite != null)
        {
            UIEventListener.Get(_yuanIconSprite.gameObject).onClick = _IconOnClick;
        }
    }

    private void _IconOnClick(GameObject go)
    {
        if (OnIconClick != null)
        {
            _PlaySelectSound();
            OnIconClick(_data);
        }    
    }

    private void _PlaySelectSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[22], 150, 1.0f);
    }

    /// <summary>
    /// Needs a Name child found during Init; it overwrites any name set by _Bind.
    /// </summary>
    public void _SetNameLabel(string name)
    {
        _nameLabel.text = name;
    }
}
