/*
 * Fills in a detail board for one space ID: ShowCopyBoard stores the ID and _Bind reads that
 * SpaceStruct record to set name, description, sweep cost, boss icon, drop rewards and star
 * conditions, plus star sprites and the enter button's collider from the local player's progress.
 * AddReference must run before any bind, since it caches every widget and the hidden templates
 * that rewards and conditions are cloned from. Each bind first destroys the clones it made last
 * time, tracked in _rewardsList and _conditionsList. The enter button either passes the ID to the
 * team window or sends the local player straight into the space.
 */
using System.Collections.Generic;
using UnityEngine;


public class UICopyBoardComponent : BaseSubPanelComp {

    #region field 

    StorySpaceStruct.SpaceNode _data;

    UILabel _copyDescriptionLabel;
    UILabel _copyNameLabel;

    UILabel _costCaption;
    UILabel _costLabel;

    UILabel _dropCaption;

    UnityEngine.GameObject _bossIcon;

    PackageItem _item;

    GameObject _backBtn;
    GameObject _tenTimesBtn;
    GameObject _onceBtn;
    GameObject _itemObj;
    GameObject _itemRoot;
    UIGrid _rewardsRoot;
    UIItemBase _itemTemplate;
    GameObject _ItemInfo;
    UIItemBase _costItem;
    UILabel _sweepCouponNumLabel;

    GameObject _enterBtn;
    GameObject _closeBtn;
    /// <summary>
    /// Key for every SpaceStruct lookup; 0 means no space chosen, which the open checks treat as
    /// closed.
    /// </summary>
    int _copyID;

    /// <summary>
    /// Three star sprites keyed 0 to 2, filled once by _InitStarsList.
    /// </summary>
    Dictionary<int, UISprite> _starsDic = new Dictionary<int, UISprite>();

    GameObject _starConditionsTemplate;
    GameObject _conditionsRoot;
    /// <summary>
    /// Clones made by the latest bind, kept only so the next bind can destroy them; the templates
    /// never enter these lists.
    /// </summary>
    List<GameObject> _conditionsList = new List<GameObject>();

    List<UIItemBase> _rewardsList=new List<UIItemBase>();
    #endregion

    #region Life circle

    public override void Show() {
        base.Show();

        // Rebinds with the stored _copyID, so reopening shows whatever ID was last set.
        _Bind();
    }
    public override void Hide() {
        base.Hide();
    }


    public override void AddReference() {
        base.AddReference();

        _copyNameLabel = base.transform.Find("Board/AnchorTop/Ops/ChapterTitle/Label").GetComponent<UILabel>();

        _costCaption = base.transform.Find("Board/AnchorTop/Ops/Cost/Caption").GetComponent<UILabel>();
        _costLabel = base.transform.Find("Board/AnchorTop/Ops/Cost/PhysicalForce/Label").GetComponent<UILabel>();

        _copyDescriptionLabel = base.transform.Find("Brief/Info/Caption").GetComponent<UILabel>();

        _backBtn = base.transform.Find("Buttons/BottomsUP/BackBtn").gameObject;

        _bossIcon = base.transform.Find("Brief/Info/Item").gameObject;

        _tenTimesBtn = base.transform.Find("Board/AnchorTop/Ops/Buttons/TenTimesBtn").gameObject;
        _onceBtn = base.transform.Find("Board/AnchorTop/Ops/Buttons/OneTimesBtn").gameObject;

        _rewardsRoot = base.transform.Find("Board/AnchorTop/Panel/Rewards/BloodRoot").GetComponent<UIGrid>();

        _dropCaption = base.transform.Find("Board/AnchorTop/Panel/Label").GetComponent<UILabel>();
        _itemTemplate = _rewardsRoot.transform.Find("RewardItem").GetComponent<UIItemBase>();
        // The template is initialised and hidden before any cloning, so clones start inactive and
        // with an empty icon until _AddRewardItem activates and fills them.
        _itemTemplate.Init();
        _itemTemplate.gameObject.SetActive(false);

        _costItem = base.transform.Find("Board/AnchorTop/Cost").GetComponent<UIItemBase>();
        _ItemInfo = base.transform.Find("Board/AnchorTop/Panel/ItemInfo").gameObject;
        // The popup stays hidden until a reward icon is pressed.
        _ItemInfo.SetActive(false);
        _sweepCouponNumLabel = _costItem.transform.Find("Label").GetComponent<UILabel>();

        _enterBtn = base.transform.Find("Board/AnchorTop/Ops/Buttons/BattleBtnRoot/BattleBtn").gameObject;
        _closeBtn = base.transform.Find("Board/AnchorTop/Ops/Buttons/CloseBtn").gameObject;

        _conditionsRoot = base.transform.Find("Brief/Info/ConditionsRoot").gameObject;
        _starConditionsTemplate = _conditionsRoot.transform.Find("Template").gameObject;
        _starConditionsTemplate.SetActive(false);

        _InitStarsList();
    }


    public override void AddEventListener() {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_enterBtn).onClick = _EnterBtnOnClick;
        // Close and back share one handler.
        UIEventListener.Get(_closeBtn).onClick = _BackBtnOnClick;

        UIEventListener.Get(_tenTimesBtn).onClick = _TenTimesBtnOnClick;
        UIEventListener.Get(_onceBtn).onClick = _OnceBtnOnClick;


    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public void ShowCopyBoard(int copyID) {
        _copyID = copyID;

        // The ID must be stored before binding because every lookup inside _Bind reads _copyID.
        _Bind();
    }


    void _InitStarsList() {
        var root = base.transform.Find("Board/AnchorTop").gameObject;

        for (int i = 0; i < 3; i++) {
            // Builds the paths Star0, Star1 and Star2; all start hidden until _BindStars runs.
            string starPath = "Stars/Star" + i.ToString();
            var star = root.transform.Find(starPath).GetComponent<UISprite>();

            star.gameObject.SetActive(false);
            _starsDic[i] = star;
        }
    }
    #endregion

    void _SetEnterBtnEnable() {
         
           // Turning off the BoxCollider stops the button receiving clicks, so _EnterBtnOnClick
           // cannot fire for a space that is not open while the button stays visible.
           _enterBtn.GetComponent<BoxCollider>().enabled=_IsEnterBtnEnable();
        

    }

    bool _IsEnterBtnEnable() {
        if (_copyID == 0) {
            return false;
        }

        var isOpen = LocalPlayerControler.Instance.IsSpaceOpen((uint)_copyID, false);

        return isOpen;
    }

    bool _IsMapOpened() {
        if (_copyID == 0) {
            return false;
        }

        var isOpen = LocalPlayerControler.Instance.IsSpaceOpen((uint)_copyID, false);
        return isOpen;
    }

    void _BindStars() {
        if (_IsMapOpened()) {
            // For example with 2 stars, stars 0 and 1 get the filled sprite and star 2 the other
            // one.
            int starsNum = LocalPlayerControler.Instance.GetStars((uint)_copyID, false);
            for (int i = 0; i < 3; i++) {
                if (i < starsNum) {
                    //active
                    _starsDic[i].gameObject.SetActive(true);
                    _starsDic[i].GetComponent<UISprite>().spriteName = "XingXing";
                    _starsDic[i].GetComponent<UISprite>().MakePixelPerfect();
                }
                else {
                    //inactive
                    _starsDic[i].gameObject.SetActive(true);

                    _starsDic[i].GetComponent<UISprite>().spriteName = "XingXingQuSe";
                    _starsDic[i].GetComponent<UISprite>().MakePixelPerfect();

                }
            }
        }
        else {
            // A space that is not open still shows all three stars, each with the unfilled sprite.
            for (int i = 0; i < 3; i++) {
                //inactive
                _starsDic[i].gameObject.SetActive(true);

                _starsDic[i].GetComponent<UISprite>().spriteName = "XingXingQuSe";
                _starsDic[i].GetComponent<UISprite>().MakePixelPerfect();

            }
        }
    }

    void _BackBtnOnClick(GameObject go) {
        _ClientClose();
        _CloseWin();
    }

    void _EnterBtnOnClick(GameObject go) {
        //分配侍灵
        var teams = LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList;
        // Any entry in the servant list counts as having a team.
        var hasTeam = teams.Count > 0;

        if (hasTeam) {
            // open team allocation UI
            _GetController().SwitchToChild( WndModuleDefine.WNDMODULE.WND_MATEBATTLE);
            AllWndInstance.Instance.MateBattleInstance.ShowCopy(_copyID);
        }
        else {

            // Without a team the player goes straight into the space and the board closes.
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)_copyID);
            _CloseWin();
        }
       
        // The click sound plays on both branches.
        SoundManager.Instance.PlayButtonClickSound();
    }
    void _TenTimesBtnOnClick(GameObject go) {

        // Both sweep buttons show the same notice and do nothing else.
        _PopUpSweepNotice();
    }

    void _OnceBtnOnClick(GameObject go) {

        _PopUpSweepNotice();
    }

    void _PopUpSweepNotice() {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        // Notice with an empty title and the UI text 102050.
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(102050));
    }

    void _CloseWin() {
        _GetController().GetParent().CloseChild();

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    void _Bind() {
        
            _SetCopyName();

            _SetCostCaption();

            _SetBriefLabel();

            _SetCostNum();

            _BindDropCaption();

            _BindRewards();

            _BindCost();

            _SetEnterBtnEnable();

            _BindStars();

            _SetIcon();

            _BindConditions();

        
    }

    void _SetCostNum() {
        // The label always shows 12, whatever space is bound.
        int cosNum = 12;
        _SetLabeText(_costLabel, cosNum.ToString());
    }

    void _SetCopyName() {
        string name = ViSealedDB<SpaceStruct>.Data(_copyID).Name;
        _SetLabeText(_copyNameLabel, name);
    }

    void _SetCostCaption() {
        var des = ViSealedDB<UITextStruct>.Data(53).Name;
        _SetLabeText(_costCaption, des);
    }

    void _SetBriefLabel() {
        var des = ViSealedDB<SpaceStruct>.Data(_copyID).Note;
        _SetLabeText(_copyDescriptionLabel, des);
    }

    void _SetIcon() {
        // The space's SpaceIcon value is used as an NPCStruct key to find the boss portrait.
        int SpaceIcon = (int)ViSealedDB<SpaceStruct>.Data(_copyID).SpaceView.SpaceIcon;
        var icon = ViSealedDB<NPCStruct>.Data(SpaceIcon).Icon;
        // An empty icon name hides the whole boss item rather than showing a blank sprite.
        if (!string.IsNullOrEmpty(icon)) {
            _bossIcon.SetActive(true);
            _bossIcon.transform.Find("Icon").GetComponent<UISprite>().spriteName =icon;
        }
        else {
            _bossIcon.SetActive(false);
        }

    }

    void _BindRewards() {
        // Old reward clones go first, so repeated binds never stack rewards from earlier spaces.
        _destroy();
        _BindDropRewards();
        _Reposition();
    }

    void _BindCost() {
        string cost = ViSealedDB<SpaceStruct>.Data(_copyID).SweepCost.ToString();
        _SetLabeText(_sweepCouponNumLabel, cost);

    }
    void _BindDropCaption() {
        _dropCaption.text = ViSealedDB<UITextStruct>.Data(54).Name;
    }

    void _BindDropRewards() {
        for (int i = 0; i < ViSealedDB<SpaceStruct>.Data(_copyID).SpaceDropNodeList.Length; i++) {
            var rewardInfo = ViSealedDB<SpaceStruct>.Data(_copyID).SpaceDropNodeList[i];
            

            // Drop entries with ItemID 0 or below are skipped.
            if (rewardInfo.ItemID <= 0) {
                continue;
            }
            // Only drops whose ItemType value is 1 become icons; any other type adds nothing.
            if (rewardInfo.ItemType.Value == 1) {
                
                    var itemData = ViSealedDB<ItemStruct>.Data(rewardInfo.ItemID);
                    _AddRewardItem(itemData);
            }
           


        }


        // Flags and runs a grid reposition so the new clones are laid out in order.
        _rewardsRoot.repositionNow = true;
        _rewardsRoot.Reposition();

    }



    void _AddRewardItem(ItemStruct itemData) {
        // An item record with ID 0 produces no icon.
        if (itemData.ID == 0) {
            return;
        }
        // AddChild clones the inactive template under the grid, so the clone must be activated by
        // hand.
        var item = NGUITools.AddChild(_rewardsRoot.gameObject, _itemTemplate.gameObject);

        item.SetActive(true);

        // Naming the clone by item ID gives the grid a name to sort by.
        item.name = itemData.ID.ToString();

        var rewardItem = item.GetComponent<UIItemBase>();

        // The press callback is set before SetData, which is where the icon's press and click
        // handlers get attached.
        rewardItem.ShowItemInfo = _ShowItemInfo;

        // Init must come before SetData because UIItemBase._Bind uses the icon sprite that Init
        // looks up.
        rewardItem.Init();

        rewardItem.SetData(itemData);

        // Tracked so _destroy can remove it on the next bind.
        _rewardsList.Add(rewardItem);
    }

    void _ShowItemInfo(bool isPress, int itemTemplate, Transform trans) {
        if (isPress) {
            ItemInfoBase info = _ItemInfo.GetComponent<ItemInfoBase>();
            // Sums the item's, the grid's and the grid parent's local positions to reach the panel
            // space that the popup sits in, then adds an offset; an item at (80, 0) in a grid at
            // (-200, -50) under a parent at (0, -100) gives (-120, -150) plus (25, 100), so (-95,
            // -50).
            var pos = trans.localPosition + _rewardsRoot.transform.localPosition + _rewardsRoot.transform.parent.localPosition + new Vector3(25, 100, 0);
                
                
            _ItemInfo.transform.localPosition = pos;
            _ItemInfo.SetActive(true);
            
            
            info.setDate(itemTemplate);
        }
        else {
            _ItemInfo.SetActive(false);
        }
    }

    void _Reposition() {
        _rewardsRoot.GetComponent<UIGrid>().Reposition();
    }

    void _BindConditions() {
        _DestroyStarConditions();
        var data = ViSealedDB<SpaceStruct>.Data(_copyID);
        // Each star condition adds one label, taken from the name of its ContitionNode1 data.
        for (int i = 0; i < data.StarConditionList.Length; i++) {
            _AddConditions(data.StarConditionList[i].ContitionNode1.Data.Name);
        }
        _conditionsRoot.transform.GetComponent<UIGrid>().Reposition();

    }

    void _AddConditions(string conitionsName) {
        var template = NGUITools.AddChild(_conditionsRoot, _starConditionsTemplate);
        template.SetActive(true);
        template.transform.Find("Label").GetComponent<UILabel>().text = conitionsName;
        _conditionsList.Add(template);
    }

    void _DestroyStarConditions() {
        // Destroys from the end and clears afterwards, so the list never holds entries whose
        // objects are gone.
        for (int i = _conditionsList.Count - 1; i >= 0; i--) {
            NGUITools.Destroy(_conditionsList[i].gameObject);
        }

        _conditionsList.Clear();

    }

    void _destroy() {
        

        // Same teardown as the conditions, applied to reward clones.
        for (int i = _rewardsList.Count - 1; i >= 0; i--) {
            NGUITools.Destroy(_rewardsList[i].gameObject);
        }

        _rewardsList.Clear();

    }

}
