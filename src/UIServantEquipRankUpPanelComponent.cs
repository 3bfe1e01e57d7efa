/*
 * Drives an equipment rank-up panel: the player fills up to MaxEquipItemCount slots with items or
 * spare equipment, and the panel previews the resulting experience, rank, strength-level
 * requirement and gold cost before sending the upgrade request. init must run first, because it
 * caches every child widget and binds each slot component to its index. SetData or SetShow then
 * calls initView, which draws the attribute rows and both bars. Slot edits go through AddEquip,
 * RemoveEquip and AddItemOnClick, and each one refreshes the preview through UpdatePreExpView.
 * When the server reports new experience or a new rank, UpdateExpEnumerator animates the bar,
 * clears the selection and redraws the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class UIServantEquipRankUpPanelComponent : MonoBehaviour
{
	private ReceiveDataEquipProperty receiveDataEquipProperty = null;
	private ReceiveDataServantInPlayerProperty playerProperty = null;
	GameObject RankUpBtn;
	GameObject AddItemBtn;
	GameObject ItemHeadContainer;
	UICommonItemHeadComponent ItemHeadComponent;
	GameObject AttItemPrefab;
	UIGrid AttrItemGrid;
	UILabel LevelNeedLabel;
	 /// <summary>
	 /// Upper bound on the number of slots (keys of rankUpEquips), not on items; one slot can hold
	 /// several items that share a template.
	 /// </summary>
	 public static int MaxEquipItemCount = 5;
	/// <summary>
	/// Slot widgets, indexed the same way as rankUpEquips keys; AddEquip and RemoveEquip index this
	/// array by slot number, so it needs at least MaxEquipItemCount entries.
	/// </summary>
	UIServantEquipRankUpItemComponent[] RankUpItemComponents;
	UILabel CurrentRankLabel;
	UILabel NextRankLabel;
	UILabel SliderLabel;
	UILabel AddLabel;
	UISlider Slider;
	/// <summary>
	/// Bar showing where experience would land with the current selection, while Slider shows the
	/// real experience; UpdateExpEnumerator tweens Slider up to this value.
	/// </summary>
	UISlider PreViewSlider;
	EquipStruct equipStruct;
	UILabel JinBiCostLabel;
	/// <summary>
	/// Gold cost cached by UpdatePreExpView so that OnCoinUpdateCallBack can recolour the cost
	/// label without recomputing it.
	/// </summary>
	int NeedGold;

	/// <summary>
	/// Set when the rank changes on the server; UpdateExpEnumerator reads it only after its waits,
	/// so a rank change that arrives mid-animation still reaches the rank-up branch.
	/// </summary>
	bool needOpenRankUpWnd = false;

	public void init() {
		RankUpBtn = transform.Find("RankUpBtn").gameObject;
		AddItemBtn = transform.Find("AddItemBtn").gameObject;
		ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;
		AttrItemGrid = transform.Find("AttrItemGrid").GetComponent<UIGrid>();
		AttItemPrefab = transform.Find("AttItemPrefab").gameObject;
		// The true argument also finds inactive slot objects, so hidden slots still get an index.
		RankUpItemComponents = transform.Find("ItemContainer").GetComponentsInChildren<UIServantEquipRankUpItemComponent>(true);
		for (int i = 0; i < RankUpItemComponents.Length; i++) {
			RankUpItemComponents[i].init(this, i);
		}

		CurrentRankLabel = transform.Find("CurrentRankLabel").GetComponent<UILabel>();
		NextRankLabel = transform.Find("NextRankLabel").GetComponent<UILabel>();
		Slider = transform.Find("LevelBar/Slider").GetComponent<UISlider>();
		SliderLabel = transform.Find("LevelBar/Slider/SliderLabel").GetComponent<UILabel>();

		AddLabel = transform.Find("LevelBar/Slider/AddLabel").GetComponent<UILabel>();
		AddLabel.gameObject.SetActive(false);
		// Once the "+exp" tween finishes, the label hides itself through OnAddValueComplete.
		AddLabel.GetComponent<UITweener>().AddOnFinished(OnAddValueComplete);
		PreViewSlider = transform.Find("LevelBar/PreViewSlider").GetComponent<UISlider>();
		JinBiCostLabel = transform.Find("CostLabel").GetComponent<UILabel>();
		LevelNeedLabel = transform.Find("LevelNeedLabel").GetComponent<UILabel>();
		AddEventListener();
	}

	public void AddEventListener() {
		UIEventListener.Get(RankUpBtn).onClick = _RankUpBtnOnClick;
		UIEventListener.Get(AddItemBtn).onClick = _AddItemBtnOnClick;
	}

	public void RemoveEventListener() {

	}

	public void SetData(ReceiveDataServantInPlayerProperty playerProperty, ReceiveDataEquipProperty equipProperty) {
		this.playerProperty = playerProperty;
		this.receiveDataEquipProperty = equipProperty;
		// The static equipment record is looked up by template ID here, so initView can later pass
		// its ID to the item head.
		equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
		// An inactive panel only stores the data; SetShow draws it when the panel is shown.
		if (this.gameObject.activeSelf) {
			initView();
		}
	}

	public void SetShow(bool bShow) {
		this.gameObject.SetActive(bShow);
		if (this.gameObject.activeSelf && receiveDataEquipProperty != null) {
			initView();
		}
	}

	void OnEnable() {
	}

	/// <summary>
	/// Unity stops this object's coroutines when it is deactivated, so the animation flag is
	/// cleared here; otherwise a later rank update would be ignored as if an animation were still
	/// playing.
	/// </summary>
	void OnDisable() {
		needOpenRankUpWnd = false;
		isPlayingExpAnimation = false;
		AllWndInstance.Instance.FightPowerUpWnd.ClearWatchProperty();
	}

	/// <summary>
	/// A rank change only sets the flag while an animation is running; the running coroutine then
	/// picks it up and takes the rank-up branch.
	/// </summary>
	public void OnEquipRankUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject) {
		needOpenRankUpWnd = true;
		if (!isPlayingExpAnimation && this.gameObject.activeSelf) {
			StopAllCoroutines();
			StartCoroutine(UpdateExpEnumerator());
		}
	}

	/// <summary>
	/// An experience change always restarts the animation, and StopAllCoroutines cancels any run
	/// that is still in progress.
	/// </summary>
	public void OnEquipRankExpUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject) {
		if (this.gameObject.activeSelf) {
			StopAllCoroutines();
			StartCoroutine(UpdateExpEnumerator());
		}
	}

	bool isPlayingExpAnimation;

	/// <summary>
	/// Plays the feedback for a finished upgrade. The bar tweens from the real value to the preview
	/// value over 0.5 s, slot icons fly to the bar label, and a "+exp" label appears. The selection
	/// is then cleared and the panel is refreshed, fully after a rank change and only the bar
	/// otherwise.
	/// </summary>
	IEnumerator UpdateExpEnumerator() {
		iTween.Stop(this.gameObject);
		isPlayingExpAnimation = true;
		// The total is read before ClearEquipList empties rankUpEquips further down; reading it
		// later would show "+0".
		int itemTotalExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(rankUpEquips);
		float fromValue = Slider.value;
		float toValue = PreViewSlider.value;
		float iTweenTime = 0.5f;
		// OnValueUpdate moves the bar each frame; OnValueComplete then snaps it to the real server
		// values through UpdateExpView.
		iTween.ValueTo(this.gameObject, iTween.Hash("from", fromValue
			, "to", toValue
			, "time", iTweenTime
			, "onupdatetarget", this.gameObject
			, "onupdate", "OnValueUpdate"
			, "oncompletetarget", this.gameObject
			, "oncomplete", "OnValueComplete"
			, "ignoretimescale", false
			));
		#region icon
		int iconCount = 0;
		for (int i = 0; i < RankUpItemComponents.Length; i++) {

			if (RankUpItemComponents[i].rankUpEquips != null) {
				iconCount++;
			}
		}
		float iconTweenTime = 0.3f;
		// The 0.5 s wait happens only when at least one slot is filled, so an empty selection goes
		// straight to the label. Each flying icon takes 0.3 s and is destroyed at 0.5 s.
		if (iconCount > 0) {
			for (int i = 0; i < RankUpItemComponents.Length; i++) {
				UIServantEquipRankUpItemComponent compont = RankUpItemComponents[i];
				if (compont.rankUpEquips != null) {
					GameObject spriteObj = compont.TweenMoveTo(SliderLabel.transform.position, iconTweenTime);
					GameObject.Destroy(spriteObj, iTweenTime);
				}
			}
			yield return new WaitForSeconds(iTweenTime);
		}
		#endregion
		AddLabel.text = "+" + itemTotalExp;
		AddLabel.GetComponent<UITweener>().ResetToBeginning();
		AddLabel.GetComponent<UITweener>().enabled = true;
		AddLabel.gameObject.SetActive(true);

		ClearEquipList();

		if (needOpenRankUpWnd) {
			// The attribute-up window opens only if it is not already open; it compares the
			// current property with oldEquipProperty, which RequestUpgradeEquip stored before the
			// request.
			if (!AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen()) {
				AllWndInstance.Instance.UIServantEquipMainInstance.PopChild(WndModuleDefine.WNDMODULE.WND_STAR_UP);
				AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(
					(int)UIColorAttributeType.EquipUp,
					(EquipProperty)receiveDataEquipProperty,
					AllWndInstance.Instance.UIServantWndInstance.oldEquipProperty);
				SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23]);

				yield return new WaitForSeconds(0.5f);
			}

			// Passing true updates only the level shown on the existing item head instead of
			// rebuilding it.
			initView(true);
		} else {
			UpdateExpView();
		}

		isPlayingExpAnimation = false;
		yield return null;
	}

	public void OnAddValueComplete() {
		AddLabel.gameObject.SetActive(false);
	}

	void OnValueUpdate(float value) {
		Slider.value = value;
	}

	void OnValueComplete() {
		UpdateExpView();
	}

	/// <summary>
	/// Draws the real experience for the current rank. For example, 40 exp against a NeedExp of 100
	/// shows "40/100" with the bar at 0.4; a NeedExp of 0 shows a full bar with an empty label.
	/// </summary>
	void UpdateExpView() {
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
		int preExp = receiveDataEquipProperty.UpgradeExp.Value;
		if (levelUpNeedTotalExp == 0) {
			SliderLabel.text = string.Empty;
			Slider.value = 1;
		} else {
			SliderLabel.text = string.Format("{0}/{1}", preExp, levelUpNeedTotalExp);
			Slider.value = preExp / ((float)levelUpNeedTotalExp);
		}
	}

	/// <summary>
	/// Redraws everything that depends on the selection: preview bar, cost, next-rank label and
	/// strength-level warning. For example, 40 exp plus 150 from items against a NeedExp of 100
	/// shows "190/100", and the preview bar is clamped to 1.
	/// </summary>
	void UpdatePreExpView() {
		int itemTotalExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(rankUpEquips);
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
		int currentTotalExp = receiveDataEquipProperty.UpgradeExp.Value + itemTotalExp;
		if (levelUpNeedTotalExp == 0) {
			SliderLabel.text = string.Empty;
		} else {
			SliderLabel.text = string.Format("{0}/{1}", currentTotalExp, levelUpNeedTotalExp);
		}

		float sliderValue = currentTotalExp / (float)levelUpNeedTotalExp;
		if (sliderValue > 1) {
			sliderValue = 1;
		}
		PreViewSlider.value = sliderValue;
		NeedGold = LevelUpNeedGold();
		OnCoinUpdateCallBack();
		// ConverExpToUpgradeLevel returns the current level when the items do not pass the next
		// rank, so 1 is added to still show the rank being worked toward.
		int nextLevel = ConverExpToUpgradeLevel();
		if (nextLevel == receiveDataEquipProperty.UpgradeLevel.Value) {
			nextLevel = nextLevel + 1;
		}

		bool bMaxRank = false;
		// Past the configured maximum rank, the label switches to a separate text entry instead of
		// a number.
		if (nextLevel > ConstValue.EquipRankUpMax.Value) {
			nextLevel = ConstValue.EquipRankUpMax.Value;
			bMaxRank = true;
		}

		if (bMaxRank) {
			NextRankLabel.text = ViSealedDB<UITextStruct>.Data(1556).Name;
		} else {
			NextRankLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1555).Name, nextLevel);
		}

		// The upgrade record at nextLevel - 1 is the last rank the selection would cross, and its
		// strength requirement decides the warning. _RankUpBtnOnClick applies the same test before
		// sending.
		EquipUpgradeStruct equipUpgradeStruct2 = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, nextLevel - 1);
		if (equipUpgradeStruct2.NeedEquipLevel > receiveDataEquipProperty.StrengthLevel.Value) {
			LevelNeedLabel.gameObject.SetActive(true);
			LevelNeedLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3007).Name, equipUpgradeStruct2.NeedEquipLevel);
		} else {
			LevelNeedLabel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Experience still missing for the next rank: for example, NeedExp 100 minus stored 40 gives
	/// 60.
	/// </summary>
	public int LevelUpNeedExp() {
		int exp = 0;
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
		int userExp = receiveDataEquipProperty.UpgradeExp.Value;
		exp = levelUpNeedTotalExp - userExp;
		return exp;
	}

	/// <summary>
	/// Spends the selected experience rank by rank to find the resulting level. Example: at level 3
	/// with NeedExp 100, 40 stored and 150 from items, 60 fills level 3 and leaves 90, so level 4.
	/// NeedExp 80 leaves 10, so level 5. NeedExp 120 leaves -110 and the loop stops, returning 5.
	/// Items that exactly fill the current rank leave 0, so the loop does not run and the current
	/// level is returned.
	/// </summary>
	private int ConverExpToUpgradeLevel() {
		int itemTotalExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(rankUpEquips);
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
		if (levelUpNeedTotalExp > 0) {
			itemTotalExp = itemTotalExp - (levelUpNeedTotalExp - receiveDataEquipProperty.UpgradeExp.Value);
			while (itemTotalExp > 0) {
				currentLevel++;
				// The loop stops at the configured maximum rank, so the result never goes past it.
				if (currentLevel >= ConstValue.EquipRankUpMax.Value) {
					break;
				}
				equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
				levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
				itemTotalExp = itemTotalExp - levelUpNeedTotalExp;
			}
		}
		return currentLevel;
	}

	/// <summary>
	/// Charges each rank's NeedGold in proportion to the experience spent in that rank. Example:
	/// NeedExp 100 and NeedGold 50 with 40 stored. Items worth 30 stay within the rank and cost
	/// 30/100*50 = 15. Items worth 150 cost 60/100*50 = 30 for the rest of this rank, then the full
	/// 40 for a level-4 rank with NeedExp 80, then 10/120*60 = 5 for level 5, for 75 in total.
	/// </summary>
	public int LevelUpNeedGold() {
		int needJinbi = 0;

		int itemTotalExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(rankUpEquips);
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
		if (receiveDataEquipProperty.UpgradeExp.Value + itemTotalExp <= levelUpNeedTotalExp) {
			// Within one rank only the item experience is charged, not the experience already
			// stored.
			needJinbi = needJinbi + (int)(itemTotalExp / (float)levelUpNeedTotalExp * equipUpgradeStruct.NeedGold);
		} else if (levelUpNeedTotalExp > 0) {
			needJinbi = needJinbi + (int)((levelUpNeedTotalExp - receiveDataEquipProperty.UpgradeExp.Value) / (float)levelUpNeedTotalExp * equipUpgradeStruct.NeedGold);
			itemTotalExp = itemTotalExp - (levelUpNeedTotalExp - receiveDataEquipProperty.UpgradeExp.Value);
			while (itemTotalExp > 0) {
				currentLevel++;
				if (currentLevel >= ConstValue.EquipRankUpMax.Value) {
					break;
				}
				equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
				levelUpNeedTotalExp = equipUpgradeStruct.NeedExp;
				// A rank the leftover experience passes completely is charged its full NeedGold;
				// the last, partial rank is charged pro rata.
				if (itemTotalExp > levelUpNeedTotalExp) {
					needJinbi = needJinbi + equipUpgradeStruct.NeedGold;
				} else {
					needJinbi = needJinbi + (int)(itemTotalExp / (float)levelUpNeedTotalExp * equipUpgradeStruct.NeedGold);
				}
				itemTotalExp = itemTotalExp - levelUpNeedTotalExp;
			}
		}
		if (needJinbi < 0) {
			needJinbi = 0;
		}

		return needJinbi;
	}

	/// <summary>
	/// Rebuilds the panel from the current equipment data. The selection and the pending rank-up
	/// flag are reset first, so a rebuild always starts with empty slots.
	/// </summary>
	void initView(bool isUpdate = false) {
		ClearEquipList();
		needOpenRankUpWnd = false;

		// The item head is created once and then reused on later rebuilds.
		if (ItemHeadComponent == null) {
			GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
			itemHead.SetActive(true);
			itemHead.transform.localScale = Vector3.one;
			itemHead.transform.localPosition = Vector3.zero;
			ItemHeadComponent = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
		}
		if (isUpdate) {
			ItemHeadComponent.UpdateUpgradeLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.UpgradeLevel.Value);
		} else {
			ItemHeadComponent.SetData(
					GameItemType.GAME_ITEM_TYPE_EQUIP,
					equipStruct.ID,
					true,
					-1,
					0,
					receiveDataEquipProperty.StarLevel.Value,
					receiveDataEquipProperty.StrengthLevel.Value,
					false, false, receiveDataEquipProperty.UpgradeLevel.Value
					);
		}
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		int nextLevel = currentLevel + 1;
		bool bMaxRank = false;
		// At maximum rank, nextLevel stays equal to currentLevel, so the "next" lookup below reads
		// the same record and the rows show the max-rank text instead.
		if (currentLevel >= ConstValue.EquipRankUpMax.Value) {
			nextLevel = currentLevel;
			bMaxRank = true;
		}
		CurrentRankLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1555).Name, currentLevel);
		int count = AttrItemGrid.transform.childCount;
		// Children are destroyed from the last index down while the old attribute rows are
		// cleared.
		for (int i = AttrItemGrid.transform.childCount - 1; i > -1; i--) {
			GameObject go = AttrItemGrid.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}

		EquipUpgradeStruct equipUpgradeCurStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		EquipUpgradeStruct equipUpgradeNextStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, nextLevel);
		// Only nodes with a positive PropertyID get a row. The next-level node is read at the same
		// index, so both records must list their properties in the same order and length.
		for (int i = 0; i < equipUpgradeCurStruct.EquipUpgradeNodeList.Length; i++) {
			EquipUpgradeStruct.EquipUpgradeNode currentNode = equipUpgradeCurStruct.EquipUpgradeNodeList[i];
			int id = currentNode.PropertyID;

			if (id > 0) {
				EquipUpgradeStruct.EquipUpgradeNode nextNode = equipUpgradeNextStruct.EquipUpgradeNodeList[i];
				GameObject go = NGUITools.AddChild(AttrItemGrid.gameObject, AttItemPrefab);
				go.SetActive(true);
				UILabel nameLabel = go.transform.Find("AttrNameLabel").GetComponent<UILabel>();
				nameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(id);
				UILabel curLabel = go.transform.Find("CurrentAttrLabel").GetComponent<UILabel>();
				curLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(id, currentNode.PropertyValue);
				UILabel nextLabel = go.transform.Find("NextAttrLabel").GetComponent<UILabel>();
				if (bMaxRank) {
					nextLabel.text = ViSealedDB<UITextStruct>.Data(1553).Name;
				} else {
					nextLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1554).Name, AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(id, nextNode.PropertyValue));
				}
			}
		}

		// The grid is repositioned at once so the new rows are laid out before the bars are
		// redrawn.
		AttrItemGrid.repositionNow = true;
		AttrItemGrid.Reposition();
		UpdateExpView();
		UpdatePreExpView();
	}

	/// <summary>
	/// The request goes out only after these checks: CheckEquipRankUp passes, at least one slot is
	/// filled, the strength-level requirement of the last rank crossed is met, and the computed
	/// gold is affordable. When gold is short, the buy prompt opens instead.
	/// </summary>
	void _RankUpBtnOnClick(GameObject go) {
		if (AllWndInstance.Instance.UIServantEquipMainInstance.CheckEquipRankUp(receiveDataEquipProperty, true,
			false))
		{
			if (rankUpEquips.Count == 0)
			{
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1444).Name);
			} else {
                // Same next-level rule as UpdatePreExpView, so the check matches the warning the
                // player already sees.
                int nextLevel = ConverExpToUpgradeLevel();
                if (nextLevel == receiveDataEquipProperty.UpgradeLevel.Value) {
                    nextLevel = nextLevel + 1;
                }

                EquipUpgradeStruct equipUpgradeCurStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, nextLevel - 1);
                if (equipUpgradeCurStruct.NeedEquipLevel > receiveDataEquipProperty.StrengthLevel.Value) {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(3057).Name, equipUpgradeCurStruct.NeedEquipLevel));
                    return;
                }

                if (LevelUpNeedGold() > Player.LocalPlayer.Property.JinBi.Value) { //金币不足
                    LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.UIServantEquipMainInstance);
                    return;
                }
                RequestUpgradeEquip();
            }
		}
	}

	/// <summary>
	/// Sends the upgrade only when the confirm dialog returns its OK action.
	/// </summary>
	void OnConfirmCallBack(int action, ArrayList callBackData = null) {
		if (action == UIConfirmWndComponent.ConfirmAction.ActionOk) {
			RequestUpgradeEquip();
		}
	}

	/// <summary>
	/// Flattens the slots, in slot order 0 to MaxEquipItemCount-1, into one ConsumeItems entry per
	/// node with count 1, so a stacked slot yields several entries. Equipment is sent by EquipID;
	/// any other node is read as ReceiveDataItemProperty and sent by ID.
	/// </summary>
	private void RequestUpgradeEquip() {
		UIWaitingResponseWnd.OpenResponseWnd(1f);
		List<ConsumeItems> consumeItems = new List<ConsumeItems>();
		for (int i = 0; i < MaxEquipItemCount; i++) {
			if (rankUpEquips.ContainsKey(i)) {
				List<ViReceiveDataNode> list = rankUpEquips[i];
				for (int j = 0; j < list.Count; j++) {
					ViReceiveDataNode node = list[j];
					ConsumeItems tempitem = new ConsumeItems();
					if (node is ReceiveDataEquipProperty) {
						tempitem.ItemType = (int)GameItemType.GAME_ITEM_TYPE_EQUIP;
						tempitem.ItemID = (node as ReceiveDataEquipProperty).EquipID.Value;
						tempitem.ItemCount = 1;
					} else {
						tempitem.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
						tempitem.ItemID = (node as ReceiveDataItemProperty).ID.Value;
						tempitem.ItemCount = 1;
					}
					consumeItems.Add(tempitem);
				}
			}
		}

		// The fight-power watch and the old property snapshot are set before the request, so the
		// comparison windows start from the state before the upgrade.
		AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
		AllWndInstance.Instance.UIServantWndInstance.oldEquipProperty = (EquipProperty)receiveDataEquipProperty;
		PlayerCellInvoker.PlayerRequestUpgradeEquip(Player.LocalPlayer, receiveDataEquipProperty.EquipID.Value, consumeItems);
	}

	/// <summary>
	/// Auto-fills slots from GetRankUpEquipList. It stops early at maximum rank, with no free slot,
	/// with no candidates (then it opens the item-track window for the configured item), or when
	/// the selection already covers the remaining experience. Otherwise it adds unselected
	/// candidates in list order. Example: 60 exp remaining and candidates worth 25 each gives 35,
	/// then 10, then -15, so three are added.
	/// </summary>
	void _AddItemBtnOnClick(GameObject go) {
		int currentLevel = receiveDataEquipProperty.UpgradeLevel.Value;
		EquipUpgradeStruct equipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)receiveDataEquipProperty.TemplateID.Value, currentLevel);
		int surplusExp = equipUpgradeStruct.NeedExp - receiveDataEquipProperty.UpgradeExp.Value;
		if (receiveDataEquipProperty.UpgradeLevel.Value >= ConstValue.EquipRankUpMax.Value) {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3008).Name);
			return;
		} else if (rankUpEquips.Count >= MaxEquipItemCount) {
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1442).Name);
			return;
		} else {
			List<ViReceiveDataNode> list = AllWndInstance.Instance.UIServantEquipMainInstance.GetRankUpEquipList(false);
			if (list.Count == 0) {
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1443).Name);

				AllWndInstance.Instance.UIServantEquipMainInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
				RewardItems trackItem = new RewardItems();
				trackItem.ItemID = (uint)ConstValue.TrankEquipRankUpItemId.Value;
				trackItem.ItemType = (int)GameItemType.GAME_ITEM_TYPE_ITEM;
				AllWndInstance.Instance.UIItemTrackWndInstance.SetData(trackItem);
				return;
			}

			int itemsExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(rankUpEquips);
			if (itemsExp >= surplusExp) {
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3058).Name);
				return;
			}
			for (int i = 0; i < list.Count; i++) {
				ViReceiveDataNode node = list[i];
				if (isInSelectedList(node)) {
					continue;
				}
				int itemExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemExp(node);
				AddEquip(node);

				surplusExp = surplusExp - itemExp;
				if (surplusExp <= 0) {
					break;
				}
				// Count is the number of slots, so stacked items that share a slot do not stop the
				// loop.
				if (rankUpEquips.Count >= MaxEquipItemCount) {
					break;
				}
			}
		}
	}

	/// <summary>
	/// Finds the slot whose first node has the same template, then compares item IDs inside it, so
	/// a node counts as selected only if that exact item is present.
	/// </summary>
	bool isInSelectedList(ViReceiveDataNode value) {
		uint itemTemplateID = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(value);
		List<ViReceiveDataNode> tempList = null;
		for (int i = 0; i < MaxEquipItemCount; i++) {
			if (rankUpEquips.ContainsKey(i)) {
				List<ViReceiveDataNode> list = rankUpEquips[i];
				if (list != null && list.Count > 0 &&
				AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(list[0]) == itemTemplateID) {
					tempList = list;
					for (int j = 0; j < tempList.Count; j++) {
						if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(tempList[j])
							== AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value)) {
							return true;
						}
					}
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Stacks an item into the first slot that holds ReceiveDataItemProperty nodes of the same
    /// template. Equipment never stacks and always takes a new slot. A new slot goes to the lowest
    /// index without a list. Every successful path refreshes the slot widget and the preview.
    /// </summary>
    public bool AddEquip(ViReceiveDataNode value)
    {
        uint itemTemplateID = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(value);
        List<ViReceiveDataNode> tempList = null;
        int index = 0;
        for (int i = 0; i < MaxEquipItemCount; i++)
        {
            if (rankUpEquips.ContainsKey(i))
            {
                List<ViReceiveDataNode> list = rankUpEquips[i];
                if (list != null && list.Count > 0 && list[0] is ReceiveDataItemProperty &&
                    AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(list[0]) == itemTemplateID)
                {
                    index = i;
                    tempList = list;
                    break;
                }
            }
        }

        if (tempList != null)
        {
            tempList.Add(value);
            UIServantEquipRankUpItemComponent item = RankUpItemComponents[index];
            item.SetData(tempList);
            UpdatePreExpView();

            return true;
        }

        // The full check comes after stacking, so a matching item can still join an existing slot
        // when every slot is taken.
        if (rankUpEquips.Count >= MaxEquipItemCount)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1442).Name);
            return false;
        }

        for (int i = 0; i < MaxEquipItemCount; i++)
        {
            List<ViReceiveDataNode> tempList2 = null;
            if (rankUpEquips.ContainsKey(i))
            {
                tempList2 = rankUpEquips[i];
            }
            if (tempList2 == null)
            {
                tempList = new List<ViReceiveDataNode>();
                rankUpEquips[i] = tempList;
                tempList.Add(value);
                UIServantEquipRankUpItemComponent item2 = RankUpItemComponents[i];
                item2.SetData(tempList);
                UpdatePreExpView();
                return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Clears a whole slot. The dictionary indexer throws for a missing key, so callers must pass
	/// an index that has an entry; AddItemOnClick does this only for a non-empty slot.
	/// </summary>
	bool RemoveEquip(int index) {
		UIServantEquipRankUpItemComponent item = RankUpItemComponents[index];
		item.ClearData();
		List<ViReceiveDataNode> tempList = rankUpEquips[index];
		if (tempList != null && tempList.Count > 0) {
			rankUpEquips.Remove(index);
			UpdatePreExpView();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes one node, matched by template and then item ID. A slot whose template matches but
	/// does not hold that item is skipped, and the search goes on. An emptied slot loses its key,
	/// while its widget is given the empty list.
	/// </summary>
	public bool RemoveEquip(ViReceiveDataNode value) {
		uint itemTemplateID = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(value);
		List<ViReceiveDataNode> tempList = null;
		for (int i = 0; i < MaxEquipItemCount; i++) {
			if (rankUpEquips.ContainsKey(i)) {
				List<ViReceiveDataNode> list = rankUpEquips[i];
				if (list != null && list.Count > 0 &&
				AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(list[0]) == itemTemplateID) {
					tempList = list;
					bool found = false;
					for (int j = 0; j < tempList.Count; j++) {
						if (AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(tempList[j])
							== AllWndInstance.Instance.UIServantEquipMainInstance.ItemID(value)) {
							tempList.RemoveAt(j);
							found = true;
							break;
						}
					}
					if (!found) {
						continue;
					}
					if (tempList.Count == 0) {
						rankUpEquips.Remove(i);
					}
					UIServantEquipRankUpItemComponent item = RankUpItemComponents[i];
					item.SetData(tempList);
					UpdatePreExpView();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Slot index mapped to the nodes in that slot. Keys stay within 0 to MaxEquipItemCount-1, and
	/// Count is the number of occupied slots.
	/// </summary>
	public Dictionary<int, List<ViReceiveDataNode>> rankUpEquips = new Dictionary<int, List<ViReceiveDataNode>>();

	/// <summary>
	/// Resets the preview bar and cost label but leaves NeedGold unchanged; the next
	/// UpdatePreExpView recomputes it.
	/// </summary>
	public void ClearEquipList() {
		rankUpEquips.Clear();
		for (int i = 0; i < RankUpItemComponents.Length; i++) {
			UIServantEquipRankUpItemComponent item = RankUpItemComponents[i];
			item.ClearData();
		}
		PreViewSlider.value = 0;
		JinBiCostLabel.text = "0";
	}

	/// <summary>
	/// A slot widget calls this with the index it received in init. An empty slot opens the chooser
	/// window with this panel as its target, unless the equipment is at maximum rank; a filled slot
	/// is emptied completely.
	/// </summary>
	public void AddItemOnClick(int index) {
		List<ViReceiveDataNode> tempList = null;
		if (rankUpEquips.ContainsKey(index)) {
			tempList = rankUpEquips[index];
		}
		if (tempList == null || tempList.Count == 0) {
			if (receiveDataEquipProperty.UpgradeLevel.Value >= ConstValue.EquipRankUpMax.Value) {
				cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
				AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3008).Name);
				return;
			}
			AllWndInstance.Instance.UIServantEquipMainInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_CHOOSE);
			AllWndInstance.Instance.UIServantEquipStarUpChooseInstance.SetData(this);
		} else {
			RemoveEquip(index);
		}
	}

	/// <summary>
	/// Compares the cached NeedGold with the player's current gold and uses a different colour tag
	/// when it is not affordable.
	/// </summary>
	public void OnCoinUpdateCallBack() {
		if (NeedGold > Player.LocalPlayer.Property.JinBi.Value) {
			JinBiCostLabel.text = string.Format("[ff0000]{0}[-]", NeedGold);
		} else {
			JinBiCostLabel.text = string.Format("[eed237]{0}[-]", NeedGold);
		}
	}
}
