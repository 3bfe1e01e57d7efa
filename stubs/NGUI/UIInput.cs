// Stand-in for NGUI's UIInput: an editable text field that shows its value on a label and calls onChange and onSubmit.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }

	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue;
	protected string mDefaultText = "";
	bool mDefaultSet;

	/// The text shown when the value is empty; the label's text at the start unless set.
	public string defaultText
	{
		get { InitDefault(); return mDefaultText; }
		set { InitDefault(); mDefaultText = value; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue ?? ""; }
		set { Set(value, true); }
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (!value) { if (isSelected) UICamera.selectedObject = null; }
			else UICamera.selectedObject = gameObject;
		}
	}

	void InitDefault()
	{
		if (mDefaultSet) return;
		mDefaultSet = true;
		if (label != null && string.IsNullOrEmpty(mValue)) mDefaultText = label.text;
	}

	protected virtual void Start() { InitDefault(); UpdateLabel(); }

	protected void Set(string value, bool notify)
	{
		InitDefault();
		if (value == null) value = "";
		value = value.Replace("\\b", "\b");
		if (value == this.value && mValue != null) return;
		mValue = value;
		UpdateLabel();
		if (notify && current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}

	/// Shows the value on the label (stars for a password), or the default text when empty.
	void UpdateLabel()
	{
		if (label == null) return;
		string v = value;
		if (string.IsNullOrEmpty(v) && !isSelected) label.text = mDefaultText;
		else label.text = inputType == InputType.Password ? new string('*', v.Length) : v;
	}

	protected virtual void OnSelect(bool isSelected)
	{
		if (isSelected) selection = this;
		else if (selection == this) selection = null;
		UpdateLabel();
	}

	/// Calls onSubmit with current set.
	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}
}
