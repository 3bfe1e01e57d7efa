/*
 * Fills a hero tooltip from the hero record: type and quality icons, a type text, a star-colored
 * name, a portrait, and the first big skill's name, description and icon. References to child
 * widgets are resolved on the first call only. Both containers are emptied on every call before
 * new icons are added, so icons from the previous hero are removed. The background height is then
 * set from the skill description's height.
 */
using UnityEngine;

public class UIServantInfoTipPanelComponent : MonoBehaviour
{
	private UILabel ServantNameLabel;
	private UILabel SkillNameLabel;
	private UILabel SkillDesclLabel;
 	private UILabel ServantTypeLabel;
	private GameObject ServantHeadContainer;
	private GameObject SkillHeadContainer;


	private UISprite SpecialTypeIcon;
	private UISprite ServantTypeIcon;
	private UISprite PanelBg;
	private UISprite HeroQulityTexture;


	private bool inited = false;
	/// <summary>
	/// Runs its lookups once, and the inited flag makes later calls return at once. Every named
	/// child must exist.
	/// </summary>
	private void CheckReferences()
	{
		if (inited) return;
		inited = true;

		ServantNameLabel      = transform.Find("ServantNameLabel").GetComponent<UILabel>();
		SkillDesclLabel    = transform.Find("SkillDesclLabel").GetComponent<UILabel>();
		SkillNameLabel     = transform.Find("SkillNameLabel").GetComponent<UILabel>();
		ServantTypeLabel   = transform.Find("ServantTypeLabel").GetComponent<UILabel>();
		ServantHeadContainer  = transform.Find("ServantHeadContainer").gameObject;
		SkillHeadContainer    = transform.Find("SkillHeadContainer").gameObject;
		SpecialTypeIcon        = transform.Find("SpecialTypeIcon").GetComponent<UISprite>();
		ServantTypeIcon       = transform.Find("ServantTypeIcon").GetComponent<UISprite>();
		HeroQulityTexture = transform.Find("HeroQulityTexture").GetComponent<UISprite>();
		PanelBg = gameObject.GetComponent<UISprite>();
	}

	public void SetData(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
	{
		initView(itemType, itemTempleteID, itemCount, itemId);
	}

	private void initView(GameItemType itemType, int itemTempleteID, int itemCount, int itemId)
	{
		CheckReferences();
		HeroStruct hero = ViSealedDB<HeroStruct>.Data(itemTempleteID);
		

		SpecialTypeIcon.spriteName = string.Format("HeroSpecialType_{0}",hero.HeroSpecialType);
		ServantTypeIcon.spriteName = string.Format("DefinitionType_{0}_{1}", hero.DefinitionType, hero.ATKType);
		
		ServantTypeLabel.text = AllWndInstance.Instance.UIServantWndInstance.TypeDesc(hero);

		// The name color comes from the hero's star value, mapped through the servant window's
		// show rank and then to a color row.
		ColorStruct cs =ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(hero.StarValue)));
		ServantNameLabel.text = string.Format("[{0}]{1}[-]", cs.ColorFormatStr, hero.Name);

		HeroQulityTexture.spriteName = string.Format("HeroQulity_{0}",hero.HeroQulity);
		int childCount = ServantHeadContainer.transform.childCount;
		for (int i = ServantHeadContainer.transform.childCount - 1; i > -1; i--)
		{
			GameObject go = ServantHeadContainer.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}
		childCount = SkillHeadContainer.transform.childCount;
		for (int i = SkillHeadContainer.transform.childCount - 1; i > -1; i--)
		{
			GameObject go = SkillHeadContainer.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}
		GameObject itemGameObject = UICommonItemHeadComponent.CreateItemGameObject(ServantHeadContainer.transform);
		UICommonItemHeadComponent itemHead = itemGameObject.GetComponent<UICommonItemHeadComponent>();
		itemHead.SetData(itemType, itemTempleteID, true, -1, itemCount, -1, 0, false, false, 0);
		itemGameObject.SetActive(true);
		itemGameObject.transform.localPosition = Vector3.zero;
		itemGameObject.transform.localScale = new Vector3(1, 1, 1);

		// Starts at index 1, so the first skill node is never considered. The first node with a
		// big-skill flag above 0 fills the skill name, description and icon, and the loop stops
		// there. If none qualifies, the skill labels keep the previous call's text.
		for(int i = 1; i < hero.ActiveSkillNodeList.Length ; i++)
		{
			SpellStruct3 skillInfo = (SpellStruct3)hero.ActiveSkillNodeList[i].SpellNode;
			if(null != skillInfo && skillInfo.IsBigSkill > 0)
			{

				SkillNameLabel.text = skillInfo.Name.Trim();
				// The description is always built for gear index 1.
				int atkGearIdx = 1;
				SkillDesclLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetSkillDamgDesc(skillInfo, atkGearIdx);
				
				GameObject skIco = UISkillHeadComponent.createHead(0, skillInfo.IconName, 0, true,false);
				skIco.transform.parent = SkillHeadContainer.transform;
				skIco.transform.localScale = Vector3.one;
				skIco.transform.localPosition = Vector3.zero;
				break;
			}
		}
		
		// The background grows with the description: a 60-high description gives a 236-high panel.
		PanelBg.height = SkillDesclLabel.height + 176;
	}
}
