/*
 * Fills an item info panel from the item table. Awake finds the five child labels. setDate then
 * writes the name, required level, owned count, sell price and a description for one item template
 * ID.
 */
using UnityEngine;

public class ItemInfoBase : MonoBehaviour {

	UILabel needLevel;
	UILabel _name;
	UILabel _num;
	UILabel _gold;
	UILabel _describe;

	void Awake()
	{
		needLevel = transform.Find ("Level").GetComponent<UILabel> ();
		_name = transform.Find ("Name").GetComponent<UILabel> ();
		_num = transform.Find ("Num").GetComponent<UILabel> ();
		_gold = transform.Find ("Gold").GetComponent<UILabel> ();
		_describe = transform.Find ("Dec").GetComponent<UILabel> ();
	}

	public void setDate(int itemTemplate)
	{
		ItemStruct strut = ViSealedDB<ItemStruct>.Data(itemTemplate);
		_name.text = strut.Name;
		needLevel.text = strut.m_NeedLevel.ToString();
		_num.text = string.Format(ViSealedDB<UITextStruct>.Data(311).Name,LocalPlayerControler.GetItemCnt(itemTemplate));
		_gold.text = strut.m_SoldPrice.ToString();
		string description = string.Empty;
		// Common items list their attributes instead of a text description. Each entry is the
		// attribute name, a separator text, the formatted value and a trailing text. The first
		// zero-valued entry ends the list, so two nonzero attributes followed by a zero give two
		// entries.
		if(strut.m_ItemType.Value==(int)ItemType.ITEM_TYPE_COMMON)
		{
			for(int i=0;i<strut.m_kAttrList.Length;i++)
			{
				ItemStruct.AttrNode node = strut.m_kAttrList[i];

				if(node.AttValue==0)
					break;
				
				description = description + AttributeDicManager.Instance().GetAttrName(strut.m_kAttrList[i].AttrID) + ViSealedDB<UITextStruct>.Data(105680).Name + AttributeDicManager.Instance().GetAttValue(node.AttrID,node.AttValue) + ViSealedDB<UITextStruct>.Data(105681).Name ;
			}
		}
		else
		{
			description = strut.m_Describe;
		}
		_describe.text = description;
	}
}
