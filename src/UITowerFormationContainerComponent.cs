/*
 * Runs the tower formation panel: slot layout, the fight button and the reset button. SetData
 * takes a space ID and reads its ServantQueueType to fetch formationDic from
 * BattleFormationManager, then redraws the cells and the remaining reset count. Fight checks the
 * team and tower state, pushes the formation and skills, then asks to enter the fight. Reset
 * checks progress and remaining purchases, then either points to a higher VIP level or opens a
 * paid confirm alert. That alert's callback checks YuanBao before sending the reset request.
 * ChangeFormation swaps two slots after a drag-drop.
 */
using Assets.Script.Game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UITowerFormationContainerComponent : MonoBehaviour {
    [SerializeField]
    private GameObject FightBtn;
    [SerializeField]
    private GameObject ResetBtn;
    [SerializeField]
    private List<UITowerFormationCellComponent> formationCellComponents = new List<UITowerFormationCellComponent>();
    [HideInInspector]
    public Dictionary<int, int> formationDic = new Dictionary<int, int>();
    [SerializeField]
    private UILabel RemainCountLabel;

    int towerSpaceId;
    private UITowerFormationSkillComponent skillComponent;
    [HideInInspector]
    public UIFormationShipWnd _ParentFormationShipWnd;

    public void init() {
        AddEventListener();
    }

    public void AddEventListener() {
        UIEventListener.Get(FightBtn).onClick = OnFightBtnClick;
        UIEventListener.Get(ResetBtn).onClick = OnResetBtnClick;
    }

    /// <summary>
    /// Stops iTween animations on this object and empties the cell list. After that
    /// UpdateFormationView has no cells to update, and the button handlers stay attached.
    /// </summary>
    public void RemoveEventListener() {
        iTween.Stop(gameObject);
        formationCellComponents.Clear();
    }

    public void SetData(int value) {
        towerSpaceId = value;
        initFormationView();
    }

    void initFormationView() {
        SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.Data(towerSpaceId);
        int value = spaceStruct.ServantQueueType.Value;
        formationDic = Assets.Script.Game.BattleFormationManager.Instance.FormationDic(value);
        UpdateFormationView();
        UpdateResetView();
    }

    public void UpdateFormationView() {
        // List position i is used as the slot key, so cells receive formationDic[i] in list order.
        for(int i = 0; i < formationCellComponents.Count; i++) {
            UITowerFormationCellComponent cellComp = formationCellComponents[i];
            int servantTemplateId = 0;
            if(formationDic.ContainsKey(i)) {
                servantTemplateId = formationDic[i];
            }
            cellComp.SetData(servantTemplateId);
        }
    }

    public void UpdateResetView() {
        int vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
        // Datas is indexed directly by VIP level. The remaining count is BuyCraftMax minus
        // purchases so far, e.g. 5 - 2 = 3.
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Datas[vipLevel];
        int craftBuyCount = Player.LocalPlayer.Property.CraftBuyCount.Value;
        int vipMaxBuyCount = vipData.BuyCraftMax;
        int remainCount = vipMaxBuyCount - craftBuyCount;
        RemainCountLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1312).Name, remainCount);
    }

    void OnFightBtnClick(GameObject go) {
        // Fighting needs at least one servant in any slot, then a servant in slot 0, then
        // IsTowerMax(true) must be false. Each failed check stops here.
        bool hasHero = false;
        foreach(KeyValuePair<int, int> keyValuePair in formationDic) {
            int serventId = keyValuePair.Value;
            if(serventId > 0) {
                hasHero = true;
                break;
            }
        }

        if(!hasHero) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(575).Name);
            return;
        }

        if(!formationDic.ContainsKey(0) || formationDic[0] == 0) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(574).Name);
            return;
        }

        if(AllWndInstance.Instance.TowerEntranceWndInstance.IsTowerMax(true)) {
            return;
        }

        // The ship data, friend skill list and formation are handed over before the enter request
        // is sent.
        _ParentFormationShipWnd.SynChronousData();
        PlayerCellInvoker.ModSpaceFriendSkillList(Player.LocalPlayer, BattleShipSkillMgr.Instance.SkillList);
        AllWndInstance.Instance.FormationWndInstance.setBattleFormationRoleList(formationDic);
        BattleFormationManager.Instance.SetBattleFormationRoleList(formationDic);

        PlayerCellInvoker.PlayerRequestEnterCraftFight(Player.LocalPlayer);
    }

    void OnResetBtnClick(GameObject go) {
        ReceiveDataCraftBattleProperty receiveDataCraftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();
        // enemyIndex defaults to 1, and at 1 or below there is no progress to reset, so only a
        // notice appears.
        int enemyIndex = 1;
        if(receiveDataCraftBattleProperty != null && receiveDataCraftBattleProperty.EnemyIndex.Value > 0) {
            enemyIndex = receiveDataCraftBattleProperty.EnemyIndex.Value;
        }
        if(enemyIndex <= 1) {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1311).Name);
            return;
        }

        int vipLevel = Player.LocalPlayer.Property.VIPLevel.Value;
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Datas[vipLevel];
        int craftBuyCount = Player.LocalPlayer.Property.CraftBuyCount.Value;
        int vipMaxBuyCount = vipData.BuyCraftMax;
        int remainCount = vipMaxBuyCount - craftBuyCount;
        // With no purchases left, the code takes the first VIP row above the current level whose
        // BuyCraftMax beats the current one. For example, at VIP 2 with a max of 3, a VIP 3 row
        // with 3 is skipped and a VIP 4 row with 5 is chosen. With no such row, a notice is shown.
        if(remainCount <= 0) {
            int nextVipLevel = -1;
            int curMaxBuyCount = GetMaxBuyCount((int)Player.LocalPlayer.Property.VIPLevel);
            foreach(VipRewardStruct vipRewardStruct in ViSealedDB<VipRewardStruct>.Datas) {
                int maxBuyCount = GetMaxBuyCount(vipRewardStruct.ID);
                if(vipRewardStruct.ID > (int)Player.LocalPlayer.Property.VIPLevel && maxBuyCount > curMaxBuyCount) {
                    nextVipLevel = vipRewardStruct.ID;
                    break;
                }
            }
            if(nextVipLevel == -1) {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1310).Name);
                return;
            }
            if(AllWndInstance.Instance.TowerEntranceWndInstance.Comp != null) {
                AllWndInstance.Instance.TowerEntranceWndInstance.Comp.SwitchToVipTip(nextVipLevel);
            }
            return;
        }

        // The price depends on how many resets were bought. It travels to OnConfirmCallBack as
        // element 0 of callBackArr.
        CostItemStruct costItemStruct = LocalPlayerControler.Instance.BuyCostItemStruct(craftBuyCount);
        int costGold = costItemStruct.CraftBuyCost;
        ArrayList callBackArr = new ArrayList();
        callBackArr.Add(costGold);
        AllWndInstance.Instance.TowerEntranceWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1306).Name, costGold, remainCount), 3, OnConfirmCallBack, callBackArr);
    }

    /// <summary>
    /// Only action 1 does anything. If the price exceeds YuanBao, the gold tip gets the next VIP
    /// level and the shortfall, e.g. cost 100 with 60 YuanBao gives 40; otherwise a one-second
    /// waiting overlay opens and the reset is requested.
    /// </summary>
    void OnConfirmCallBack(int action, ArrayList callBackData = null) {
        if(action == 1) {
            int cost = (int)callBackData[0];
            if(cost > Player.LocalPlayer.Property.YuanBao.Value) {
                int vipLevel = (int)Player.LocalPlayer.Property.VIPLevel + 1;
                if(AllWndInstance.Instance.TowerEntranceWndInstance.Comp != null) {
                    AllWndInstance.Instance.TowerEntranceWndInstance.Comp.SwitchToGoldTip(vipLevel, cost - (int)Player.LocalPlayer.Property.YuanBao.Value);
                }
            } else {
                UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);//增加转圈请求消息的遮罩
                PlayerCellInvoker.PlayerRequestResetCraftFight(Player.LocalPlayer);
            }
        }
    }

    int GetMaxBuyCount(int vipLevel) {
        VipRewardStruct vipData = ViSealedDB<VipRewardStruct>.Data(vipLevel);
        return vipData.BuyCraftMax;
    }

    /// <summary>
    /// Missing keys are first set to 0, so swapping with an empty slot works: {0:101} with
    /// ChangeFormation(0, 2) becomes {0:0, 2:101}. The cells are then redrawn.
    /// </summary>
    public void ChangeFormation(int fromPos, int toPos) {
        if(!formationDic.ContainsKey(fromPos)) {
            formationDic[fromPos] = 0;
        }
        if(!formationDic.ContainsKey(toPos)) {
            formationDic[toPos] = 0;
        }
        int temp = formationDic[toPos];
        formationDic[toPos] = formationDic[fromPos];
        formationDic[fromPos] = temp;

        UpdateFormationView();
    }
}
