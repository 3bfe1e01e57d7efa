/*
 * Builds a before-and-after popup for one growth step: a hero star-up, an equipment or magic star
 * or rank raise, an equipment or mental master level, or an honor star. Each SetData overload
 * fills the left side with the old state and the right side with the new state, sets the
 * combat-power pair when that view uses it, and adds up to five stat rows. It then starts
 * ShowContinue, which reveals the tap prompt after a delay. Rows are cloned from a template and
 * parented under the five slot objects in TweenGameObjects, so a row's position comes from its
 * order, not its attribute. AddReference must run before any SetData, because every view method
 * uses the objects it looks up, and a background tap closes the panel only once the prompt is
 * visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIColorAttributeUpComponent : BaseWinPanel {
	private GameObject Background;
	private GameObject LeftHeadContainer;
	private GameObject RightHeadContainer;
	private GameObject Arrow;
	private UILabel CombatNameLabel;
	private UILabel LeftCombatLabel;
	private UILabel RightCombatLabel;
	/// <summary>
	/// Hero state for the star-up view; only the single-argument SetData sets it, and
	/// initServantStarUpItemView reads it again for the new battle values.
	/// </summary>
	private ServantInPlayerProperty servantInPlayerProperty;
	private GameObject LevelUpContainer;
	/// <summary>
	/// Template for the generic stat rows; it sits under AnchorCenter, outside LevelUpContainer, so
	/// the clearing loops never destroy it.
	/// </summary>
	private GameObject ItemPrefab;
	/// <summary>
	/// Row template used only by the hero star-up view, whose rows carry an extra label for the
	/// battle-value change.
	/// </summary>
	private GameObject ServantStarUpItemPrefab;
	
	/// <summary>
	/// These five slot objects go into TweenGameObjects in this order; the views fill them by
	/// position only, so a magic-attack row can sit in the PhyAttack slot.
	/// </summary>
	private GameObject HpMaxServantMove;	
	private GameObject PhyAttackServantMove;	
	private GameObject MagicAttackServantMove;	
	private GameObject PhyDefenceServantMove;	
	private GameObject MagicDefenceServantMove;

	/// <summary>
	/// Tap prompt, hidden in AddReference and shown by ShowContinue; its active state is the gate
	/// that _BackBtnOnClick checks.
	/// </summary>
	private UILabel ClickLabel;
	private UISprite ClickIcon;

	/// <summary>
	/// All titles start hidden in AddReference, and each view switches on a single one of them.
	/// </summary>
	private GameObject StarUpTitle;
	private GameObject RankUpTitle;
	private GameObject EquipMasterTitle;
	private GameObject EquipSuitMasterTitle;
	private GameObject MentalMasterTitle;
	/// <summary>
	/// Row slots indexed 0 to 4 in the order they are added in AddReference; a view with more than
	/// five positive attributes would index past the end.
	/// </summary>
	private List<GameObject> TweenGameObjects = new List<GameObject>();
	private GameObject ZhanliContainer;

	/// <summary>
	/// Hero heads, created on the first hero star-up and reused by later calls; the magic and
	/// equipment views create new heads on every call instead.
	/// </summary>
	private UICommonItemHeadComponent leftHeadComponent;
	private UICommonItemHeadComponent rightHeadComponent;
	
	/// <summary>
	/// Badges inside the head containers; the equipment master view switches them on and writes the
	/// master level into their labels.
	/// </summary>
	private GameObject leftEquipMasterIcon;
	private GameObject rightEquipMasterIcon;


	/// <summary>
	/// Routes taps on the full-screen cover background to _BackBtnOnClick; it needs Background,
	/// which AddReference looks up.
	/// </summary>
	public override void AddEventListener ()
	{
		base.AddEventListener ();
		UIEventListener.Get(Background).onClick=_BackBtnOnClick;
	}
	
	private void _BackBtnOnClick(GameObject go)
	{
		// Taps are ignored until ShowContinue reveals the prompt, so the popup cannot be dismissed
		// during the 2 or 2.5 second hold.
		if(!ClickLabel.gameObject.activeSelf){
			return;
		}
		// Runs the fight-power popup's check before this panel closes.
		AllWndInstance.Instance.FightPowerUpWnd.CheckShowing ();
		// When the panel was opened under a parent controller it steps back through that parent;
		// otherwise the resident star-up window is destroyed outright.
		if(_GetController().GetParent()!=null){
			_GetController().GetParent().Back();
		}else{
			cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);  
		}
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24],150,1.0f);
	}

	
	public override void AddReference ()
	{
		base.AddReference ();

		// Every path is fixed in the prefab; a missing child makes Find return null, and the
		// following .gameObject or GetComponent call then throws.
		Background=transform.Find("Cover/Background").gameObject;
		ClickLabel = transform.Find("Cover/Label").GetComponent<UILabel>();
		ClickIcon = transform.Find("Cover/Icon").GetComponent<UISprite>();
		ClickLabel.gameObject.SetActive(false);
		ClickIcon.gameObject.SetActive(false);
		Arrow=transform.Find("AnchorCenter/Arrow").gameObject;
		LeftHeadContainer=transform.Find("AnchorCenter/LeftIcon/HeadContainer").gameObject;
		RightHeadContainer=transform.Find("AnchorCenter/RightIcon/HeadContainer").gameObject;
		// Both head containers start fully transparent, and this class never raises their alpha
		// again.
		LeftHeadContainer.GetComponent<UIWidget> ().alpha = 0;
		RightHeadContainer.GetComponent<UIWidget> ().alpha = 0;

		leftEquipMasterIcon=transform.Find("AnchorCenter/LeftIcon/HeadContainer/EquipMasterIcon").gameObject;
		rightEquipMasterIcon=transform.Find("AnchorCenter/RightIcon/HeadContainer/EquipMasterIcon").gameObject;

	
		CombatNameLabel=transform.Find("AnchorCenter/ZhanliContainer/CombatNameLabel").GetComponent<UILabel>();
		LeftCombatLabel=transform.Find("AnchorCenter/ZhanliContainer/LeftCombatLabel").GetComponent<UILabel>();
		RightCombatLabel=transform.Find("AnchorCenter/ZhanliContainer/RightCombatLabel").GetComponent<UILabel>();
		
		LevelUpContainer=transform.Find("AnchorCenter/LevelUpContainer").gameObject;
		ItemPrefab=transform.Find("AnchorCenter/ItemPrefab").gameObject;
		ServantStarUpItemPrefab=transform.Find("AnchorCenter/ServantStarUpItemPrefab").gameObject;
		// The combat-power block starts transparent and inactive. The hero and honor views
		// activate it, as do the magic and equipment views for op types 1 and 2; the two master
		// views leave it hidden.
		transform.Find("AnchorCenter/ZhanliContainer").gameObject.GetComponent<UIWidget>().alpha=0;
		ZhanliContainer=transform.Find("AnchorCenter/ZhanliContainer").gameObject;
		ZhanliContainer.SetActive(false);
		HpMaxServantMove=transform.Find("AnchorCenter/LevelUpContainer/HpMaxServantMove").gameObject;
		PhyAttackServantMove=transform.Find("AnchorCenter/LevelUpContainer/PhyAttackServantMove").gameObject;
		MagicAttackServantMove=transform.Find("AnchorCenter/LevelUpContainer/MagicAttackServantMove").gameObject;
		PhyDefenceServantMove=transform.Find("AnchorCenter/LevelUpContainer/PhyDefenceServantMove").gameObject;
		MagicDefenceServantMove=transform.Find("AnchorCenter/LevelUpContainer/MagicDefenceServantMove").gameObject;
		// The slots start transparent, and this class never sets their alpha back.
		HpMaxServantMove.GetComponent<UIWidget>().alpha=0;
		PhyAttackServantMove.GetComponent<UIWidget>().alpha=0;
		MagicAttackServantMove.GetComponent<UIWidget>().alpha=0;
		PhyDefenceServantMove.GetComponent<UIWidget>().alpha=0;
		MagicDefenceServantMove.GetComponent<UIWidget>().alpha=0;
		// Insertion order fixes the slot indexes: 0 HpMax, 1 PhyAttack, 2 MagicAttack, 3
		// PhyDefence, 4 MagicDefence.
		TweenGameObjects.Add(HpMaxServantMove);
		TweenGameObjects.Add(PhyAttackServantMove);
		TweenGameObjects.Add(MagicAttackServantMove);
		TweenGameObjects.Add(PhyDefenceServantMove);
		TweenGameObjects.Add(MagicDefenceServantMove);

		StarUpTitle=transform.Find("AnchorCenter/Title/StarUpTitle").gameObject;
		RankUpTitle=transform.Find("AnchorCenter/Title/RankUpTitle").gameObject;
		EquipSuitMasterTitle=transform.Find("AnchorCenter/Title/EquipSuitMasterTitle").gameObject;
		EquipMasterTitle=transform.Find("AnchorCenter/Title/EquipMasterTitle").gameObject;
		MentalMasterTitle=transform.Find("AnchorCenter/Title/MentalMasterTitle").gameObject;
		StarUpTitle.SetActive(false);
		RankUpTitle.SetActive(false);
		EquipSuitMasterTitle.SetActive(false);
		EquipMasterTitle.SetActive(false);
		MentalMasterTitle.SetActive(false);

		transform.localPosition = new Vector3(0f, 0f, -1000);
	}
	
	/// <summary>
	/// Entry point for the hero star-up. initView takes the servant's current HeroStar as the new
	/// star and compares it with star - 1, and it expects
	/// UIServantWndInstance.oldServantInPlayerProperty to hold the state from before the upgrade.
	/// </summary>
	public void SetData(ServantInPlayerProperty receiveDataServantInPlayerProperty)
	{
		servantInPlayerProperty=receiveDataServantInPlayerProperty;
		initView();

		// The hero view holds for 2.5 seconds before the tap prompt appears; every other overload
		// holds for 2.
		StartCoroutine (ShowContinue(2.5f));
	}

	/// <summary>
	/// opType 1 compares equipment star levels and 2 compares upgrade levels; any other value shows
	/// only the two heads and the arrow.
	/// </summary>
	public void SetData(int opType,EquipProperty equipProperty,EquipProperty oldEquipProperty){
		initEquipUpView (opType,equipProperty,oldEquipProperty);
		
		StartCoroutine (ShowContinue(2f));
	}

	/// <summary>
	/// opType has the same meaning as in the equipment overload, applied to the servant's magic: 1
	/// for star, 2 for rank.
	/// </summary>
	public void SetData(int opType,ServantInPlayerProperty newServantProperty,ServantInPlayerProperty oldServantProperty){
		initMagicUpView(opType,newServantProperty,oldServantProperty);
		
		StartCoroutine (ShowContinue(2f));
	}

	/// <summary>
	/// newValue and oldValue are EquipMasterStruct keys, not levels; the view derives the displayed
	/// level from each key.
	/// </summary>
	public void SetData(UIEquipMasterWnd.EQUIP_MASTER_STATE opType,int newValue,int oldValue){
		initEquipMasterUpView (opType, newValue, oldValue);
		
		StartCoroutine (ShowContinue(2f));
	}
	
	/// <summary>
	/// newValue and oldValue are MentalResonanceStruct keys; both must resolve, because the row
	/// loop reads both entries.
	/// </summary>
	public void SetData(UIMentalMasterWnd.MENTAL_MASTER_STATE opType,int newValue,int oldValue){
		initMentalMasterUpView (opType, newValue, oldValue);
		
		StartCoroutine (ShowContinue(2f));
	}

	/// <summary>
	/// Honor star comparison, with the current entry on the left and the next entry on the right.
	/// </summary>
	public void SetData(DesignationStruct currentHonorStruct,DesignationStruct nextHonorStruct){
		initHonorStarUpView (currentHonorStruct, nextHonorStruct);

		StartCoroutine (ShowContinue(2f));
	}

	/// <summary>
	/// The mental master view sets no arrow, item heads or combat block; the mental head containers
	/// carry the level labels instead.
	/// </summary>
	private void initMentalMasterUpView(UIMentalMasterWnd.MENTAL_MASTER_STATE opType, int newValue, int oldValue){
	

		int max = LevelUpContainer.transform.childCount;
		// Destroys every row left under the slots (the grandchildren of LevelUpContainer) before
		// new rows are added; the slot objects themselves survive.
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child = LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				GameObject grandChild = child.transform.GetChild(j).gameObject;
				NGUITools.Destroy(grandChild);
			}
		}

		// Row i of the old entry is read together with row i of the new one, so the old list must
		// be at least as long as the new list.
		MentalResonanceStruct oldStruct=ViSealedDB<MentalResonanceStruct>.Data (oldValue);
		MentalResonanceStruct newStruct=ViSealedDB<MentalResonanceStruct>.Data (newValue);
		
		// These head containers are looked up by path on every call rather than cached, and both
		// are activated whatever the state.
		GameObject leftMentalMasterIcon=transform.Find("AnchorCenter/LeftIcon/MentalHeadContainer").gameObject;
		GameObject rightMentalMasterIcon=transform.Find("AnchorCenter/RightIcon/MentalHeadContainer").gameObject;
		leftMentalMasterIcon.SetActive (true);
		rightMentalMasterIcon.SetActive (true);

		// Resonance uses text 2067 and upgrade uses text 2066, each formatted with the entry's
		// MinNeedLevel; any other state leaves the labels and the title untouched.
		if (opType == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE) {
		
			MentalMasterTitle.SetActive(true);
			leftMentalMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(2067),oldStruct.MinNeedLevel);
			rightMentalMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(2067),newStruct.MinNeedLevel);
			
		} else if (opType == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE) {
		
			MentalMasterTitle.SetActive(true);
			leftMentalMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(2066),oldStruct.MinNeedLevel);
			rightMentalMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(2066),newStruct.MinNeedLevel);
			
		} 
		

		// index counts only the rows actually shown, so entries with a PropertyID of zero or less
		// are skipped without leaving a gap; it picks both the slot and the stripe.
		int index = 0;

		for(int i=0;i<newStruct.MentalBookRankNodeList.Length;i++){
			
			// The attribute type comes from the new entry, while the old and new values come from
			// the two entries at the same position.
			int attrType=newStruct.MentalBookRankNodeList[i].PropertyID.Value;
			int title = oldStruct.MentalBookRankNodeList[i].PropertyValue;
			int content = newStruct.MentalBookRankNodeList[i].PropertyValue;
			
			if(attrType>0){
				// AddChild puts the row under LevelUpContainer, and the lines after it move the
				// row under its slot so it takes the slot's position.
				GameObject item=NGUITools.AddChild(LevelUpContainer,ItemPrefab);
				item.SetActive(true);
				item.transform.parent=TweenGameObjects[index].transform;
				
				UILabel CurrentNameLabel=item.transform.Find("CurrentNameLabel").GetComponent<UILabel>();
				UILabel CurrentLabel=item.transform.Find("CurrentLabel").GetComponent<UILabel>();
				UILabel LevelUpLabel=item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
				UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();
				
				CurrentNameLabel.text=AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType)+":";
				CurrentLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,title);
				LevelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,content);
				// Odd rows show the Bottom stripe, so rows 0, 1 and 2 come out hidden, shown and
				// hidden.
				Bottom.gameObject.SetActive(index%2==1);
				index++;
			}
		}
	}

	private void initHonorStarUpView(DesignationStruct currentHonorStruct,DesignationStruct nextHonorStruct)
	{
		// This view reuses the HonorStarItem objects already inside the head containers instead of
		// spawning item heads.
		Arrow.SetActive(true);
		
		UIHonorStarItemComponent leftHonorComponent = LeftHeadContainer.transform.Find ("HonorStarItem").GetComponent<UIHonorStarItemComponent> ();
		leftHonorComponent.gameObject.SetActive (true);
		leftHonorComponent.setData (currentHonorStruct);

		UIHonorStarItemComponent rightHonorComponent = RightHeadContainer.transform.Find ("HonorStarItem").GetComponent<UIHonorStarItemComponent> ();
		rightHonorComponent.gameObject.SetActive (true);
		rightHonorComponent.setData (nextHonorStruct);

		
		int max=LevelUpContainer.transform.childCount;
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child = LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				GameObject grandChild = child.transform.GetChild(j).gameObject;
				NGUITools.Destroy(grandChild);
			}
		}

		ZhanliContainer.SetActive(true);

		// The old value is the power recorded by the honor window, and the new one is the local
		// player's current FightPower, so the player property must already hold the value after
		// the upgrade.
		LeftCombatLabel.text=AllWndInstance.Instance.UIHonorWndInstance.Comp.oldFightPower.ToString();
		RightCombatLabel.text=Player.LocalPlayer.Property.FightPower.Value.ToString();
		StarUpTitle.SetActive(true);


		int n = 0;
		// Rows follow the current entry's list; the next entry is read at the same index, so it
		// needs at least as many nodes.
		for(int i=0;i<currentHonorStruct.PropertyNodeList.Length;i++){
			int attr=currentHonorStruct.PropertyNodeList[i].PropertyID;	
			if(attr>0){
				GameObject item=NGUITools.AddChild(LevelUpContainer,ItemPrefab);
				item.SetActive(true);
				item.transform.parent=TweenGameObjects[n].transform;
				
				UILabel CurrentNameLabel=item.transform.Find("CurrentNameLabel").GetComponent<UILabel>();
				UILabel CurrentLabel=item.transform.Find("CurrentLabel").GetComponent<UILabel> ();
				UILabel LevelUpLabel=item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
				UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();

				// Attribute types 71 and 72 use name template 2080 and all other types use 2079;
				// the attribute name is formatted into the template, and unlike the other views no
				// colon is appended.
				if(attr == 71 || attr == 72)
				{
					CurrentNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2080).Name,AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attr));
				}
				else {
					CurrentNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2079).Name,AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attr));
				}
           
				
				CurrentLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attr,currentHonorStruct.PropertyNodeList[i].PropertyValue);
				LevelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attr,nextHonorStruct.PropertyNodeList[i].PropertyValue);
				Bottom.gameObject.SetActive(n%2==1);
				n++;
			}
		}
	}

	/// <summary>
	/// The equipment master view sets no arrow or combat block; the EquipMasterIcon badges inside
	/// the head containers carry the levels.
	/// </summary>
	private void initEquipMasterUpView(UIEquipMasterWnd.EQUIP_MASTER_STATE opType,int newValue,int oldValue){

		int max = LevelUpContainer.transform.childCount;
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child = LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				GameObject grandChild = child.transform.GetChild(j).gameObject;
				NGUITools.Destroy(grandChild);
			}
		}

		// Both keys are looked up first; the displayed level is then derived from the key's ID by
		// removing an offset that depends on the state.
		EquipMasterStruct oldStruct=ViSealedDB<EquipMasterStruct>.Data (oldValue);
		EquipMasterStruct newStruct=ViSealedDB<EquipMasterStruct>.Data (newValue);

		int title = oldStruct.ID;
		int content = newStruct.ID;
		

		// Star keys carry a 1000 offset and upgrade keys a 2000 offset. The old key is reduced
		// only when it reaches the offset, so an old key of 0 shows as 0, while the new key is
		// always reduced, so 1003 shows as 3. Strengthen keys are shown unchanged.
		if (opType == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {
		
			if(title>=1000){
				title -=1000;
			}
			
			content -=1000;
			
		} else if (opType == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
		
			if(title>=2000){
				title -=2000;
			}
			
			content -=2000;
			
		}
		leftEquipMasterIcon.SetActive (true);
		rightEquipMasterIcon.SetActive (true);

		// Each state has its own format text: star 3102, strengthen 3103, upgrade 3104; any other
		// state leaves the title and the labels unset.
		if (opType == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STAR) {

			EquipMasterTitle.SetActive(true);
			leftEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3102),title);
			rightEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3102),content);
			
		} else if (opType == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_STRENGE) {
		
			EquipMasterTitle.SetActive(true);
			leftEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3103),title);
			rightEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3103),content);
			
		} else if (opType == UIEquipMasterWnd.EQUIP_MASTER_STATE.MASTER_UPGRADE) {
		
			EquipMasterTitle.SetActive(true);
			leftEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3104),title);
			rightEquipMasterIcon.transform.Find ("Label").GetComponent<UILabel> ().text=string.Format(_GetTextName(3104),content);
			
		} 
		

		int index = 0;
		// The loop is bounded by the new list, but the attribute type and the old value come from
		// the old entry, so the old list must be at least as long.
		for(int i=0;i<newStruct.MaterPropertyNodeList.Length;i++){
			
			int attrType=oldStruct.MaterPropertyNodeList[i].PropertyID.Value;
			int oldProp = oldStruct.MaterPropertyNodeList[i].PropertyValue;
			int newProp = newStruct.MaterPropertyNodeList[i].PropertyValue;
			
			if(attrType>0){
				GameObject item=NGUITools.AddChild(LevelUpContainer,ItemPrefab);
				item.SetActive(true);
				item.transform.parent=TweenGameObjects[index].transform;
				
				UILabel CurrentNameLabel=item.transform.Find("CurrentNameLabel").GetComponent<UILabel>();
				UILabel CurrentLabel=item.transform.Find("CurrentLabel").GetComponent<UILabel>();
				UILabel LevelUpLabel=item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
				UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();
				
				CurrentNameLabel.text=AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType)+":";
				CurrentLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,oldProp);
				LevelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,newProp);
				Bottom.gameObject.SetActive(index%2==1);
				index++;
			}
		}
	}

	private void initMagicUpView(int opType,ServantInPlayerProperty newServantProperty,ServantInPlayerProperty oldServantProperty){
		
		// The magic template follows the servant's TemplateID; both heads show this same item ID
		// and differ only in their star and upgrade levels.
		MagicStruct newMagicStruct = ViSealedDB<MagicStruct> .Data (newServantProperty.TemplateID);

		Arrow.SetActive(true);
		
		GameObject leftItem = UICommonItemHeadComponent.CreateItemGameObject(LeftHeadContainer.transform);
		leftItem.SetActive (true);
		// Heads are scaled to 0.8 and centred in their container; a new head is created on every
		// call.
		leftItem.transform.localScale = Vector3.one*0.8f;
		leftItem.transform.localPosition = Vector3.zero;

		UICommonItemHeadComponent leftItemHeadCom = leftItem.transform.GetComponent<UICommonItemHeadComponent>();

		leftItemHeadCom.SetData(GameItemType.GAME_ITEM_TYPE_WEAPON, newMagicStruct.ID, true, -1, 0,oldServantProperty.MagicProperty.MagicStar, 0, false, false,oldServantProperty.MagicProperty.MagicUpgrade);
		
		GameObject rightItem = UICommonItemHeadComponent.CreateItemGameObject(RightHeadContainer.transform);
		rightItem.SetActive (true);
		rightItem.transform.localScale = Vector3.one*0.8f;
		rightItem.transform.localPosition = Vector3.zero;
		
		UICommonItemHeadComponent rightItemHeadCom=rightItem.transform.GetComponent<UICommonItemHeadComponent>();
		
		rightItemHeadCom.SetData(GameItemType.GAME_ITEM_TYPE_WEAPON, newMagicStruct.ID, true, -1, 0,newServantProperty.MagicProperty.MagicStar, 0, false, false,newServantProperty.MagicProperty.MagicUpgrade);
		
		int max=LevelUpContainer.transform.childCount;
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child=LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				GameObject grandChild=child.transform.GetChild(j).gameObject;
				NGUITools.Destroy(grandChild);
			}
		}

		// Star-up: the rows compare the MagicStarStruct entries for the old and new star of this
		// servant's magic.
		if (opType == 1) {
			
			ZhanliContainer.SetActive(true);
			
			LeftCombatLabel.text = oldServantProperty.FightPower.ToString ();
			RightCombatLabel.text = newServantProperty.FightPower.ToString ();

			int newStarLevel = newServantProperty.MagicProperty.MagicStar;
			int oldStarLevel = oldServantProperty.MagicProperty.MagicStar;
			
			// An old MagicID of 0 forces the comparison to star 0 against star 1, whatever the new
			// star level holds; both branches show the star-up title.
			if (oldServantProperty.MagicProperty.MagicID == 0) {
				StarUpTitle.SetActive (true);
				oldStarLevel = 0;
				newStarLevel = 1;
			} else {
				StarUpTitle.SetActive (true);
			}
			
			// Keys combine template and level as TemplateID * 1000 + level, so template 12 at star
			// 3 reads key 12003; this relies on levels staying below 1000.
			MagicStarStruct oldMagicStarStruct = ViSealedDB<MagicStarStruct> .Data ((int)newServantProperty.TemplateID * 1000 + oldStarLevel);
			MagicStarStruct newMagicStarStruct = ViSealedDB<MagicStarStruct> .Data ((int)newServantProperty.TemplateID * 1000 + newStarLevel);
			int index = 0;
			// Attribute types come from the new star entry, and the values come from both entries
			// at the same index.
			for (int i=0;i<newMagicStarStruct.MagicStarNodeList.Length; i++) {
				int attrType = newMagicStarStruct.MagicStarNodeList [i].PropertyID;
				if (attrType > 0) {
					GameObject item = NGUITools.AddChild (LevelUpContainer, ItemPrefab);
					item.SetActive (true);
					item.transform.parent = TweenGameObjects [index].transform;
					
					UILabel CurrentNameLabel = item.transform.Find ("CurrentNameLabel").GetComponent<UILabel> ();
					UILabel CurrentLabel = item.transform.Find ("CurrentLabel").GetComponent<UILabel> ();
					UILabel LevelUpLabel = item.transform.Find ("LevelUpLabel").GetComponent<UILabel> ();
					UISprite Bottom = item.transform.Find ("Bottom").GetComponent<UISprite> ();
					
					CurrentNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType (attrType) + ":";
					CurrentLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString (attrType, oldMagicStarStruct.MagicStarNodeList [i].PropertyValue);
					LevelUpLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString (attrType, newMagicStarStruct.MagicStarNodeList [i].PropertyValue);
					
					Bottom.gameObject.SetActive (index % 2 == 1);
					index++;
				}
			}
		} 
		
		// Rank-up uses the same layout with MagicUpgradeStruct, keyed the same way from the
		// upgrade levels.
		if (opType == 2) {

			ZhanliContainer.SetActive(true);
			LeftCombatLabel.text = oldServantProperty.FightPower.ToString ();
			RightCombatLabel.text = newServantProperty.FightPower.ToString ();

			int newUpgradeLevel = newServantProperty.MagicProperty.MagicUpgrade;
			int oldUpgradeLevel = oldServantProperty.MagicProperty.MagicUpgrade;

			RankUpTitle.SetActive (true);
			
			MagicUpgradeStruct oldMagicUpgradeStruct = ViSealedDB<MagicUpgradeStruct> .Data ((int)newServantProperty.TemplateID * 1000 + oldUpgradeLevel);
			MagicUpgradeStruct newMagicUpgradeStruct = ViSealedDB<MagicUpgradeStruct> .Data ((int)newServantProperty.TemplateID * 1000 + newUpgradeLevel);
			int index = 0;
			// This loop runs over the old entry's list while the attribute types come from the new
			// entry, so the new list needs at least as many nodes.
			for (int i=0; i< oldMagicUpgradeStruct.UpgradePropertyNodeList.Length; i++) {
				int attrType = newMagicUpgradeStruct.UpgradePropertyNodeList [i].PropertyID;
				if (attrType > 0) {
					GameObject item = NGUITools.AddChild (LevelUpContainer, ItemPrefab);
					item.SetActive (true);
					item.transform.parent = TweenGameObjects [index].transform;
					
					UILabel CurrentNameLabel = item.transform.Find ("CurrentNameLabel").GetComponent<UILabel> ();
					UILabel CurrentLabel = item.transform.Find ("CurrentLabel").GetComponent<UILabel> ();
					UILabel LevelUpLabel = item.transform.Find ("LevelUpLabel").GetComponent<UILabel> ();
					UISprite Bottom = item.transform.Find ("Bottom").GetComponent<UISprite> ();
					
					CurrentNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType (attrType) + ":";
					CurrentLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString (attrType, oldMagicUpgradeStruct.UpgradePropertyNodeList [i].PropertyValue);
					LevelUpLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString (attrType, newMagicUpgradeStruct.UpgradePropertyNodeList [i].PropertyValue);
					
					Bottom.gameObject.SetActive (index % 2 == 1);
					index++;
				}
			}
		}
	}

	private void initEquipUpView(int opType,EquipProperty equipProperty,EquipProperty oldEquipProperty){
		
		// Both heads use the new equipment's template ID; their star, strength and upgrade levels
		// come from the old and new properties respectively.
		EquipStruct newEquipStruct = ViSealedDB<EquipStruct> .Data (equipProperty.TemplateID);
		
		Arrow.SetActive(true);
		
		GameObject leftItem = UICommonItemHeadComponent.CreateItemGameObject(LeftHeadContainer.transform);
		leftItem.SetActive (true);
		leftItem.transform.localScale = Vector3.one*0.8f;
		leftItem.transform.localPosition = Vector3.zero;

		UICommonItemHeadComponent leftItemHeadCom = leftItem.transform.GetComponent<UICommonItemHeadComponent>();

		leftItemHeadCom.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, newEquipStruct.ID, true, -1, 0,oldEquipProperty.StarLevel, oldEquipProperty.StrengthLevel, false, false,oldEquipProperty.UpgradeLevel);
		
		GameObject rightItem = UICommonItemHeadComponent.CreateItemGameObject(RightHeadContainer.transform);
		rightItem.SetActive (true);
		rightItem.transform.localScale = Vector3.one*0.8f;
		rightItem.transform.localPosition = Vector3.zero;

		UICommonItemHeadComponent rightItemHeadCom=rightItem.transform.GetComponent<UICommonItemHeadComponent>();

		rightItemHeadCom.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, newEquipStruct.ID, true, -1, 0,equipProperty.StarLevel, equipProperty.StrengthLevel, false, false,equipProperty.UpgradeLevel);
		
		// This method clears the stat rows left from a previous use, like the other init
		// methods.
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child=LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				NGUITools.Destroy(child.transform.GetChild(j).gameObject);
			}
		}
		if (opType == 1) {
			
			ZhanliContainer.SetActive(true);
			
			LeftCombatLabel.text = oldEquipProperty.FightPower.ToString ();
			RightCombatLabel.text = equipProperty.FightPower.ToString ();
			StarUpTitle.SetActive (true);
			
			// Star data is fetched through the equipment main window by template ID and star
			// level, not read directly from the table.
			EquipStarStruct oldEquipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)equipProperty.TemplateID,oldEquipProperty.StarLevel);
			EquipStarStruct newEquipStarStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipStarUpStruct((int)equipProperty.TemplateID,equipProperty.StarLevel);
			int index = 0;
			// The loop is bounded by the old list and takes its type from the old node, so the new
			// entry must have at least as many nodes.
			for(int i=0;i<oldEquipStarStruct.EquipStarNodeList.Length;i++){
				EquipStarStruct.EquipStarNode oldNode=oldEquipStarStruct.EquipStarNodeList[i];
				EquipStarStruct.EquipStarNode newNode=newEquipStarStruct.EquipStarNodeList[i];
				int attrType=oldNode.PropertyID;
				if(attrType>0){
				
					GameObject item=NGUITools.AddChild(LevelUpContainer,ItemPrefab);
					item.SetActive(true);
					item.transform.parent=TweenGameObjects[index].transform;
					
					UILabel CurrentNameLabel=item.transform.Find("CurrentNameLabel").GetComponent<UILabel>();
					UILabel CurrentLabel=item.transform.Find("CurrentLabel").GetComponent<UILabel>();
					UILabel LevelUpLabel=item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
					UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();
					
					CurrentNameLabel.text=AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType)+":";
					CurrentLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,oldNode.PropertyValue);
					LevelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,newNode.PropertyValue);
					Bottom.gameObject.SetActive(index%2==1);
					index++;
				}
			}
		} 
		
		if (opType == 2) {
			
			ZhanliContainer.SetActive(true);
			LeftCombatLabel.text = oldEquipProperty.FightPower.ToString ();
			RightCombatLabel.text = equipProperty.FightPower.ToString ();
			
			RankUpTitle.SetActive (true);
			
			// Same pattern as the star branch, keyed by the upgrade level.
			EquipUpgradeStruct oldEquipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)equipProperty.TemplateID,oldEquipProperty.UpgradeLevel);
			EquipUpgradeStruct newEquipUpgradeStruct = AllWndInstance.Instance.UIServantEquipMainInstance.equipUpgradeStruct((int)equipProperty.TemplateID,equipProperty.UpgradeLevel);
			int index = 0;
			for(int i=0;i< oldEquipUpgradeStruct.EquipUpgradeNodeList.Length;i++){
				EquipUpgradeStruct.EquipUpgradeNode oldNode = oldEquipUpgradeStruct.EquipUpgradeNodeList[i];
				EquipUpgradeStruct.EquipUpgradeNode newNode = newEquipUpgradeStruct.EquipUpgradeNodeList[i];
				int attrType=oldNode.PropertyID;
				if(attrType>0){
					GameObject item=NGUITools.AddChild(LevelUpContainer,ItemPrefab);
					item.SetActive(true);
					item.transform.parent=TweenGameObjects[index].transform;
					
					UILabel CurrentNameLabel=item.transform.Find("CurrentNameLabel").GetComponent<UILabel>();
					UILabel CurrentLabel=item.transform.Find("CurrentLabel").GetComponent<UILabel>();
					UILabel LevelUpLabel=item.transform.Find("LevelUpLabel").GetComponent<UILabel>();
					UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();
					
					CurrentNameLabel.text=AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType)+":";
					CurrentLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,oldNode.PropertyValue);
					LevelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,newNode.PropertyValue);
					Bottom.gameObject.SetActive(index%2==1);
					index++;
				}
			}
		}
	}

	private void initView(){
		StarUpTitle.SetActive (true);
		// The hero template supplies ATKType and the base values that the stat rows compare.
		HeroStruct heroStruct=ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
		string heroIconName=heroStruct.IconName;
		int star=servantInPlayerProperty.HeroStar;
		int level = servantInPlayerProperty.HeroLevel;
		int rank = servantInPlayerProperty.HeroRank;
		Arrow.SetActive(true);

		// Heads are built once and then cached; CreateItemGameObject gets no parent here, so the
		// head is attached to its container and reset to unit scale and zero position by hand.
		if (leftHeadComponent == null) {
			GameObject leftServantHeadGameObject=UICommonItemHeadComponent.CreateItemGameObject(null);
			leftServantHeadGameObject.transform.parent=LeftHeadContainer.transform;
			leftServantHeadGameObject.transform.localScale=new Vector3(1,1,1);
			leftServantHeadGameObject.transform.localPosition=new Vector3(0,0,0);
			leftHeadComponent=leftServantHeadGameObject.transform.GetComponent<UICommonItemHeadComponent>();
		}

		// The left head shows star - 1 and the right head the current star, so a hero now at 5
		// stars shows 4 against 5; the level is passed unchanged to both heads.
		leftHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)servantInPlayerProperty.TemplateID, true, -1, 1, star - 1, level, false, false,0);
		
		if (rightHeadComponent == null) {
			GameObject rightServantHeadGameObject=UICommonItemHeadComponent.CreateItemGameObject(null);
			rightServantHeadGameObject.transform.parent=RightHeadContainer.transform;
			rightServantHeadGameObject.transform.localScale=new Vector3(1,1,1);
			rightServantHeadGameObject.transform.localPosition=new Vector3(0,0,0);
			rightHeadComponent=rightServantHeadGameObject.transform.GetComponent<UICommonItemHeadComponent>();
		}

		rightHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)servantInPlayerProperty.TemplateID, true, -1, 1, star, level, false, false,0);

		
		ZhanliContainer.SetActive(true);
		// The old combat power comes from the property the servant window stored before the
		// upgrade, which must be set before SetData is called.
		LeftCombatLabel.text=AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty.FightPower.ToString();
		RightCombatLabel.text=servantInPlayerProperty.FightPower.ToString();
		int max=LevelUpContainer.transform.childCount;
		for(int i=LevelUpContainer.transform.childCount-1;i>-1;i--){
			GameObject child=LevelUpContainer.transform.GetChild(i).gameObject;
			for(int j=child.transform.childCount-1;j>-1;j--){
				GameObject grandChild=child.transform.GetChild(j).gameObject;
				NGUITools.Destroy(grandChild);
			}
		}
		
		// Rows use fixed slots: 0 for HP, 1 for attack, 2 for physical defence and 3 for magical
		// defence; slot 4 stays empty in this view.
		initServantStarUpItemView(PropertyAddIndex.HPMax_ADD,PropertyIndex.HPMax,star,heroStruct,0);

		// ATKType 0 shows physical attack and any other value shows magical attack, both in slot
		// 1.
		if(heroStruct.ATKType==0){
			initServantStarUpItemView(PropertyAddIndex.PhyAttack_ADD,PropertyIndex.PhyAttack,star,heroStruct,1);
		}else{
			initServantStarUpItemView(PropertyAddIndex.MagicAttack_ADD,PropertyIndex.MagicAttack,star,heroStruct,1);
		}
		
		initServantStarUpItemView(PropertyAddIndex.PhyDefence_ADD,PropertyIndex.PhyDefence,star,heroStruct,2);
		initServantStarUpItemView(PropertyAddIndex.MagicDefence_ADD,PropertyIndex.MagicDefence,star,heroStruct,3);

	}
	
	/// <summary>
	/// Builds one hero row in the given slot. propertyAddIndex names the growth attribute and
	/// selects the base values at star - 1 and at star; propertyIndex selects the battle value
	/// whose change is shown in brackets.
	/// </summary>
	private void initServantStarUpItemView(PropertyAddIndex propertyAddIndex,PropertyIndex propertyIndex,int star,HeroStruct heroStruct,int slot){
		
		GameObject item = NGUITools.AddChild (LevelUpContainer, ServantStarUpItemPrefab);
		item.SetActive (true);
		item.transform.parent = TweenGameObjects [slot].transform;
		UISprite Bottom=item.transform.Find("Bottom").GetComponent<UISprite>();
		// Even slots hide the stripe and odd slots show it, matching the index % 2 rule of the
		// other views.
		if(slot%2==0){
			Bottom.gameObject.SetActive(false);
		}else{
			Bottom.gameObject.SetActive(true);
		}
		
		UILabel currentNameLabel = item.transform.Find ("CurrentNameLabel").GetComponent<UILabel> ();
			
 		currentNameLabel.text = string.Format ("{0}:", AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)propertyAddIndex));
	
		UILabel currentLabel = item.transform.Find ("CurrentLabel").GetComponent<UILabel> ();

		currentLabel.text=string.Format("{0}", AllWndInstance.Instance.UIServantWndInstance.FormatValue(AllWndInstance.Instance.UIServantWndInstance.BaseAddValueByAttr(propertyAddIndex,heroStruct,star-1)));
		UILabel levelUpLabel = item.transform.Find ("LevelUpLabel").GetComponent<UILabel> ();

		levelUpLabel.text=AllWndInstance.Instance.UIServantWndInstance.FormatValue(AllWndInstance.Instance.UIServantWndInstance.BaseAddValueByAttr(propertyAddIndex,heroStruct,star)).ToString();
		
		
		UILabel levelUpAttrLabel = item.transform.Find ("LevelUpAttrLabel").GetComponent<UILabel> ();
		
		// The change in this battle value between the servant now and the old property the servant
		// window stored, each read through BattlePropertyHelper from the battle and base
		// properties.
		float propertyNum = BattlePropertyHelper.GetValue (propertyIndex,servantInPlayerProperty.BattleProperty,servantInPlayerProperty.BaseBattleProperty) - BattlePropertyHelper.GetValue (propertyIndex,AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty.BattleProperty,AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty.BaseBattleProperty);
	
		// The plus sign is added only for zero or more, because a negative int prints its own
		// minus sign; the cast truncates toward zero, so 50.7 shows as "(name+50)" and -10 as
		// "(name-10)".
		if(propertyNum>=0){
			levelUpAttrLabel.text = string.Format("({0}+{1})",AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)propertyIndex),((int)propertyNum));

		}else{
			levelUpAttrLabel.text = string.Format("({0}{1})",AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType((int)propertyIndex),((int)propertyNum));

		}
		
	}
	
	/// <summary>
	/// Opens the waiting-response window for the same length of time as the hold, then reveals the
	/// tap prompt, and only from then on can _BackBtnOnClick close the panel.
	/// </summary>
	IEnumerator ShowContinue(float time)
	{
		UIWaitingResponseWnd.OpenResponseWnd (time, false, string.Empty);
		yield return new WaitForSeconds(time);
		ClickLabel.gameObject.SetActive(true);
		ClickIcon.gameObject.SetActive(true);
		yield return null;
	}
}
