/*
 * Builds a servant's fate page: two formation grids of heads (primary and senior) and a grid of
 * fate entries, all inside a table. SetData stores the servant property and looks up its hero.
 * SetShow(true) then rebuilds everything through initView, which calls init first if it has not
 * run. The fate callbacks store the new property and, only while the panel is active, pass it to
 * every entry for a full rebuild.
 */
using UnityEngine;

public class UIServantYuanFenPanelComponent : MonoBehaviour 
{
	private ServantInPlayerProperty servantInPlayerProperty = null;
	private HeroStruct heroStruct = null;
	
	private UITable Table;
	private GameObject YuanFenPrefab= null;
	private UIGrid YuanFenGrid= null;
	private UIGrid PrimaryGrid= null;
	private UIGrid SeniorGrid= null;
	private GameObject ServantPrefab= null;
	
	/// <summary>
	/// Set by init. initView and updateView call init on demand while it is false.
	/// </summary>
	private bool isInit;
	
	public void init()
	{
		isInit = true;
		
		Table = transform.Find("ScrollView/Table").GetComponent<UITable>();
		YuanFenGrid = transform.Find("ScrollView/Table/YuanFenContainer/YuanFenGrid").GetComponent<UIGrid>();
		YuanFenPrefab = transform.Find("ScrollView/Table/YuanFenContainer/YuanFenPrefab").gameObject;
		PrimaryGrid = transform.Find("ScrollView/Table/FormationContainer/PrimaryGrid").GetComponent<UIGrid>();
		SeniorGrid = transform.Find("ScrollView/Table/FormationContainer/SeniorGrid").GetComponent<UIGrid>();
		ServantPrefab = transform.Find("ScrollView/Table/FormationContainer/ServantPrefab").gameObject;

		AddEventListener();
	}
	
	public void AddEventListener()
	{
	}
	
	public void RemoveEventListener()
	{
	}
		
	public void SetData(ServantInPlayerProperty property,int TemplateID)
	{
		this.servantInPlayerProperty = property;
		// A property with TemplateID 0 is given the passed ID, which writes into the caller's
		// property object.
		if(this.servantInPlayerProperty.TemplateID == 0)
		{
			this.servantInPlayerProperty.TemplateID = (uint)TemplateID;
		}
		heroStruct = ViSealedDB<HeroStruct>.Data(this.servantInPlayerProperty.TemplateID);
	}
	
	void initView()
	{
		if(!isInit )
		{
			init();
		}

		int oldCount =PrimaryGrid.transform.childCount;
		for(int index = PrimaryGrid.transform.childCount - 1 ; index > -1; index--)
		{
			GameObject item = PrimaryGrid.transform.GetChild(index).gameObject;
			NGUITools.Destroy(item);
		}

		// Each formation grid starts with the servant's own head, followed by one head for each
		// listed hero whose ID is above zero.
		GameObject tempHero = NGUITools.AddChild(PrimaryGrid.gameObject,ServantPrefab);
		tempHero.SetActive(true);
		UIServantHeadContainerComponent Herotemp = tempHero.GetComponent<UIServantHeadContainerComponent>();
		if(Herotemp == null)
		{
			Herotemp = tempHero.AddComponent<UIServantHeadContainerComponent>();
			Herotemp.init();
		}
		Herotemp.SetData(heroStruct.ID);
		for(int i = 0; i< heroStruct.PrimaryFateNodeList.Length; i++)
		{
			int ServantId = heroStruct.PrimaryFateNodeList[i].HeroID.Value;
			if(ServantId>0)
			{
				tempHero = NGUITools.AddChild(PrimaryGrid.gameObject,ServantPrefab);
				tempHero.SetActive(true);
				Herotemp = tempHero.GetComponent<UIServantHeadContainerComponent>();
				if(Herotemp == null)
				{
					Herotemp = tempHero.AddComponent<UIServantHeadContainerComponent>();
					Herotemp.init();
				}
				Herotemp.SetData(ServantId);
			}
		}
		PrimaryGrid.repositionNow = true;
		PrimaryGrid.Reposition();
		

		oldCount =SeniorGrid.transform.childCount;
		for(int index = SeniorGrid.transform.childCount - 1 ; index > -1; index--)
		{
			GameObject item = SeniorGrid.transform.GetChild(index).gameObject;
			NGUITools.Destroy(item);
		}
		
		tempHero = NGUITools.AddChild(SeniorGrid.gameObject,ServantPrefab);
		tempHero.SetActive(true);
		Herotemp = tempHero.GetComponent<UIServantHeadContainerComponent>();
		if(Herotemp == null)
		{
			Herotemp = tempHero.AddComponent<UIServantHeadContainerComponent>();
			Herotemp.init();
		}
		Herotemp.SetData(heroStruct.ID);
		for(int i = 0; i< heroStruct.SeniorFateNodeList.Length; i++)
		{
			int ServantId = heroStruct.SeniorFateNodeList[i].HeroID.Value;
			if(ServantId >0)
			{
				tempHero = NGUITools.AddChild(SeniorGrid.gameObject,ServantPrefab);
				tempHero.SetActive(true);
				Herotemp = tempHero.GetComponent<UIServantHeadContainerComponent>();
				if(Herotemp == null)
				{
					Herotemp = tempHero.AddComponent<UIServantHeadContainerComponent>();
					Herotemp.init();
				}
				Herotemp.SetData(ServantId);
			}
		}
		SeniorGrid.repositionNow = true;
		SeniorGrid.Reposition();
		
		
		
		
		oldCount =YuanFenGrid.transform.childCount;
		for(int index = YuanFenGrid.transform.childCount - 1 ; index > -1; index--)
		{
			GameObject item = YuanFenGrid.transform.GetChild(index).gameObject;
			NGUITools.Destroy(item);
		}

		GameObject data = null;
		UIServantYuanFenItemComponent yuanFentemp = null;

		FateStruct tempFate = ViSealedDB<FateStruct>.Data(heroStruct.FateID.Value);
		for(int i=0; i<tempFate.HeroFateNodeList.Length; i++)
		{
			FateStruct.HeroFateNode heroFateNode = tempFate.HeroFateNodeList[i];
			// A hero fate is listed only when its first partner ID is above zero. i is passed as
			// both index and slot, so the position in HeroFateNodeList is what activation requests
			// use.
			if(heroFateNode.FateHeroList[0] >0)
			{
				data = NGUITools.AddChild(YuanFenGrid.gameObject,YuanFenPrefab);
				data.SetActive(true);
				yuanFentemp = data.GetComponent<UIServantYuanFenItemComponent>();
				if(yuanFentemp == null)
				{
					yuanFentemp = data.AddComponent<UIServantYuanFenItemComponent>();
					yuanFentemp.init();
				}
				yuanFentemp.SetData(servantInPlayerProperty , heroFateNode, i, i);
			}
		}
		for(int j=0; j<tempFate.EquipFateNodeList.Length; j++)
		{
			FateStruct.EquipFateNode equipFateNode = tempFate.EquipFateNodeList[j];

			int uiEquipId = equipFateNode.uiEquipID;
			if(uiEquipId>0)
			{
				data = NGUITools.AddChild(YuanFenGrid.gameObject,YuanFenPrefab);
				data.SetActive(true);
				yuanFentemp = data.GetComponent<UIServantYuanFenItemComponent>();
				if(yuanFentemp == null)
				{
					yuanFentemp = data.AddComponent<UIServantYuanFenItemComponent>();
					yuanFentemp.init();
				}
				// Equipment entries get indexes after HeroFateNodeList.Length, while j stays the
				// slot into EquipFateList. For example, 3 hero fates make equipment entry j=1 sort
				// at 4.
				yuanFentemp.SetData(servantInPlayerProperty , equipFateNode,tempFate.HeroFateNodeList.Length + j,j);
			}
		}


		// The sort is set before Reposition so entries are ordered by SortIndex, which puts
		// activatable hero fates (lowered by 100 during SetData) first.
		YuanFenGrid.onCustomSort = YuanFenSort;
		YuanFenGrid.repositionNow = true;
		YuanFenGrid.Reposition();

		// The table is repositioned last, after the grids inside it have their final layout.
		Table.repositionNow = true;
		Table.Reposition();
	}

	/// <summary>
	/// Orders entries by ascending SortIndex. Both transforms must carry an item component, or the
	/// SortIndex read throws.
	/// </summary>
	public static int YuanFenSort(Transform a, Transform b)
	{
		int aIndex = a.GetComponent<UIServantYuanFenItemComponent>().SortIndex;
		int bIndex = b.GetComponent<UIServantYuanFenItemComponent>().SortIndex;
		if(aIndex < bIndex)
		{
			return -1;
		}
		else if(aIndex > bIndex)
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}


	/// <summary>
	/// Builds only when shown, active in the hierarchy and after SetData has found a hero. Hiding
	/// keeps the existing children.
	/// </summary>
	public void SetShow(bool bShow)
	{
		gameObject.SetActive(bShow);
		if(bShow && gameObject.activeInHierarchy && heroStruct != null)
		{
			initView();
		}
	}

	/// <summary>
	/// While the panel is inactive, the new property is stored but the entries are not refreshed.
	/// The next SetShow(true) rebuilds from the stored property.
	/// </summary>
	public void OnServantFateCallback(ServantInPlayerProperty servantInPlayerProperty)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;
		if(!gameObject.activeInHierarchy)
			return;
		updateView();
	}
	public void OnServantEquipFateCallback(ServantInPlayerProperty servantInPlayerProperty)
	{
		this.servantInPlayerProperty = servantInPlayerProperty;
		if(!gameObject.activeInHierarchy)
			return;
		updateView();
	}

	void updateView()
	{
		if(!isInit )
		{
			init();
		}


		// Both callbacks end here and call each entry's OnServantEquipFateCallback, which reruns
		// that entry's initView with the new property.
		UIServantYuanFenItemComponent[] items = YuanFenGrid.GetComponentsInChildren<UIServantYuanFenItemComponent>();
		for(int i=0;i<items.Length;++i)
		{
			items[i].OnServantEquipFateCallback(this.servantInPlayerProperty);
		}
	}
}
