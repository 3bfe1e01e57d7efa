/*
 * Fills one servant's summary block with level, quality text, four battle stats and up to six fate
 * entries. init caches the labels, grid and fate template from fixed child paths, and it must run
 * before SetData. SetData stores the property and calls initView. initView reads the hero template
 * by TemplateID, writes the labels and then rebuilds the fate grid through initYuanFenView. Every
 * refresh redraws from the stored property, so SetData must have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIServantInfoContainerViewComponent : MonoBehaviour
{
	ServantInPlayerProperty servantInPlayerProperty;
	UILabel LevelLabel;
	UILabel HeroQulityLabel;
	UIServantLevelUpComponent ServantLevelUpComponent;
	UIServantStarUpComponent ServantStarUpComponent;
	UILabel HpNameLabel;
	UILabel HpLabel;
	UILabel AttackNameLabel;
	UILabel AttackLabel;
	UILabel MagicDefenceNameLabel;
	UILabel MagicDefenceLabel;
	UILabel PhyDefenceNameLabel;
	UILabel PhyDefenceLabel;
	GameObject YuanFenPrefab;
	UIGrid YuanFenGrid;
	GameObject YuanFenBg;
	GameObject Effect_shengji_jiahao;

	ViAsynCallback<ViReceiveDataNode, object> _BattlePropertyUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

	public void init()
	{
		LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
		HeroQulityLabel = transform.Find("HeroQulityLabel").GetComponent<UILabel>();
		
		GameObject LevelBarObj = transform.Find("LevelBar").gameObject;
		ServantLevelUpComponent = LevelBarObj.GetComponent<UIServantLevelUpComponent>();

		// The level and star bars are initialised only when the component is added here. A
		// component already on the object is used as it is, without calling its init.
		if (ServantLevelUpComponent == null) {
			ServantLevelUpComponent = LevelBarObj.AddComponent<UIServantLevelUpComponent>();
			ServantLevelUpComponent.init();
		}

		GameObject StarBarObj = transform.Find("StarBar").gameObject;
		ServantStarUpComponent = StarBarObj.GetComponent<UIServantStarUpComponent>();

		if (ServantStarUpComponent == null) {
			ServantStarUpComponent = StarBarObj.AddComponent<UIServantStarUpComponent>();
			ServantStarUpComponent.init();
		}

		HpNameLabel = transform.Find("InfoContainer/HpNameLabel").GetComponent<UILabel>();
		HpLabel = transform.Find("InfoContainer/HpLabel").GetComponent<UILabel>();
		AttackNameLabel = transform.Find("InfoContainer/AttackNameLabel").GetComponent<UILabel>();
		AttackLabel = transform.Find("InfoContainer/AttackLabel").GetComponent<UILabel>();
		MagicDefenceNameLabel = transform.Find("InfoContainer/MagicDefenceNameLabel").GetComponent<UILabel>();
		MagicDefenceLabel = transform.Find("InfoContainer/MagicDefenceLabel").GetComponent<UILabel>();
		PhyDefenceNameLabel = transform.Find("InfoContainer/PhyDefenceNameLabel").GetComponent<UILabel>();
		PhyDefenceLabel = transform.Find("InfoContainer/PhyDefenceLabel").GetComponent<UILabel>();
		YuanFenGrid = transform.Find("YuanFenContainer/YuanFenGrid").GetComponent<UIGrid>();
		YuanFenPrefab = transform.Find("YuanFenContainer/YuanFenPrefab").gameObject;
		YuanFenBg = transform.Find("YuanFenContainer/Sprite").gameObject;
		Effect_shengji_jiahao = transform.Find("Effect_shengji_jiahao").gameObject;


		AddEventListener();


	}

	public void AddEventListener()
	{
	}

	void _OnBattlePropertyUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		initView();

	}
	 
	public void SetData(ServantInPlayerProperty property)
	{
		servantInPlayerProperty = property;

		initView();



	}

	void initView()
	{
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

		LevelLabel.text = servantInPlayerProperty.HeroLevel.ToString();

		// The text entry id is a fixed base plus the hero's quality, so each quality value reads
		// its own neighbouring entry.
		HeroQulityLabel.text = ViSealedDB<UITextStruct>.Data(42998 + heroStruct.HeroQulity).Name;

		HpNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttributeModel.Life);
		// Each stat label is formatted from both the current and the base battle property for the
		// same index, so the stored property must carry both.
		HpLabel.text = BattlePropertyHelper.GetValueFormatString(PropertyIndex.HPMax,servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);

		// Physical attack is shown only when ATKType exactly matches the physical type. Every
		// other ATKType value falls through to magic attack.
		if (heroStruct.ATKType == (int)ForcesAvatarData.ATKType.PhyAtk)
		{
			AttackNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttributeModel.PhyAttack);
			AttackLabel.text = BattlePropertyHelper.GetValueFormatString(PropertyIndex.PhyAttack, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
		}
		else
		{
			AttackNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttributeModel.MagicAttack);
			AttackLabel.text = BattlePropertyHelper.GetValueFormatString(PropertyIndex.MagicAttack, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
		}
		
		MagicDefenceNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttributeModel.MagicDef);
		MagicDefenceLabel.text = BattlePropertyHelper.GetValueFormatString(PropertyIndex.MagicDefence, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);
		PhyDefenceNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(AttributeModel.PhyDef);
		PhyDefenceLabel.text = BattlePropertyHelper.GetValueFormatString(PropertyIndex.PhyDefence, servantInPlayerProperty.BattleProperty, servantInPlayerProperty.BaseBattleProperty);

		initYuanFenView();

	}

	public void initYuanFenView()
	{
		// 缘分相关数据接口
		List<ServantFateData> ServantFateList = AllWndInstance.Instance.UIServantWndInstance.ServantFateList(servantInPlayerProperty.TemplateID, 1);
		// The type 2 fate entries are appended to the list returned for type 1, and the merged
		// list is then sorted.
		ServantFateList.AddRange(AllWndInstance.Instance.UIServantWndInstance.ServantFateList(servantInPlayerProperty.TemplateID, 2));
		ServantFateList.Sort(SortYuanFenShow);
		
		int childCount = YuanFenGrid.transform.childCount;
		
		// All existing grid children are destroyed before the rebuild. The loop walks from the
		// last index down, so removing a child does not shift the index of one not yet visited.
		for (int i = YuanFenGrid.transform.childCount - 1; i > -1; i--)
		{
			GameObject childObj = YuanFenGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(childObj);
		}

		childCount = 0;
		for (int i = 0; i < ServantFateList.Count; i++)
		{
			ServantFateData fateData = ServantFateList[i];

			GameObject prefab = NGUITools.AddChild(YuanFenGrid.gameObject, YuanFenPrefab);
			prefab.SetActive(true);

			// Each clone switches on one of its two labels: ActiveLabel for an active fate, Label
			// otherwise. FateType 1 takes its name from HeroFateNode, and any other type takes it
			// from EquipFateNode.
			if (fateData.IsActive)
			{

				UILabel YuanFenActiveLabel = prefab.transform.Find("ActiveLabel").GetComponent<UILabel>();
				YuanFenActiveLabel.gameObject.SetActive(true);
				if (fateData.FateType == 1)
				{
					YuanFenActiveLabel.text = fateData.HeroFateNode.FateName;
				}
				else
				{
					YuanFenActiveLabel.text = fateData.EquipFateNode.FateName;

				}
			
			}
			else
			{

				UILabel YuanFenlabel = prefab.transform.Find("Label").GetComponent<UILabel>();
				YuanFenlabel.gameObject.SetActive(true);
				if (fateData.FateType == 1)
				{
					YuanFenlabel.text = fateData.HeroFateNode.FateName;
				}
				else
				{
					YuanFenlabel.text = fateData.EquipFateNode.FateName;

				}

			}

			childCount++;
			// The check follows the increment, so the loop stops after the sixth clone. For
			// example, with nine sorted fates only the first six are shown.
			if (childCount > 5)
			{
				break;
			}

		}
		// Repositioning runs once, after all clones are added, so the grid lays out the new
		// children together.
		YuanFenGrid.repositionNow = true;
		YuanFenGrid.Reposition();

	}

	/// <summary>
	/// Builds a key where being active adds 1000 and each FateType step subtracts 100, then orders
	/// the keys in descending order. For example, active type 1 gives 900, active type 2 gives 800,
	/// inactive type 1 gives -100 and inactive type 2 gives -200. Active fates therefore come
	/// first, and within each group type 1 comes before type 2. Equal keys return 0, and List.Sort
	/// does not keep their input order.
	/// </summary>
	private int SortYuanFenShow(ServantFateData a, ServantFateData b)
	{
		int aTmp = a.FateType * (-100) + (a.IsActive ? 1000 : 0);
		int bTmp = b.FateType * (-100) + (b.IsActive ? 1000 : 0);

		//激活排在前后
		if (aTmp > bTmp)
		{
			return -1;
		}
		else if (aTmp < bTmp)
		{
			return 1;
		}

		return 0;
	}


	/// <summary>
	/// Hiding only deactivates the GameObject; the stored property stays for the next refresh.
	/// </summary>
	public void SetShow(bool bShow)
	{

		gameObject.SetActive(bShow);

	}



}
