/*
 * Draws a servant's header: type icon, quality sprite, star row, coloured name, rank and level.
 * init anchors the left and right containers through the servant view window and caches the child
 * widgets. SetData stores the property and calls initView. initView looks up the hero template
 * once and keeps it in heroStruct, so showStar and initRoleName must run after that lookup.
 */
using UnityEngine;

public class UIServantPanelViewComponent : MonoBehaviour
{
	ServantInPlayerProperty servantInPlayerProperty;
	HeroStruct heroStruct;
	UISprite SpecialTypeIcon;
	UILabel NameLabel;
	UILabel RankLabel;
	UILabel LevelLabel;
	GameObject LeftContainer;
	GameObject RightContainer;
	UISprite QulitySprite;

	public void init()
	{
		LeftContainer = transform.Find("LeftContainer").gameObject;
		RightContainer = transform.Find("RightContainer").gameObject;
		AllWndInstance.Instance.UIServantViewWndInstance.Comp._SetAnchorBase(RightContainer,UIAnchor.Side.TopRight);
		AllWndInstance.Instance.UIServantViewWndInstance.Comp._SetAnchorBase(LeftContainer, UIAnchor.Side.TopLeft);
		NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
		RankLabel = transform.Find("RankLabel").GetComponent<UILabel>();
		LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
		SpecialTypeIcon = transform.Find("SpecialTypeIcon").GetComponent<UISprite>();
		QulitySprite = transform.Find("RightContainer/QulitySprite").GetComponent<UISprite>();
	}


	public void SetData(ServantInPlayerProperty property)
	{
		servantInPlayerProperty = property;

		// A rank below 1 is raised to 1 on the stored property, so the rank key built in
		// initRoleName never uses a rank under 1.
		if (servantInPlayerProperty.HeroRank <1) {
			servantInPlayerProperty.HeroRank = 1;
		}

		initView();



	}

	void initView()
	{
		heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

		SpecialTypeIcon.spriteName = string.Format("HeroSpecialType_{0}",heroStruct.HeroSpecialType);

		showStar();
		initRoleName();


		QulitySprite.spriteName = string.Format("Qulity_{0}", heroStruct.HeroQulity);



	}


	public void SetShow(bool bShow)
	{

		gameObject.SetActive(bShow);

	}


	public void showStar()
	{
		//星的数量
		int starRank = servantInPlayerProperty.HeroStar;

		int skillStarRank = AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(starRank);
		starRank = AllWndInstance.Instance.UIServantWndInstance.ServantShowStar(starRank);

		// Children Stars/Star0 up to the configured maximum minus one must exist. The first
		// starRank of them get the tier sprite from ServantShowRank, and the rest get XingQuSe.
		// For example, a shown count of 3 with a maximum of 5 fills Star0 to Star2 and sets Star3
		// and Star4 to XingQuSe.
		for (int i = 0; i < ConstValue.ServantStarShowMax.Value; i++)
		{
			UISprite Star = transform.Find("Stars/Star" + i).GetComponent<UISprite>();
			if (i < starRank)
			{

				Star.spriteName = string.Format("xing_{0}", skillStarRank);
			}
			else
			{
				Star.spriteName = string.Format("XingQuSe");
			}
		}


	}

	void initRoleName()
	{
		int heroRank = 0;
		int heroStar = 0;

		heroRank = servantInPlayerProperty.HeroRank;
		heroStar = servantInPlayerProperty.HeroStar;
		
		LevelLabel.text = string.Format("Lv{0}", servantInPlayerProperty.HeroLevel);

		// The name colour comes from the shown tier of HeroStar, not from HeroRank. It is applied
		// with NGUI colour markup closed by [-].
		ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(heroStar)));
		NameLabel.text = string.Format("[{0}]{1}[-]", colorStruct.ColorFormatStr, heroStruct.Name);


		// The rank record key is TemplateID times 1000 plus the rank, so template 12 at rank 3
		// reads record 12003.
		GameUnitRankStruct rankStruct = ViSealedDB<GameUnitRankStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000 + heroRank);
		ColorStruct rankColor = ViSealedDB<ColorStruct>.Data(rankStruct.RankColor.Value);
		RankLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105540).Name, rankColor.ColorFormatStr, heroRank);
		// The rank label's x is set to the name label's x plus its width, so it moves with the
		// name's length.
		RankLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width, RankLabel.transform.localPosition.y, RankLabel.transform.localPosition.z);

	}






}
