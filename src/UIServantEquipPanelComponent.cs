/*
 * Holds the equipment slot cells for one servant and runs the strengthen-all action. SetShow
 * initializes the panel on first use and pushes the servant to every cell. The strengthen-all
 * button plans level-ups greedily against the player's gold and level, then confirms and sends one
 * request. After that, a coroutine polls the cells' summed strength until it rises, then plays
 * each strengthened slot's effect in turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIServantEquipPanelComponent : MonoBehaviour
{
    ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    UIServantEquipItemComponent[] itemList;
    /// <summary>
    /// Sum of all cells' strength levels taken just before the strengthen-all request; the polling
    /// coroutine compares against it.
    /// </summary>
    int oldStrengthTotalLevel;

    GameObject RightEquipContainer;
    GameObject LeftEquipContainer;

    /// <summary>
    /// Set by init so SetShow runs it only once.
    /// </summary>
    bool isInit = false;
    public void init()
    {
        isInit = true;
        RightEquipContainer = transform.Find("EquipContainer/RightEquipContainer").gameObject;
        LeftEquipContainer = transform.Find("EquipContainer/LeftEquipContainer").gameObject;
        AllWndInstance.Instance.UIServantWndInstance.Comp._SetAnchorBase(RightEquipContainer, UIAnchor.Side.TopRight);
        AllWndInstance.Instance.UIServantWndInstance.Comp._SetAnchorBase(LeftEquipContainer, UIAnchor.Side.TopLeft);
        // Passing true also collects cells on inactive children, so slots whose GameObjects are
        // hidden are still initialized.
        itemList = transform.Find("EquipContainer").GetComponentsInChildren<UIServantEquipItemComponent>(true);
        for (int i = 0; i < itemList.Length; i++)
        {
            itemList[i].init();
        }
        AddEventListener();
    }
    public void AddEventListener()
    {
    }
    public void RemoveEventListener()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Length; i++)
            {
                itemList[i].RemoveEventListener();
            }
        }
    }
    /// <summary>
    /// Without isUpdate only the servant reference is stored; the cells receive it when
    /// SetShow(true) runs initView.
    /// </summary>
    public void SetData(ReceiveDataServantInPlayerProperty property, bool isUpdate = false)
    {
        servantInPlayerProperty = property;
        if (isUpdate)
        {
            for (int i = 0; i < itemList.Length; i++)
            {
                itemList[i].SetData(servantInPlayerProperty, isUpdate);
            }
        }
    }
    void initView()
    {
        // A TemplateID of 0 means no servant is bound, so both equipment columns are hidden and
        // the cells are not bound.
        if (servantInPlayerProperty.TemplateID == 0)
        {
            RightEquipContainer.SetActive(false);
            LeftEquipContainer.SetActive(false);
        }
        else
        {
            RightEquipContainer.SetActive(true);
            LeftEquipContainer.SetActive(true);
            for (int i = 0; i < itemList.Length; i++)
            {
                itemList[i].SetData(servantInPlayerProperty, false);
            }
        }
    }
    public void EquipMasterBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIEquipMasterWndInstance.SetData(servantInPlayerProperty);
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_EQUIP_MASTER);
    }
    /// <summary>
    /// Plans strengthening greedily: the lowest-level piece is always at index 0 of the SortedList
    /// and is raised one level at a time. Keys are StrengthLevel * 10, bumped by one on collision.
    /// Example: levels 3 and 5 give keys 30 and 50. Raising the 3 gives key 40, and raising it
    /// again to 5 gives 51 because 50 is taken. The loop stops when the lowest piece reaches the
    /// player's level or the next step's gold would exceed the player's gold.
    /// </summary>
    public void AutoQiangHuaBtnOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP_STRENGTH, true))
        {
            return;
        }
        SortedList<int, EquipProperty> sortItemList = new SortedList<int, EquipProperty>();
        for (int i = 0; i < itemList.Length; i++)
        {
            if (itemList[i].receiveDataEquipProperty != null)
            {
                int key = itemList[i].receiveDataEquipProperty.StrengthLevel * 10;
                while (sortItemList.ContainsKey(key))
                {
                    key++;
                }
                sortItemList.Add(key, itemList[i].receiveDataEquipProperty);
            }
        }
        // No cell holds equipment, so a notice is shown and nothing is planned.
        if (sortItemList.Count <= 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105550).Name);
            return;
        }
        int costJiBi = 0;
        int currentCost = 0;
        while (true)
        {
            EquipProperty property = sortItemList.Values[0];
            int cost = 0;
            EquipLevelUpStruct levelUpCost = ViSealedDB<EquipLevelUpStruct>.Data(property.StrengthLevel);
            EquipStruct struct_ = ViSealedDB<EquipStruct>.Data(property.TemplateID);
            int rank = struct_.EquipRankValue;
            int equipIndex = rank - 1;
            // Pieces whose rank has no entry in the cost table are costed at 0 gold for that step.
            if (equipIndex < levelUpCost.EquipRankNodeList.Length && equipIndex >= 0)
            {
                cost = levelUpCost.EquipRankNodeList[equipIndex].NeedGold;
            }
            if (property.StrengthLevel >= Player.LocalPlayer.Property.Level.Value)
            {
                break;
            }
            currentCost = costJiBi + cost;
            if (currentCost > Player.LocalPlayer.Property.JinBi.Value)
            {
                break;
            }
            costJiBi = currentCost;
            property.StrengthLevel++;
            int newKey = property.StrengthLevel * 10;
            sortItemList.RemoveAt(0);
            while (sortItemList.ContainsKey(newKey))
            {
                newKey++;
            }
            sortItemList.Add(newKey, property);
        }
        // currentCost stays 0 when the lowest piece is already at the player's level on the first
        // pass, so there is nothing to strengthen.
        if (currentCost == 0)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105560).Name);
            return;
        }

        List<EquipStrengthProperty> EquipStrengthList = new List<EquipStrengthProperty>();
        foreach (KeyValuePair<int, EquipProperty> kvp in sortItemList)
        {
            EquipStrengthProperty prop = new EquipStrengthProperty();
            prop.EquipID = kvp.Value.EquipID;
            prop.StrengthLevel = (uint)kvp.Value.StrengthLevel;

            // Only pieces whose planned level is above the level currently reported for them are
            // sent in the request.
            ReceiveDataEquipProperty equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)prop.EquipID);
            if (prop.StrengthLevel > equipProperty.StrengthLevel.Value)
            {
                EquipStrengthList.Add(prop);
            }
        }
        // Callback payload: index 0 is the total gold cost and index 1 is the list of planned
        // levels; OnConfirmCallBack reads index 1.
        ArrayList cData = new ArrayList();
        cData.Add(costJiBi);
        cData.Add(EquipStrengthList);
        if (EquipStrengthList.Count > 0)
        {
            // The confirmation dialog is skipped when the cost is below the minimum threshold, or
            // above it while gold exceeds the maximum threshold. A cost exactly equal to the
            // minimum always asks.
            if (costJiBi < ConstValue.AutoQiangHuaTipMinCost.Value || (costJiBi > ConstValue.AutoQiangHuaTipMinCost.Value && Player.LocalPlayer.Property.JinBi.Value > ConstValue.AutoQiangHuaTipMaxCost.Value))
            {
                OnConfirmCallBack(1, cData);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
                AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(503).Name, string.Format(ViSealedDB<UITextStruct>.Data(1407).Name, costJiBi), 3, OnConfirmCallBack, cData);
            }
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(503).Name, string.Format(ViSealedDB<UITextStruct>.Data(1408).Name, currentCost), 3, OnConfirmBuyJinBiCallBack, cData);
        }
    }
    /// <summary>
    /// Action 1 is the confirm path; the direct call above also passes 1. Stopping running
    /// coroutines first keeps an earlier poll or effect sequence from overlapping the new one.
    /// </summary>
    private void OnConfirmCallBack(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
            List<EquipStrengthProperty> EquipStrengthList = (List<EquipStrengthProperty>)callBackData[1];
            if (EquipStrengthList.Count > 0)
            {
                PlayerCellInvoker.PlayerRequestStrengthAllEquip(Player.LocalPlayer, servantInPlayerProperty.TemplateID.Value, EquipStrengthList);
                oldStrengthTotalLevel = 0;
                foreach(UIServantEquipItemComponent comp in itemList)
                {
                    oldStrengthTotalLevel += comp.StrengthLevel();
                }
                StopAllCoroutines();
                StartCoroutine(PopUpStrengthAllEquipMsg(EquipStrengthList));
            }
        }
    }
    private void OnConfirmBuyJinBiCallBack(int action, ArrayList callBackData = null)
    {
        if (action == 1)
        {
            LocalPlayerControler.Instance.PopBuyAsset(VirtualItemID.GAME_ITEM_ID_GOLD, AllWndInstance.Instance.UIServantWndInstance);
        }
    }
    /// <summary>
    /// Sums the cells' strength levels once per frame until it exceeds the total taken before the
    /// request. Once more than two seconds have passed it stops without playing anything.
    /// </summary>
    IEnumerator PopUpStrengthAllEquipMsg(List<EquipStrengthProperty> EquipStrengthList)
    {
        float time = 0;
        bool success = false;
        while(!success)
        {
            int newStrengthTotalLevel = 0;
            foreach (UIServantEquipItemComponent comp in itemList)
            {
                newStrengthTotalLevel += comp.StrengthLevel();
            }
            if (newStrengthTotalLevel > oldStrengthTotalLevel)
            {
                success = true;
                StartCoroutine(PlayAutoStrengeEquipEffect(EquipStrengthList));
            }
            time += Time.deltaTime;
            if (time > 2.0f)
            {
                success = true;
            }
            yield return null;
        }
        yield return null;
    }
    /// <summary>
    /// Walks slots in order using 1-based equipSlot values. Each slot whose current EquipID is in
    /// the request plays its effect, with a 0.2 second wait before the next slot.
    /// </summary>
    IEnumerator PlayAutoStrengeEquipEffect(List<EquipStrengthProperty> EquipStrengthList)
    {
        for (int equipSlot = 0; equipSlot < ReceiveDataServantEquipList.Count; equipSlot++)
        {
            bool hasStrength = false;
            UIServantEquipItemComponent EquipItemComponent = null;
            for (int i = 0; i < itemList.Length; i++)
            {
                if (itemList[i].equipSlot == equipSlot + 1)
                {
                    EquipItemComponent = itemList[i];
                    break;
                }
            }
            for (int i = 0; i < EquipStrengthList.Count; i++)
            {
                if (EquipStrengthList[i].EquipID == EquipItemComponent.receiveDataServantEquip.EquipID)
                {
                    hasStrength = true;
                    break;
                }
            }
            if (hasStrength)
            {
                EquipItemComponent.PlayAutoStrengeEquipEffect();
                yield return new WaitForSeconds(0.2f);
            }
        }
        yield return null;
    }
    /// <summary>
    /// Activation comes first so that the cells are active when init and initView run; hiding does
    /// not unbind the cells.
    /// </summary>
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if (bShow)
        {
            if (!isInit)
            {
                init();
            }
            initView();
        }
    }
}
