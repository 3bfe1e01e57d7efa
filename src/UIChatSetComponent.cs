/*
 * Drives a small integer-entry dialog. AddReference finds the OK, cancel, increment and decrement
 * buttons, the input field and two labels under fixed child paths, and AddEventListener wires the
 * four buttons to click handlers. The owning window fills in the title, description, starting
 * value and callbacks through the public setters. Increment and decrement rewrite the input text
 * from its current parsed value; OK passes that parsed value to the stored callback, and cancel
 * calls the other one. AddEventListener and every setter use fields assigned in AddReference, so
 * AddReference must run first.
 */
using UnityEngine;

public class UIChatSetComponent : BaseSubPanelComp
{
    private GameObject _okBtn;
    private GameObject _cancelBtn;
    private GameObject _incBtn;
    private GameObject _decBtn;
    private UIInput _input;
    private UILabel _desctionLabel;
    /// <summary>
    /// Callbacks supplied by SetDele. Either may be null, and then its button does nothing when
    /// clicked.
    /// </summary>
    private UIDelegate.Dele<int> _okDele;
    private UIDelegate.Dele _canceldele;
    private UILabel _titleLabel;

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
        _okBtn = transform.Find("OkBtn").gameObject;
        _cancelBtn = transform.Find("CancelBtn").gameObject;
        _incBtn = transform.Find("Input/IncBtn").gameObject;
        _decBtn = transform.Find("Input/DecBtn").gameObject;
        _input = transform.Find("Input/Input").GetComponent<UIInput>();
        _desctionLabel = transform.Find("Backg/Caption").GetComponent<UILabel>();

        _okBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(183);
        _cancelBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(184);
        // Starts the field at 1, so pressing OK without any edit reports 1. SetValue replaces this
        // value.
        _input.value = "1";
        _titleLabel = transform.Find("Backg/Title/Caption").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_okBtn).onClick = _OKBtnOnClick;
        UIEventListener.Get(_cancelBtn).onClick = _CancelBtnOnClick;
        UIEventListener.Get(_incBtn).onClick = _IncBtnOnClick;
        UIEventListener.Get(_decBtn).onClick = _DecBtnOnclick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    public void SetDele(UIDelegate.Dele<int> okDele, UIDelegate.Dele cancelDele)
    {
        _okDele = okDele;
        _canceldele = cancelDele;
    }

    public void SetDescription(string text)
    {
        _desctionLabel.text = text;
    }

    public void SetValue(int value)
    {
        _input.value = value.ToString();
    }

    public void SetTitle(string title)
    {
        _titleLabel.text = title;
    }

    /// <summary>
    /// Empty text counts as 1, so increment writes 2 and decrement writes 0. Any other text goes
    /// through int.Parse, so it must hold an integer.
    /// </summary>
    private int _GetValue()
    {
        if (string.IsNullOrEmpty(_input.value))
        {
            return 1;
        }

        var value = int.Parse(_input.value);
        return value;
    }

    private void _IncBtnOnClick(GameObject go)
    {
        var value = _GetValue();
        value++;
        _input.value = value.ToString();
    }

    private void _DecBtnOnclick(GameObject go)
    {
        var value = _GetValue();
        value--;
        _input.value = value.ToString();
    }

    private void _OKBtnOnClick(GameObject go)
    {
        var value = _GetValue();
        if (_okDele != null)
        {
            _okDele(value);
        }
    }

    private void _CancelBtnOnClick(GameObject go)
    {
        if (_canceldele != null)
        {
            _canceldele();
        }
    }
	
}
