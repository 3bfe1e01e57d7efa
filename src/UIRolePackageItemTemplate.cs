/*
 * Item template for the package list that adds level and attribute labels to PackageItemNew.
 * AddReference caches five labels under "Text". After the base bind, _Bind writes the item's
 * required level as "Lv.n"; for example, m_NeedLevel 10 reads "Lv.10". _SetLabelValue skips null
 * labels.
 */
using UnityEngine;

public class UIRolePackageItemTemplate : PackageItemNew
{
	UILabel _itemLevelLabel;
	UILabel _characterLabel;
	UILabel _swardLabel;
	UILabel _characterCaption;
	UILabel _swardCaption;
	
	public override void AddReference ()
	{
		base.AddReference ();
		_itemLevelLabel = transform.Find("Text/LevelLabel").GetComponent<UILabel>();
		_characterLabel = transform.Find("Text/AttrLabel").GetComponent<UILabel>();
		_swardLabel = transform.Find("Text/SwardLabel").GetComponent<UILabel>();
		_characterCaption = transform.Find("Text/AttrCaption").GetComponent<UILabel>();
		_swardCaption = transform.Find("Text/SwardCaption").GetComponent<UILabel>();
	}
	
	protected override void _Bind()
	{
		base._Bind();
		
		_itemLevelLabel.text = string.Format("Lv.{0}", _GetItem().m_NeedLevel);
	}
	
	private void _SetLabelValue(UILabel label, string text)
	{
		if (label != null)
		{
			label.text = text;
		}
	}
	
	private bool _TryGetItem(int slotid, ref ReceiveDataItemProperty data)
	{
		return false;
	}
}
