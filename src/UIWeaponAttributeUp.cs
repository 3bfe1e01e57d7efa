/*
 * Attribute row that counts a weapon attribute up from its old value toward its new one. _Bind
 * fills the name, the old value and the target. SetData then starts the count through a
 * UIScaleItemWithParam on this object. Each step of the count pushes the running value into the
 * old-value label with a brief scale pulse. When the count finishes, the OnRefleshEnd callback is
 * raised.
 */
using UnityEngine;
public class UIWeaponAttributeUp : UIAttributeBase
{

    UILabel _oldValueLabel;
    UILabel _plusValueLabel;

    public override void AddReference()
    {
        base.AddReference();
        _oldValueLabel = transform.Find("Label").GetComponent<UILabel>();
        _plusValueLabel = transform.Find("PlusLabel").GetComponent<UILabel>();
    }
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
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void SetData(object data)
    {
        base.SetData(data);

        _StartFlow();

    }
    protected override void _Bind()
    {
        base._Bind();
        _caption.text = _GetAttributeName();
        _oldValueLabel.text = _GetAttributeValue().ToString();
        // The plus label shows the final value (AttributePlusValue), not the difference.
        _plusValueLabel.text = string.Format("{0}", ((AttributeUpData)_data).AttributePlusValue);
    }

    void _StartFlow()
    {
        // The amount to count is the gain, e.g. 130 - 100 = 30.
        this._UpdateParamValue(base.gameObject, (((AttributeUpData)_data).AttributePlusValue - ((AttributeUpData)_data).AttributeValue));
    }
    void _UpdateParamValue(UnityEngine.GameObject go, object data)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[31], 150, 1);
        // Both branches set the same text, so the label shows the final value whatever _IsUpdate
        // returns.
        if (_IsUpdate())
        {
            _plusValueLabel.text = ((AttributeUpData)_data).AttributePlusValue.ToString();
        }
        else
        {
            _plusValueLabel.text = ((AttributeUpData)_data).AttributePlusValue.ToString();
        }
        UIScaleItemWithParamBase scaleItem = UIScaleItemWithParam.Get(go);
        // The scale item calls _ChangeValue on each step and _OnRefleshEnd when done.
        scaleItem.OnParamScaleIng = _ChangeValue;
        scaleItem.OnScaleEnd = _OnRefleshEnd;

        scaleItem.StartScale(0, data, 1, 0.1f);
    }



    void _OnRefleshEnd()
    {
        if (OnRefleshEnd != null)
        {
            OnRefleshEnd();
        }

    }

    /// <summary>
    /// A missing IsOnUpdateDele counts as false.
    /// </summary>
    bool _IsUpdate()
    {
        bool bReturn = false;
        if (IsOnUpdateDele != null)
        {
            bReturn = IsOnUpdateDele();
        }
        return bReturn;
    }


    /// <summary>
    /// Runs on each step with the progress value. When the update delegate returns true, the label
    /// shows AttributeValue + (int)value and scales by the pulse from _getScale. Otherwise the
    /// label is left as it is.
    /// </summary>
    void _ChangeValue(UnityEngine.GameObject go, float value)
    {
        int data = ((AttributeUpData)_data).AttributeValue;
        bool isUpdate = false;
        if (IsOnUpdateDele != null)
        {
            isUpdate = IsOnUpdateDele();
        }
        if (isUpdate == true)
        {
            data = data + (int)value;
            float count = (((AttributeUpData)_data).AttributePlusValue - ((AttributeUpData)_data).AttributeValue);
            float scale = _getScale(value, count) + 1;
            _oldValueLabel.text = data.ToString();
            _oldValueLabel.transform.localScale = new Vector3(scale, scale, 0);
        }
        else
        {
            data = ((AttributeUpData)_data).AttributeValue;
        }
    }

    /// <summary>
    /// Gives a triangular pulse that peaks at 0.1 halfway through the count. With a gain of 10,
    /// progress 5 gives 1 - 0/5 = 1, so 0.1 and scale 1.1. Progress 0 or 10 gives 0, so scale 1.
    /// </summary>
    private float _getScale(float numerator, float denominator)
    {
        float tempValue = 0f;
        float tempHalfDenominator = denominator / 2;
        float tempNumerator = numerator - tempHalfDenominator;
        // A zero gain returns 0, so the scale stays at 1 and there is no division by zero.
        if (denominator != 0)
        {
            tempValue = 1 - Mathf.Abs(tempNumerator) / tempHalfDenominator;
        }

        return tempValue * 0.1f;
    }
}
