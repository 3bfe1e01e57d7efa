/*
 * Shows a reward popup. Each SetData overload clears old icons, builds icons under the grid from
 * one reward shape, closes at once if none were built, refreshes names and starts
 * ShowItemsEnumerator. The back button runs _BackBtnOnClick, which refreshes a red point and
 * ignores the click while isItemAnimation is set. Otherwise it clears the icons, destroys the
 * resident WND_GETARENAREWARD window along a path chosen by tower space, open chapter window or
 * parent, and plays any pending finish effect. AddReference must run before AddEventListener,
 * since the listener binds _backBtn.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIRewardShowViewComponent:BaseWinPanel
{
    [HeaderAttribute ("在图标出现之前的动画时长")]
    public float
        Stage1Period = 0.4f;
    
    [HeaderAttribute ("图标动画之间的间隔")]
    public float
        IconInterval = 0.2f;

    private UILabel TipLabel;


    public override void Show ()
    {
        base.Show ();
        // Plays entry 6 of the UI sound names in unique mode each time the panel is shown.
        SoundManager.Instance.PlayUISoundUniqueMode(CommonResourceName.UISoundNames[6],150,1,true);
    }

    private bool isItemAnimation;

    private GameObject TipCloseContainer;

    UILabel LabNotice;

    private GameObject TipPanel;
    public override void AddReference ()
    {
        base.AddReference ();
        _root = base.transform.Find ("Board/Rewards/Panel/Grid").GetComponent<UIGrid> ();
        _backBtn = base.transform.Find ("Cover/Close").gameObject;
        TipLabel = base.transform.Find ("Board/Rewards/TipLabel").GetComponent<UILabel>();
        TipLabel.gameObject.SetActive(false);

        TipCloseContainer = base.transform.Find ("Board/Rewards/TipCloseContainer").gameObject;

        TipPanel = base.transform.Find("Board/TipPanel").gameObject;
        LabNotice = base.transform.Find("Board/TipPanel/LabNotice").GetComponent<UILabel>();

        rewardSprite = base.transform.Find("Board/Title/Title/RewardSprite").GetComponent<UISprite>();
        questSprite = base.transform.Find("Board/Title/Title/QuestSprite").GetComponent<UISprite>();
        composeSprite = base.transform.Find("Board/Title/Title/ComposeSprite").GetComponent<UISprite>();
        highSprite = base.transform.Find("Board/Title/Title/highSprite").GetComponent<UISprite>();
        // Sets the panel's local z to -1000.
        this.transform.localPosition = new Vector3(0,0,-1000);

    }

    public override void AddEventListener ()
    {
        base.AddEventListener ();
        // Binds the close button found in AddReference.
        UIEventListener.Get (_backBtn).onClick = _BackBtnOnClick;
    }

    UISprite rewardSprite;
    UISprite questSprite;
    UISprite composeSprite;
    UISprite highSprite;
    TipType tipType;
    string tipStr;
    private GameObject _backBtn;
    private UIGrid _root;
    private List<GameObject> _items;

    private void _BackBtnOnClick (GameObject go)
    {
        // The red-point refresh runs on every call, even when the click is then ignored.
        AllWndInstance.Instance.LevelChapterWndInstance.ExtermalCallRefreshTaskRedPoint();
        if (isItemAnimation) {
			
			return;
		}

		_ClearItems ();

        if (GameWorld.Instance.IsTowerSpace())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
            LevelMainLogicModule.SendLevelFsmEvent(FSM_LevelMainLogic_Event_Name.LevelEvent_TowerNpcOver);
            cCharacterManager.Instance.ShowCampPlayer();
        }
        else if (AllWndInstance.Instance.LevelChapterWndInstance.IsOpen())
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);
        }
        else
        {
            // Parent Back runs only if the controller and its parent exist and the parent is open;
            // the resident window is destroyed either way.
            if (this._GetController() != null
                    && this._GetController().GetParent() != null
                    && this._GetController().GetParent().IsOpen())
            {
                this._GetController().GetParent().Back();
            }

            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_GETARENAREWARD);

        }

        // One-shot flag: it is cleared before the effect plays, so the next close skips the
        // effect.
        if (AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect)
        {
            AllWndInstance.Instance.RewardShowViewWndInstance.ShowJiangHuQiYuFinishEffect = false;
            AllWndInstance.Instance.JiangHuLobbyMainWndInstance.PlayQiYuFinishCharacterEffect();
        }


    }

     public enum TipType {
     GotReward,//获得奖励 赏里面的获得奖励 
     QuestComplete,//任务完成
     ComposeSuccess,//拼卡成功
     ArenaSuccess//竞技胜利，文案不同

    	
    }

    /// <summary>
    /// With zero icons built, this closes through _BackBtnOnClick at once, which also destroys the
    /// resident reward window.
    /// </summary>
    public void SetData(BattleResultRewardStruct rewardStruct, string _tip, TipType _tipType)
    {
        
                tipType = _tipType;
        tipStr = _tip;
        _ClearItems ();
		_items = UICommonItemHeadComponent.createItemList(this._root.gameObject.transform,rewardStruct,true);

        if (_items.Count == 0)
        {
            this._BackBtnOnClick(null);
            return;
        }

        UpdateItemName();

        StartCoroutine (ShowItemsEnumerator (0));
		

    }

    public void SetData(RewardStruct rewardStruct, string _tip, TipType _tipType)
    {
        tipType = _tipType;
        tipStr = _tip;
        _ClearItems();
        _items = UICommonItemHeadComponent.createItemList(this._root.gameObject.transform, rewardStruct, true);

        if (_items.Count == 0)
        {
            this._BackBtnOnClick(null);
            return;
        }

        UpdateItemName();

        StartCoroutine(ShowItemsEnumerator(0));
        

    }

    /// <summary>
    /// Resource-type entries are summed by ItemID into one entry each, and other entries keep their
    /// order. The merged entries come after the others, in dictionary order. Example: item 5 ×100,
    /// then equipment, then item 5 ×50 becomes equipment followed by item 5 ×150.
    /// </summary>
    public void SetData(List<RewardItems> rewardItems, string _tip, TipType _tipType)
    {
        tipType = _tipType;
        tipStr = _tip;
        _ClearItems();

        //! 居然还让道具要相加显示!!!
        Dictionary<uint, RewardItems> itemCount = new Dictionary<uint, RewardItems>();
        List<RewardItems> otherItems = new List<RewardItems>();
        for (int i = 0, count = rewardItems.Count; i < count; ++i)
        {
            if (rewardItems[i].ItemType == (int)ItemType.ITEM_TYPE_RESOURCE)
            {
                if (itemCount.ContainsKey(rewardItems[i].ItemID))
                {
                    // Reads, adds and writes back, so the sum reaches the dictionary even if
                    // RewardItems is a value type.
                    var data = itemCount[rewardItems[i].ItemID];
                    data.ItemCount += rewardItems[i].ItemCount;
                    itemCount[rewardItems[i].ItemID] = data;
                }
                else
                {
                    itemCount[rewardItems[i].ItemID] = rewardItems[i];
                }
            }
            else
            {
                otherItems.Add(rewardItems[i]);
            }
        }

        foreach (var data in itemCount)
        {
            otherItems.Add(data.Value);
        }

        _items = UICommonItemHeadComponent.createItemList(this._root.gameObject.transform, otherItems, true);

        if (_items.Count == 0)
        {
            this._BackBtnOnClick(null);
            return;
        }

        UpdateItemName();

        // This overload passes 5 as autoCloseTime, where the others pass 0.
        StartCoroutine(ShowItemsEnumerator(5));

    }

    IEnumerator ShowItemsEnumerator(int autoCloseTime = 0)
    {
        foreach (GameObject item in _items)
        {
            UICommonItemHeadComponent itemInfo = item.GetComponent<UICommonItemHeadComponent>();
        }

        
        yield break;
    }


    private void _ClearItems ()
    {
        // Coroutines stop before the icons are destroyed, so none runs against destroyed objects.
        // The list is emptied but kept.
        StopAllCoroutines();
        if(_items != null && _items.Count > 0)
        {
            foreach(GameObject go in _items)
            {
                NGUITools.Destroy(go);
            }
            _items.Clear();
        }
    }

    /// <summary>
    /// Refreshes the name of each icon that carries UICommonItemHeadComponent and skips the rest.
    /// </summary>
    private void UpdateItemName()
    {
        if (_items != null)
        {
            for (int i = 0; i < _items.Count; ++i)
            {
                var itemComponent = _items[i].GetComponent<UICommonItemHeadComponent>();
                if (itemComponent != null)
                {
                    itemComponent.UpdateNameView();
                }
            }
        }
    }
}
