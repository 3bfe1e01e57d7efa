/*
 * Shows how many hero chips a servant has against the number its next star needs, and sends the
 * star-up request when the button is pressed. init must run before SetData, which looks up the
 * hero data and redraws. OnStarUpdateCallBack replaces the property and redraws again. The
 * required chip count and the check that decides whether star-up is allowed both come from the
 * servant window instance.
 */
using UnityEngine;

public class UIServantStarUpComponent : MonoBehaviour {

    UISlider Slider;
    UILabel SliderLabel;
    GameObject AddBtn;
    GameObject AddBtnEnabled;

    HeroStruct heroStruct;
    ViewController viewController;
    ServantInPlayerProperty ServantProperty;
    bool isMaxStarLevel = false;

    public void init()
    {
        Slider = transform.Find("Slider").GetComponent<UISlider>();
        SliderLabel = transform.Find("Slider/SliderLabel").GetComponent<UILabel>();
        AddBtn = transform.Find("AddBtn").gameObject;
        // AddBtnEnabled may be absent from the prefab; every later use checks it for null.
        if (transform.Find("AddBtnEnabled") != null)
        {
            AddBtnEnabled = transform.Find("AddBtnEnabled").gameObject;
        }
        UIEventListener.Get(AddBtn).onClick = _OnStarUpBtnClick;
    }

    public void SetData(ServantInPlayerProperty property, ViewController controller)
    {
        ServantProperty = property;
        viewController = controller;
        heroStruct = ViSealedDB<HeroStruct>.Data(ServantProperty.TemplateID);
        initView();
    }

    void initView()
    {
        // When the property's ID is 0, the star-up button is hidden, the alternate button is shown
        // and progress is measured from star 0.
        AddBtn.SetActive(ServantProperty.ID > 0);
        if(AddBtnEnabled!=null)
        {
            AddBtnEnabled.SetActive(ServantProperty.ID == 0);
        }
        int starLevel = ServantProperty.HeroStar;
        if (ServantProperty.ID == 0)
        {
            starLevel = 0;
        }
        isMaxStarLevel = false;
        int needChip = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, starLevel);
        // A need of 0 is treated as the top star: the label shows a fixed text, the slider is full
        // and isMaxStarLevel is set. Otherwise the label reads have/need and the slider takes
        // their ratio, so 30 of 50 chips gives "30/50" and 0.6.
        if (needChip == 0)
        {
            updateLabelView(ViSealedDB<UITextStruct>.Data(319).Name);
            Slider.value = 1.0f;
            isMaxStarLevel = true;
        }
        else
        {
            int haveChip = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
            updateLabelView(string.Format("{0}/{1}", haveChip, needChip));
            Slider.value = (haveChip / (float)needChip);
        }
    }

    public void updateLabelView(string str)
    {
        SliderLabel.text = str;
    }

    void _OnStarUpBtnClick(GameObject go)
    {
        // A negative result blocks the request. -2 shows the same fixed text used for the top
        // star, -3 opens the item track window when the player has too few chips, and any other
        // negative value just returns.
        int enbale = AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(ServantProperty, false);
        if (enbale < 0)
        {
            if (enbale == -2)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty,ViSealedDB<UITextStruct>.Data(319).Name);
            }
            else if (enbale == -3)
            {
                int haveChip = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
                // Unlike initView, this uses HeroStar as it stands, without the star-0
                // substitution for an ID of 0.
                int needChip = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID, ServantProperty.HeroStar);
                if (needChip > haveChip)
                {
                    viewController.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
                    RewardItems rewardItems = new RewardItems();
                    rewardItems.ItemID = (uint)heroStruct.ChipID.Value;
                    rewardItems.ItemType = 1;
                    // The item track window receives the full number needed for the current star,
                    // not the shortfall.
                    rewardItems.ItemCount = (uint)needChip;
                    AllWndInstance.Instance.UIItemTrackWndInstance.SetData(rewardItems);
                }
            }
            return;
        }

        // 播放升星音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[5], 150, 1f);

        // The property before the change is stored on the servant window and the fight power
        // window starts watching before the request goes out; after that, a waiting window is
        // opened for one second.
        AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = ServantProperty;
        AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
        PlayerCellInvoker.LevelUpServantStar(Player.LocalPlayer, ServantProperty.TemplateID);
        UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);
    }

    public void OnStarUpdateCallBack(ServantInPlayerProperty value)
    {
        ServantProperty = value;
        initView();
    }
}
