/*
 * Shows one attribute row with an icon, a base value and an optional bonus. Unlike the plain plus
 * row, the bonus here carries no "+" sign.
 */
using UnityEngine;

public class UIArtifactAttributePlusBase : UIAttributeBase {
    private UILabel _oldValueLabel;
    private UILabel _plusValueLabel;
    private UISprite _icon;

    public override void AddReference() {
        base.AddReference();
        _oldValueLabel = transform.Find("Label").GetComponent<UILabel>();
        // The bonus label is optional, and its presence decides below whether the bonus gets its
        // own label or is appended to the base value.
        if (transform.Find("PlusLabel") != null)
        {
            _plusValueLabel = transform.Find("PlusLabel").GetComponent<UILabel>();
        }
        _icon = transform.Find("Icon").GetComponent<UISprite>();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void SetData(object data) {
        base.SetData(data);
    }

    protected override void _Bind()
    {
        base._Bind();
        // Replaces the colored caption set by base._Bind with the bare attribute name.
        _caption.text = _GetAttributeName();
        string iconSpriteName = ViSealedDB<AttributeNameStruct>.Data(_GetAttributeType()).IconName;
        _icon.spriteName = iconSpriteName;
        string oldValue = string.Format("{0}", AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), _GetAttributeValue()));
        string plusValue;
        // The data must be an AttributePlusData, or this cast throws.
        int plus = ((AttributePlusData)_data).AttributePlusValue;
        // A zero bonus shows nothing rather than a 0.
        if (plus == 0)
        {
            plusValue = string.Empty;
        }
        else
        {
            plusValue = string.Format("[00fe2a]{0}[-]", AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), plus));
        }
        if (_plusValueLabel != null)
        {
            _plusValueLabel.text = plusValue;
            _oldValueLabel.text = oldValue;
        }
        else
        {
            // Without a bonus label, the bonus follows the value directly. Formatted values 120
            // and 30 give "120[00fe2a]30[-]".
            _oldValueLabel.text = string.Format("{0}{1}", oldValue, plusValue);
        }
    }
}
