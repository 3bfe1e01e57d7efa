/*
 * Shows the player's current honor level beside the next one and sets whether an upgrade can be
 * requested. initView acts only while the panel is active and binds the button listeners once on
 * first use. It reads DesignationLevel, passes the current and next DesignationStruct to the two
 * item cards, and rebuilds one row per property in both grids. It then repositions the grids and
 * hands over to UpdateCostView, which sets the cost labels and which of the two upgrade buttons
 * shows. Both buttons share one handler, which asks the honor window to validate and then sends
 * the upgrade request.
 */
using UnityEngine;

public class UIHonorStarUpPanelComponent : MonoBehaviour
{
    [SerializeField]
    private UIHonorStarItemComponent currentStarItemComponent;
    [SerializeField]
    private UIHonorStarItemComponent nextStarItemComponent;

    [SerializeField]
    private GameObject AttrPrefab;

    [SerializeField]
    private UIGrid CurrentAttrGrid;
    [SerializeField]
    private UIGrid NextAttrGrid;

    [SerializeField]
    private UILabel YueLiLabel;
    [SerializeField]
    private UILabel ShengWangLabel;
    [SerializeField]
    private UILabel NeedPowerLabel;

    [SerializeField]
    private GameObject AddBtn;
    [SerializeField]
    private GameObject StarUpBtn;
    [SerializeField]
    private GameObject StarUpGreyBtn;

    [SerializeField]
    private UILabel TipLabel;

    [SerializeField]
    private GameObject MaxStarTip;

    /// <summary>
    /// Makes listener binding happen only once, on the first initView that runs while the panel is
    /// active.
    /// </summary>
    private bool isInit;

    private void init()
    {
        isInit = true;
        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(StarUpBtn).onClick = OnStarUpBtnClick;
        // The grey button gets the same handler, so clicking it still goes through
        // CheckHonorStarUp.
        UIEventListener.Get(StarUpGreyBtn).onClick = OnStarUpBtnClick;
        UIEventListener.Get(AddBtn).onClick = OnAddBtnClick;
    }

    public void RemoveEventListener()
    {
        
    }

    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        // initView runs after SetActive so activeInHierarchy reflects the new state; hiding skips
        // the refresh.
        initView();
    }

    public void initView()
    {
        if (gameObject.activeInHierarchy)
        {
            if (!isInit)
            {
                init();
            }
            int honorId = Player.LocalPlayer.Property.DesignationLevel.Value;
            int nextHonorId = honorId + 1;
            DesignationStruct honorStruct = ViSealedDB<DesignationStruct>.Data(honorId);
            // The next level is loaded even at the maximum; its rows are still built, and the grid
            // holding them is hidden further down.
            DesignationStruct nextHonorstruct = ViSealedDB<DesignationStruct>.Data(nextHonorId);
            
            currentStarItemComponent.setData(honorStruct);
            nextStarItemComponent.setData(nextHonorstruct);

            // The loop ends only if childCount drops on each pass, so each destroyed row must
            // leave the grid at once.
            while (CurrentAttrGrid.transform.childCount > 0)
            {
                NGUITools.Destroy(CurrentAttrGrid.transform.GetChild(0));
            }

            while (NextAttrGrid.transform.childCount > 0)
            {
                NGUITools.Destroy(NextAttrGrid.transform.GetChild(0));
            }

            // The next level's list is read at the same index i, so both levels must list
            // properties in the same order, and the next list must be at least as long.
            for (int i = 0; i < honorStruct.PropertyNodeList.Length; i++)
            {
                DesignationStruct.PropertyNode node = honorStruct.PropertyNodeList[i];
                int attrType = node.PropertyID;
                // Nodes with a PropertyID of 0 or less are skipped and get no row in either grid.
                if (attrType > 0)
                {
                    int currentVaule = honorStruct.PropertyNodeList[i].PropertyValue;
                    int nextValue = nextHonorstruct.PropertyNodeList[i].PropertyValue;

                    //当前属性
                    GameObject currentAttrItem = NGUITools.AddChild(CurrentAttrGrid.gameObject, AttrPrefab);
                    currentAttrItem.SetActive(true);

                    UILabel currentAttrNameLabel = currentAttrItem.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                    // Types 71 and 72 use format text 2080, and every other type uses 2079.
                    if (attrType == 71 || attrType == 72)
                    {
                        currentAttrNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2080).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType));
                    }
                    else
                    {
                        currentAttrNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2079).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType));
                    }
                    

                    UILabel currentAttrValueLabel = currentAttrItem.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                    currentAttrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType,currentVaule);

                    // Places the value 6 units past the name label's width. Example: a name at x 0
                    // with width 80 puts the value at x 86.
                    currentAttrValueLabel.transform.localPosition = new Vector3(currentAttrNameLabel.transform.localPosition.x + currentAttrNameLabel.width + 6, currentAttrValueLabel.transform.localPosition.y, currentAttrValueLabel.transform.localPosition.z);


                    //下一级属性
                    GameObject nextAttrItem = NGUITools.AddChild(NextAttrGrid.gameObject, AttrPrefab);
                    nextAttrItem.SetActive(true);

                    UILabel nextAttrNameLabel = nextAttrItem.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                    if (attrType == 71 || attrType == 72)
                    {
                        nextAttrNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2080).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType));
                    }
                    else
                    {
                        nextAttrNameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(2079).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(attrType));
                    }

                    UILabel nextAttrValueLabel = nextAttrItem.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                    nextAttrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType, nextValue);

                    UILabel addValueLabel = nextAttrItem.transform.Find("AttrAddValueLabel").GetComponent<UILabel>();
                    // The shown increase is the next value minus the current one, formatted for
                    // the same attribute type.
                    addValueLabel.text = "+" + AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(attrType, nextValue - currentVaule);
                    addValueLabel.gameObject.SetActive(true);

                    nextAttrValueLabel.transform.localPosition = new Vector3(nextAttrNameLabel.transform.localPosition.x + nextAttrNameLabel.width + 6, nextAttrValueLabel.transform.localPosition.y, nextAttrValueLabel.transform.localPosition.z);

                    // The increase label sits 20 units past the value's right edge.
                    addValueLabel.transform.localPosition = new Vector3(nextAttrValueLabel.transform.localPosition.x + nextAttrValueLabel.width + 20, addValueLabel.transform.localPosition.y, addValueLabel.transform.localPosition.z);

                    float posOffsetX = nextAttrValueLabel.transform.localPosition.x + nextAttrValueLabel.width + 11;
                    TweenPosition upIcon = nextAttrItem.transform.Find("UpIcon").GetComponent<TweenPosition>();
                    // The arrow's from and to share one x, 11 units past the value's right edge,
                    // so its tween moves it only along y and z.
                    upIcon.from = new Vector3(posOffsetX, upIcon.from.y, upIcon.from.z);
                    upIcon.to = new Vector3(posOffsetX, upIcon.to.y, upIcon.to.z);
                    upIcon.gameObject.SetActive(true);
                }
            }
            // Grids are repositioned once, after all rows have been added.
            CurrentAttrGrid.repositionNow = true;
            CurrentAttrGrid.Reposition();

            NextAttrGrid.repositionNow = true;
            NextAttrGrid.Reposition();

            // At or past the maximum, the next-level grid is hidden and the max tip is shown.
            if (honorId >= ConstValue.HonorStarUpMax.Value)
            {
                NextAttrGrid.gameObject.SetActive(false);
                MaxStarTip.SetActive(true);
            }

            UpdateCostView();
        }
    }

    private void UpdateCostView()
    { 
        int honorId = Player.LocalPlayer.Property.DesignationLevel.Value;
        DesignationStruct honorStruct = ViSealedDB<DesignationStruct>.Data(honorId);

        // Starts true, and the maximum level or any unmet condition below clears it.
        bool canStarUp = true;

        if (honorId >= ConstValue.HonorStarUpMax.Value)
        {
            canStarUp = false;
        }

        for (int i = 0; i < honorStruct.ConditonExNodeList.Length; i++)
        {
            ConditonExNode conditionNode = honorStruct.ConditonExNodeList[i];
            // Condition type 105 is an item cost: parameter 1 is the item ID and parameter 2 the
            // amount. Only IDs 25 and 26 update labels. Example: needing 100 while holding 40
            // blocks the upgrade and fills text 1397 with 40 and 100.
            if (conditionNode.ConditionType.Value == 105)
            {
                int itemID = conditionNode.ConditonParamter1;
                int costItemCount = conditionNode.ConditonParamter2;
                if (itemID > 0 && costItemCount > 0)
                {
                    int currentItemCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
                    if (itemID == 25)
                    {
                        if (costItemCount > currentItemCount)
                        {
                            canStarUp = false;
                            ShengWangLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1397).Name, currentItemCount, costItemCount);
                        }
                        else
                        {
                            ShengWangLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1398).Name, currentItemCount, costItemCount);
                        }
                    }
                    
                    else if(itemID == 26)
                    {
                        if (costItemCount > currentItemCount)
                        {
                            canStarUp = false;
                            YueLiLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1397).Name, currentItemCount, costItemCount);
                        }
                        else
                        {
                            YueLiLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1398).Name, currentItemCount, costItemCount);
                        }
                    }
                }
            }
            else if (conditionNode.ConditionType.Value == 106)
            {
                uint currentPower = Player.LocalPlayer.Property.FightPower.Value;
                int needPowerValue = conditionNode.ConditonParamter1;
                // The int and uint operands are both promoted to long, so a negative requirement
                // always counts as met.
                if (needPowerValue > currentPower)
                {
                    canStarUp = false;
                    NeedPowerLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1852).Name, needPowerValue);
                }
                else
                {
                    NeedPowerLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1853).Name, needPowerValue);
                }
            }
        }

        // Exactly one of the two buttons is visible, depending on canStarUp.
        StarUpBtn.SetActive(canStarUp);
        StarUpGreyBtn.SetActive(!canStarUp);

        // Level 0 uses texts 2074 and 2076, and any other level uses 2075 and 2077.
        if (honorId == 0)
        {
            StarUpBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(2074).Name;
            StarUpGreyBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(2074).Name;
            TipLabel.text = ViSealedDB<UITextStruct>.Data(2076).Name;
        }
        else
        {
            StarUpBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(2075).Name;
            StarUpGreyBtn.transform.Find("Label").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(2075).Name;
            TipLabel.text = ViSealedDB<UITextStruct>.Data(2077).Name;
        }
    }

    private void OnStarUpBtnClick(GameObject go)
    {
        if (AllWndInstance.Instance.UIHonorWndInstance.CheckHonorStarUp(true))
        {
            // The fight power before the upgrade is stored, and WatchProperty is called before the
            // request goes out.
            AllWndInstance.Instance.UIHonorWndInstance.Comp.oldFightPower = Player.LocalPlayer.Property.FightPower.Value;
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
            PlayerCellInvoker.PlayerRequestUpgradeDesignation(Player.LocalPlayer);
        }
    }

    private void OnAddBtnClick(GameObject go)
    {
        // Opens the item-track child window for item 26, the same ID that drives YueLiLabel's
        // cost, with type 1 and count 1.
        AllWndInstance.Instance.UIHonorWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems item = new RewardItems();
        item.ItemID = 26;
        item.ItemType = 1;
        item.ItemCount = 1;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(item);
    }
}
