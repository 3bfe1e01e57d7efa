/*
 * Item row that also shows a power value: after base binding, it reads the data's template ID as a
 * book ID and writes the power looked up for it.
 */
using UnityEngine;





// 宝典ITEM

public class UIArtifactItem : UIItemTempleteWithName
{
	private UILabel _powerLabel;

	public override void AddReference()
	{
		base.AddReference();
		_powerLabel = transform.Find("Power/PowerValue").GetComponent<UILabel>();
	}

	protected override void _Bind()
	{
		base._Bind();
		uint mentalBookID = (uint)((ItemDataBase)_data).ItemTemplate;
		_powerLabel.text = UIArtifactDAL.Instance.GetPower(mentalBookID).ToString();
	}
}
