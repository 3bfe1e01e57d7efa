/*
 * Confirmation popup for one friendship record. It shows one of three layouts, the Type1, Type2 or
 * Type3 child, chosen by a message type. On confirm it either opens item tracking for a missing
 * hero's chips, switches itself to another mode, or sends a skill-activation request. Data flows
 * from UIRalationMsgWnd.SetData into _SetData, which stores the record, mode and text and then
 * calls initview to switch children and fill labels. AddReference must cache the child objects
 * before _SetData runs, because initview and the click handler use them.
 */
using System;
using UnityEngine;

public class UIRalationMsg : BaseWinPanel
{
    /// <summary>
    /// Static, so shared by every instance. SureOnClick sets it to true just before sending the
    /// activation request, and nothing in this file resets it.
    /// </summary>
    public static bool Sended = false;
    GameObject CloseBG;
    GameObject SureBtn;
    GameObject CancelBtn;

    GameObject Describeobj;
    GameObject Type1Obj;
    GameObject Type2Obj;
    GameObject Type3Obj;
    GameObject CloseBtn;
    /// <summary>
    /// Set together with _msgType and needCost by _SetData, and read by both the layout code and
    /// SureOnClick.
    /// </summary>
    FriendshipStruct CurrentRalation;
    MsgType _msgType;
    string needCost;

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
        // These paths must match the prefab hierarchy. Transform.Find returns null for a missing
        // child, so the .gameObject access would throw.
        CloseBG = transform.Find("CloseBg").gameObject;
        CancelBtn = transform.Find("CancelBtn").gameObject;
        // Same label that initCostXianyu looks up again by path.
        Describeobj = transform.Find("Type1/Describe").gameObject;
        Type1Obj = transform.Find("Type1").gameObject;
        Type2Obj = transform.Find("Type2").gameObject;
        Type3Obj = transform.Find("Type3").gameObject;
        SureBtn = transform.Find("SureBtn").gameObject;
        CloseBtn = transform.Find("Pic/CloseBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        // All four widgets share one handler that branches on the clicked object's name, so
        // renaming them in the prefab silently drops their handling.
        UIEventListener.Get(CloseBG).onClick = HandWidgetClick;
        UIEventListener.Get(SureBtn).onClick = HandWidgetClick;
        UIEventListener.Get(CancelBtn).onClick = HandWidgetClick;
        UIEventListener.Get(CloseBtn).onClick = HandWidgetClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Three of the names just destroy this resident window. Any name not listed here is ignored.
    /// </summary>
    private void HandWidgetClick(GameObject obj)
    {
        string _obj = obj.name;
        switch (_obj)
        {
            case "CloseBg":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                break;
            case "CancelBtn":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                break;
            case "SureBtn":
                SureOnClick();
                break;
            case "CloseBtn":
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                break;
        }
    }

    /// <summary>
    /// The result depends entirely on the mode stored by the last _SetData call.
    /// </summary>
    private void SureOnClick()
    {
        switch (_msgType)
        {
            // Nothing happens on confirm in this mode, and the popup stays open.
            case MsgType.TYPE_ACTIVE:
                break;
            case MsgType.TYPE_LESSXIANYU:
                if (LocalPlayerControler.Instance.LocalPlayer.Property.YuanBao > 1000)
                {
                }
                break;
            // Picks the first friend hero the player does not own, checking slot 0 and then slot
            // 1. For example, if the player owns the slot 0 hero but not the slot 1 hero, _heroSet
            // becomes the slot 1 hero's data.
            case MsgType.TYPE_LESSHERO:
                HeroStruct _heroSet = null;
                if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.ID) == null)
                {
                    _heroSet = CurrentRalation.FriendHeroNodeList[0].FriendHero.Data;
                }
                else if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.ID) == null)
                {
                    _heroSet = CurrentRalation.FriendHeroNodeList[1].FriendHero.Data;
                }
                AllWndInstance.Instance.RalationShipInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
                RewardItems _rewardItem = new RewardItems();
                // The track request is for the chosen hero's chip item, with type 1. Its count
                // comes from GetServantNeedChipCount for that hero's ID with 0.
                _rewardItem.ItemID = (uint)(_heroSet.ChipID.Value);
                _rewardItem.ItemType = 1;
                _rewardItem.ItemCount = (uint)AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(_heroSet.ID,0);
                AllWndInstance.Instance.UIItemTrackWndInstance.SetData(_rewardItem);
                // Closes this popup only after the tracker has its data.
                cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_RALATIONMSG);
                break;
            // Checks run in this order: currency first, then both heroes, and only then the
            // request. A failed check re-initialises this same panel into another mode instead of
            // closing it.
            case MsgType.TYPE_COSTXIANYU:
                LocalPlayerControler _LpControle = LocalPlayerControler.Instance;
                // The currency is short when XianYu is below GouYuComplexNeed. For example,
                // holding 30 with a need of 50 switches the panel to TYPE_LESSXIANYU, with the
                // text built the same way as in initCostXianyu.
                if (LocalPlayerControler.Instance.LocalPlayer.Property.XianYu < CurrentRalation.GouYuComplexNeed)
                {
                    _SetData(CurrentRalation, MsgType.TYPE_LESSXIANYU, String.Format(_GetTextName(1000), CurrentRalation.GouYuComplexNeed, CurrentRalation.FriendTalentSkillNodeList[0].FriendSkill.Data.Name));
                }
                else if (_LpControle.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.ID) == null ||
                   _LpControle.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.ID) == null)
                {
                    _SetData(CurrentRalation, MsgType.TYPE_LESSHERO);
                }
                else
                {
                    Sended = true;
                    PlayerCellInvoker.PlayerRequestActiveSkill(Player.LocalPlayer, (uint)CurrentRalation.ID);
                }
                break;
        }
    }

    /// <summary>
    /// Replaces all three stored values and rebuilds the layout at once. needCost defaults to null.
    /// </summary>
    public void _SetData(FriendshipStruct ralationCost, MsgType msgType, string needCost = null)
    {
        CurrentRalation = ralationCost;
        _msgType = msgType;
        this.needCost = needCost;
        initview();
    }

    /// <summary>
    /// TYPE_ACTIVE leaves whatever layout is currently showing.
    /// </summary>
    private void initview()
    {
        switch (_msgType)
        {
            case MsgType.TYPE_ACTIVE:
                break;
            case MsgType.TYPE_LESSXIANYU:
                initLessXianyu();
                break;
            case MsgType.TYPE_LESSHERO:
                initLessHero();
                break;
            case MsgType.TYPE_COSTXIANYU:
                initCostXianyu();
                break;
        }
    }

    /// <summary>
    /// Shows only Type3. The description is text 1001 formatted with the constant 2.
    /// </summary>
    private void initLessXianyu()
    {
        Type1Obj.gameObject.SetActive(false);
        Type2Obj.gameObject.SetActive(false);
        Type3Obj.gameObject.SetActive(true);
        SureBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(1003);
        Describeobj.GetComponent<UILabel>().text = String.Format(_GetTextName(1001), 2);
    }

    /// <summary>
    /// Shows only Type2. If the player owns one of the two heroes, the single "One" slot shows the
    /// other hero. If the player owns neither, the "two" slot shows both, with slot 0 on the left
    /// and slot 1 on the right.
    /// </summary>
    private void initLessHero()
    {
        Type1Obj.gameObject.SetActive(false);
        Type2Obj.gameObject.SetActive(true);
        Type3Obj.gameObject.SetActive(false);
        SureBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(1002);
        Transform _heroItem = null;
        // A hero counts as owned only if the servant lookup returns non-null and its ID is
        // nonzero.
        if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.ID) != null &&
            LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.ID).ID != 0)
        {
            _heroItem = transform.Find("Type2/One");
            transform.Find("Type2/two").gameObject.SetActive(false);
            Transform _heroIcon = _heroItem.Find("ItemHeadMid");
            _heroIcon.Find("Icon").GetComponent<UISprite>().color = Color.green;
            // The sprite name is "UINPCFANG_" followed by the hero's icon name.
            _heroIcon.Find("Icon").GetComponent<UISprite>().spriteName = string.Format("UINPCFANG_{0}", CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.IconName);
            _heroIcon.Find("CountLabel").GetComponent<UILabel>().text = CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.Name;
        }
        else if (LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.ID) != null &&
            LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.ID).ID != 0)
        {
            _heroItem = transform.Find("Type2/One");
            transform.Find("Type2/two").gameObject.SetActive(false);
            Transform _heroIcon = _heroItem.Find("ItemHeadMid");
            _heroIcon.Find("Icon").GetComponent<UISprite>().color = Color.green;
            _heroIcon.Find("Icon").GetComponent<UISprite>().spriteName = string.Format("UINPCFANG_{0}", CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.IconName);
            _heroIcon.Find("CountLabel").GetComponent<UILabel>().text = CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.Name;
        }
        else
        {
            transform.Find("Type2/One").gameObject.SetActive(false);
            _heroItem = transform.Find("Type2/two");
            Transform _heroIconL = _heroItem.Find("ItemHeadL");
            Transform _heroIconR = _heroItem.Find("ItemHeadR");
            _heroIconL.Find("Icon").GetComponent<UISprite>().color = Color.green;
            _heroIconL.Find("Icon").GetComponent<UISprite>().spriteName = string.Format("UINPCFANG_{0}", CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.IconName);
            _heroIconR.Find("Icon").GetComponent<UISprite>().color = Color.green;
            _heroIconR.Find("Icon").GetComponent<UISprite>().spriteName = string.Format("UINPCFANG_{0}", CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.IconName);
            _heroIconL.Find("CountLabel").GetComponent<UILabel>().text = CurrentRalation.FriendHeroNodeList[0].FriendHero.Data.Name;
            _heroIconR.Find("CountLabel").GetComponent<UILabel>().text = CurrentRalation.FriendHeroNodeList[1].FriendHero.Data.Name;
        }

    }

    /// <summary>
    /// Shows only Type1. The description uses text 1000 with the required amount and the name of
    /// the first talent skill.
    /// </summary>
    private void initCostXianyu()
    {
        Type1Obj.gameObject.SetActive(true);
        Type2Obj.gameObject.SetActive(false);
        Type3Obj.gameObject.SetActive(false);
        SureBtn.transform.Find("Label").GetComponent<UILabel>().text = _GetTextName(1004);
        UILabel __describe = transform.Find("Type1/Describe").GetComponent<UILabel>();
        __describe.text = string.Format(_GetTextName(1000), CurrentRalation.GouYuComplexNeed,CurrentRalation.FriendTalentSkillNodeList[0].FriendSkill.Data.Name);
    }
}

/// <summary>
/// Window controller that owns the UIRalationMsg component under its "Anchors" child.
/// </summary>
public class UIRalationMsgWnd : ViewController
{
    private UIRalationMsg _comp;

    public UIRalationMsgWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {

    }

    public UIRalationMsg Comp
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        // Reuses a UIRalationMsg already on "Anchors" or adds one, then registers it as a sub
        // panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRalationMsg>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRalationMsg>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// Does nothing while _comp is null, so data passed before AddReference has run is lost.
    /// </summary>
    public void SetData(FriendshipStruct ralaionCost, MsgType type, string needCost = null)
    {
        if (_comp != null)
        {
            _comp._SetData(ralaionCost, type, needCost);
        }
    }

}
