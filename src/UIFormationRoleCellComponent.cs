/*
 * Handles one selectable servant cell in the formation roster. initData stores the servant data
 * and the owning UIFormationComponent, builds a hero head item under the cell, runs initView, and
 * wires the click handler and HP bar; it must come first because every other method uses the
 * fields it sets. A click moves the servant into or out of the manager's formation, unless the
 * cell is dead or locked to a stronghold (Judian); a locked cell opens a retreat alert instead.
 * After a confirmed retreat, a one-shot callback on the stronghold servant list redraws the cell.
 */
using System.Collections;
using UnityEngine;

public class UIFormationRoleCellComponent : MonoBehaviour
{
    // 士兵在grid中的方位
    public int SortIndexByGrid;

    public ReceiveDataServantInPlayerProperty ServantInPlayerProperty;

    // 士兵所属的manager
    private UIFormationComponent _cellManager;

    private GameObject InFormationIcon;

    private UILabel TipLabel;

    private HeroStruct heroStruct;

    private GameObject theHeadObj;

    private UICommonItemHeadComponent theHeadComponent;

    public UIEliteComponentOpt HpMgr { get; private set; }

    /// <summary>
    /// When this is 1, OnCellClick returns before any formation change; any other value allows
    /// clicks.
    /// </summary>
    public int isDead = 0;

    // 初始化
    public void initData(ReceiveDataServantInPlayerProperty data, UIFormationComponent manager)
    {
        ServantInPlayerProperty = data;
        _cellManager = manager;
        // Looks up the hero template row by the servant's template id.
        heroStruct = ViSealedDB<HeroStruct>.Data(ServantInPlayerProperty.TemplateID.Value);
        GameObject obj = UICommonItemHeadComponent.CreateItemGameObject();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        // The head sits slightly below the cell centre; ShowWuDaoHuiHpStyle later moves it to
        // y=11.
        obj.transform.localPosition = new Vector3(0, -4, 0);
        UICommonItemHeadComponent header = obj.transform.GetComponent<UICommonItemHeadComponent>();
        header.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)ServantInPlayerProperty.TemplateID.Value, true, -1, 1, ServantInPlayerProperty.HeroStar.Value, ServantInPlayerProperty.HeroLevel.Value, false, false);
        header.ShowHeroSpecialTypeIcon();
        theHeadComponent = header;
        // initView reads _cellManager and ServantInPlayerProperty, so both assignments above must
        // come first; the head is parented before this call so that initView's tint loop covers it
        // too.
        initView();
        UIEventListener.Get(this.gameObject).onClick = new UIEventListener.VoidDelegate(OnCellClick);
        // HPComponentHandle skips its work until this assignment has run.
        HpMgr = transform.Find("P_UIEliteHintRootOpt").GetComponent<UIEliteComponentOpt>();
        HpMgr.Init();
        theHeadObj = obj;
    }

    /// <summary>
    /// This alternate layout raises the marker and head and switches the HP bar to style 0. It uses
    /// theHeadObj and InFormationIcon, so it only works after initData.
    /// </summary>
    public void ShowWuDaoHuiHpStyle()
    {
        InFormationIcon.transform.localPosition = new Vector3(0, 5, 0);
        theHeadObj.transform.localPosition = new Vector3(0, 11, 0);
        HpMgr.SetHPStyle(0);
    }

    public void HPComponentHandle(float curHp, int maxHp)
    {
        if (HpMgr != null)
        {
            HpMgr.SetMaxHP(maxHp);
            HpMgr.SetHP(curHp);
        }
    }

    /// <summary>
    /// Marks the servant as unusable: grays every widget of the head item and its level label,
    /// takes the servant out of the formation if it is in, and empties the HP bar by setting 0 of
    /// 1.
    /// </summary>
    public void DoHeadGrayHandle()
    {
        UIWidget[] widgets = theHeadComponent.transform.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget w in widgets)
        {
            if (w.gameObject == InFormationIcon)
            {
                w.gameObject.SetActive(false);
            }
            w.color = Color.gray;
        }
        if (theHeadComponent != null)
        {
            theHeadComponent.m_RoleLevelLabel.color = Color.gray;
        }

        if (_cellManager.IsInBattle(ServantInPlayerProperty.TemplateID.Value))
        {
            // Leaving uses the slot index that the manager reports for this template id.
            _cellManager.LeaveFormation(_cellManager.GetFormationPos(ServantInPlayerProperty.TemplateID.Value));
            InFormationIcon.SetActive(false);
        }
        HPComponentHandle(0, 1);
    }

    // 初始化视图
    private void initView()
    {
        // Recomputes the cell state. A locked servant gets the tip label and never counts as in
        // formation; otherwise the manager decides. Either state dims every widget to half gray
        // except the marker and tip label; a free cell is reset to white. updateView and the
        // stronghold callback call this again.
        InFormationIcon = transform.Find("InFormationIcon").gameObject;
        InFormationIcon.transform.localPosition = new Vector3(0, -10, 0);
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        InFormationIcon.SetActive(false);
        var bInFormation = false;
        var IsJudianLock = IsJudianLocked();
        if (IsJudianLock)
        {
            TipLabel.gameObject.SetActive(true);
            TipLabel.text = ViSealedDB<UITextStruct>.Data(1377).Name;
        }
        else
        {
            TipLabel.gameObject.SetActive(false);
            bInFormation = _cellManager.IsInBattle(ServantInPlayerProperty.TemplateID.Value);
        }
        if (bInFormation)
        {
            InFormationIcon.SetActive(true);
        }

        UIWidget[] widgets = gameObject.transform.GetComponentsInChildren<UIWidget>(true);
        foreach (UIWidget w in widgets)
        {
            if (w.gameObject == InFormationIcon)
            {
                continue;
            }

            if (w.gameObject == TipLabel.gameObject)
            {
                continue;
            }

            if (bInFormation || IsJudianLock)
            {
                w.color = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                w.color = new Color(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// 据点英雄不灰掉的判断方法此方法与CheckJudianServant方法不同
    /// </summary>
    /// <returns></returns>
    bool IsJudianLocked()
    {
        // The lock depends on the formation window type. Attack locks any servant stationed in any
        // stronghold. Rob and unlisted types never lock. Change-team locks a stationed servant
        // only when it is not in the defence list of the currently fought stronghold; for example,
        // a servant that is stationed and also defending stays unlocked.
        switch (AllWndInstance.Instance.FormationWndInstance.formationType)
        {
            case FormationType.FORMATION_JUDIAN_ATTACK:
                return UIJudianInfo.IsServantInAnyJudian(this.ServantInPlayerProperty.TemplateID.Value);
            case FormationType.FORMATION_JUDIAN_ROB:
                return false;
            case FormationType.FORMATION_JUDIAN_CHANGETEAM:
                // 只有在据点任务布阵时候判断
                var isCurGridLocked = UIJudianInfo.IsServantInAnyJudian(this.ServantInPlayerProperty.TemplateID.Value);
                var isCurGridInDefence = PlayerJudianInfo_Extend.DefenceListContainsServant(AllWndInstance.Instance.JudianMainWnd.FightingJudian, this.ServantInPlayerProperty.TemplateID.Value);
                if (isCurGridLocked && !isCurGridInDefence)
                {
                    return true;
                }
                return false;
            default:
                return false;
        }
    }

    /// <summary>
    /// 根据情况判断弹出撤回提示 player自己布阵，不需要判断
    /// </summary>
    /// <returns>true 弹出撤回提示 false 不弹出，进行正常逻辑</returns>
    bool CheckJudianServant()
    {
        // Returns true only when the servant is locked and its stronghold data is found; an alert
        // then offers to retreat the servant, and its text depends on whether the servant is the
        // last one in that stronghold.
        if (IsJudianLocked())
        {
            string title = ViSealedDB<UITextStruct>.Data(1373).Name;
            string content = string.Empty;
            uint sid = (uint)this.ServantInPlayerProperty.TemplateID;
            uint lastJudianId = 0;
            // lastJudianId is filled by reference and then used to find the stronghold's struct.
            var isLast = UIJudianInfo.IsServantLastOneInJudian(sid, ref lastJudianId);

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
            var judianType = JudianManager.ConvertIDToJudianType((int)lastJudianId);
            JudianStruct judianStruct = null;
            JudianManager.Instance.dictJudianStruct.TryGetValue(judianType, out judianStruct);
            // If no struct is found for that id, SetData is skipped and the false result lets the
            // click proceed normally.
            if (judianStruct != null)
            {
                var juidanName = judianStruct.High.Name;
                if (isLast)
                {
                    content = string.Format(ViSealedDB<UITextStruct>.Data(1375).Name, juidanName);
                }
                else
                {
                    content = string.Format(ViSealedDB<UITextStruct>.Data(1374).Name, juidanName);
                }
                AllWndInstance.Instance.AlertWndInstance.SetData(title, content, 3, OnRetreatServant);
                return true;
            }
        }
        return false;
    }

    void OnRetreatServant(int action, ArrayList callbackData)
    {
        // Only action 1 retreats the servant. The listener is attached before the retreat request
        // so that the resulting stronghold list update redraws this cell.
        if (action == 1)
        {
            Player.LocalPlayer.Property.StrongholdServantList.CallbackList.Attach(_StrongholdCallBack, _StrongholdUpdated);
            UIJudianInfo.RetreatSpecificServant(this.ServantInPlayerProperty.TemplateID.Value);
        }
    }

    private void OnDisable()
    {
        // Disabling the cell ends any pending stronghold subscription.
        _StrongholdCallBack.End();
    }

    ViAsynCallback<ViReceiveDataNode, object> _StrongholdCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    void _StrongholdUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        // Ending the callback first makes it one-shot, so only the first update after a retreat
        // triggers a redraw.
        _StrongholdCallBack.End();
        initView();
    }

    // 设置點擊事件
    private void OnCellClick(GameObject go)
    {
        // Dead cells ignore clicks and locked cells only open the retreat alert; otherwise the
        // servant joins or leaves based on the manager's current state.
        if (isDead == 1)
        {
            return;
        }
        if (CheckJudianServant())
        {
            return;
        }
        // 按鈕被點擊
        // 目标是否在阵上
        if (!_cellManager.IsInBattle(ServantInPlayerProperty.TemplateID.Value))
        {
            // 星键目标是否为未上阵
            _cellManager.EnterFormation(this);
        }
        else
        {
            _cellManager.LeaveFormation(_cellManager.GetFormationPos(ServantInPlayerProperty.TemplateID.Value));
        }
        // The battle button label is refreshed after every join or leave.
        _cellManager.CheckBattleBtnLabel();
    }

    /// <summary>
    /// Public entry point that reruns initView so external formation or lock changes show up.
    /// </summary>
    public void updateView()
    {
        initView();
    }
}
