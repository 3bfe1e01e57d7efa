/*
 * Dialog that lets the player start a tower sweep in normal or VIP mode. init must be called
 * before Show, because it finds the widgets and hooks the four buttons. Show reads the player's
 * VIP row, the highest sweepable floor and the current battle floor, fills the labels, and
 * preselects VIP mode when the player's row allows it. The sweep button checks the normal-mode
 * floor limit, records the last battle floor, sends the request with the mode and closes the
 * dialog.
 */
using UnityEngine;

public class UITowerSweepAlertComponent : MonoBehaviour
{
    UILabel TitleLabel;
    GameObject CloseBtn;
    GameObject SweepBtn;
    UILabel NormalSweepLabel;
    UILabel VipSweepLabel;

    GameObject NormalSelectBtn;
    GameObject VipSelectBtn;

    GameObject NormalSelectShowTip;
    GameObject VipSelectShowTip;

    VipRewardStruct VipStruct;
    int maxSweepFloor;
    int currentBattleFloor;

    VipRewardStruct UnLockVipSweepStruct;

    int sweepType = 0;
    /// <summary>
    /// 1 means VIP mode and 0 means normal. Setting the value shows only the matching tip, and any
    /// value other than 1 shows the normal tip.
    /// </summary>
    public int SweepType
    {
        get
        {
            return sweepType;
        }
        set
        {
            sweepType = value;
            if (sweepType == 1)
            {
                NormalSelectShowTip.SetActive(false);
                VipSelectShowTip.SetActive(true);
            }            
            else
            {
                NormalSelectShowTip.SetActive(true);
                VipSelectShowTip.SetActive(false);
            }
        }
    }
    public void init()
    {
        TitleLabel = transform.Find("TitleLabel").GetComponent<UILabel>();
        CloseBtn = transform.Find("P_UIPanel/CloseBtn").gameObject;
        SweepBtn = transform.Find("SweepBtn").gameObject;
        NormalSweepLabel = transform.Find("NormalSweep/Label").GetComponent<UILabel>();
        VipSweepLabel = transform.Find("VipSweep/Label").GetComponent<UILabel>();

        NormalSelectBtn = transform.Find("NormalSweep/SelectBtn").gameObject;
        VipSelectBtn = transform.Find("VipSweep/SelectBtn").gameObject;

        NormalSelectShowTip = transform.Find("NormalSweep/SelectBtn/ShowTip").gameObject;
        VipSelectShowTip = transform.Find("VipSweep/SelectBtn/ShowTip").gameObject;

        UIEventListener.Get(CloseBtn).onClick = CloseBtnOnClick;
        UIEventListener.Get(SweepBtn).onClick = SweepBtnOnClick;

        UIEventListener.Get(NormalSelectBtn).onClick = NormalSelectBtnOnClick;
        UIEventListener.Get(VipSelectBtn).onClick = VipSelectBtnOnClick;        
    }

    public void Show()
    {
        gameObject.SetActive(true);

        VipStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        maxSweepFloor = AllWndInstance.Instance.TowerEntranceWndInstance.MaxSweepFloor();

        ReceiveDataCraftBattleProperty craftProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        currentBattleFloor = craftProperty.EnemyIndex.Value;

        // The first VIP row with CraftSweepType 2 is taken as the one that unlocks VIP sweep. If
        // no row matches, the field keeps its earlier value.
        for (int i = 0; i != ViSealedDB<VipRewardStruct>.Datas.Count; ++i)
        {
            if(ViSealedDB<VipRewardStruct>.Datas[i].CraftSweepType == 2)
            {
                UnLockVipSweepStruct = ViSealedDB<VipRewardStruct>.Datas[i];
                break;
            }
        }
        initView();
    }

    void initView()
    {
        TitleLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1323).Name, maxSweepFloor);
        // The normal label uses maxSweepFloor minus the row's CraftSweepValue, floored at 0: 30
        // and 5 give 25, while 3 and 5 give 0.
        NormalSweepLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1320).Name, Mathf.Max((maxSweepFloor - VipStruct.CraftSweepValue), 0));        

        if (VipStruct.CraftSweepType == 2)
        {
            VipSweepLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1321).Name, maxSweepFloor);
        }
        else
        {
            // Without VIP sweep, the label shows the unlocking row's ID.
            VipSweepLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1322).Name, maxSweepFloor, UnLockVipSweepStruct.ID);
        }

        // Preselection goes through the click handlers, so the tips update the same way as on a
        // real click.
        if(VipStruct.CraftSweepType == 2)
            VipSelectBtnOnClick(null);
        else
            NormalSelectBtnOnClick(null);
    }

    void CloseBtnOnClick(GameObject go)
    {
        gameObject.SetActive(false);
    }

    void SweepBtnOnClick(GameObject go)
    {
        VipRewardStruct currentStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        if (SweepType == 0)
        {                    
            // In normal mode the sweep is refused when it would pass the top floor. For example,
            // battle floor 27 plus 5 exceeds 30, so a notice is shown and nothing is sent. VIP
            // mode skips this check.
            if (currentBattleFloor + currentStruct.CraftSweepValue > maxSweepFloor)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1315).Name);

                return;
            }
        }        

        // Stored before the request is sent, and a current floor of 0 is stored as 1.
        AllWndInstance.Instance.TowerEntranceWndInstance.LastBattleFloor = Mathf.Max(1, currentBattleFloor);

        PlayerCellInvoker.PlayerRequestCraftSweep(Player.LocalPlayer, (byte)SweepType);

        CloseBtnOnClick(null);
    }

    void NormalSelectBtnOnClick(GameObject go)
    {
        SweepType = 0;
    }

    void VipSelectBtnOnClick(GameObject go)
    {
        VipRewardStruct currentStruct = ViSealedDB<VipRewardStruct>.Data(Player.LocalPlayer.Property.VIPLevel.Value);
        // Clicks are ignored unless the player's current VIP row has CraftSweepType 2, so VIP mode
        // cannot be selected without it.
        if (currentStruct.CraftSweepType != 2)
            return;

        SweepType = 1;
    }
}
