/*
 * Handles one mental slot on the upgrade screen, built on UIMentalEquipItemBase. Clicking a slot
 * that fails the level check shows a limit message. An occupied slot is marked selected and loaded
 * into the strengthen window, and an empty slot with a usable mental opens the switch window in
 * wear mode. initView toggles the frame, add and up icons to match.
 */
using UnityEngine;

public class UIMentalUpgradeItemComponent : UIMentalEquipItemBase
{
    private UISprite AddIcon;
    private UISprite UpIcon;
    private UISprite FrameIcon;

    protected override void addReference()
    {
        base.addReference();
        AddIcon = transform.Find("Add").GetComponent<UISprite>();
        UpIcon = transform.Find("Up").GetComponent<UISprite>();
        FrameIcon = transform.Find("Frame").GetComponent<UISprite>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(gameObject).onClick = onItemClick;
    }
    private void onItemClick(GameObject go)
    {
        if (!isLevelValid())
        {
            // The message is text 563 formatted with the level limit configured for this slot
            // index.
            popMsg(string.Format(ViSealedDB<UITextStruct>.Data(563).Name, ConstValue.MentalBookLevelLimit.Value[equipSlot]));
            return;
        }
        if (hasEquiped())
        {
            isSelected = true;
            AllWndInstance.Instance.MentalStrongWndInstance.SetData(rcvMentalBookProperty, equipSlot, true);
        }
        else if(hasValidMental())
        {
            showMentalSelectWnd();
        }
    }
    /// <summary>
    /// 打开穿用界面
    /// </summary>
    private void showMentalSelectWnd()
    {
        // SetData follows activation, and UIMentalSwitchWnd.SetData does nothing while its panel
        // is unset. The blank MentalBookProperty has a zero MentalID target, which the switch rows
        // treat as a wear into this empty slot.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MENTALSWITCH);
        AllWndInstance.Instance.MentalSwitchWndInstance.SetData(new MentalBookProperty(), MentalSwitchType.TYPE_WEAR, equipSlot);
    }
    protected override void initView()
    {
        base.initView();
        
        if (hasEquiped())
        {
            set(FrameIcon, false);
            set(AddIcon, false);
            if (canUpgrade(rcvMentalBookProperty))
            {
                set(UpIcon, true);
                UpIcon.spriteName = "HuangSeJianTou";
            }
            else
            {
                set(UpIcon, false);
            }
        }
        else
        {
            set(FrameIcon, true);
            set(UpIcon, false);
            // For an empty slot, the add icon appears only when the level check passes and a
            // usable mental exists, mirroring the click branches.
            if (!isLevelValid())
            {
                set(AddIcon, false);
            }
            else if (hasValidMental())
            {
                set(AddIcon, true);
            }
            else
            {
                set(AddIcon, false);
            }
        }
    }
}
