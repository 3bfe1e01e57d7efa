/*
 * Manages the servant screen's four tab buttons. A shared SelectView highlight is moved under the
 * selected button, and tip points on three of the buttons are set from checks on the servant
 * window. init finds the children, selects ServantBtn and wires the clicks. SetData then stores
 * the property, refreshes all tip points and attaches listeners to the local player's equipment
 * list and coin value; both listeners refresh only the equipment point. RemoveEventListener ends
 * those two listeners.
 */
using UnityEngine;

/// <summary>
/// 侠客的操作按钮控制器
/// </summary>
public class UIServantOpButtonsComponent : MonoBehaviour
{
    private GameObject SelectView;
    private GameObject ServantBtn;
    private GameObject ServantBtnPoint;
    private GameObject SkillBtn;
    private GameObject XinFaBtn;
    private GameObject XinFaBtnPoint;
    private GameObject EquipBtn;
    private GameObject EquipBtnPoint;
    /// <summary>
    /// Button the highlight currently sits under; used to ignore repeated clicks.
    /// </summary>
    private GameObject currentSelectedBtn;
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;

    /// <summary>
    /// The handles are kept as fields so removePropertyListener can end the same two attachments
    /// later.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _EquipPropertyListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
   
    public void init()
    {
        SelectView = transform.Find("SelectView").gameObject;
        //侠客按钮
        ServantBtn = transform.Find("ServantBtn").gameObject;
        ServantBtnPoint = ServantBtn.transform.Find("TipPoint").gameObject;

        //功法按钮
        SkillBtn = transform.Find("SkillBtn").gameObject;

        XinFaBtn = transform.Find("XinFaBtn").gameObject;
        XinFaBtnPoint = XinFaBtn.transform.Find("TipPoint").gameObject;


        EquipBtn = transform.Find("EquipBtn").gameObject;
        EquipBtnPoint = EquipBtn.transform.Find("TipPoint").gameObject;

        UpdateSelecteBtnView();
        AddEventListener();

    }

    /// <summary>
    /// 更新选中的按钮的视图
    /// </summary>
    /// <param name="go"></param>
    public void UpdateSelecteBtnView(GameObject go = null)
    {
        // Null selects ServantBtn, which is how init sets the starting selection.
        if (go == null)
        {
            go = ServantBtn;
        }
        currentSelectedBtn = go;
        // Local position and scale are reset after reparenting, so the highlight sits centered on
        // the new button at its own size.
        SelectView.transform.parent = go.transform;
        SelectView.transform.localPosition = Vector3.zero;
        SelectView.transform.localScale = Vector3.one;
    }


    /// <summary>
    /// 添加事件
    /// </summary>
    public void AddEventListener()
    {
        UIEventListener.Get(ServantBtn).onClick = _OnBtnClick;
        UIEventListener.Get(SkillBtn).onClick = _OnBtnClick;
        UIEventListener.Get(XinFaBtn).onClick = _OnBtnClick;
        UIEventListener.Get(EquipBtn).onClick = _OnBtnClick;
       
    }

    /// <summary>
    /// 移除属性表监听
    /// </summary>
    public void RemoveEventListener()
    {
        removePropertyListener();
    }

    /// <summary>
    /// 添加属性列表监听
    /// </summary>
    private void addPropertyListener()
    {
        // Both handles are ended first, so each SetData call attaches through the same two handles
        // again.
        removePropertyListener();

        Player.LocalPlayer.Property.EquipPropertyList.CallbackList.Attach(_EquipPropertyListUpdateCallBack, _OnEquipPropertyListUpdateCallBack);
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
    }

    /// <summary>
    /// 移除属性列表监听
    /// </summary>
    private void removePropertyListener()
    {
        _EquipPropertyListUpdateCallBack.End();
        _coinUpdateCallBack.End();
    }

    /// <summary>
    /// Equipment-list changes and coin changes both just recompute the equip tip point; the event
    /// ID, node and old value are ignored.
    /// </summary>
    private void _OnEquipPropertyListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        SetEquipBtnPoint();
    }

    private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        SetEquipBtnPoint();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="property"></param>
    public void SetData(ReceiveDataServantInPlayerProperty property)
    {
    
        servantInPlayerProperty = property;
        // Points are set before the listeners attach, so the equip point is correct even if no
        // change event follows.
        SetPoint();
        addPropertyListener();
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    /// <param name="go"></param>
    private void _OnBtnClick(GameObject go)
    {
        //重复进入忽略
        if (currentSelectedBtn == go && currentSelectedBtn != XinFaBtn)
        {
            // A repeated click is ignored, except on XinFaBtn, which runs its open check again and
            // reselects.
            return;
        }
        // ServantBtn and SkillBtn need no check and go straight to selection. XinFaBtn and
        // EquipBtn stay unselected when their function check fails.
        if (go == ServantBtn)
        {
        }
        else if (go == SkillBtn)
        {
        }
        else if (go == XinFaBtn)
        {
            //判断功能是否开起 
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MENTAL_BOOK, true) == false)
            {
                return;
            }
        }
        else if (go == EquipBtn)
        {
            //判断功能是否开起 
            if (AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true) == false)
            {
                return;
            }
        }
        UpdateSelecteBtnView(go);
    }

    /// <summary>
    /// 设置侠客装备点
    /// </summary>
    public void SetEquipBtnPoint()
    {
        EquipBtnPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.ServantEquipEnable(servantInPlayerProperty));
    }

    /// <summary>
    /// 设置侠客按钮的小控制点，界面上面有提升按钮则出现小红点
    /// </summary>
    public void SetServantBtnPoint()
    {
        // The point shows when the star-up check returns a positive count or the rank-up check
        // passes. Both checks get false as their second argument.
        ServantBtnPoint.SetActive(
            AllWndInstance.Instance.UIServantWndInstance.ServantStarUpEnable(servantInPlayerProperty, false) > 0 ||
            AllWndInstance.Instance.UIServantWndInstance.ServantRankUpEnable(servantInPlayerProperty, false));
    }

    /// <summary>
    /// 设置心法按钮的控制点
    /// </summary>
    public void SetMentalBtnPoint()
    {
        XinFaBtnPoint.SetActive(AllWndInstance.Instance.UIServantWndInstance.MentalIsOperateEnable());

    }

    /// <summary>
    /// 设置小控制点
    /// </summary>
    public void SetPoint()
    {
        // Listeners also keep the equip point current, but the servant and mental points change
        // only when SetPoint runs again.
        SetEquipBtnPoint();
        SetServantBtnPoint();
        SetMentalBtnPoint();
    }
}
