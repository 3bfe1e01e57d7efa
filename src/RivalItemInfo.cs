/*
 * Fills a rival-detail card with one ranked opponent's data and a row of up to three defence-team
 * entries. Awake caches the child widgets and hides the "Team/Item" template, so Awake must run
 * before SetData. SetData fills the labels and icon, then clones the template once per defender.
 * Clones are tracked in _items, and each SetData destroys the previous clones before building new
 * ones. The back button only deactivates the card's GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RivalItemInfo : UnityEngine.MonoBehaviour
{
	private UILabel _nameLabel;

	private UILabel _rankingLabel;

	private UILabel _successCountLabel;

	private UILabel _totalPower;

	private UILabel _sociatyNameLabel;

	private UILabel _levelLabel;

	private GameObject _item;

	private GameObject _itemRoot;

	private UISprite _iconSprite;

	private GameObject _backBtn;

	/// <summary>
	/// Clones made by SetData; _ClearItems empties this list so repeated SetData calls replace the
	/// row instead of adding to it.
	/// </summary>
	private List<GameObject> _items = new List<GameObject>();

	private void Awake()
	{
		this._nameLabel = base.transform.Find("Name").GetComponent<UILabel>();
		this._rankingLabel = base.transform.Find("RankingValue").GetComponent<UILabel>();
		this._successCountLabel = base.transform.Find("SuccessCountValue").GetComponent<UILabel>();
		this._totalPower = base.transform.Find("PowerValue").GetComponent<UILabel>();
		this._sociatyNameLabel = base.transform.Find("SociatyName").GetComponent<UILabel>();
		this._levelLabel = base.transform.Find("Level").GetComponent<UILabel>();
		// The template stays inactive, so only clones show; its local position is the anchor for
		// the row layout.
		this._item = base.transform.Find("Team/Item").gameObject;
		this._item.SetActive(false);
		this._itemRoot = base.transform.Find("Team").gameObject;
		this._iconSprite = base.transform.Find("Icon").GetComponent<UISprite>();
		this._backBtn = base.transform.Find("BackBtn").gameObject;
		UIEventListener.Get(this._backBtn).onClick = new UIEventListener.VoidDelegate(this._BackBtnOnClick);
	}

	private void _BackBtnOnClick(GameObject go)
	{
		base.gameObject.SetActive(false);
	}

	public void SetData(ArenaRankProperty property)
	{
		// The icon comes from the hero row for the opponent's ServantTemplateID, drawn from the
		// NPCFang atlas.
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(property.ServantTemplateID);
		this._iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.NPCFang);
		this._iconSprite.spriteName = heroStruct.IconName;
		this._nameLabel.text = property.PlayerName;
		this._totalPower.text = property.FightPower.ToString();
		this._rankingLabel.text = property.ArenaRank.ToString();
		this._successCountLabel.text = property.SuccessCount.ToString();
		this._levelLabel.text = property.PlayerLevel.ToString();
		// The guild-name label always gets a fixed UI text entry, not a value from the property.
		this._sociatyNameLabel.text = ViSealedDB<UITextStruct>.GetData(103900u).Name;
		// Read the template position before clearing, so each rebuilt row starts from the same
		// anchor.
		Vector3 localPosition = this._item.transform.localPosition;
		this._ClearItems();
		// At most three defenders are shown. An ID of 0 ends the row early, so DefenceList must
		// hold three entries unless a zero entry comes first.
		for (int i = 0; i < 3; i++)
		{
			if (property.DefenceList[i].ID == 0uL)
			{
				break;
			}
			ArenaItem component = NGUITools.AddChild(this._itemRoot, this._item).GetComponent<ArenaItem>();
			component.gameObject.SetActive(true);
			component.transform.localScale = Vector3.one * 0.8f;
			// Each clone sits 80 units further right than the last; for example, i = 2 is placed
			// at the template x + 160, scaled to 0.8.
			component.transform.localPosition = localPosition + new Vector3(80f, 0f, 0f) * i;
			component.SetData(property.DefenceList[i]);
			this._items.Add(component.gameObject);
		}
	}

	private void _ClearItems()
	{
		foreach (GameObject item in this._items)
		{
			// Unity's Destroy is deferred to the end of the frame, so the list is cleared right
			// away rather than relying on the objects vanishing.
			UnityEngine.Object.Destroy(item);
		}
		this._items.Clear();
	}
}
