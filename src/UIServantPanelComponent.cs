/*
 * Fills the header of the servant screen (name, rank, level, stars, quality and special-type icon)
 * for either an owned servant or a preview of one. SetData only stores the property and looks up
 * the template; nothing is drawn until SetShow(true), which runs init once and then initView.
 * Preview mode is chosen when the property arrives with a TemplateID of 0. In that mode template
 * values replace the owned star and rank, and the get button replaces the show container. Later
 * callbacks for level, rank, star and followed servant redraw only their own part. The show button
 * asks the server to make this servant the followed one, and the get button opens item tracking
 * for its chip.
 */
using UnityEngine;

/// <summary>
/// 侠客界面的信息
/// </summary>
public class UIServantPanelComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// Template row keyed by the property's TemplateID. It supplies the name, quality, type icon,
    /// chip ID, and the star and rank used in preview.
    /// </summary>
    private HeroStruct heroStruct;

    private GameObject ShowBtn;
    private GameObject ShowTip;
    private GameObject levelUpEffect;

    private UISprite SpecialTypeIcon; //侠客特性类型
    private UILabel NameLabel;
    private UILabel RankLabel;
    private UILabel LevelLabel;

    private GameObject LeftContainer;
    private GameObject RightContainer;
    private GameObject ShowContainer;
    private GameObject GetBtn;
    private UISprite QulitySprite;
    /// <summary>
    /// True when SetData received a property without a template ID; every view method then reads
    /// template values instead of owned ones.
    /// </summary>
    private bool isPreviewMode = false;
    //是否初始化 
    private bool isInit=false;
    /// <summary>
    /// 初始化
    /// </summary>
    public void init()
    {
        isInit = true;
        LeftContainer = transform.Find("LeftContainer").gameObject;
        RightContainer = transform.Find("RightContainer").gameObject;
        // Anchors the two side containers to the top corners through the servant window's
        // component.
        AllWndInstance.Instance.UIServantWndInstance.Comp._SetAnchorBase(RightContainer,UIAnchor.Side.TopRight);
        AllWndInstance.Instance.UIServantWndInstance.Comp._SetAnchorBase(LeftContainer,UIAnchor.Side.TopLeft);
        //“出场”容器
        ShowContainer = transform.Find("RightContainer/ShowContainer").gameObject;
        ShowBtn = transform.Find("RightContainer/ShowContainer/ShowBtn").gameObject;
        ShowTip = transform.Find("RightContainer/ShowContainer/ShowTip").gameObject;
        // Level-up effect that OnServantLevelUpCallback replays and OnDisable switches off.
        levelUpEffect = transform.Find("UP_1").gameObject;
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        RankLabel = transform.Find("RankLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
        SpecialTypeIcon = transform.Find("SpecialTypeIcon").GetComponent<UISprite>();
        GetBtn = transform.Find("GetBtn").gameObject;
        QulitySprite = transform.Find("RightContainer/QulitySprite").GetComponent<UISprite>();
        AddEventListener();
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    public void AddEventListener()
    {
        UIEventListener.Get(ShowBtn).onClick = ShowBtnOnClick;
        UIEventListener.Get(GetBtn).onClick = OnGetBtnClick;
        // The special-type icon itself is clickable and opens a tip window for the template.
        UIEventListener.Get(SpecialTypeIcon.gameObject).onClick = OnSpecialTypeIconClick;
 
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public void RemoveEventListener()
    {
      
    }

    private void OnEnable()
    {
     
    }
    private void OnDisable()
    {
       
        // The null check covers a disable that happens before init has run.
        if (levelUpEffect != null)
        {
            levelUpEffect.SetActive(false);
        }
    }



    /// <summary>
    /// 点击职业图标打开羁绊tips
    /// </summary>
    /// <param name="go"></param>
    private void OnSpecialTypeIconClick(GameObject go)
    {
        //判断功能是否开起 
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FORMATION_YUANFEN, true) == false)
        {
            // A locked function stops here. This check passes true as its second argument, unlike
            // the colouring check in initView.
            return;
        }
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_TIP);
        AllWndInstance.Instance.UIServantTipWndInstance.SetData(heroStruct.ID);
    }

    /// <summary>
    /// 普通更新
    /// </summary>
    /// <param name="property"></param>
    public void SetData(ServantInPlayerProperty property,int TemplateID)
    {
        servantInPlayerProperty = property;
      
        // A TemplateID of 0 means the servant is not owned. The given template ID is written into
        // the stored property so template lookups and the ShowTip comparison still work, and
        // preview mode is set.
        if (servantInPlayerProperty.TemplateID == 0)
        {
            servantInPlayerProperty.TemplateID = (uint) TemplateID;
            isPreviewMode = true;
        }
        else
        {
            servantInPlayerProperty = property;
            isPreviewMode = false;
        }
        // The lookup comes after the branch, so both modes read the same field.
        heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
    }

    /// <summary>
    /// 顺序不能改变  在two label 有联动关系  
    /// </summary>
    private void initView()
    {
        // Preview offers the get button instead of the show controls; an owned servant also
        // refreshes its show tip.
        if (isPreviewMode)
        {
          
            GetBtn.SetActive(true);
            ShowContainer.SetActive(false);

        }
        else
        {
            GetBtn.SetActive(false);
            ShowContainer.SetActive(true);
            OnFollowServantIdUpdated();
        }
         SpecialTypeIcon.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
        // initRoleName writes the name before it places the rank label next to it, so that pair
        // must stay in this order.
        showStar();
        initRoleName();
        
         QulitySprite.gameObject.SetActive(true);
         QulitySprite.spriteName = string.Format("Qulity_{0}", heroStruct.HeroQulity);
        
        // The icon is tinted green while that function is locked and white once it is open. It
        // uses the same function check as the click handler, but with false as the second
        // argument.
        if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_FORMATION_YUANFEN, false) == false)
        {
            SpecialTypeIcon.color = Color.green;
        }
        else
        {
            SpecialTypeIcon.color = Color.white;
        }
    }


    /// <summary>
    /// 对是否显示做处理
    /// </summary>
    /// <param name="bShow"></param>
    public void SetShow(bool bShow)
    {
        
            // The object is activated first. init runs lazily the first time the panel is shown,
            // and every show redraws from the stored data.
            this.gameObject.SetActive(bShow);
        if (bShow)
        {
            if (!isInit)
            {
                init();
            }
            initView();
        }
    }


    /// <summary>
    /// 初始化侠客星级
    /// </summary>
    public void showStar()
    {
        int star = 0;
        if (isPreviewMode)
        {
         
            // Preview uses the template's base star value; an owned servant uses its current star.
            star = heroStruct.StarValue;
        }
        else
        {
            star = servantInPlayerProperty.HeroStar;
        }
       // The servant window splits the raw star value into a display tier and a star count, and
       // both feed the loop below.
       int rank = AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(star);
        star = AllWndInstance.Instance.UIServantWndInstance.ServantShowStar(star);
        // With 3 display stars and ServantStarShowMax of 5, Star0 to Star2 get xing_{rank}, and
        // Star3 and Star4 get XingQuSe.
        for (int i = 0; i < ConstValue.ServantStarShowMax.Value; i++)
        {
            UISprite StarObj = transform.Find("Stars/Star" + i.ToString()).GetComponent<UISprite>();


            if (i < star)
            {
                StarObj.spriteName = string.Format("xing_{0}", rank);
            }
            else
            {
                StarObj.spriteName = "XingQuSe";
            }
        }
    }


    /// <summary>
    /// 初始化侠客的名字
    /// </summary>
    private void initRoleName()
    {
        int rank =0;
        int star =0;
        if (isPreviewMode)
        {
        
            rank = heroStruct.RankID;
            star = heroStruct.StarValue;
        }
        else
        {
          
            rank = servantInPlayerProperty.HeroRank;
            star = servantInPlayerProperty.HeroStar;
         
        }
        upDateLevelView(servantInPlayerProperty);
        // The name colour follows the display tier derived from star, not the rank.
        ColorStruct colorData = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(star)));
        NameLabel.text = string.Format("[{0}]{1}[-]", colorData.ColorFormatStr, heroStruct.Name);
        // Rank rows are keyed by template ID times 1000 plus rank, so template 12 at rank 3 reads
        // row 12003.
        GameUnitRankStruct grs = ViSealedDB<GameUnitRankStruct>.Data((int)servantInPlayerProperty.TemplateID*1000 + rank);
        ColorStruct RankColor = ViSealedDB<ColorStruct>.Data(grs.RankColor.Value);
        RankLabel.text =string.Format(ViSealedDB<UITextStruct>.Data(105590).Name, RankColor.ColorFormatStr,rank);
        // The rank label is placed after the name is written: its x becomes the name's x plus its
        // width, so the rank text follows the name's current length.
        RankLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width, RankLabel.transform.localPosition.y, RankLabel.transform.localPosition.z);
    }

    /// <summary>
    /// 显示按钮单击
    /// </summary>
    /// <param name="go"></param>
    private void ShowBtnOnClick(GameObject go)
    {
        // The server call is made only when this servant is not already followed. Either way, the
        // touch notice window is opened before its message is shown.
        if (Player.LocalPlayer.Property.FollowServantId.Value != servantInPlayerProperty.TemplateID)
        {
            PlayerCellInvoker.SetMainSpaceShowServant(LocalPlayerControler.Instance.LocalPlayer,
                servantInPlayerProperty.TemplateID);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,
                ActivityHelper.GetStrFromUITextStruct(1370));
           
        }
        else
        {
          
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105600).Name);
        }
    }
    /// <summary>
    /// 前往获取
    /// </summary>
    /// <param name="go"></param>
    private void OnGetBtnClick(GameObject go)
    {
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems rewardItems = new RewardItems();
        // The request targets the template's chip item, with item type 1 and the chip count that
        // the servant window computes from the hero ID and current star.
        rewardItems.ItemID = (uint)heroStruct.ChipID.Value;
        rewardItems.ItemType = 1;
        rewardItems.ItemCount = (uint)AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, servantInPlayerProperty.HeroStar);
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(rewardItems);
    }
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="value"></param>
    private void upDateLevelView(ServantInPlayerProperty value)
    {
       LevelLabel.text = string.Format("Lv{0}", value.HeroLevel);
    }

    /// <summary>
    /// 当侠客升级时回调
    /// </summary>
    /// <param name="value"></param>
    public void OnServantLevelUpCallback(ReceiveDataServantInPlayerProperty value)
    {
        //重复施放特效
        levelUpEffect.SetActive(false);
        // The effect is toggled off first, so one that is still active restarts.
        levelUpEffect.SetActive(true);
        //播放升级音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[8], 150, 1.0f);
        // Only the level label is redrawn from value; the stored property is not replaced here.
        upDateLevelView(value);
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="value"></param>
    public void OnRankUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        // initRoleName also rewrites the level label and the rank colour from the new data.
        initRoleName();
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="value"></param>
    public void OnStarUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        // Stars are drawn first, then the name, whose colour also depends on star.
        showStar();
        initRoleName();
    }

    /// <summary>
    /// 出场侠客更新时回调
    /// </summary>
    public void OnFollowServantIdUpdated()
    {
        // ShowTip is visible only when the followed servant ID equals this servant's template ID.
        ShowTip.SetActive(Player.LocalPlayer.Property.FollowServantId.Value==servantInPlayerProperty.TemplateID);
    }
}
