/*
 * Renders one servant card and handles its buttons. Awake finds the child widgets by path, treats
 * several of them as optional and wires the follow and combine click handlers, so it must run
 * before MateInfo is assigned. Assigning MateInfo rebuilds the card. It replaces the head
 * portrait, fills in the name, level, power and experience, and switches the widgets between the
 * locked state (fragments, show or combine button) and the owned state (level, experience bar,
 * follow button). Clicking the card hands the info and the card to ShowLeftInfo, and the follow
 * and combine buttons send requests through PlayerCellInvoker.
 */
using UnityEngine;

public class UIMateItemNew : BaseSubPanelComp {

	/// <summary>
	/// Callback type that receives the clicked card's info together with the card, so the listener
	/// can tell which list item was chosen.
	/// </summary>
	public delegate void ShowMateInfo(MateCommonInfo info, UIMateItemNew item);

	public ShowMateInfo ShowLeftInfo;
	private   UISprite 		_typeIcon;
	private UILabel 		_nameLabel;
	private UILabel 		_powerLabel;
	private GameObject		_powerObject;
	private UILabel 		_levelLabel;
	private UILabel 		_followLab;
	private GameObject 		_followBtn;
	private GameObject 		_selected;
	private GameObject 		_canOprate;
	private UILabel 		_combinLab;
	private GameObject 		_combinBtn;
	private GameObject 		_showButton;
	private MateCommonInfo 	_mInfo;
	private UISlider		_expObj;
	private GameObject HeadContainer;
	private UIServantChipComponent  ServantChipComponent;
	/// <summary>
	/// Sets the data and update ui.
	/// </summary>
	/// <value>The my data.</value>
	public MateCommonInfo MateInfo{
		set{
			_mInfo =  value;
			SetData(value);
		}
		get
		{
			return _mInfo;
		}
	}

	private bool _seleted;

	/// <summary>
	/// Keeps the flag and the SelectedBg highlight in step.
	/// </summary>
	public bool IsSelected{
		set{
			_seleted = value;
			_selected.SetActive(value);
		}
		get{
			return _seleted;
		}	
	}
 

	void Awake(){
		HeadContainer = transform.Find ("HeadContainer").gameObject;
		_typeIcon		=	transform.Find("Mark").GetComponent<UISprite>();
		_nameLabel		=	transform.Find("LabName").GetComponent<UILabel>();
		_levelLabel 	=   transform.Find ("LabLv").GetComponent<UILabel> ();
		// These children exist only on some card layouts, so each one is looked up, and its
		// handler wired, only if present.
		if(transform.Find("TipPoint") != null){
			_canOprate		=   transform.Find ("TipPoint").gameObject;
		}

		if (transform.Find ("FragCnt") != null) {
			ServantChipComponent =  transform.Find("FragCnt").GetComponent<UIServantChipComponent> ();
			ServantChipComponent.init();
		
		}
		_expObj 		    = 	transform.Find ("Exp").GetComponent<UISlider> ();
		if(transform.FindChild("Buttons/FollowBtn") != null){
			_followBtn			=   transform.FindChild ("Buttons/FollowBtn").gameObject;
			_followLab			=	transform.Find ("Buttons/FollowBtn/Label").GetComponent<UILabel> ();
		}
		if(transform.FindChild("Buttons/CombinBtn") != null){
			_combinBtn		    =   transform.FindChild ("Buttons/CombinBtn").gameObject;
			_combinLab			=   transform.Find ("Buttons/CombinBtn/Label").GetComponent<UILabel> ();
		}
		if(transform.FindChild("Buttons/Button") != null){
			_showButton		    =	transform.FindChild ("Buttons/Button").gameObject;		
		}
		if(transform.FindChild("SelectedBg") != null){
			_selected		    =   transform.FindChild ("SelectedBg").gameObject;
		}
	
	
		if (_followBtn != null) {
			UIEventListener.Get(_followBtn).onClick = _Follow;
		}
		if (_combinBtn != null)
		{
			UIEventListener.Get(_combinBtn).onClick = _ComBin;
		}
		// The power widgets are required; Awake has no guard for them.
		_powerLabel    = transform.Find ("Power/PowerValue").GetComponent<UILabel>();  
		_powerObject    =  transform.Find ("Power").gameObject;  
	}
	/// <summary>
	/// 设置部曲数据
	/// </summary>
	/// <param name="info">Info.</param>
	void SetData(MateCommonInfo info){
		var childCount= HeadContainer.transform.childCount;
		// Walks from the last child index down to 0, so removing a child cannot shift the indices
		// that are still to be visited.
		for(int i =childCount - 1; i>-1 ;i--)
		{
			var childobj = HeadContainer.transform.GetChild(i).gameObject;
			NGUITools.Destroy(childobj);
		}



		// The head is created without a parent and then attached, with unit scale and zero local
		// position, so it sits centred in the container.
		GameObject insItem = UICommonItemHeadComponent.CreateItemGameObject (null);
		insItem.transform.parent = HeadContainer.transform;
		insItem.transform.localScale = Vector3.one;
		insItem.transform.localPosition = Vector3.zero;
		UICommonItemHeadComponent itemHead  =  insItem.transform.GetComponent<UICommonItemHeadComponent>();
		itemHead.SetData (GameItemType.GAME_ITEM_TYPE_HERO, (int)info.TemplateID, true, info.Quality,1,info.Star,0,false,false,0);
		

		_typeIcon.gameObject.SetActive (true);


		int quality = info.Quality;

		string name = info.Name;
		// The name is wrapped in colour markup chosen by quality through the mate window's
		// GetColorFormatStr.
		string des  = AllWndInstance.Instance.MateInstance.GetColorFormatStr (quality, name);
		_nameLabel.text = des;
		_levelLabel.text = string.Format("Lv.{0}",info.Level);
		_levelLabel.gameObject.SetActive (!info.Locked);
		if(_followBtn != null){
			_followBtn.SetActive(!info.Locked);	
		}
		// The experience bar shows only for owned servants, and the "Text" child shows only for
		// locked ones.
		if (_expObj != null) {
			_expObj.gameObject.SetActive(!info.Locked);	
			_SetExp();
			transform.Find("Text").gameObject.SetActive(info.Locked);	
		}

		// A locked servant shows its fragment progress and text 93 in place of the power value. An
		// owned servant shows its power number.
		if(ServantChipComponent != null){
			ServantChipComponent.gameObject.SetActive(info.Locked);	
			if ( info.Locked) {
				ServantChipComponent.SetData((int)info.TemplateID, info.Star,AllWndInstance.Instance.MateInstance);
			}
			_powerObject.SetActive(!info.Locked);
			if(info.Locked)
				_powerLabel.text = _GetTextName(93);
			else
				_powerLabel.text = info.Power.ToString();
  		}

		if(_canOprate != null){
			bool can  = LocalPlayerControler.Instance.IsEnableOperate(info);
			_canOprate.SetActive(can);
		}

		if (_followBtn != null) {
			_followBtn.SetActive(!info.Locked);	
			if(!info.Locked)
			{
				// The follow label shows text 97 while the servant is following and text 98
				// otherwise.
				_followLab.text = info.Follow == true ? _GetTextName(97) : _GetTextName(98);
				_followLab.fontSize = 24;
			}
		}

		// A locked card offers combine once the fragments reach the requirement. With Frag 30 and
		// Needfrag 30 the combine button shows, and with Frag 29 the show button shows instead.
		if (info.Locked) {
			if(info.Frag < info.Needfrag){
				_combinBtn.SetActive(false);
				_showButton.SetActive(true);	
			}else{
				_showButton.SetActive(false);
				_combinBtn.SetActive(true);	
				
			}
					
		}else{
			_showButton.SetActive(false);	
			_combinBtn.SetActive(false);	
		}

	}

	void _SetExp(){
		// The bar fill is experience divided by the ServantExp of the current level's row. For
		// example, 150 of 600 gives 0.25.
		LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data (_mInfo.Level);
		_expObj.value = _mInfo.Exp * 1.0f/ levelStruct.ServantExp;
	}

	/// <summary>
	/// Does nothing unless a ShowLeftInfo listener is set. The selection sound plays only for
	/// unlocked servants.
	/// </summary>
	void OnClick(){
		if (ShowLeftInfo != null) {
			_PlaySelectSound();
			ShowLeftInfo (_mInfo,this);
		}
	}


	//按钮音效
	private void _PlaySelectSound()
	{
		if(!_mInfo.Locked)
		{
			SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)GameCommon.UISoundName.ONCHANGESERVANT], 150, 1);
		}
	}

	///follow button
	void _Follow(GameObject go)
	{
		// A servant that is already following only gets a notice with text 103520. That branch
		// returns before the click sound.
		if(_mInfo.Follow)
		{//已出战
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			string str = _GetTextName(103520);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str);
			return;
		}
		else
		{//未出战，请求跟随
			PlayerCellInvoker.SetMainSpaceShowServant(LocalPlayerControler.Instance.LocalPlayer,_mInfo.TemplateID);
		}
		SoundManager.Instance.PlayButtonClickSound();
	}
	///combinButton
	void _ComBin(GameObject go){
		// The success effect and both sounds run directly after the combine request is sent, in
		// the same call.
		PlayerCellInvoker.CombineServant (LocalPlayerControler.Instance.LocalPlayer, _mInfo.TemplateID);
		AllWndInstance.Instance.MateInstance.Comp._PlayCombinSuccedEffect(_mInfo.TemplateID);

		SoundManager.Instance.PlayButtonClickSound();
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)GameCommon.UISoundName.COMBINE_Servant], 150, 1);
	}


}
