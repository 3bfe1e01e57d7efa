/*
 * Result panel shown after an inheritance. SetData stores the source and target servants and the
 * chip and ZhenQi counts recorded before the request, fills the view, and starts two delayed
 * reveals. Each stat row puts the target's value from the passed property beside the value now
 * held for the same template in the local player's data. The close area ignores clicks until the
 * click prompt appears two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIExtendServantResultWndComponent : BaseWinPanel
{
	private GameObject CloseBtn;


    //UI计算用
	private ServantInPlayerProperty fromServantInPlayerProperty;
    /// <summary>
    /// Target servant as passed to SetData; receiveDataServantInPlayerProperty is the player's
    /// current entry for the same TemplateID.
    /// </summary>
    private ServantInPlayerProperty servantInPlayerProperty;
    private ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty;

    /// <summary>
    /// Counts captured in ExtendServant before the request, used to show how much changed.
    /// </summary>
    private int chipCount;
    private int zhenQiCount;

	private GameObject HeadContainer;
	private UILabel NameLabel;
	private UILabel DescLabel;

    private UILabel ClickLabel;
    private UISprite ClickIcon;

	private GameObject ZhanLiContainer;
	private GameObject LevelContainer ;
	private GameObject RankContainer ;
	private GameObject StarContainer ;
	private GameObject DescContainer;
    private GameObject EffectTitle;


	#region interface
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
        
		CloseBtn = transform.Find("Cover/Background").gameObject;
        ClickLabel = transform.Find("Cover/Label").GetComponent<UILabel>();
        ClickIcon = transform.Find("Cover/Icon").GetComponent<UISprite>();
        // The click prompt stays hidden until ShowContinue turns it on, and _CloseBtnOnClick uses
        // its active state to decide whether closing is allowed.
        ClickLabel.gameObject.SetActive(false);
        ClickIcon.gameObject.SetActive(false);

		DescLabel = transform.Find("AnchorCenter/DescContainer/DescLabel").GetComponent<UILabel>();
		NameLabel = transform.Find("AnchorCenter/HeadContainer/NameLabel").GetComponent<UILabel>();
		HeadContainer = transform.Find("AnchorCenter/HeadContainer").gameObject;
		// The head and stat containers start fully transparent.
		HeadContainer.GetComponent<UIWidget>().alpha = 0;

		ZhanLiContainer = transform.Find("AnchorCenter/ZhanLiContainer").gameObject;
		LevelContainer = transform.Find("AnchorCenter/LevelContainer").gameObject;
		RankContainer = transform.Find("AnchorCenter/RankContainer").gameObject;
		StarContainer = transform.Find("AnchorCenter/StarContainer").gameObject;
		DescContainer = transform.Find("AnchorCenter/DescContainer").gameObject;
		ZhanLiContainer.GetComponent<UIWidget>().alpha = 0;
		LevelContainer.GetComponent<UIWidget>().alpha = 0;
		RankContainer.GetComponent<UIWidget>().alpha = 0;
		StarContainer.GetComponent<UIWidget>().alpha = 0;
		DescContainer.GetComponent<UIWidget>().alpha = 0;
        EffectTitle = transform.Find("AnchorCenter/EffectTitle").gameObject;

	}



    public override void AddEventListener()
    {
		base.AddEventListener();
        UIEventListener.Get(CloseBtn).onClick = _CloseBtnOnClick;
    }

    public override void RemoveEventListener()
    {
		base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
		base.DeleteEventListener();
    }
	#endregion

	private void initView()
	{
		// Looked up by the target servant's template.
		HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);

        GameObject itemHead = UICommonItemHeadComponent.CreateItemGameObject();
		itemHead.transform.parent = HeadContainer.transform;
		itemHead.transform.localScale = Vector3.one;
		itemHead.transform.localPosition = Vector3.zero;
		UICommonItemHeadComponent servantHead = itemHead.transform.GetComponent<UICommonItemHeadComponent>();
		servantHead.SetData(GameItemType.GAME_ITEM_TYPE_HERO, heroStruct.ID, true,
            servantInPlayerProperty.HeroRank, 1, servantInPlayerProperty.HeroStar, servantInPlayerProperty.HeroLevel);

        // Name colour comes from the rank that the servant window's ServantShowRank derives from
        // the target's star count.
        ColorStruct fontColor = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(servantInPlayerProperty.HeroStar)));
		NameLabel.text = string.Format("[{0}]{1}[-]", fontColor.ColorFormatStr, heroStruct.Name);
        // Each row pairs the stored value with the current one. Only the level row gets the "Lv."
        // prefix, and only the fight power and rank rows show their Bottom object.
        InitAttrView("ZhanLiContainer", servantInPlayerProperty.FightPower, receiveDataServantInPlayerProperty.FightPower.Value, true,false);
        InitAttrView("LevelContainer", servantInPlayerProperty.HeroLevel, receiveDataServantInPlayerProperty.HeroLevel.Value, false,true);
        InitAttrView("RankContainer", servantInPlayerProperty.HeroRank, receiveDataServantInPlayerProperty.HeroRank.Value,true, false);
        InitAttrView("StarContainer", servantInPlayerProperty.HeroStar, receiveDataServantInPlayerProperty.HeroStar.Value, false, false);

		// The chips counted are those of the source hero's ChipID.
		HeroStruct fromHeroStruct = ViSealedDB<HeroStruct>.Data((int)fromServantInPlayerProperty.TemplateID);

		ItemStruct chipItemStruct = ViSealedDB<ItemStruct>.Data(fromHeroStruct.ChipID.Value);
		int currentChipCount = LocalPlayerControler.Instance.GetItemCount((uint)fromHeroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
		int currentZhenQiCount = Player.LocalPlayer.Property.ZhenQi.Value;

        // Shows current holdings minus the counts taken before the request; for example, 12 chips
        // now against 4 before shows 8.
        DescLabel.text = string.Format(_GetTextName(102260), currentChipCount - chipCount, chipItemStruct.Name, currentZhenQiCount-zhenQiCount);
    }

    public void SetData(ServantInPlayerProperty fromServantInPlayerProperty , ServantInPlayerProperty extendSrvantProperty, int chipCount, int zhenQiCount)
    {
        this.chipCount = chipCount;
        this.zhenQiCount = zhenQiCount;

		this.fromServantInPlayerProperty = fromServantInPlayerProperty;
        this.servantInPlayerProperty = extendSrvantProperty;
        // Relies on servantInPlayerProperty being set on the line above, because the lookup uses
        // its TemplateID.
        receiveDataServantInPlayerProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId((int)servantInPlayerProperty.TemplateID);
		initView();

        // The title appears after 0.3 seconds; the click prompt, and with it the ability to close,
        // appears after 2 seconds.
        StartCoroutine(ShowContinue(2f));
        StartCoroutine(ShowTitleContinue(0.3f));
    }

	private void _CloseBtnOnClick(GameObject go)
	{
        // Clicks before the prompt is shown are ignored.
        if(!ClickLabel.gameObject.activeSelf)
        {
            return;
        }
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)RESOURCES.FUNCTION_CLOSE_2], 150, 1.0f);
	}
    //int attrValue,int levelUpAttrValue 属性当前的值 
    //isShowBottom 是否显示属性的下曲线
    //isLevel 是否是等级 是等级的话前面要加上Lv显示
	private void InitAttrView(string itemName,int attrValue,int levelUpAttrValue,bool isShowBottom =false,bool isLevel = false)
    {
        // itemName must name a child of AnchorCenter that has AttrLabel, LevelUpLabel and Bottom
        // children.
        GameObject height = transform.Find("AnchorCenter/"+itemName).gameObject;
        UILabel AttrLabel = height.transform.Find("AttrLabel").GetComponent<UILabel>();
        UILabel LevelUpLabel = height.transform.Find("LevelUpLabel").GetComponent<UILabel>();
        if(isLevel)
        {
            AttrLabel.text = "Lv."+attrValue.ToString();
            LevelUpLabel.text = "Lv."+levelUpAttrValue.ToString();
        }
        else
        {
            AttrLabel.text = attrValue.ToString();
            LevelUpLabel.text = levelUpAttrValue.ToString();
        }
        
        GameObject Bottom = height.transform.Find("Bottom").gameObject;
        Bottom.SetActive(isShowBottom);
    }

    IEnumerator ShowContinue(float time)
    {
        yield return new WaitForSeconds(time);
        ClickLabel.gameObject.SetActive(true);
        ClickIcon.gameObject.SetActive(true);
        yield return null;
	}

    IEnumerator ShowTitleContinue(float time)
	{
		yield return new WaitForSeconds(time);
        EffectTitle.gameObject.SetActive(true);
		yield return null;
    }
}
