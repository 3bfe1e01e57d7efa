/*
 * Drives one mental-book slot on the master screen. The slot index comes from the object name, and
 * a click opens the upgrade window for an equipped slot or the wear-selection window for an empty
 * one. initView chooses which of the add, upgrade, frame and lock icons show, and the level check
 * takes priority in both the click handler and the view. SetData, called by the master panel for
 * each slot, fills a progress bar whose values depend on whether the panel is in upgrade or
 * resonance mode.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMentalMasterItemComponent : UIMentalEquipItemBase
{
    private UISprite AddIcon;
    private UISprite UpIcon;
    private UISprite FrameIcon;
    private UISprite LockIcon;
    private UILabel labelName;
    private UISlider sliderProgress;
    private UILabel labelProgress;
    public uint currentSliderValue { get; set; }
    public uint nextSliderValue { get; set; }

    private UIMentalMasterWnd.MENTAL_MASTER_STATE _state;
    /// <summary>
    /// Scale handed to makeItemHead, so the equipped head icon is drawn at 70% of its size in x and
    /// y.
    /// </summary>
    private Vector3 _scale = new Vector3(0.7f, 0.7f, 1);
    /// <summary>
    /// 添加引用
    /// </summary>
    protected override void addReference()
    {
        // Each child path must exist under this item, because GetComponent is called straight on
        // the result of Find; equipSlot is set here so clicks and SetData can index by it.
        base.addReference();
        AddIcon = transform.Find("Add").GetComponent<UISprite>();
        UpIcon = transform.Find("Up").GetComponent<UISprite>();
        FrameIcon = transform.Find("Frame").GetComponent<UISprite>();
        LockIcon = transform.Find("Lock").GetComponent<UISprite>();

        labelName = transform.Find("NameLabel").GetComponent<UILabel>();
        sliderProgress = transform.Find("Slider").GetComponent<UISlider>();
        labelProgress = transform.Find("Slider/SliderLabel").GetComponent<UILabel>();
        equipSlot = getDefaultEquipSlot();
    }

    private int getDefaultEquipSlot()
    {
        // Reads the slot from the last character of the object name, so the name must end in one
        // digit: a name ending in "2" gives slot 2, slots stay within 0–9, and a non-digit ending
        // makes int.Parse throw.
        return int.Parse(transform.name.Substring(transform.name.Length - 1, 1));
    }
    /// <summary>
    /// 添加事件监听
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        // Assigning onClick replaces any earlier click handler on this object.
        UIEventListener.Get(gameObject).onClick = onItemClick;
    }
    // 心法点击
    private void onItemClick(GameObject go)
    {
        // The level gate runs first, so a slot failing it only shows the limit message, with the
        // required level read from MentalBookLevelLimit at this slot's index.
        if (!isLevelValid())
        {
            popMsg(string.Format(ViSealedDB<UITextStruct>.Data(563).Name, ConstValue.MentalBookLevelLimit.Value[equipSlot]));
            return;
        }
        // Empty slots open the selection view only when hasValidMental() holds; otherwise the
        // click does nothing.
        if (hasEquiped())
        {
            isSelected = true;
            showMentalUpgradeWnd();
        }
        else if (hasValidMental())
        {
            showMentalSelectWnd();
        }
    }


    private void showMentalSelectWnd()
    {
        HeroStruct heroStruct = AllWndInstance.Instance.MentalWndInstance.GetCurrentHero();
        // Candidates are filtered by the property ID of the hero's entry at this slot, so
        // equipSlot must index MentalBookPropertyList.
        List<MentalBookProperty> valideMentalList = AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(heroStruct.MentalBookPropertyList[equipSlot].PropertyID.Value, true);
        if (valideMentalList.Count > 0)
        {
            // Switches to the switch child first, then hands it the first candidate, the wear mode
            // and this slot.
            AllWndInstance.Instance.MentalMasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH);
            AllWndInstance.Instance.MentalSwitchWndInstance.SetData(valideMentalList[0], MentalSwitchType.TYPE_WEAR, equipSlot);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            //无心法可以进行装备选择
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(927).Name);
        }
    }

    /// <summary>
    /// Opens the strengthening child and gives it this slot's equipped book.
    /// </summary>
    private void showMentalUpgradeWnd()
    {
        MentalBookProperty mbp = rcvMentalBookProperty;
        AllWndInstance.Instance.MentalMasterWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MENTALSTRONG);
        AllWndInstance.Instance.MentalStrongWndInstance.SetData(mbp, equipSlot, true);
    }
    protected override void initView()
    {
        if (hasEquiped())
        {
            makeItemHead(_scale);
            updateInfo();
            set(FrameIcon, false);
            set(AddIcon, false);
            set(LockIcon, false);

            // The up arrow appears only when canUpgrade accepts the equipped book.
            if (canUpgrade(rcvMentalBookProperty))
            {
                state = UIMentalEquipItemBase.MentalEquipState.Upgradable;
                set(UpIcon, true);
                UpIcon.spriteName = "HuangSeJianTou";
            }
            else
            {
                state = UIMentalEquipItemBase.MentalEquipState.NotUpgradable;
                set(UpIcon, false);
            }
        }
        else
        {
            hideItemHead();
            hideInfo();
            set(FrameIcon, true);
            set(UpIcon, false);
            set(LockIcon, false);
            // A failed level check shows the lock and hides the add icon, giving the Lock state;
            // the add icon appears only when a valid book exists.
            if (!isLevelValid())
            {
                state = UIMentalEquipItemBase.MentalEquipState.Lock;
                set(LockIcon, true);
                set(AddIcon, false);

            }
            else if (hasValidMental())
            {
                state = UIMentalEquipItemBase.MentalEquipState.Equipable;
                set(AddIcon, true);
            }
            else
            {
                state = UIMentalEquipItemBase.MentalEquipState.Unlock;
                set(AddIcon, false);
            }
        }
    }

    protected MentalBookStruct currentMbs
    {
        // Looked up again on every read, so updateInfo does two lookups.
        get { return AllWndInstance.Instance.MentalWndInstance.GetMbs(rcvMentalBookProperty); }
    }

    protected override void updateInfo()
    {
        base.updateInfo();
        NGUITools.SetActive(labelName.gameObject, true);
        labelName.text = string.Format("{0}{1}",
            AllWndInstance.Instance.MentalWndInstance.GetFontColor(currentMbs.MentalRankValue),
            currentMbs.Name);
    }


    protected override void hideInfo()
    {
        base.hideInfo();
        labelName.text = string.Empty;
        NGUITools.SetActive(labelName.gameObject, false);
    }

    public void SetData(ReceiveDataServantInPlayerProperty p, UIDelegate.Dele<UIMentalEquipItemBase> selectCallback = null, UIMentalMasterWnd.MENTAL_MASTER_STATE state = 0)
    {
        // state defaults to 0, which is None; in that mode neither branch runs and the slider
        // keeps its earlier values.
        base.SetData(p, selectCallback);
        _state = state;
        if (_state == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_RESONANCE)
        {
            if (hasEquiped())
            {
                // Resonance mode compares the equipped book's rank with the panel's next resonance
                // level, for example 3/4.
                currentSliderValue = (uint)currentMbs.MentalRankValue;
            }
            else
            {
                currentSliderValue = 0;//空为0
            }
            nextSliderValue = AllWndInstance.Instance.MentalMasterWndInstance.Comp.nextResonanceMasterLevel;
        }
        else if (_state == UIMentalMasterWnd.MENTAL_MASTER_STATE.MASTER_UPGRADE)
        {
            if (hasEquiped())
            {
                currentSliderValue = (ushort)rcvMentalBookProperty.StrengthLevel;
            }
            else
            {
                currentSliderValue = 0;//空为0
            }
            // Upgrade mode targets the MinNeedLevel of the next upgrade record.
            nextSliderValue = (uint)AllWndInstance.Instance.MentalMasterWndInstance.Comp.nextUpgradeMrs.MinNeedLevel;
        }
        updateSliderView();
    }
    private void updateSliderView()
    {
        // Dividing by a float gives a fraction: 3 of 4 yields 0.75, where uint division would
        // yield 0.
        sliderProgress.value = currentSliderValue / (float)nextSliderValue;
        labelProgress.text = string.Format("{0}/{1}", currentSliderValue, nextSliderValue);
    }
}
