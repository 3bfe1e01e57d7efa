/*
 * Shows an add-friend invitation for one player, with name, fight power and a hero head.
 * AddReference resolves the child widgets by path and must run before AddEventListener and
 * SetData, which use them. Confirming sends an add-friend request for the stored player and, like
 * closing, backs out of the parent controller.
 */
using UnityEngine;

/// <summary>
/// 　邀请面板
/// </summary>
public class UIFriendInviteComponent : BaseSubPanelComp
{
    GameObject _headContainer;
    GameObject _closeBtn;
    GameObject _selfBtn;
    UILabel _name;
    UILabel _powerValue;

    FriendRelationProperty _data;

	public override void Hide()
    {
        base.Hide();    
    }

    public override void AddReference()
    {
        base.AddReference();
        // Hard-coded hierarchy paths: if a child is renamed, Find returns null and the following
        // .gameObject or GetComponent throws.
        _selfBtn = transform.Find("AnchorCenter/Buttons/SelfBtn").gameObject;
        _closeBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;

        _name = transform.Find("AnchorCenter/Panel/Template/Text/NameLabel").GetComponent<UILabel>();
        _headContainer = transform.Find("AnchorCenter/Panel/Template/HeadContainer").gameObject;
        _powerValue = transform.Find("AnchorCenter/Panel/Template/Text/BattlePowerLabel").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_selfBtn).onClick = _SelfBtnOnClick;
        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
    }

	public void SetData(FriendRelationProperty data)
    {
        _data = data;
        _name.text = data.PlayerName;

        // Prefixes the power value with the text entry returned by _GetTextName.
        _powerValue.text = _GetTextName(102480) + data.FightPower.ToString();

        // A zero template id falls back to 1001, as in the detail panel.
        uint heroId = data.ServantTemplateID == 0 ? 1001 : data.ServantTemplateID;
        HeroStruct struc = ViSealedDB<HeroStruct>.Data(heroId);

        int count = _headContainer.transform.childCount;
        // Removes old heads counting down so the remaining indices stay valid.
        for (int i = count - 1; i > -1; i--)
        {
            GameObject go = _headContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        GameObject headGameObject = UICommonItemHeadComponent.CreateItemGameObject(null);
        headGameObject.transform.parent = _headContainer.transform;
        headGameObject.transform.localScale = Vector3.one;
        headGameObject.transform.localPosition = Vector3.zero;

        UICommonItemHeadComponent head = headGameObject.transform.GetComponent<UICommonItemHeadComponent>();
        head.SetData(GameItemType.GAME_ITEM_TYPE_HERO, (int)heroId, true, -1, (int)eHeadQualityType.HeadQualityType_None, -1, 0, false, false, 0);
    }
   
	public override void RemoveEventListener()
    {
        base.RemoveEventListener();      
    }

    void _SelfBtnOnClick(GameObject go)
    {
        // _data must have been set by SetData before this click.
        PlayerCellInvoker.PlayerRequestAddFriend(Player.LocalPlayer, _data.PlayerID);
        _GetController().GetParent().Back();
    }
    void _CloseBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }
}
