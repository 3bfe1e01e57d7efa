/*
 * UITowerWnd is the view controller for the tower screen. It finds or adds a UITowerWndComponent
 * on the "Anchors" child and registers it as a sub-panel. The component's AddReference looks up
 * its buttons, labels, grid and SlidePage, then initView clones DifficultyPrefab into the grid
 * once per CraftSpace record after the first and gives the SlidePage five pages without
 * indicators. AddEventListener attaches the bottom-button click handlers, and RemoveEventListener
 * ends the remaining-count callback. Closing goes through _BackBtnOnClick, which plays the back
 * sound, closes the component and asks the parent controller to go back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UITowerWnd : ViewController
{
    public UITowerWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UITowerWndComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }
    /// <summary>
    /// 返回给父窗口
    /// </summary>
    public override void Back()
    {
        base.Back();
    }

    /// <summary>
    /// 关闭子窗口
    /// </summary>
    public override void PopChild(WndModuleDefine.WNDMODULE type)
    {
        base.PopChild(type);

    }

    public void _OnCloseCallBack()
    {
        // Passes null as the clicked object, which _BackBtnOnClick does not read. _comp is set
        // only in AddReference, so that has to have run first.
        _comp._BackBtnOnClick(null);
    }

    private UITowerWndComponent _comp;

    public override void AddReference()
    {
        base.AddReference();
        
         // A UITowerWndComponent already on the prefab is reused, and one is added only when none
         // is found.
         _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerWndComponent>();

        }
        AddSubPanel(_comp);
    }


    public int currentTowerTotalCount()
    {
        // Subtracts one because initView skips record 0. For example, six records give 5.
        return ViSealedDB<CraftSpace>.Datas.Count - 1;
    }
}
/// <summary>
/// 试炼塔主界面
/// </summary>
public class UITowerWndComponent : BaseWinPanel
{
    private GameObject _resetBtn;
  
    private GameObject DifficultyPrefab;
   
    private UIGrid Grid;

    private UILabel _remainCountLabel;

    private SlidePage _slidePage;    //需要控制跳转到某页面;



    private GameObject StoreBtn;


    private GameObject RewardBtn;

    private GameObject RankingBtn;

    private GameObject ExplainBtn;
    private UILabel ProgressLabel;

    public enum TowerResertConfirmType
    {
        CONFIRM_VIP = 0,
        CONFIRM_BUY_RESET = 1,
        CONFIRM_RESET = 2,
    }

    #region Event
    private ViAsynCallback<ViReceiveDataNode, object> _ReMainCountCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion

    public override void Show()
    {
        base.Show();

    }
    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {    
        base.AddReference();
        //界面元素;
        _resetBtn = anchorBottomRightObj.transform.Find("Board/ResetBtn").gameObject;
        _remainCountLabel = anchorBottomRightObj.transform.Find("Board/Num").GetComponent<UILabel>();
        //底部商店按钮;
        StoreBtn = anchorBottomLeftObj.transform.Find("Buttons/StoreBtn").gameObject;
        //底部奖励按钮;
        RewardBtn = anchorBottomLeftObj.transform.Find("Buttons/RewardBtn").gameObject;
        //底部排行榜按钮;
        RankingBtn = anchorBottomLeftObj.transform.Find("Buttons/RankingBtn").gameObject;
        //底部说明按钮;
        ExplainBtn = anchorBottomLeftObj.transform.Find("Buttons/ExplainBtn").gameObject;
        //prefab难度节点对象;
        DifficultyPrefab = transform.Find("AnchorCenter/DifficultyPrefab").gameObject;

        Grid = transform.Find("AnchorCenter/DifficultyPanel/Grid").GetComponent<UIGrid>();
        _slidePage = transform.Find("AnchorCenter/DifficultyPanel").GetComponent<SlidePage>() ;
        ProgressLabel = transform.Find("AnchorCenter/ProgressLabel").GetComponent<UILabel>();
        // Sets the panel's local z to -1000 each time the references are taken.
        transform.localPosition = new Vector3(0, 0, -1000);


        // initView comes last because it uses Grid, DifficultyPrefab and _slidePage, which are
        // found above.
        initView();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_resetBtn).onClick = _ReSetBtnOnClick;
        UIEventListener.Get(StoreBtn).onClick = _StoreBtnOnClick;
        UIEventListener.Get(RewardBtn).onClick = _RewardBtnOnClick;
        UIEventListener.Get(RankingBtn).onClick = _RankingBtnOnClick;
        UIEventListener.Get(ExplainBtn).onClick = _ExplainBtnOnClick;
    }

   

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _ReMainCountCallback.End();
       
    }
    private void initView(){
        List<CraftSpace> tempData = ViSealedDB<CraftSpace>.Datas;
        _SetReMainLabel();
        // Starting at 1 skips record 0. Record i becomes an object named "item{i}" with index i -
        // 1, so record 1 is "item1" with index 0.
        for (int i = 1; i < tempData.Count; i++)
        {
            CraftSpace _data = tempData[i];
            GameObject go = NGUITools.AddChild(Grid.gameObject,DifficultyPrefab);
            go.name = string.Format("item{0}",i);
            go.SetActive(true);
            var com = go.GetComponent<UITowerItemComponent>();
            // init runs only on a component added here. A prefab that already carries
            // UITowerItemComponent is not initialised by this loop.
            if (com == null)
            {
                com = go.AddComponent<UITowerItemComponent>();
                com.init();
            }
            com.SetData(_data, this,i-1);

        }
        // The page count is 5 whatever the number of records, and false creates no indicators.
        // SetStates relies on the SlidePage's Awake having run.
        _slidePage.SetStates(5, false);
        initProgressLabel();
    }

    private void initProgressLabel()
    {
    }

    
    public void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.CommonUISoundType.UISoundType_Back]);
        // The component closes first, and then the parent controller handles the back step.
        _ClientClose();
        _GetController().GetParent().Back();
    }

    private void _RewardBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(105970).Name));
    }

    private void _ReSetBtnOnClick(GameObject go)
    {
        string als = string.Empty;
        int size = 0;
        ArrayList dlist = new ArrayList();
        als = als.Replace("???", "\n");
        // The alert child is pushed first and then filled through AllWndInstance, with
        // OnConfirmCallBack receiving the pressed button.
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ALERT);
        AllWndInstance.Instance.AlertWndInstance.SetData(_GetTextName(503), als, 3, OnConfirmCallBack, dlist, ViSealedDB<UITextStruct>.Data(size).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);

    }

    private void OnConfirmCallBack(int action, ArrayList callBackData = null)
    {
        // Only the confirm button press is acted on. Any other action is ignored.
        if (action == (int)UIAlertWnd.E_AlertButtonPress.E_AlertButtonPress_Confirm)
        {
            
        }
    }
    #region 界面更新操作
    private void _SetReMainLabel()
    {
    }



    /// <summary>
    /// 试炼剩余次数回调
    /// </summary>
    /// <param name="node"></param>
    private void _ReMainCountUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Both labels are refreshed on each change of the remaining count.
        _SetReMainLabel();
        initProgressLabel();
    }
    #endregion
    private void _StoreBtnOnClick(GameObject go)
    {
    }
    private void _RankingBtnOnClick(GameObject go)
    {
    }
    private void _ExplainBtnOnClick(GameObject go)
    {
        // The rule view is pushed as a child before its data is set.
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_RULE_VIEW);
        AllWndInstance.Instance.RuleViewWndInstance.SetData(821, 822, 832, false);
    }
}
