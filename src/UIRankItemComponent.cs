/*
 * Shows one row of a ranking list. Call init before any SetData overload, and initWS before
 * SetWSData, because each only looks up the child widgets its own setters use. Each SetData
 * overload writes the row's shared click state (PlayerID, HeroID, isSingleHero), then fills the
 * rank badge, the name and level labels, one or two info lines and a hero head. _OnClick later
 * reads that click state to request the clicked player's details. SetWSData fills a reward row
 * instead: two item counts and a rank badge, with no click handler attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRankItemComponent : MonoBehaviour
{
	private UISprite RankIconSprite;

	private UILabel RankLabel;

	private UILabel Info2Label;

	private UILabel InfoLabel;

	private UILabel NameLabel;

	private UILabel LevelLabel;

	/// <summary>
	/// Set only by initWS, so this stays null on rows prepared with init.
	/// </summary>
	private UILabel GxNumLabel;

	private UILabel DmNumLabel;

	/// <summary>
	/// Holds the hero head item, which initHeadView reuses from one SetData call to the next.
	/// </summary>
	private GameObject HeadContainer;

	private GameObject DmSprite;

	/// <summary>
	/// Zero disables the click request; the faction overload always stores zero here.
	/// </summary>
	private ulong PlayerID;

	private uint HeroID;

	/// <summary>
	/// True only after the SingleFightRankProperty overload, so that only that row sends HeroID
	/// with its detail request.
	/// </summary>
	private bool isSingleHero;

	/// <summary>
	/// Each Find uses a fixed child path, so a prefab missing any of these children makes this
	/// method throw, because GetComponent or gameObject is then read on null. Unlike initWS, this
	/// also attaches the click handler.
	/// </summary>
	public void init()
	{
		RankIconSprite = base.transform.Find("RankIconSprite").GetComponent<UISprite>();
		RankLabel = base.transform.Find("RankLabel").GetComponent<UILabel>();
		Info2Label = base.transform.Find("Info2Label").GetComponent<UILabel>();
		InfoLabel = base.transform.Find("InfoLabel").GetComponent<UILabel>();
		NameLabel = base.transform.Find("NameLabel").GetComponent<UILabel>();
		LevelLabel = base.transform.Find("LevelLabel").GetComponent<UILabel>();
		HeadContainer = base.transform.Find("HeadContainer").gameObject;
		AddEventListener();
	}

	public void initWS()
	{
		RankIconSprite = base.transform.Find("RankIconSprite").GetComponent<UISprite>();
		RankLabel = base.transform.Find("RankLabel").GetComponent<UILabel>();
		GxNumLabel = base.transform.Find("GxSprite/Labelnum").GetComponent<UILabel>();
		DmNumLabel = base.transform.Find("DmSprite/Labelnum").GetComponent<UILabel>();
		DmSprite = base.transform.Find("DmSprite").gameObject;
	}

	public void AddEventListener()
	{
		// Plain assignment replaces any earlier handler on this object, so calling init again does
		// not stack click callbacks.
		UIEventListener.Get(base.gameObject).onClick = _OnClick;
	}

	public void RemoveEventListener()
	{
	}

	private void _OnClick(GameObject go)
	{
		// Rows with PlayerID 0, such as faction rows, ignore clicks.
		if (PlayerID > 0)
		{
			List<uint> iDList = new List<uint>();
			// Other row kinds send an empty hero list; single-hero rows send the one hero they
			// display.
			if (isSingleHero)
			{
				iDList.Add(HeroID);
			}
			PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, PlayerID, iDList);
		}
	}

	public void SetData(ArenaRankProperty property)
	{
		// Every overload resets the click state first, so a reused row that last showed a
		// single-hero entry does not keep sending the old hero id.
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		// The object is renamed to its rank, for example "5", which makes rows identifiable in the
		// hierarchy.
		base.gameObject.name = property.ArenaRank.ToString();
		SetRankLabel(property.ArenaRank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		// The level label is placed 10 units past the name label's right edge: a name at x = -100
		// with width 80 puts the level at x = -10. The text is set on the line before, so the
		// width read here is taken after the new name is assigned.
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		// Text entry 1333 supplies the format string, and the fight power fills its {0}.
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.FightPower);
		// Cleared so that a second line from an earlier use of this row does not remain.
		Info2Label.text = string.Empty;
		initHeadView(property.ServantTemplateID);
	}

	public void SetData(int rank, LevelRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1331).Name, property.PlayerLevel);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	/// <summary>
	/// Reuses the head item only when it is child 0 of HeadContainer and carries
	/// UICommonItemHeadComponent. Otherwise it creates a new head under the container, at unit
	/// scale and zero local position. The hero record is looked up first, and its ID, not the raw
	/// argument, is what reaches the head item.
	/// </summary>
	private void initHeadView(uint servantTemplateId, int servantStar = 0)
	{
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantTemplateId);
		UICommonItemHeadComponent uICommonItemHeadComponent = null;
		if (HeadContainer.transform.childCount > 0)
		{
			uICommonItemHeadComponent = HeadContainer.transform.GetChild(0).transform.GetComponent<UICommonItemHeadComponent>();
		}
		if (uICommonItemHeadComponent == null)
		{
			GameObject gameObject = UICommonItemHeadComponent.CreateItemGameObject(HeadContainer.transform);
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			uICommonItemHeadComponent = gameObject.GetComponent<UICommonItemHeadComponent>();
		}
		// servantStar is 0 unless the caller passes one; only the single-fight overload does so.
		uICommonItemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true, -1, 1, servantStar);
	}

	public void SetData(int rank, SpaceRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(104460).Name, property.ReachTime);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, TotalFightRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1332).Name, property.TotalFightPower);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	/// <summary>
	/// This is the only overload that marks the row as single-hero. Clicking it therefore requests
	/// that hero's detail.
	/// </summary>
	public void SetData(int rank, SingleFightRankProperty property)
	{
		isSingleHero = true;
		HeroID = property.TopFightHeroID;
		PlayerID = property.PlayerID;
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(property.TopFightHeroID);
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		// Here the first info line holds the hero's name and the second holds that hero's fight
		// power. The head also shows the hero's star.
		InfoLabel.text = heroStruct.Name;
		Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.HeroFightPower);
		initHeadView(property.TopFightHeroID, property.TopHeroStar);
	}

	public void SetData(int rank, CraftRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1334).Name, property.MaxCraftStage);
		// ReachTime is converted through ViTimerInstance.Date. The inner format pads the month and
		// day to two digits, so month 3 and day 9 print as 03 and 09.
		DateTime dateTime = ViTimerInstance.Date(property.ReachTime);
		Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1335).Name, string.Format("{0}-{1:D2}-{2:D2}", dateTime.Year, dateTime.Month, dateTime.Day));
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, PopularRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1337).Name, property.PlayerPolular);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, WudaoFightRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1343).Name, property.FightWinCount);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, RoundFightRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, property.PlayerRoundScore);
		Info2Label.text = string.Empty;
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, FactionScoreRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		// Faction rows have no player, so zero here makes _OnClick do nothing.
		PlayerID = 0uL;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.FactionName;
		// Built by concatenation rather than string.Format, but it yields the same "Lv.N" text as
		// the other overloads.
		LevelLabel.text = "Lv." + property.FactionLevel.ToString();
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1346).Name, property.SpaceScore);
		Info2Label.text = string.Empty;
		initHeadView(property.ShowHeroID);
	}

	public void SetData(int rank, WBossExploitRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		// World boss rows use both lines: the first shows exploit, and the second shows total
		// fight power through text entry 1333.
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(104470).Name, property.Exploit);
		Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.TotalFightPower);
		initHeadView(property.ServantID);
	}

	public void SetData(int rank, WBossOnceMaxHarmRankProperty property)
	{
		isSingleHero = false;
		HeroID = 0u;
		PlayerID = property.PlayerID;
		base.gameObject.name = rank.ToString();
		SetRankLabel(rank);
		NameLabel.text = property.PlayerName;
		LevelLabel.text = string.Format("Lv.{0}", property.PlayerLevel);
		LevelLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width + 10f, LevelLabel.transform.localPosition.y, LevelLabel.transform.localPosition.z);
		InfoLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(104480).Name, property.OnceMaxHarm);
		Info2Label.text = string.Format(ViSealedDB<UITextStruct>.Data(1333).Name, property.TotalFightPower);
		initHeadView(property.ServantID);
	}

	/// <summary>
	/// Needs initWS, because it uses GxNumLabel, DmNumLabel and DmSprite. RewardNodeList must hold
	/// at least two nodes, or index 1 throws. Node 0's count always goes to GxNumLabel. Node 1's
	/// count is shown only when it is positive.
	/// </summary>
	public void SetWSData(int rank, int _id)
	{
		base.gameObject.name = rank.ToString();
		RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(_id);
		RewardStruct.RewardNode rewardNode = rewardStruct.RewardNodeList[0];
		GxNumLabel.text = "x" + rewardNode.ItemCount;
		RewardStruct.RewardNode rewardNode2 = rewardStruct.RewardNodeList[1];
		// Re-activated before the check, so a reused row that hid this sprite for a zero count
		// shows it again for a positive one.
		DmSprite.SetActive(true);
		if (rewardNode2.ItemCount > 0)
		{
			DmNumLabel.text = "x" + rewardNode2.ItemCount;
		}
		else
		{
			DmSprite.SetActive(false);
		}
		// Ranks below 4 get the medal sprite at half scale, smaller than the 0.8 used in
		// SetRankLabel. Other ranks show the reward entry's name, not the rank number.
		if (rank < 4)
		{
			RankIconSprite.gameObject.SetActive(true);
			RankLabel.gameObject.SetActive(false);
			RankIconSprite.spriteName = RankSpriteName(rank);
			RankIconSprite.MakePixelPerfect();
			RankIconSprite.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		}
		else
		{
			RankIconSprite.gameObject.SetActive(false);
			RankLabel.gameObject.SetActive(true);
			RankLabel.text = rewardStruct.Name;
			// Ranks 4 and 5 get the first gradient; rank 6 and above get the second.
			if (rank < 6)
			{
				RankLabel.gradientTop = new Color(43f / 51f, 0.38431373f, 0.9960784f);
				RankLabel.gradientBottom = new Color(0.4901961f, 0.19215687f, 0.7725491f);
			}
			else
			{
				RankLabel.gradientTop = new Color(0.5254902f, 0.75686276f, 0.99215686f);
				RankLabel.gradientBottom = new Color(0.24705882f, 0.34901962f, 0.7921569f);
			}
		}
	}

	/// <summary>
	/// Ranks below 4 show a medal sprite. MakePixelPerfect first resizes it to the sprite's own
	/// size, and the 0.8 scale is then applied to that. A rank of 0 or less also takes this branch
	/// and gets an empty sprite name. Any other rank is printed as text, for example 12 becomes
	/// "12".
	/// </summary>
	private void SetRankLabel(int rank)
	{
		if (rank < 4)
		{
			RankIconSprite.gameObject.SetActive(true);
			RankLabel.gameObject.SetActive(false);
			RankIconSprite.spriteName = RankSpriteName(rank);
			RankIconSprite.MakePixelPerfect();
			RankIconSprite.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		else
		{
			RankIconSprite.gameObject.SetActive(false);
			RankLabel.gameObject.SetActive(true);
			RankLabel.text = rank.ToString();
		}
	}

	private string RankSpriteName(int rank)
	{
		// Only ranks 1, 2 and 3 map to a sprite name; every other value returns an empty string.
		switch (rank)
		{
		case 3:
			return "DiSanMing";
		case 2:
			return "DiErMing";
		case 1:
			return "DiYiMing";
		default:
			return string.Empty;
		}
	}
}
