/*
 * Drives the title shown over one formation cell. Awake finds the child widgets by fixed paths and
 * hides the title; SetData then loads the hero record for a template id and fills in the name, the
 * rank, the type icons and the bond effects. The values shown come from the local player's copy of
 * that servant. The bond effects depend on the formation window's FormationDic, where slot 0 holds
 * the hero whose special type is compared. SetTitleActive shows or hides the title and can restart
 * its scale tween.
 */
using UnityEngine;

public class FormationCellComponent : MonoBehaviour {
	private UILabel NameLabel;
	private UISprite SpTypeIcon;
	private UISprite TypeIcon;
	private UITable NameTable;
	private UILabel NameRankLabel;
	private UILabel RankLabel;
	private GameObject TitleContainer;
	private uint servantTemplateId;
	private HeroStruct heroStruct;
	private GameObject ServantYuanFenEffect;
	private GameObject ServantYuanFenShowEffect;
	private TweenScale TitleTweenRoot;
	
	private void Awake()
	{
		// Every path is fixed; a missing child makes the lookup fail here.
		TitleContainer = transform.Find("TitleContainer").gameObject;
		SpTypeIcon = transform.Find ("TitleContainer/TweenRoot/TypeLabel/SpTypeIcon").GetComponent<UISprite>();
		TypeIcon = transform.Find("TitleContainer/TweenRoot/TypeIcon").GetComponent<UISprite>();
		NameLabel = transform.Find ("TitleContainer/TweenRoot/NameTable/NameLabel").GetComponent<UILabel> ();
		NameRankLabel = transform.Find ("TitleContainer/TweenRoot/NameTable/NameRankLabel").GetComponent<UILabel> ();
		RankLabel = transform.Find ("TitleContainer/TweenRoot/NameTable/RankLabel").GetComponent<UILabel> ();
		ServantYuanFenEffect = transform.Find("TitleContainer/Effect_ServantYuanFen").gameObject;
		ServantYuanFenShowEffect = transform.Find("TitleContainer/Effect_ServantYuanFenShow").gameObject;
		TitleTweenRoot = transform.Find("TitleContainer/TweenRoot").GetComponent<TweenScale>();
		// The title stays hidden until SetTitleActive(true) is called.
		this.TitleContainer.SetActive(false);
	}
	
	public virtual void SetData(uint servantTemplateId)
	{
		this.servantTemplateId = servantTemplateId;
		this.heroStruct = ViSealedDB<HeroStruct>.Data(this.servantTemplateId);
		// initView uses the widgets found in Awake, so Awake must have run.
		this.initView ();
	}

	public void SetTitleActive(bool value, bool playEffect = false)
	{
		this.TitleContainer.SetActive(value);
		if(playEffect)
		{
			this.TitleTweenRoot.enabled = true;
			// Scale is set to the tween's start value before ResetToBeginning, so the title grows
			// from the 'from' size.
			this.TitleTweenRoot.gameObject.transform.localScale = this.TitleTweenRoot.from;
			this.TitleTweenRoot.ResetToBeginning();
		}
	}

	private void initView(){
		ReceiveDataServantInPlayerProperty _servantProp = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)this.servantTemplateId);
		ColorStruct colorStruct = ViSealedDB<ColorStruct>.Data(_servantProp.HeroRank.Value);
		// The name colour comes from the star count, mapped to a shown rank and then to a colour
		// rank. The rank labels use the HeroRank colour directly.
		ColorStruct starcolorStruct= ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank( AllWndInstance.Instance.UIServantWndInstance.ServantShowRank((int)_servantProp.HeroStar)));
		this.NameLabel.text = string.Format("[{0}]{1}[-]",starcolorStruct.ColorFormatStr,this.heroStruct.Name);
		this.TypeIcon.spriteName = string.Format("DefinitionType_{0}_{1}",this.heroStruct.DefinitionType,this.heroStruct.ATKType);
		this.NameRankLabel.text = string.Format("[{0}]{1}[-]",colorStruct.ColorFormatStr, _servantProp.HeroRank.Value);
		// NameRankLabel is placed just under NameLabel, and RankLabel just under NameRankLabel,
		// each using the current label heights. RankLabel's offset therefore uses NameRankLabel's
		// height from before the font change at the end of this method.
		this.NameRankLabel.transform.localPosition = new Vector3(this.NameRankLabel.transform.localPosition.x,this.NameLabel.transform.localPosition.y - this.NameLabel.height,0);
		this.RankLabel.text = string.Format("[{0}]{1}[-]",colorStruct.ColorFormatStr, ViSealedDB<UITextStruct>.GetData(102301).Name);
		this.RankLabel.transform.localPosition = new Vector3(this.RankLabel.transform.localPosition.x,this.NameRankLabel.transform.localPosition.y - this.NameRankLabel.height,0);
		this.SpTypeIcon.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
		// The special-type icon is green while the bond feature is closed and white once it is
		// open.
		bool YuanFenIsOpen = AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FORMATION_YUANFEN, false);
		if(YuanFenIsOpen == false){
			this.SpTypeIcon.color = Color.green;
		}else{
			this.SpTypeIcon.color = Color.white;
		}
		// The order of the checks matters: GetYuanFenType reads FormationDic[0] without a key
		// check. It is reached only after GetYuanFenCount returned more than 1, which requires
		// slot 0. The effects show when at least two formation heroes share slot 0's special type
		// and this hero has that type.
		if(YuanFenIsOpen && GetYuanFenCount() > 1 && heroStruct.HeroSpecialType == GetYuanFenType()){
			ServantYuanFenShowEffect.SetActive(true);
			ServantYuanFenEffect.SetActive(true);
		}else{
			ServantYuanFenShowEffect.SetActive(false);
			ServantYuanFenEffect.SetActive(false);
		}

		//调整名字排版
		if(_servantProp.HeroRank.Value < 10){
			NameRankLabel.fontSize = 30;
			NameRankLabel.height = 42;
		}else{
			NameRankLabel.fontSize = 20;
			NameRankLabel.height = 31;
		}
	}
	
	/// <summary>
	/// Counts the hero in slot 0 plus every other filled slot with the same HeroSpecialType; with
	/// no slot 0 in FormationDic the count is 0.
	/// </summary>
	private int GetYuanFenCount(){
		// Starts at 1 to count slot 0's hero itself.
		int count = 1;
		var comp = AllWndInstance.Instance.FormationWndInstance.Comp;
		if(!comp.FormationDic.ContainsKey(0)){
			return 0;
		}
		int currentHerTemplateId = comp.FormationDic[0];
		HeroStruct _currentHeroStruct = ViSealedDB<HeroStruct>.Data(currentHerTemplateId);
		foreach(var kv in comp.FormationDic){
			// Empty slots (0) are skipped, and so are slots holding slot 0's own template id, so a
			// duplicate of that hero adds nothing.
			if(kv.Value > 0 && kv.Value != currentHerTemplateId){
				HeroStruct _heroStruct = ViSealedDB<HeroStruct>.Data(kv.Value);
				if(_heroStruct.HeroSpecialType == _currentHeroStruct.HeroSpecialType){
					count++;
				}
			} 
		}
		return count;
	}
	
	private int GetYuanFenType(){
		var comp = AllWndInstance.Instance.FormationWndInstance.Comp;
		int currentHerTemplateId = comp.FormationDic[0];
		HeroStruct _currentHeroStruct = ViSealedDB<HeroStruct>.Data(currentHerTemplateId);
		return _currentHeroStruct.HeroSpecialType;
	}
}
