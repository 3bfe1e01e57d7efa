/*
 * Fills an item tooltip panel for plain items, equipment and mental books. SetData passes straight
 * to initView. initView reuses one item-head icon, empties the attribute grid, then branches on
 * item type to set the colored name, the level line and the description from the sealed data
 * tables. Only the mental-book branch adds a row back to the grid, so for the other kinds the grid
 * stays empty after each call.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemInfoTipPanelComponent : MonoBehaviour
{ 
	[SerializeField] private UILabel NameLabel;
	[SerializeField] private UILabel LevelLabel;
	[SerializeField] private UILabel DesclLabel;
	[SerializeField] private GameObject ItemHeadContainer;
	
	[SerializeField] private GameObject AttItemPrefab;
	[SerializeField] private UIGrid AttrItemGrid;
	
	/// <summary>
	/// Created in the first initView and kept for the life of the panel; later calls only refresh
	/// it through SetData.
	/// </summary>
	private UICommonItemHeadComponent itemHeadComponent;
	
	public void SetData(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
	{
		initView(itemType, itemTempleteID, itemCount, itemId);
	}

	private void initView(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
	{
		if (null == itemHeadComponent)
		{
			GameObject itemGameObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
			itemGameObject.SetActive(true);
			itemGameObject.transform.localPosition = Vector3.zero;
			itemGameObject.transform.localScale = new Vector3(1, 1, 1);
			itemHeadComponent = itemGameObject.GetComponent<UICommonItemHeadComponent>();
		}
		
		itemHeadComponent.SetData(itemType, itemTempleteID, true, -1, itemCount, 0, 0, false, false, 0);
		//Clear up grid list
		int attrCount = AttrItemGrid.transform.childCount;
		// Walks from the last child down to index 0, so a removed child does not shift the indices
		// still to visit. Rows from the previous tooltip are removed on every call.
		for (int i = attrCount - 1; i > -1; i--)
		{
			GameObject go = AttrItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}
		
		if (itemType == GameItemType.GAME_ITEM_TYPE_ITEM)
		{
			ItemStruct item = ViSealedDB<ItemStruct>.Data(itemTempleteID);
			// The name is wrapped in NGUI color markup, [color]name[-]. The color comes from the
			// item rank mapped to a color row.
			NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(item.m_ItemRank)).ColorFormatStr, item.Name);
			DesclLabel.text = item.Note;
			if (item.m_ItemType.Value == (int)ItemType.ITEM_TYPE_EQUIP_CHIP)
			{
				EquipStruct equip =  ViSealedDB<EquipStruct>.Data(item.m_ComposeID);
				int haveCount = LocalPlayerControler.Instance.GetItemCount((uint)item.ID, GameItemType.GAME_ITEM_TYPE_ITEM);
				// Only the first entry of the equipment's compose list is read, so the list must
				// hold at least one entry.
				int needCount = equip.ComposeNeedList[0].NeedCount;
				LevelLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105370).Name, haveCount, needCount);

				//英雄职业连系
				int equiptype = 0;
				// Finds where the equipment's suit ID sits in the suit list, and that position is
				// used as the servant definition type. If the suit is not listed, equiptype stays
				// 0.
				for (int i = 0; i < ConstValue.DefinitionTypeEquipSuit.Value.Count; i++) 
				{
					if (ConstValue.DefinitionTypeEquipSuit.Value[i] == equip.EquipSuitID) 
					{
						equiptype = i;
						break;
					}
				}
				List<ReceiveDataServantInPlayerProperty> servantList = AllWndInstance.Instance.UIServantWndInstance.GetServantsByDefinitionType(equiptype,true);
				if (servantList.Count > 0)
				{
					string nl = string.Empty;
					
					for (int i = 0; i < servantList.Count; i++) 
					{
						HeroStruct heroDB = ViSealedDB<HeroStruct>.Data(servantList[i].TemplateID.Value);
						nl = nl + heroDB.Name + "、";
					}
					// Each name was added with a trailing separator, so the last character is
					// dropped: for names A and B, A、B、 becomes A、B. The Count > 0 check guarantees
					// there is a character to remove.
					nl = nl.Substring(0, nl.Length - 1);
					string str = string.Format(ViSealedDB<UITextStruct>.Data(3048).Name, nl);
					DesclLabel.text += "\n" + str;
				}
			}
			else if (item.m_ItemType.Value == (int)ItemType.ITEM_TYPE_HERO_CHIP)
			{
				HeroStruct hero = ViSealedDB<HeroStruct>.Data(item.m_ComposeID);
				int haveCount = LocalPlayerControler.Instance.GetItemCount((uint)hero.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
				ReceiveDataServantInPlayerProperty checkServant = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(hero.ID);
				// Without the servant, the needed chip count is asked for star 0; with it, the
				// count is asked for the servant's current star.
				if (null == checkServant)
				{
					int needItemCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(hero.ID, 0);
					LevelLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105380).Name, haveCount, needItemCount);
				}
				else
				{
					int needItemCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(hero.ID, checkServant.HeroStar.Value);
					// A need of zero switches the level line to a fixed text without counts.
					if (needItemCount == 0)
					{
						LevelLabel.text = ViSealedDB<UITextStruct>.Data(105390).Name;
					}
					else
					{
						LevelLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105400).Name, haveCount, needItemCount);
					}
				}
			}
			else
			{
				// Any other item shows a prefix text followed by the item's required level.
				LevelLabel.text = ViSealedDB<UITextStruct>.Data(105410).Name + item.m_NeedLevel;
			}
		}
		else if (itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
		{
			EquipStruct cEquipStruct =  ViSealedDB<EquipStruct>.Data(itemTempleteID);
			NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(cEquipStruct.EquipRankValue)).ColorFormatStr, cEquipStruct.Name);
			LevelLabel.text =string.Empty;
			
			DesclLabel.text = cEquipStruct.Note;
		}
		else if (itemType == GameItemType.GAME_ITEM_TYPE_MENTAL)
		{
			MentalBookStruct cMentalBookStruct =  ViSealedDB<MentalBookStruct>.Data(itemTempleteID);
			NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(cMentalBookStruct.MentalRankValue)).ColorFormatStr, cMentalBookStruct.Name);
			LevelLabel.text = string.Empty;
			DesclLabel.text = string.Empty;
			
			MentalBookProperty MentalInfo;
			MentalInfo = new MentalBookProperty();
			// A fresh MentalBookProperty is the fallback; the player's own book is looked up only
			// for a positive itemId.
			if (itemId > 0)
			{
				MentalInfo = LocalPlayerControler.Instance.GetMentalBookProperty((uint)itemId);
			}
			
			// A MentalID of 0 means no owned book was found, so the value is computed as for a
			// level-1 copy of this template.
			if (MentalInfo.MentalID == 0)
			{
				MentalInfo.StrengthLevel = 1;
				MentalInfo.TemplateID = (uint)itemTempleteID;
			}
			
			// A book with no property ID gets no attribute row.
			if (cMentalBookStruct.PropertyID > 0)
			{
				EquipStruct.BasicAttribute att = new EquipStruct.BasicAttribute();
				att.PropertyID = (int)cMentalBookStruct.PropertyID;
				att.GrowthValue = cMentalBookStruct.PropertyGrowthValue;
				att.PropertyValue = cMentalBookStruct.PropertyBaseValue;
				
				GameObject attrItemTemplete = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
				attrItemTemplete.SetActive(true);
				UILabel CurrentAttrLabel = attrItemTemplete.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
				CurrentAttrLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, 
				                                      AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(att.PropertyID), 
				                                      AllWndInstance.Instance.UIServantWndInstance.GetEquipAttrValueString(att, MentalInfo.StrengthLevel));
			}
			AttrItemGrid.repositionNow = true;
			AttrItemGrid.Reposition();
		}
	}
}
