/*
 * Shows one servant's mental book slots, name, rank, level, stars and fight power, with buttons
 * that lead to combine, transition, rob, TiLian and master windows. The servant is whichever role
 * MentalWndInstance.currentRoleID names, and heroStruct and servantProperty look it up again on
 * every access. SetData attaches change callbacks to that servant's properties and draws the view.
 * Later updates from those callbacks redraw parts of the view, show a change summary and open
 * upgrade popups. AddReference must run before SetData, because every view method uses the widgets
 * it binds.
 */
using UnityEngine;
using ProtoBuf;

public class UIMentalComponent : BaseWinPanel
{
    public UIMentalHeadListPanelComponent servantListPanelComponent;
    public UIMentalBookItemComponent[] mentalBookItemList;
    private GameObject BackBtn;
    private GameObject RightEquipContainer;
    private GameObject LeftEquipContainer;

    private GameObject servantInfo;
    private UISprite SpecialTypeIcon;
    private UILabel NameLabel;
    private UILabel RankLabel;
    private UILabel LevelLabel;
    private GameObject SortBtn;
    private UILabel SortLabel;
    private UILabel CombatLabel;
    private UIButton btnRob;
    private UIButton btnCombine;    // 心法合成
    private UIButton btnTransition;
    private UIButton btnTiLian;
    private GameObject tipRobButton;
    private GameObject tipCombineButton;
    private UIButton btnMentalMaster;
    private UIServantShowComponent servantShowComponent;
	public bool _state;
    /// <summary>
    /// These callback objects are created once and attached again by addPropertyListener each time
    /// a servant is set.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _FightPowerUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Sized from MAX_MENTAL_RANK when the component is constructed; AddReference fills slot i with
    /// the child Effect_xinfa_{i+1}.
    /// </summary>
    public GameObject[] effectMentalRank = new GameObject[AllWndInstance.Instance.MentalWndInstance.MAX_MENTAL_RANK];

    public GameObject GetEffectByRank(int iRank)
    {
        // Maps a 1-based rank to a slot: rank 1 gives slot 0, and rank 0 or any rank above
        // MAX_MENTAL_RANK returns null.
        int idx = iRank - 1;
        if (idx >= AllWndInstance.Instance.MentalWndInstance.MAX_MENTAL_RANK || idx < 0)
        {
            return null;
        }
        return effectMentalRank[idx];
    }

    public HeroStruct heroStruct
    {
        get
        {
            return ViSealedDB<HeroStruct>.Data(currentServantId);
        }
    }
    public ReceiveDataServantInPlayerProperty servantProperty
    {
        get
        {
            return LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(currentServantId);
        }
    }
    //---------------------------------------
    //PanelBase Handle
    // -------------------------------------
    public override void Show()
    {
        base.Show();
        // Redraws on every show, so data that changed while the panel was hidden appears.
        RefreshView();
    }
    public override void Hide()
    {
        base.Hide();
    }
    private ViAsynCallback<ViReceiveDataNode, object> mentalListUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
	private ViAsynCallback<ViReceiveDataNode, object> _MentalUpdate = new ViAsynCallback<ViReceiveDataNode, object>();

    private ViAsynCallback<ViReceiveDataNode, object> _MentalStrengthIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _MentalResonanceIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
        // Skips binding when the controller is already initialised, so widgets are not looked up
        // and components are not added a second time.
        if (_GetController() != null && _GetController().IsInit)
        {
            return;
        }


        base.AddReference();
        BackBtn = anchorTopLeftObj.transform.Find("BackBtn").gameObject;
        // Passing true includes inactive slots in the search.
        mentalBookItemList = transform.Find("AnchorCenter/MentalEquipPanel").GetComponentsInChildren<UIMentalBookItemComponent>(true);
        RightEquipContainer = transform.Find("AnchorCenter/MentalEquipPanel/RightEquipContainer").gameObject;
        LeftEquipContainer = transform.Find("AnchorCenter/MentalEquipPanel/LeftEquipContainer").gameObject;
        _SetAnchorBase(RightEquipContainer, UIAnchor.Side.TopRight);
        _SetAnchorBase(LeftEquipContainer, UIAnchor.Side.TopLeft);

        servantInfo = transform.Find("AnchorCenter/ServantInfoContainer").gameObject;
        NameLabel = servantInfo.transform.Find("NameLabel").GetComponent<UILabel>();
        RankLabel = servantInfo.transform.Find("RankLabel").GetComponent<UILabel>();
        LevelLabel = servantInfo.transform.Find("LevelLabel").GetComponent<UILabel>();
        SpecialTypeIcon = servantInfo.transform.Find("SpecialTypeIcon").GetComponent<UISprite>();

        SortBtn = transform.Find("AnchorBottomLeft/SortBtn").gameObject;
        SortLabel = SortBtn.transform.Find("Label").GetComponent<UILabel>();
        GameObject listObj = anchorBottomLeftObj.transform.Find("ServantListPanel").gameObject;
        servantListPanelComponent = listObj.GetComponent<UIMentalHeadListPanelComponent>();
		// Adds and initialises the list component only when the prefab lacks one; an existing one
		// is used as it is.
		if( servantListPanelComponent == null )
		{
        	servantListPanelComponent = listObj.AddComponent<UIMentalHeadListPanelComponent>();
            servantListPanelComponent.init();
		}

        // Needs SortLabel and servantListPanelComponent, which are bound just above.
        showLastSavedSort();
        CombatLabel = transform.Find("AnchorTopLeft/Container_CombatInfo/CombatLabel").GetComponent<UILabel>();

        btnRob = transform.Find("AnchorCenter/Btn/BottomRight/Button_Rob").GetComponent<UIButton>();
        tipRobButton = btnRob.transform.Find("Point").gameObject;
        btnCombine = transform.Find("AnchorCenter/Btn/BottomRight/Button_Combine").GetComponent<UIButton>();
        tipCombineButton = btnCombine.transform.Find("Point").gameObject;
        btnTransition = transform.Find("AnchorCenter/Btn/BottomRight/Button_Transition").GetComponent<UIButton>();
        btnTiLian = transform.Find("AnchorCenter/Btn/BottomRight/Button_TiLian").GetComponent<UIButton>();
        btnMentalMaster = transform.Find("AnchorCenter/Btn/Button_MentalMaster").GetComponent<UIButton>();
        servantShowComponent = transform.Find("AnchorCenter/ServantShowContainer").GetComponent<UIServantShowComponent>();
        if (servantShowComponent == null)
        {
            servantShowComponent = transform.Find("AnchorCenter/ServantShowContainer").gameObject.AddComponent<UIServantShowComponent>();
            servantShowComponent.init();
        }

        // Children are looked up as Effect_xinfa_1 through Effect_xinfa_{MAX_MENTAL_RANK}, so the
        // prefab needs one per rank.
        for (int i = 0; i < AllWndInstance.Instance.MentalWndInstance.MAX_MENTAL_RANK; ++i )
        {
            string findKey = string.Format("Container_EffectRank/Effect_xinfa_{0}",i+1);
            effectMentalRank[i] = transform.Find(findKey).gameObject;
        }
    }

    public void SetData(int RoleID)
    {
        // Attaches the callbacks to the current servant before anything is drawn.
        addPropertyListener();
        gameObject.SetActive(true);
        updateServantInfoView();
        servantListPanelComponent.InitMentalHeadList();
        servantListPanelComponent.UpdateSortView(AllWndInstance.Instance.UIServantWndInstance.currentSort);
        servantListPanelComponent.UpdateSelectedView(currentServantId);
        // Keeps this property object as the baseline that showDifferenceText later compares
        // against when the book list changes.
        AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = servantProperty;
        // Fills the fight power label right away instead of waiting for the first change callback.
        OnFightPowerUpdateCallBack((int)servantProperty.FightPower);
        servantShowComponent.SetData(servantProperty, "Skill22", currentServantId, true, true);
        initMentalView(servantProperty);
    }

    public void addPropertyListener()
    {
        // Ends all five callback objects before attaching them again to the current servant's and
        // the player's nodes.
        removePropertyListener();
        servantProperty.FightPower.CallbackList.Attach(_FightPowerUpdateCallBack, _OnFightPowerUpdateCallBack);
        servantProperty.HeroMentalBookList.CallbackList.Attach(mentalListUpdateCallback, onMentalListUpdateCallback);
        // This callback watches the player's whole mental book list, not the servant, and only
        // refreshes the list's red tips.
        LocalPlayerControler.Instance.LocalPlayer.Property.MentalBookPropertyList.CallbackList.Attach(_MentalUpdate, _OnMentalUpdate);
        servantProperty.MentalStrengthID.CallbackList.Attach(_MentalStrengthIDUpdateCallback, _OnMentalStrengthIDUpdateCallBack);
        servantProperty.MentalResonanceID.CallbackList.Attach(_MentalResonanceIDUpdateCallback, _OnMentalResonanceIDUpdateCallBack);
    }

    private void removePropertyListener()
    {
        mentalListUpdateCallback.End();
        _MentalUpdate.End();
        _FightPowerUpdateCallBack.End();
        _MentalStrengthIDUpdateCallback.End();
        _MentalResonanceIDUpdateCallback.End();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Ends all property callbacks, unlike RemoveEventListener, which ends only the player book
        // list callback.
        removePropertyListener();
        servantListPanelComponent.RemoveEventListener();
        servantShowComponent.RemoveEventListener();
    }

    private void initMentalView(ServantInPlayerProperty property)
    {
        // Every slot is given the same servant property.
        foreach (UIMentalBookItemComponent mentalBookItem in mentalBookItemList)   
        {
            mentalBookItem.SetData(property);
        }
    }

    private bool isRobLevelValid()
    {
        bool ok = Player.LocalPlayer.Property.Level.Value >= ViSealedDB<LevelLimitStruct>.Data((int)LevelLimitType.LIMIT_TYPE_ROB).iNeedLevel;
        return ok;
    }

    public void UpdateTipView()
    {
        // The null checks let this run before AddReference has bound the tips.
        if (tipRobButton != null)
        {
            NGUITools.SetActive(tipRobButton, AllWndInstance.Instance.SelectRivalWndInstance.HasTip());
        }
        if (tipCombineButton != null)
        {
            // The combine dot uses the combine window's HasTip, which scans the cached combine
            // state of every rank.
            NGUITools.SetActive(tipCombineButton, AllWndInstance.Instance.MentalCombainWndInstance.HasTip());
        }
        if (servantListPanelComponent != null)
        {
            servantListPanelComponent.UpdateRedTipView();
        }
    }

    public void RefreshView()
    {
        // Does nothing while the panel's object is inactive.
        if (gameObject.activeSelf)
        {
            updateMentalPanelView();
            updateServantInfoView();
            UpdateTipView();
        }
    }
    private void updateMentalPanelView()
    {
        initMentalView(servantProperty);
    }
    private void updateServantInfoView()
    {
        SpecialTypeIcon.spriteName = string.Format("HeroSpecialType_{0}", heroStruct.HeroSpecialType);
        // The name colour comes from the displayed rank that ServantShowRank derives from
        // HeroStar, converted to a colour rank.
        ColorStruct colorOfStar = ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(AllWndInstance.Instance.UIServantWndInstance.ServantShowRank(servantProperty.HeroStar.Value)));
        NameLabel.text = string.Format("[{0}]{1}[-]", colorOfStar.ColorFormatStr, heroStruct.Name);
        // Rank rows are keyed as servant id times 1000 plus rank; servant 12 at rank 5 reads row
        // 12005.
        GameUnitRankStruct gameUnitRankStruct = ViSealedDB<GameUnitRankStruct>.Data(currentServantId * 1000 + servantProperty.HeroRank.Value);
        ColorStruct colorOfRank = ViSealedDB<ColorStruct>.Data(gameUnitRankStruct.RankColor.Value);

        // Text 103610 is used as a format filled with the colour string and the rank number.
        RankLabel.text = string.Format(_GetTextName(103610), colorOfRank.ColorFormatStr, servantProperty.HeroRank.Value);

        // Places the rank label right after the name label by adding the name's width to its x,
        // and keeps its y and z.
        RankLabel.transform.localPosition = new Vector3(NameLabel.transform.localPosition.x + NameLabel.width, RankLabel.transform.localPosition.y, RankLabel.transform.localPosition.z);
        LevelLabel.text = string.Format("Lv{0}", servantProperty.HeroLevel.Value);

        showStar();
    }


    private void onMentalListUpdateCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Runs when the servant's equipped book list changes: it redraws, then reports stat
        // changes against the baseline saved in SetData.
        RefreshView();
        showDifferenceText();
        //更新心法大师界面
        if (AllWndInstance.Instance.MentalMasterWndInstance.IsOpen()) 
        {
            AllWndInstance.Instance.MentalMasterWndInstance.Comp.initView();
        }
        //强制关闭切换界面
        if (AllWndInstance.Instance.MentalSwitchWndInstance.IsOpen() && AllWndInstance.Instance.MentalSwitchWndInstance.GetParent() == _GetController())
        {
            AllWndInstance.Instance.MentalSwitchWndInstance.Comp._OnCloseBtnClick(null);
        }
    }

	private void _OnMentalUpdate( uint eventID, ViReceiveDataNode node, object oldObject)
	{
		servantListPanelComponent.UpdateRedTipView();
	}

    private void showDifferenceText()
    {
        string differenceText;
        ReceiveDataServantInPlayerProperty newProperty = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(currentServantId);
        differenceText = AllWndInstance.Instance.UIServantWndInstance.ServantPropertyChangeDesc(AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty, newProperty);
        // An empty description means nothing changed, so no tip is shown.
        if (differenceText.Length > 0)     AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(differenceText, 26, 0, 0, UITipNoticeWnd.TipMsgTypeEnum.MSG_NONE);
    }


    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
		// Only the player book list callback ends here; the servant callbacks stay until
		// DeleteEventListener or the next addPropertyListener.
		_MentalUpdate.End();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(SortBtn).onClick = _SortBtnOnClick;
        UIEventListener.Get(btnCombine.gameObject).onClick = onCombine;
        UIEventListener.Get(btnRob.gameObject).onClick = onRob;
        UIEventListener.Get(btnTransition.gameObject).onClick = onTransition;
        UIEventListener.Get(btnTiLian.gameObject).onClick = onTiLian;
        // The master button uses an EventDelegate list on UIButton.onClick rather than
        // UIEventListener; EventDelegate.Set replaces any existing entries.
        EventDelegate.Set(btnMentalMaster.onClick, onMentalMaster);

        // Whether the master button is visible is decided each time listeners are added, from the
        // level limit table.
        NGUITools.SetActive(btnMentalMaster.gameObject, isMentalMasterOpen());
    }

    private bool isMentalMasterOpen()
    {
        LevelLimitStruct data = ViSealedDB<LevelLimitStruct>.GetData((int)LevelLimitType.LIMIT_TYPE_MENTAL_MASTER);
        return Player.LocalPlayer.Property.Level.Value >= data.iNeedLevel;
    }

    private void onCombine(GameObject go)
    {
        // Switches to the combine window first, then sets its mode and calls SetData; onTransition
        // differs only in the mode it sets.
        AllWndInstance.Instance.MentalWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTALCOMBAIN);
        AllWndInstance.Instance.MentalCombainWndInstance.defaultShowState = UIMentalCombain.UI_State.MentalCombine;
        AllWndInstance.Instance.MentalCombainWndInstance.SetData();
    }

    private void onTransition(GameObject go)
    {
        AllWndInstance.Instance.MentalWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTALCOMBAIN);
        AllWndInstance.Instance.MentalCombainWndInstance.defaultShowState = UIMentalCombain.UI_State.MentalTransiton;
        AllWndInstance.Instance.MentalCombainWndInstance.SetData();
    }

    private void onTiLian(GameObject go)
    {
        // Sets the UITieJiangPu window's default state to TIJIANGPU_TILIAN before jumping to it.
        AllWndInstance.Instance.UITieJiangPuWndInstance.defaultShowState = UITieJiangPuWndComponent.TIJIANGPU_SHOW_STATE.TIJIANGPU_TILIAN;
        AllWndInstance.Instance.MentalWndInstance.JumpToChild(WndModuleDefine.WNDMODULE.WND_TIE_JIANG_PU, 1, false);
    }

    private void onMentalMaster()
    {
        // The master window gets the servant's data before it is popped as a child.
        AllWndInstance.Instance.MentalMasterWndInstance.SetData(servantProperty);
        AllWndInstance.Instance.MentalWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_MENTALMASTER);
    }

    private void onRob(GameObject go)
    {
        // Below the rob level, text 105 is shown, formatted with the required level, and no window
        // opens.
        if (!isRobLevelValid())
        {
			int needLevel = ViSealedDB<LevelLimitStruct>.Data((int)LevelLimitType.LIMIT_TYPE_ROB).iNeedLevel;

			Notice.pop(string.Format(ViSealedDB<UITextStruct>.Data(105).Name, needLevel));
            return;
        }
        
        AllWndInstance.Instance.MentalWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SelectRivalWND);
        AllWndInstance.Instance.SelectRivalWndInstance.SetData();
    }

    //-------------------------------------------------
    //Data adapter section
    //=================================================
    
    private void _OnFightPowerUpdateCallBack( uint eventID, ViReceiveDataNode node, object oldValue)
    {
        OnFightPowerUpdateCallBack(servantProperty.FightPower.Value);
    }
    private void _SortBtnOnClick(GameObject go)
    {
        // Cycles the sort value stored on UIServantWndInstance, so it persists across panels; past
        // TYPE_LEVEL it wraps to QUALITY.
        AllWndInstance.Instance.UIServantWndInstance.currentSort++;
        if (AllWndInstance.Instance.UIServantWndInstance.currentSort > (int)ServantSortStruct.SortType.TYPE_LEVEL)
        {
            AllWndInstance.Instance.UIServantWndInstance.currentSort = (int)ServantSortStruct.SortType.QUALITY;
        }
        SortLabel.text = SortBtnName();
        servantListPanelComponent.UpdateSortView(AllWndInstance.Instance.UIServantWndInstance.currentSort);
    }
    private void showLastSavedSort()
    {
        SortLabel.text = SortBtnName();
        servantListPanelComponent.UpdateSortView(AllWndInstance.Instance.UIServantWndInstance.currentSort);
    }
    private string SortBtnName()
    {
        // QUALITY and RECENT_GET have their own labels; any other sort shows text 1536.
        if (AllWndInstance.Instance.UIServantWndInstance.currentSort == (int)ServantSortStruct.SortType.QUALITY)
        {
            return ViSealedDB<UITextStruct>.Data(1534).Name;
        }
        if (AllWndInstance.Instance.UIServantWndInstance.currentSort == (int)ServantSortStruct.SortType.RECENT_GET)
        {
            return ViSealedDB<UITextStruct>.Data(1535).Name;
        }
        return ViSealedDB<UITextStruct>.Data(1536).Name;
    }


    private void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
		SoundManager.Instance.PlayUISound( CommonResourceName.UISoundNames[(int)GameResCommonUi.DATA_ID_SOUND_CANCEL], 150, 1f );

    }
    private int currentServantId
    {
        get
        {
            return AllWndInstance.Instance.MentalWndInstance.currentRoleID;
        }
    }
    public void showStar()
    {
        int star = 0;
        star = (int)servantProperty.HeroStar;
        star = AllWndInstance.Instance.UIServantWndInstance.ServantShowStar(star);
        // Lights the first star-count slots and greys the rest; with 3 stars and a maximum of 5,
        // Star0 to Star2 use Xing and Star3 to Star4 use XingQuSe.
        for (int i = 0; i < ConstValue.ServantStarShowMax.Value; i++)
        {
            UISprite sprStar = servantInfo.transform.Find("Stars/Star" + i.ToString()).GetComponent<UISprite>();
            if (i < star)
            {
                sprStar.spriteName = "Xing";
            }
            else
            {
                sprStar.spriteName = "XingQuSe";
            }
        }
    }

    public void OnFightPowerUpdateCallBack(int FightPower)
    {
        CombatLabel.text = FightPower.ToString();
    }

    public void _OnMentalStrengthIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Returns early while the popup is already open, so a second change does not replace the
        // one being shown.
        if (AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen())
        {
            return;
        }
        // The old value arrives as an object and is converted; the new one is read from the node
        // as a 16-bit value.
        int oValue = System.Convert.ToInt32(oldValue);
        int nValue = ((ViReceiveDataUInt16)node).Value;
        // Only a rise opens the popup: old 2 and new 3 show MASTER_UPGRADE with both values, while
        // a drop or an equal value does nothing.
        if (nValue > oValue)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
            AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData
                (UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE, nValue, oValue);
        }
    }

    /// <summary>
    /// Follows the strength handler's flow, but for the resonance id and the MASTER_RESONANCE
    /// popup.
    /// </summary>
    public void _OnMentalResonanceIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        if (AllWndInstance.Instance.ColorAttributeUPWndInstance.IsOpen())
        {
            return;
        }
        int oValue = System.Convert.ToInt32(oldValue);
        int nValue = ((ViReceiveDataUInt16)node).Value;
        if (nValue > oValue)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP);
            AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData
                (UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE, nValue, oValue);
        }
    }
}
