/*
 * Drives a hero portrait widget: portrait texture, quality frame, star row, rank-gem row, level
 * label and colored name. Both SetData overloads store display state in fields and call initView,
 * which rebuilds the whole widget from them and recreates the star and gem children each time.
 * init must run before SetData, because it looks up the child widgets by name; Get and
 * createRoleHead call it. A non-empty checkViewFromWndName makes the widget clickable, and a click
 * opens the servant view window.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleHeadComponent : MonoBehaviour
{
    public const int TYPE_HERO	= 1;
    public const int TYPE_FAERY = 0;
	/// <summary>
	/// One loaded template shared by all instances; createRoleHead loads it on first use and clones
	/// it afterwards.
	/// </summary>
	public static GameObject UIRoleHeadPrefab = null;
	private UITexture RankBgSprite;
	private UITexture HeadIconTexture;
	private UIGrid StarGrid;
	private UIGrid RankGrid;
	private UILabel LevelLabel;
	private UILabel NameLabel;
	private GameObject StarPrefab;
	private GameObject RankPrefab;
	private BoxCollider mBoxCollider;
	private int _level = 0;
	private int _rank = 0;
	private int _star = 0;
	public delegate void OnCheckViewCallBack();
	public OnCheckViewCallBack onCheckViewCallBack;
	private List<ServantInPlayerProperty> checkServantList = null;
    private string _headIcon = null;
    private string _roleName;
    private bool _isOpen = false;
    private bool _isDead = false;
	private ColorStruct _colorStruct = null;
	public int TemplateID { get; private set; }
	/// <summary>
	/// A non-empty value binds OnClickItem in initView; an empty value disables the collider and
	/// clears onClick.
	/// </summary>
	private string checkViewFromWndName = string.Empty;
	
	private GameObject EffectObject;

	
	/// <summary>
	/// Returns the existing component when present; init runs only when the component is added
	/// here.
	/// </summary>
	public static UIRoleHeadComponent Get(GameObject go)
	{
		UIRoleHeadComponent comp = go.GetComponent<UIRoleHeadComponent>();
		if(null == comp){
			comp = go.AddComponent<UIRoleHeadComponent>();
			comp.init();
		}
		return comp;
	}
	/// <summary>
	/// Turning tips on adds a tooltip component if missing and enables the collider. itemId goes to
	/// the tooltip as its template ID, with count 0. Turning tips off only disables the collider
	/// and leaves the tooltip component attached.
	/// </summary>
	public void enabledTips(bool enableTip, GameItemType itemType=GameItemType.GAME_ITEM_TYPE_NULL, int itemId=0)
	{
		if(enableTip){
			UIItemTipPanelComponent ipc = transform.GetComponent<UIItemTipPanelComponent>();
			if(null == ipc){
				ipc = transform.gameObject.AddComponent<UIItemTipPanelComponent>();
				ipc.init();
			}
			BoxCollider bc = transform.GetComponent<BoxCollider>();
			if(null != bc){
				bc.enabled = true;
			}
			ipc.SetData(itemType,itemId,0);
		}
		else{
			BoxCollider bc = transform.GetComponent<BoxCollider>();
			if(null != bc){
				bc.enabled = false;
			}
		}
	}
	public void init()
	{
		// transform.Find returns null for a missing child, so every name here except Effect must
		// exist under this object.
		RankBgSprite 	= transform.Find("RankBg").GetComponent<UITexture>();
		HeadIconTexture = transform.Find("HeadIcon").GetComponent<UITexture>();
		StarGrid		= transform.Find("StarGrid").GetComponent<UIGrid>();
		StarPrefab 		= transform.Find("StarPrefab").gameObject;
		RankGrid		= transform.Find("RankGrid").GetComponent<UIGrid>();
		RankPrefab 		= transform.Find("RankPrefab").gameObject;
		LevelLabel 		= transform.Find("LevelLabel").GetComponent<UILabel>();
		NameLabel	 	= transform.Find("NameLabel").GetComponent<UILabel>();
		mBoxCollider 	= GetComponent<BoxCollider>();

		// Effect is optional; when present it starts hidden and the SetData overloads toggle it.
		if(null != transform.Find("Effect"))
		{
			EffectObject = transform.Find("Effect").gameObject;
			EffectObject.SetActive(false);
		}

	}
	public void SetData(int _TemplateID, string headIcon, int level = 0, int rank = 0 , int star = 0, int fiveElement = 0, 
	                    string roleName = "", bool isDead = false, string checkViewFromWndName = "",  OnCheckViewCallBack callBack = null, 
	                    List<ServantInPlayerProperty> checkServantList = null, bool effect = false)
	{
		if(null != EffectObject)
		{
			EffectObject.SetActive(effect);
		}

		TemplateID = _TemplateID;

		HeroStruct hero = ViSealedDB<HeroStruct>.Data(TemplateID);
		
		// Here rank only decides whether the hero is open; the color rank comes from the hero's
		// quality. Rank 0 gives _isOpen false and _rank 1, while rank 3 gives the color ID matched
		// to the hero quality.
		_isOpen = rank > 0 ? true : false;
		_rank = Mathf.Max(1,rank);
		if(!_isOpen || _rank <= 0)
		{
			_rank = 1;

		}
		else
		{
			_rank = ConvertHeroQulityToColorRank(hero.HeroQulity);//最终返回的_rank
		}
		_colorStruct =  ViSealedDB<ColorStruct>.Data(_rank);
		_level = level;
		_star = star;
		this.checkViewFromWndName = checkViewFromWndName;
		this.onCheckViewCallBack = callBack;
		this.checkServantList = checkServantList;

		if(_star > 7)
		{
			//固定7颗星
			_star = 7;
		}
		_headIcon = headIcon;
		_roleName = roleName;
		_isDead = isDead;
		// A dead hero is shown greyed whatever rank was passed.
		if(_isDead)
		{
			_isOpen = false;
		}
		initView();
		
	}
	public void SetData(int _TemplateID, bool isOpen = true, int level = 0, int star = 0, int rank = 0, bool showName = false)
	{
		if(null != EffectObject)
		{
			EffectObject.SetActive(false);
		}
		// A template ID of 0 leaves the widget as it was apart from hiding the effect.
		if(_TemplateID == 0)
		{
			return;
		}

		TemplateID = _TemplateID;

		HeroStruct hero = ViSealedDB<HeroStruct>.Data(TemplateID);
		_headIcon = hero.IconName;
		if(showName)
		{
			_roleName = hero.Name;
		}
		else
		{
			_roleName = string.Empty;
		}
		
		_isOpen = isOpen;
		_level = level;
		_star = star;
		if(_star > 7)
		{
			//固定7颗星
			_star = 7;
		}
		_rank = Mathf.Max(1,rank);
		if(!_isOpen || _rank <= 0)
		{
			_rank = 1;
		}
		else
		{
			// Open heroes take their color rank from hero quality; closed ones use color rank 1.
			_rank = ConvertHeroQulityToColorRank(hero.HeroQulity);//最终返回的_rank
		}
		_colorStruct =  ViSealedDB<ColorStruct>.Data(_rank);
		
		initView();
	}
	
	
	/// <summary>
	/// Scans color rows from index 1, skipping index 0, and returns the ID of the first row whose
	/// Rank equals heroQulity + 1. Quality 2 matches the first row with Rank 3. Returns 1 when
	/// nothing matches.
	/// </summary>
	public static int ConvertHeroQulityToColorRank(int heroQulity)
	{
		
		for(int i = 1; i< ViSealedDB<ColorStruct>.Datas.Count; i++)
		{
			ColorStruct color = ViSealedDB<ColorStruct>.Datas[i];
			if(color.Rank == (heroQulity + 1))
			{
				return color.ID;
			}
		}
		
		return 1;
	}
	/// <summary>
	/// Created on the first initView of each component and reused for greyed portraits.
	/// </summary>
	private Material greyMat = null;
	
	private void initView()
	{
		HeadIconTexture.mainTexture = UICommonItemHeadComponent.GetHeroPortraitTexture(string.Format("UINPCFANG_{0}",_headIcon));
		
		if(greyMat == null)
		{
			Shader shader = Shader.Find("Unlit/Transparent Greyed");
			greyMat = new Material(shader);
		}

		// Open heroes get the default material and their color's frame; closed ones get the grey
		// material and a grey frame.
		if(_isOpen)
		{
			HeadIconTexture.material = null;
			string spriteName = SysInfosVars.GetPNGFileName(_colorStruct.Icon);
			RankBgSprite.textureName = spriteName;
		}
		else
		{
			HeadIconTexture.material = greyMat;
			string spriteName = SysInfosVars.GetPNGFileName("GrayKuang");
			RankBgSprite.textureName = spriteName;
		}
		
		if(_roleName != string.Empty)
		{
			if(_colorStruct.SubRank == 0)
			{
				NameLabel.text = "["+_colorStruct.ColorFormatStr+"]"+ _roleName +"[-]";
			}
			else
			{
				// A SubRank above 0 is appended to the name as +n inside the color markup.
				NameLabel.text = "["+_colorStruct.ColorFormatStr+"]"+ _roleName +"+"+_colorStruct.SubRank+"[-]";
			}
			
		}
		else
		{
			NameLabel.text = string.Empty;
		}

		// Children are removed last to first so removals do not shift indices still to visit;
		// clearing first keeps stars from piling up across calls.
		for(int i = StarGrid.gameObject.transform.childCount - 1; i > -1; i--)
		{
			//clean up first.
			GameObject go = StarGrid.gameObject.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}
		if(_star > 0)
		{
			StarGrid.gameObject.SetActive(true);
			// One star per _star, at most 7; dead heroes get the alternate sprite.
			for(int i = 0; i < _star ; i++)
			{
				GameObject go = NGUITools.AddChild(StarGrid.gameObject, StarPrefab);
				UISprite sprite = go.GetComponent<UISprite>();
				if(_isDead)
				{
					sprite.spriteName = "XingQuSe";
				}
				else
				{
					sprite.spriteName = "Xing";
				}
				
				go.SetActive(true);
			}

			StarGrid.Reposition();
		}
		else
		{
			StarGrid.gameObject.SetActive(false);
		}

		for(int i = RankGrid.gameObject.transform.childCount - 1; i > -1; i--)
		{
			//clean up first.
			GameObject go = RankGrid.gameObject.transform.GetChild(i).gameObject;
			NGUITools.Destroy(go);
		}
		if(_colorStruct.SubRank > 0)
		{
			RankGrid.gameObject.SetActive(true);
			// One gem per SubRank, with the sprite named from the color's Rank, or a grey one for
			// dead heroes.
			for(int i = 0; i < _colorStruct.SubRank; i++)
			{
				GameObject go = NGUITools.AddChild(RankGrid.gameObject, RankPrefab);
				if(_isDead)
				{
					go.GetComponent<UISprite>().spriteName = "HuiSeBaoShi";
				}
				else
				{
					go.GetComponent<UISprite>().spriteName = "rank_0_" + _colorStruct.Rank;
				}
				
				go.SetActive(true);
			}
		}
		else
		{
			RankGrid.gameObject.SetActive(false);
		}
		
		

		if(_level > 0)
		{
			LevelLabel.gameObject.SetActive(true);
			LevelLabel.text = _level.ToString();
		}
		else
		{
			LevelLabel.gameObject.SetActive(false);
		}

		RankGrid.Reposition();
		StarGrid.Reposition();

		// Rebinding here replaces any handler set by DelegateOnClick, so DelegateOnClick must be
		// called after SetData for its handler to stay.
		if(string.IsNullOrEmpty(checkViewFromWndName))
		{
			mBoxCollider.enabled = false;
			//判断是否需要 检察情报窗口 如果需要检察就插入DelegateOnClick
			UIEventListener.Get(gameObject).onClick = null;
		}
		else
		{
			mBoxCollider.enabled = true;
			UIEventListener.Get(gameObject).onClick = OnClickItem;
		}

	}
	/// <summary>
	/// Enables the collider and replaces onClick with the given action until the next initView.
	/// </summary>
	public void DelegateOnClick(UIEventListener.VoidDelegate action)
	{
		mBoxCollider.enabled = true;
		UIEventListener.Get(gameObject).onClick = action;
	}
	private void OnClickItem(GameObject go)
	{
		if(string.IsNullOrEmpty(checkViewFromWndName))
		{
			return;
		}
		// The servant view window is shown first, then the callback runs, then the window receives
		// the servant list and this template ID.
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SERVANTVIEW);
		if(null != onCheckViewCallBack)
		{
			onCheckViewCallBack();
		}
		AllWndInstance.Instance.UIServantViewWndInstance.SetData(checkServantList,	TemplateID);

	}

	//外部调用 小头像
	public static GameObject createRoleHead(Transform parentTransform = null)
	{
		if(null == UIRoleHeadPrefab)
		{
			// The loaded template is parented under the UI root and kept there; every call clones
			// it.
			UIRoleHeadPrefab =  ResourceModule.LoadGameObject("P_UIRoleHead", ResType.T_UIWnd);
			UIRoleHeadPrefab.transform.parent = cWndManager.Instance.Root.transform;
			UIRoleHeadPrefab.transform.localScale = new Vector3(1, 1, 1);
		}

		GameObject go = Instantiate(UIRoleHeadPrefab) as GameObject;
		
		if(null != parentTransform)
		{
			go.transform.parent = parentTransform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}
		
		go.SetActive(true);

		UIRoleHeadComponent comp = go.GetComponent<UIRoleHeadComponent>();
		if(comp == null)
		{
			comp = go.AddComponent<UIRoleHeadComponent>();
		}
		// init runs on every clone so its child references point into the clone.
		comp.init();
		return go;
	}

	public void Invalidate()
	{
		HeadIconTexture.Invalidate(true);
	}

}
