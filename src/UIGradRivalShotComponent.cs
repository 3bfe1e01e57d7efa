/*
 * Shows a rival's profile card: name, fight power, level, a fixed text label, and a row of servant
 * items cloned from a hidden template under "Team". The first servant in the list also sets the
 * large hero icon and its rank frame. AddReference must run before SetData, because SetData uses
 * the cached labels and the template. The back button only hides the card's GameObject.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIGradRivalShotComponent : BaseSubPanelComp 
{
	private UILabel _nameLabel;
	private UILabel _totalPower;
	private UILabel _sociatyNameLabel;
	private UILabel _levelLabel;
	private GameObject _item;
	private GameObject _itemRoot;

	private UISprite _iconSprite;
	private UISprite _rankSprite;

	private GameObject _backBtn;

	private List<GameObject> _items = new List<GameObject>();

	public UIGradRivalShotComponent()
	{

	}
	
	public override void AddReference ()
	{
		base.AddReference ();
		_nameLabel = this.transform.Find ("Name").GetComponent<UILabel> ();
		_totalPower = this.transform.Find ("PowerValue").GetComponent<UILabel> ();
		_sociatyNameLabel = this.transform.Find ("SociatyName").GetComponent<UILabel> ();
		_levelLabel = this.transform.Find ("Level").GetComponent<UILabel> ();
        _item = this.transform.Find("Team/Item").gameObject;
		// The template stays inactive, so only the clones built in SetData are visible.
		_item.SetActive (false);
		_itemRoot = this.transform.Find ("Team").gameObject;
		_iconSprite = this.transform.Find ("Icon").GetComponent<UISprite> ();
		_rankSprite = this.transform.Find ("IconBg").GetComponent<UISprite> ();

		_backBtn = this.transform.Find ("BackBtn").gameObject;
		UIEventListener.Get (_backBtn).onClick = _BackBtnOnClick;
	}

	private void _BackBtnOnClick(GameObject go)
	{
		this.gameObject.SetActive (false);
	}

	public void SetData(RivalerData property)
	{
		_nameLabel.text = property.name;
		_totalPower.text = property.FightPower.ToString ();
		_levelLabel.text = property.level.ToString ();
		_sociatyNameLabel.text = ViSealedDB<UITextStruct>.Data (100420).Name;

        // The template's position is the row's origin, and each clone is shifted 90 units right
        // per index; for example, servant 2 sits at origin + (180, 0, 0).
        Vector3 itemInitialPos = _item.transform.localPosition;
		// Clones from an earlier call are destroyed first, so repeated calls don't stack rows.
		_ClearItems ();
		for(int i=0;i<property.servantList.Count;i++){
			// Expects the template to carry an ArenaItem component; each clone is parented under
			// "Team" and scaled to 0.8.
			ArenaItem item = NGUITools.AddChild (_itemRoot, _item).GetComponent<ArenaItem>();
            item.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one * 0.8f;
			item.transform.localPosition = itemInitialPos + new Vector3 (90, 0, 0) * i;
			_items.Add(item.gameObject);
			item.SetData(property.servantList[i]);
			// Only the first servant sets the hero icon and rank frame; with an empty servant
			// list, both keep their previous sprites.
			if(0 == i){
				_SetCurHeroInfo(property.servantList[i]);
			}
		}
	}

	private void _SetCurHeroInfo(ArenaDefenceProperty property)
	{
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(property.TemplateID);
		_iconSprite.spriteName = heroStruct.IconName;
		_rankSprite.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName( property.Rank);
	}

	private void _ClearItems()
	{
		foreach(GameObject item in _items)
			NGUITools.Destroy(item);
		_items.Clear();
	}
}
