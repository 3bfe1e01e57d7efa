/*
 * Drives one rank card: level, name, rank text, an arrow and a hero head portrait. AddReference
 * must run before SetData, because SetData writes to the widgets it caches. The best-rank panel
 * uses two of these, one for the winner's entry and one for the loser's.
 */
using UnityEngine;

public class UIArenaRankComponent : BaseSubPanelComp
{
	private UILabel _levelLabel;

	private UILabel _nameLabel;

	private UILabel _rankLabel;

	private GameObject _roleHeadRoot;

	private GameObject Arrow;

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
		this._levelLabel = base.transform.Find("Team/LevelLabel").GetComponent<UILabel>();
		this._nameLabel = base.transform.Find("Team/NameLabel").GetComponent<UILabel>();
		this._rankLabel = base.transform.Find("Rank/Label").GetComponent<UILabel>();
		this._roleHeadRoot = base.transform.Find("RoleHead").gameObject;
		this.Arrow = base.transform.Find("Arrow").gameObject;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
	}

	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}

	/// <summary>
	/// The noExChange flag takes priority over isWin. It hides the arrow and uses text 296;
	/// otherwise the arrow shows, with text 294 for a win and 295 for a loss, each given the
	/// ArenaRank.
	/// </summary>
	public void SetData(ArenaExtraMessge data, bool isWin = true, bool noExChange = false)
	{
		this._levelLabel.text = "Lv." + data.PlayerLevel;
		this._nameLabel.text = data.RoleName;
		if (noExChange)
		{
			this.Arrow.SetActive(false);
			this._rankLabel.text = string.Format(this._GetTextName(296), data.ArenaRank.ToString());
		}
		else
		{
			this.Arrow.SetActive(true);
			if (isWin)
			{
				this._rankLabel.text = string.Format(this._GetTextName(294), data.ArenaRank.ToString());
			}
			else
			{
				this._rankLabel.text = string.Format(this._GetTextName(295), data.ArenaRank.ToString());
			}
		}
		this._CreateRoleHead(data);
	}

	private void _CreateRoleHead(ArenaExtraMessge data)
	{
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(data.TemplateID);
		int childCount = this._roleHeadRoot.transform.childCount;
		// Removes every existing head from last child to first, so each index still points at a
		// valid child as earlier ones go.
		for (int i = childCount - 1; i > -1; i--)
		{
			GameObject oldHead = this._roleHeadRoot.transform.GetChild(i).gameObject;
			NGUITools.Destroy(oldHead);
		}
		// The new head is parented under RoleHead with unit scale and zero offset, then set up as
		// a hero item using the message's TemplateID.
		GameObject roleHead = UICommonItemHeadComponent.CreateItemGameObject(null);
		roleHead.transform.parent = this._roleHeadRoot.transform;
		roleHead.transform.localScale = Vector3.one;
		roleHead.transform.localPosition = Vector3.zero;
		UICommonItemHeadComponent headComponent = roleHead.transform.GetComponent<UICommonItemHeadComponent>();
		headComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)data.TemplateID, true, -1, 1, 0, 0, false, false, 0);
	}
}
