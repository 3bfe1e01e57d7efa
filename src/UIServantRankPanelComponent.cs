/*
 * Shows a servant's rank-up state and sends the rank-up request. The panel lists the items the
 * current rank requires, the current and next rank names, and either the rank button, a
 * level-requirement tip or the greyed button. SetData only stores the property; SetShow(true)
 * calls initView, which runs init on first use, rebuilds the item grid and then calls UpdateView.
 * A click saves the current property and sends the rank-up request. OnServantRankUpCallback then
 * redraws and opens the attribute-up window with the new and saved properties.
 */
using UnityEngine;

/// <summary>
/// 侠客统御的控制器
/// </summary>
public class UIServantRankPanelComponent : MonoBehaviour
{
    private ServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// Property held when the rank-up request was sent; the attribute-up window receives it as the
    /// earlier state.
    /// </summary>
    private ServantInPlayerProperty oldServantProperty;
    /// <summary>
    /// Template child that is cloned once per required item.
    /// </summary>
    private GameObject RankItemPrefab;
    private UIGrid RankItemGrid;
    private GameObject RankBtn;
    private GameObject HuiSeRankBtn;
    private UILabel RankTipLabel;
    private UILabel NameLabel;
    private UILabel RankNameLabel;
    //标记是否初始化过
    private bool isInit=false;
    /// <summary>
    /// Child of RankBtn that UpdateView shows when rank-up is possible; it starts hidden.
    /// </summary>
    private GameObject RankEffect;

    public void init()
    {
        isInit = true;
        RankItemPrefab = transform.Find("RankItemPrefab").gameObject;
        RankItemGrid = transform.Find("RankItemGrid").GetComponent<UIGrid>();
        RankBtn = transform.Find("RankBtn").gameObject;
        
        RankEffect = transform.Find("RankBtn/Scale").gameObject;
        RankEffect.SetActive(false);
        HuiSeRankBtn = transform.Find("HuiSeRankBtn").gameObject;
        // The greyed button starts hidden; UpdateView shows it only for an ID of 0.
        HuiSeRankBtn.SetActive(false);
        RankTipLabel = transform.Find("RankTipLabel").GetComponent<UILabel>();
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        RankNameLabel = transform.Find("RankNameLabel").GetComponent<UILabel>();
        AddEventListener();

    }

    /// <summary>
    /// 添加事件
    /// </summary>
    public void AddEventListener()
    {
        UIEventListener.Get(RankBtn).onClick = RankBtnOnClick;
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public void RemoveEventListener()
    {
        
    }
   

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="property"></param>
    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
    }
    
    /// <summary>
    /// 根据侠客数据刷新界面
    /// </summary>
    private void initView()
    {
        if (!isInit)
        {
            init();
        }
        uint CurrLevel = (uint)servantInPlayerProperty.HeroRank;
        uint NextLevel = CurrLevel +1;
        // At or past the end of ServantRankLevelLimit, the next rank equals the current one: with
        // 10 entries, rank 10 shows 10 in both labels.
        if (CurrLevel >= ConstValue.ServantRankLevelLimit.Value.Count)
        {
            NextLevel = CurrLevel;
        }
        // Rows are keyed by template ID times 1000 plus rank, so template 12 at rank 3 reads row
        // 12003.
        GameUnitRankStruct CurrstructData = ViSealedDB<GameUnitRankStruct>.Data((int)servantInPlayerProperty.TemplateID * 1000 + (int)CurrLevel);
        GameUnitRankStruct NextstructData = ViSealedDB<GameUnitRankStruct>.Data((int)servantInPlayerProperty.TemplateID*1000 + (int)NextLevel);
        //删除子节点
        int childCount = RankItemGrid.transform.childCount;
        // Children are removed from last to first, so the remaining indices stay valid during the
        // loop.
        for (int i = RankItemGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject child = RankItemGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }
        for (int i =0;i< CurrstructData.RankNeedNodeList.Length;i++)
        {
            GameUnitRankStruct.RankNeedNode node = CurrstructData.RankNeedNodeList[i];
            // Only nodes with a positive item ID and count get an item; the others get no slot.
            if (node.ItemID.Value > 0 && node.ItemCount > 0)
            {
                GameObject newItem = NGUITools.AddChild(RankItemGrid.gameObject, RankItemPrefab);
                newItem.SetActive(true);
                newItem.name = node.ItemID.Value.ToString();
                UIServantRankUpItemComponent itemClass = newItem.GetComponent<UIServantRankUpItemComponent>();
                // The component is added and initialised only when the clone lacks it; otherwise
                // SetData is called on the existing component.
                if (itemClass == null)
                {
                    itemClass = newItem.AddComponent<UIServantRankUpItemComponent>();
                    itemClass.init();
                }
                itemClass.SetData(node, AllWndInstance.Instance.UIServantWndInstance);
            }
        }
        // Repositioning runs after all children are added, so the grid lays them out once.
        RankItemGrid.repositionNow = true;
        RankItemGrid.Reposition();
        ColorStruct CurrColorData = ViSealedDB<ColorStruct>.Data(CurrstructData.RankColor.Value);
        NameLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105610).Name, CurrColorData.ColorFormatStr,CurrLevel);
        ColorStruct NextColorData = ViSealedDB<ColorStruct>.Data(NextstructData.RankColor.Value);
        RankNameLabel.text =string.Format(ViSealedDB<UITextStruct>.Data(105620).Name, NextColorData.ColorFormatStr, NextLevel);
        // Button and tip state are refreshed after the labels and grid are rebuilt.
        UpdateView(servantInPlayerProperty);
    }

    /// <summary>
    /// 根据侠客数据刷新统御视图
    /// </summary>
    /// <param name="value"></param>
    public void UpdateView(ServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        // The tip starts hidden every time; only the level check below shows it.
        RankTipLabel.gameObject.SetActive(false);
        RankEffect.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(servantInPlayerProperty, false));
        // An ID of 0 shows only the greyed button.
        if (servantInPlayerProperty.ID == 0) //主角
        {
            RankBtn.SetActive(false);
            HuiSeRankBtn.SetActive(true);

        }
        else
        {
            RankBtn.SetActive(true);
            HuiSeRankBtn.SetActive(false);
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_HERO_RANK, false)==true)
            {
                // The limit list is indexed by current rank. With limits [10, 20, 30], rank 1 and
                // level 15 read 20, so the tip shows 20 and the rank button hides, while
                // HuiSeRankBtn stays hidden.
                if (servantInPlayerProperty.HeroRank < ConstValue.ServantRankLevelLimit.Value.Count)
                {
                    int LevelLimitValue = ConstValue.ServantRankLevelLimit.Value[servantInPlayerProperty.HeroRank];
                    //当侠客的等级小于次阶位的时候 
                    if (servantInPlayerProperty.HeroLevel < LevelLimitValue)
                    {
                        RankTipLabel.gameObject.SetActive(true);
                        RankTipLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(669).Name, LevelLimitValue);
                        RankBtn.SetActive(false);
                    }
                }
            }

           
        }
    }

    /// <summary>
    /// 统御按钮点击事件
    /// </summary>
    /// <param name="go"></param>
    private void RankBtnOnClick(GameObject go)
    {
        if (servantInPlayerProperty.ID == 0)
        {
            return;
        }
        // The click passes true to the rank-up check, while UpdateView passes false.
        if (AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(servantInPlayerProperty, true))
        {
            uint id = servantInPlayerProperty.TemplateID;
            // The property is saved before the request so the callback can show old against new.
            oldServantProperty = servantInPlayerProperty;
            PlayerCellInvoker.LevelUpServantRank(Player.LocalPlayer, id);
            // The waiting window and FightPowerUpWnd.WatchProperty both start right after the
            // request is sent.
            UIWaitingResponseWnd.OpenResponseWnd(1f, false, "");
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
        }

    }

    /// <summary>
    /// 强制主控制对是显示的处理
    /// </summary>
    /// <param name="bShow"></param>
    public void SetShow(bool bShow)
    {
        // Activated before initView; every show rebuilds the grid and labels from the stored
        // property.
        this.gameObject.SetActive(bShow);
        if (bShow)
        {
            initView();
        }
    }


    /// <summary>
    /// 侠客统御回调
    /// </summary>
    /// <param name="value"></param>
    public void OnServantRankUpCallback(ServantInPlayerProperty value)
    {
        servantInPlayerProperty = value;
        // The panel is redrawn from the new property before the attribute-up window opens.
        initView();
        //播放音效
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[5], 150, 1.0f);
        AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP);
        // The new property is passed twice, with the property saved at click time last.
        AllWndInstance.Instance.AttributeUpWndWndInstance.SetData( servantInPlayerProperty,servantInPlayerProperty, oldServantProperty);
    }

  
}
