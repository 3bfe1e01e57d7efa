/*
 * Material picker window that runs in one of three modes: equip rank-up, equip star-up, and mental
 * strengthening. Each SetData overload records the caller's component, picks the mode and loads
 * the candidate list. It then calls initView, which fills the scroll list and the title and tip
 * texts. List cells receive the same caller component, and UpDateView refreshes the experience or
 * progress label for the current mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIServantEquipStarUpChooseWndComponent : BaseWinPanel {
    /// <summary>
    /// Chooses the list source, the labels and the SetData overload the cells get; set by each
    /// SetData before initView.
    /// </summary>
    private enum ChooseWndType {
        EQUIP_RANKUP,
        EQUIP_STARUP,
        MENTAL_STRENGERUP
    }
    private GameObject _backBtn;
    private GameObject ConfirmBtn;
    private GameObject Grid;
    private UIDragPanelOptimise dragPanel;

    private List<ViReceiveDataNode> equipPropertyList = new List<ViReceiveDataNode>();
    private UIServantEquipRankUpPanelComponent equipRankUpPanelComponent;
    private UIServantEquipStarUpCostItemComponent equipStarUpCostItemComponent;
    private UIMentalStrongUpCostItemComponent mentalStrongUpCostItemComponent;
    private UILabel NeedExpLabel;
    private UILabel TotalExpLabel;
    private UILabel TitleLabel;
    private UILabel TipLabel;
    private UILabel ProgressLabel;
    private ChooseWndType chooseType = ChooseWndType.EQUIP_RANKUP;
    private EquipStruct equipStruct;
    public override void AddReference()
    {
        base.AddReference();
        _backBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        ConfirmBtn = transform.Find("AnchorCenter/ConfirmBtn").gameObject;
        dragPanel = transform.Find("AnchorCenter/ScrollView").GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("AnchorCenter/ScrollView/Grid").gameObject;
        NeedExpLabel = transform.Find("AnchorCenter/NeedExpLabel").GetComponent<UILabel>();
        TotalExpLabel = transform.Find("AnchorCenter/TotalExpLabel").GetComponent<UILabel>();
        TitleLabel = transform.Find("AnchorCenter/TitleLabel").GetComponent<UILabel>();
        TipLabel = transform.Find("AnchorCenter/TipLabel").GetComponent<UILabel>();
        ProgressLabel = transform.Find("AnchorCenter/ProgressLabel").GetComponent<UILabel>();
        ProgressLabel.gameObject.SetActive(false);
        transform.localPosition = new Vector3(0f, 0f, -1000f);
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        // Confirm and close both just go back; picks are held by the caller's component, not by
        // this window.
        UIEventListener.Get(ConfirmBtn).onClick = _BackBtnOnClick;
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
    }

    public void SetData(UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent) {
        chooseType = ChooseWndType.EQUIP_RANKUP;
        this.equipRankUpPanelComponent = EquipRankUpPanelComponent;
        // The list is replaced, not appended, so each SetData shows only its own mode's
        // candidates.
        equipPropertyList = AllWndInstance.Instance.UIServantEquipMainInstance.GetRankUpEquipList(false);
        initView();
    }
    public void SetData(UIServantEquipStarUpCostItemComponent costItemComponent)
    {
        equipStarUpCostItemComponent = costItemComponent;
        // Cached because initView reads the position type again to build the star-up title.
        equipStruct = ViSealedDB<EquipStruct>.Data(costItemComponent.receiveDataEquipProperty.TemplateID.Value);
        chooseType = ChooseWndType.EQUIP_STARUP;
        equipPropertyList = AllWndInstance.Instance.UIServantEquipMainInstance.GetStarUpEquipList(equipStruct.EquipPositionType.Value, costItemComponent.upgradeNeedNode.NeedRank, true, false);
        // Auto-fill runs only while the slot is still empty. It adds candidates in list order
        // until isCmp reports the requirement met, so reopening keeps the player's earlier picks.
        if (costItemComponent.starUpCostItems.Count == 0)
        {
            for (int i = 0; i < equipPropertyList.Count; i++)
            {
                if (!costItemComponent.isCmp())
                {
                    costItemComponent.AddEquip(equipPropertyList[i]);
                }
                else
                {
                    break;
                }
            }
        }
        
        initView();
    }
    public void SetData(UIMentalStrongUpCostItemComponent costItemComponent) {
        mentalStrongUpCostItemComponent = costItemComponent;
        chooseType = ChooseWndType.MENTAL_STRENGERUP;
        equipPropertyList = AllWndInstance.Instance.MentalWndInstance.GetStrengthCostMentalList(mentalStrongUpCostItemComponent.needMentalRank, true);
        initView();
    }
    private void initView() {
        ProgressLabel.gameObject.SetActive(false);
        StartCoroutine(InitDragPanel(equipPropertyList));
        // Text IDs come from the UI text table. Rank-up shows needed and total experience; star-up
        // and mental clear both labels.
        if (chooseType == ChooseWndType.EQUIP_RANKUP) {
            TitleLabel.text = ViSealedDB<UITextStruct>.Data(3001).Name;
            TipLabel.text = ViSealedDB<UITextStruct>.Data(3003).Name;
            NeedExpLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3005).Name, equipRankUpPanelComponent.LevelUpNeedExp());
            UpDateView();
        } else if (chooseType == ChooseWndType.EQUIP_STARUP) {
            // The rank name is read at 602 + NeedRank, so NeedRank 3 reads text 605. The slot name
            // is read at 3034 + position type.
            TitleLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3034).Name, ViSealedDB<UITextStruct>.Data(602 + equipStarUpCostItemComponent.upgradeNeedNode.NeedRank).Name, ViSealedDB<UITextStruct>.Data(3034 + equipStruct.EquipPositionType.Value).Name);
            TipLabel.text = ViSealedDB<UITextStruct>.Data(3002).Name;
            NeedExpLabel.text = string.Empty;
            TotalExpLabel.text = string.Empty;
            UpDateView();
        } else if (chooseType == ChooseWndType.MENTAL_STRENGERUP)
        {
            TitleLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3034).Name, ViSealedDB<UITextStruct>.Data(602 + mentalStrongUpCostItemComponent.needMentalRank).Name, ViSealedDB<UITextStruct>.Data(3086).Name);
            TipLabel.text = ViSealedDB<UITextStruct>.Data(3002).Name;
            NeedExpLabel.text = string.Empty;
            TotalExpLabel.text = string.Empty;
        }
    }
    private IEnumerator InitDragPanel(List<ViReceiveDataNode> list)
    {
        // Begin builds the cells, and the grid's y is set to 114 one frame later.
        dragPanel.Begin(list, _OnRefreshItemCallbackNew, 3, 0, 0,null,null,null,true);
        yield return null;        
        Grid.gameObject.transform.localPosition = new Vector3(Grid.gameObject.transform.localPosition.x, 114f, Grid.gameObject.transform.localPosition.z);
        yield return null;        
    }
    protected void _OnRefreshItemCallbackNew(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ViReceiveDataNode equipProperty = (ViReceiveDataNode)dataElement;
        UIServantEquipStarUpChooseWndItemComponent itemComponent = go.GetComponent<UIServantEquipStarUpChooseWndItemComponent>();

        if (itemComponent == null)
        {
            itemComponent = go.AddComponent<UIServantEquipStarUpChooseWndItemComponent>();
            itemComponent.init();
        }
        // Each cell gets the caller component for the current mode, so its selection goes straight
        // to that component.
        if (chooseType == ChooseWndType.EQUIP_RANKUP) {
            itemComponent.SetData(equipProperty, equipRankUpPanelComponent);
        } else if (chooseType == ChooseWndType.EQUIP_STARUP) {
            itemComponent.SetData(equipProperty, equipStarUpCostItemComponent);
        } else if (chooseType == ChooseWndType.MENTAL_STRENGERUP)
        {
            itemComponent.SetData(equipProperty, mentalStrongUpCostItemComponent);
        }
    }

    public void _BackBtnOnClick(GameObject go = null)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonSoundName.UI_TANCHUGUANBI], 150, 1.0f);
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Rank-up totals the experience of the equips picked in the rank-up panel. Star-up shows
    /// picked count over NeedCount. Mental mode changes nothing here.
    /// </summary>
    public void UpDateView() {
        if (chooseType == ChooseWndType.EQUIP_RANKUP) {
            int totalExp = AllWndInstance.Instance.UIServantEquipMainInstance.ItemTotalExp(equipRankUpPanelComponent.rankUpEquips);
            TotalExpLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3004).Name, totalExp);
        } else if (chooseType == ChooseWndType.EQUIP_STARUP) {
            ProgressLabel.gameObject.SetActive(true);
            ProgressLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(3013).Name, equipStarUpCostItemComponent.starUpCostItems.Count, equipStarUpCostItemComponent.upgradeNeedNode.NeedCount);
        }
    }
}
