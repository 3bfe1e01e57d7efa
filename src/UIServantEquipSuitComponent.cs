/*
 * Shows an equipment suit: its name, then one grid item per equip position in the suit. Pieces of
 * this suit that the servant is wearing are added first and marked with true. Positions still
 * empty are then filled from the EquipStruct entries with the same suit ID and marked with false.
 * Call init before SetData, which redraws at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIServantEquipSuitComponent : MonoBehaviour
{
	
	private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
	private int EquipSuitID;
	
	/// <summary>
	/// 组件
	/// </summary>	
	private UILabel NameLabel;
	private UILabel DescLabel;
	private GameObject ItemPrefab;
	private UIGrid Grid;
	
	public void init()
	{
		Grid = transform.Find("Grid").GetComponent<UIGrid>();
		ItemPrefab = transform.Find("ItemPrefab").gameObject;
		NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
		DescLabel = transform.Find("ScrollView/DescLabel").GetComponent<UILabel>();
		AddEventListener();		
	}
	
	public void AddEventListener()
	{
		
	}
	
	public void RemoveEventListener()
	{
		
	}

	public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, int EquipSuitID)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;
		this.EquipSuitID = EquipSuitID;				
		
		initView();
	}
	

	public void initView()
	{

		EquipSuitStruct equipSuitStruct = ViSealedDB<EquipSuitStruct>.Data(EquipSuitID);
		
		NameLabel.text = equipSuitStruct.Name;

		for (int c = Grid.transform.childCount - 1; c >= 0; c--)
		{
			Transform child = Grid.transform.GetChild(c);
			// Unity's Destroy takes effect only at the end of the frame, so detaching first keeps
			// the old items out of the grid's Reposition below.
			child.parent = null;
			Destroy(child.gameObject);
		}


		int pos = 0;

        // Keyed by position type; the first piece seen for a position wins, so a worn piece hides
        // the table entry for the same position.
        Dictionary<int, EquipStruct> dicEquipStruct = new Dictionary<int, EquipStruct>();

        for (int index=0;index<ReceiveDataServantEquipList.Count;index++)
        {
			ReceiveDataServantEquip hostEquip = servantInPlayerProperty.HeroEquipList[index];
			// Slots with EquipID 0 or less are empty and skipped; a worn equip's template is
			// looked up through its property to get its suit and position.
			if (hostEquip.EquipID.Value > 0)
			{
				ReceiveDataEquipProperty receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)hostEquip.EquipID.Value);

				EquipStruct equp = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);

                if (equp.EquipSuitID == EquipSuitID)
                {
                    // A second worn piece for a position that is already filled is skipped.
                    if (dicEquipStruct.ContainsKey(equp.EquipPositionType.Value))
                    {
                        continue;
                    }

                    dicEquipStruct[equp.EquipPositionType.Value] = equp;
					
					GameObject itemGo = NGUITools.AddChild(Grid.gameObject,ItemPrefab);
					itemGo.SetActive(true);
					
					UIServantEquipSuitItemComponent eqSuitItemComponent = itemGo.AddComponent<UIServantEquipSuitItemComponent>();
					eqSuitItemComponent.init();
					eqSuitItemComponent.SetData(servantInPlayerProperty, equp, true);		
					
					pos ++;

				}
			}
        }	
		
		
		// Iterates the whole EquipStruct table in order, so for a position with several suit
		// pieces the lowest-index one is shown.
		for (int i = 0; i < ViSealedDB<EquipStruct>.Datas.Count; i++)
		{
			EquipStruct equipStruct = ViSealedDB<EquipStruct>.Datas[i];
			
			if	(equipStruct.EquipSuitID == EquipSuitID)
			{				


                if (dicEquipStruct.ContainsKey(equipStruct.EquipPositionType.Value))
                {
                    continue;
                }

                dicEquipStruct[equipStruct.EquipPositionType.Value] = equipStruct;
                
                GameObject itemGo = NGUITools.AddChild(Grid.gameObject, ItemPrefab);
				itemGo.SetActive(true);
				
				UIServantEquipSuitItemComponent eqSuitItemComponent = itemGo.AddComponent<UIServantEquipSuitItemComponent>();
				eqSuitItemComponent.init();
				eqSuitItemComponent.SetData(servantInPlayerProperty, equipStruct, false);
			}
		}						
		
		Grid.repositionNow = true;
		Grid.Reposition();

		string descStr = string.Empty;
		
		if (descStr.Length > 3) descStr = descStr.Substring(0, descStr.Length - 3);
		
		DescLabel.text = descStr.Replace ("???", "\n");
		
	}
	
}
