/*
 * Renders one purchasable recharge entry in a scrolling list and turns a click on it into a
 * purchase request. The owning recharge component calls SetData with a table row, which fills the
 * labels and badges and builds the item icon. UpdateView later refreshes only the note text when
 * first-recharge status changes. Clicks pass the month-card and lifetime-card checks before
 * reaching the recharge window's Charge method.
 */
using UnityEngine;

public class RechargeItem : MonoBehaviour
{
    public UILabel _nameLabel;
    public UILabel _costLabel;
    public UILabel _desLabel;
    public Transform _iconHandle;
    private RechargeStruct _itemData;

    public UISprite spriteRecommend;
    public UISprite spriteHot;
    /// <summary>
    /// Registers the click handler on this item's own GameObject so the whole tile is clickable.
    /// </summary>
    private void Awake()
    {
        //添加点击响应
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    private RechargeStruct property;
    public void SetData(RechargeStruct property)
    {
        this.property = property;
        bool isFirstRecharge = AllWndInstance.Instance.UIRechargeWndInstance.Comp.IsFirstRecharge(property.ID);
        _itemData = property;
        ItemStruct item = ViSealedDB<ItemStruct>.Data(int.Parse(property.RechargeIconName));
        _nameLabel.text = property.Name;
        // A row still marked as first recharge shows its first-recharge note, otherwise the
        // regular note.
        _desLabel.text = isFirstRecharge ? property.FristRechargeNote : property.Note;
        _costLabel.text = "NT$ "  + property.RechargeRMB;

        bool isHot = property.IsHot != 0;
        NGUITools.SetActive(spriteHot.gameObject, isHot);
        // The hot badge wins: a row flagged both hot and recommended shows only the hot badge.
        bool isRecommend = !isHot && property.IsRecommend != 0;
        NGUITools.SetActive(spriteRecommend.gameObject, isRecommend);

        // RechargeIconName holds a numeric item ID, parsed here; the icon is placed at the icon
        // anchor's local position.
        var itemObj = UICommonItemHeadComponent.CreateItemGameObject(transform, GameItemType.GAME_ITEM_TYPE_ITEM, int.Parse(property.RechargeIconName));
        itemObj.SetActive(true);
        itemObj.transform.localPosition = _iconHandle.transform.localPosition;
    }

    public void UpdateView()
    {
        // Relies on SetData having stored property first.
        bool isFirstRecharge = AllWndInstance.Instance.UIRechargeWndInstance.Comp.IsFirstRecharge(property.ID);
        _desLabel.text = isFirstRecharge ? property.FristRechargeNote : property.Note;
    }

    private void _OnClick(GameObject go)
    {
        // The month card is refused while isCooledDown is false, and the notice shows the
        // configured day limit.
        if (_itemData.ID == AllWndInstance.Instance.UIRechargeWndInstance.MONTH_CARD_ID && !isCooledDown())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(1287).Name, ConstValue.MonthCardBuyLimitDay.Value));
            return;
        }
        if (_itemData.ID == AllWndInstance.Instance.UIRechargeWndInstance.PERMANENT_CARD_ID && Player.LocalPlayer.Property.LifeTimeCardBought.Value >= 1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(1288).Name);
            return;
        }
        AllWndInstance.Instance.UIRechargeWndInstance.Charge(_itemData);
    }

    /// <summary>
    /// True when fewer days remain on the current month card than MonthCardBuyLimitDay. With a
    /// limit of 3, 2 days left allows buying again and 5 days left blocks it.
    /// </summary>
    bool isCooledDown()
    {
        return ActivityManager.Instance.GetRemainDay((ulong)Player.LocalPlayer.Property.MonthCardEndTime) < ConstValue.MonthCardBuyLimitDay;       
    }
}
