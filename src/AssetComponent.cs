/*
 * Shows one player asset on a UI label and keeps the label current as the value changes. init
 * caches the child objects and must run before SetData. SetData stores the asset type, attaches
 * the one property-change callback that type selects, then calls initView to paint the current
 * value once. Most callbacks store the number in assetValue, which the icon's press tip shows.
 * Types that match no branch are treated as inventory items and are refreshed only when
 * UpdateItemCount is called from outside. RemoveEventListener ends every callback handle so the
 * widget stops listening.
 */
using System;
using UnityEngine;

/*===============
 * 资产组件
 * *************/
public class AssetComponent:MonoBehaviour
{
    /// <summary>
    /// Optional purchase button. It stays null when the prefab has no AddBtn child, and
    /// AddEventListener checks it before binding a click.
    /// </summary>
    private GameObject AddBtn;
    private UILabel Label;
    private GameObject Icon;
    /// <summary>
    /// Tip object passed in by the owner and shared by sibling widgets. When it is null, pressing
    /// the icon does nothing.
    /// </summary>
    private GameObject TipContainer;
    /// <summary>
    /// Id chosen by SetData. It is matched against VirtualItemID values and the literal 104, and it
    /// is used as an item id when nothing matches.
    /// </summary>
    private int assetType;
    /// <summary>
    /// Last value a callback read, shown by the press tip. The stamina and energy callbacks write
    /// only the label, not this field.
    /// </summary>
    private int assetValue;
    private ViewController controller;

    /// <summary>
    /// Set true only in initView's fallback branch, and it gates UpdateItemCount.
    /// </summary>
    private bool isItem=false;

    /// <summary>
    /// The AddBtn lookup is checked, but the Icon and Label lookups are not. If either child is
    /// missing, Find returns null and init throws.
    /// </summary>
    virtual public void init(GameObject TipContainer = null)
    {
        Transform tran = gameObject.transform.Find("AddBtn");
        if(tran)
        {
            AddBtn = tran.gameObject;
        }
        this.TipContainer = TipContainer;
        Icon = gameObject.transform.Find("Icon").gameObject;
        Label = gameObject.transform.Find("Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// The callback is attached first, and then initView paints the current value through the same
    /// handlers. This way the label is right before any change event arrives.
    /// </summary>
    virtual public void SetData(int type,ViewController controller)
    {
        assetType = type;
        this.controller = controller;
        AddEventListener();
        initView();
    }

    /// <summary>
    /// There is one handle per observable property, so RemoveEventListener can end them all without
    /// knowing which one SetData attached.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _zhenQiUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _actionPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _friendPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _jinliPointUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _honourUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _CraftScoreUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _ReputationUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _WudaoValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _XianYuValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _BattleValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _FactionMoneyValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _RoundFightMoneyValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _DesignationValueUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _HotAccumulateCountUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// This handle uses the item-list callback signature, and RemoveEventListener ends it along
    /// with the others.
    /// </summary>
    ViAsynCallback<ReceiveDataItemProperty> _CornucopiaCoinUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();

    /// <summary>
    /// The branch chain picks one property to observe for the current assetType, so each call
    /// attaches at most one value callback. Type 104 attaches nothing here; it hands the Label to a
    /// CommonAssetComponent instead. The icon press handler is bound for every type.
    /// </summary>
    public void AddEventListener()
    {

        // Assigning onClick replaces any earlier delegate, so repeated calls do not stack
        // handlers.
        if(AddBtn)
            UIEventListener.Get(AddBtn).onClick = _AddBtnOnClick;
        //判断类型，绑定回调
        if (assetType == (int)VirtualItemID.OwnerActionPoint)//体力
        {
            Player.LocalPlayer.Property.Tili.CallbackList.Attach(_actionPointUpdateCallBack, _OnActionPointUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.Coin)//金币
        {
            Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.YuanBao)//元宝
        {
            Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.ZhenQi)//真气点数
        {
            Player.LocalPlayer.Property.ZhenQi.CallbackList.Attach(_zhenQiUpdateCallBack, _OnZhenQiUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.Honour) //荣耀
        {
            Player.LocalPlayer.Property.Honour.CallbackList.Attach(_honourUpdateCallBack, _OnHonourUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.FriendPoint) //友情点
        {
            Player.LocalPlayer.Property.FriendPoint.CallbackList.Attach(_friendPointUpdateCallBack, _OnFriendPointUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.OwnerJinliPoint)//精力
        {
            Player.LocalPlayer.Property.JingLi.CallbackList.Attach(_jinliPointUpdateCallBack, _OnJingLiPointUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.CraftScore)//制作点
        {
            Player.LocalPlayer.Property.CraftScore.CallbackList.Attach(_CraftScoreUpdateCallBack, _OnCraftScoreUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.WORLD_REPUTATION) //声望
        {
            Player.LocalPlayer.Property.Reputation.CallbackList.Attach(_ReputationUpdateCallBack, _OnReputationUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.PethVirtualItemID) //悟道值
        {
            Player.LocalPlayer.Property.WudaoValue.CallbackList.Attach(_WudaoValueUpdateCallBack, _OnWudaoValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.XianYu) //鲜玉
        {
            Player.LocalPlayer.Property.XianYu.CallbackList.Attach(_XianYuValueUpdateCallBack, _OnXianYuValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.PVP_POINT) //战功点
        {
            Player.LocalPlayer.Property.BattleValue.CallbackList.Attach(_BattleValueUpdateCallBack, _OnBattleValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.FACTION_MONEY) //帮规点
        {
            Player.LocalPlayer.Property.FactionMoney.CallbackList.Attach(_FactionMoneyValueUpdateCallBack, _OnFactionMoneyValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.ROUND_FIGHT_MONEY) //点赞值
        {
            Player.LocalPlayer.Property.RoundFightMoney.CallbackList.Attach(_RoundFightMoneyValueUpdateCallBack, _OnRoundFightMoneyValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.DesignationValue)
        {
            Player.LocalPlayer.Property.DesignationValue.CallbackList.Attach(_DesignationValueUpdateCallBack, _OnDesignationValueUpdateCallBack);
        }
        else if (assetType == (int)VirtualItemID.JiFen_item || assetType == (int)VirtualItemID.XingHun_item || assetType == (int)VirtualItemID.PingJuan_item)  //积分  星魂  评判券
        {
            // The drop-item key is the asset type minus 20. For example, an assetType of 25 looks
            // up key 5.
            uint itemKey = (uint)(assetType - 20);
            ReceiveDataDropItemProperty node = null;
            Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32(itemKey), out node);
            // If the drop item has no entry yet, nothing is attached, and this widget will not
            // follow later changes to that count.
            if (node != null)
            {
                node.HotAccumulateCount.CallbackList.Attach(_HotAccumulateCountUpdateCallBack, _OnHotAccumulateCountUpdateCallBack);
            }
        }
        else if(assetType==104)
        {
            // The existing component is reused, so repeated SetData calls never add a second
            // CommonAssetComponent.
            CommonAssetComponent com = this.gameObject.GetComponent<CommonAssetComponent>();
            if(com==null)
            {
                com = this.gameObject.AddComponent<CommonAssetComponent>();
            }
            com.Label = Label;
        }
        UIEventListener.Get(Icon).onPress = _IconOnPress;
    }

    /// <summary>
    /// Moves the shared tip under this widget and resets its scale and position so it sits on the
    /// icon. The tip is shown while the icon is pressed and hidden on release. Because sibling
    /// widgets share the tip, it ends up under whichever icon was pressed last.
    /// </summary>
    void _IconOnPress(GameObject go, bool isPress)
    {
        if (TipContainer != null)
        {
            TipContainer.transform.parent = this.transform;
            TipContainer.transform.localScale = Vector3.one;
            TipContainer.transform.localPosition = Vector3.zero;
            TipContainer.SetActive(isPress);
            if (isPress)
            {
                // The tip shows the raw assetValue, not _GetValueStr. A coin value of 2345678 is
                // abbreviated on the label but appears in full here.
                TipContainer.transform.Find("Label").GetComponent<UILabel>().text = assetValue.ToString();
            }
        }
    }

    /// <summary>
    /// Ends every handle, not just the one attached by SetData, so callers don't need to know the
    /// asset type.
    /// </summary>
    public void RemoveEventListener()
    {
        _coinUpdateCallBack.End();
        _yuanBaoUpdateCallBack.End();
        _actionPointUpdateCallBack.End();
        _zhenQiUpdateCallBack.End();
        _honourUpdateCallBack.End();
        _friendPointUpdateCallBack.End();
        _jinliPointUpdateCallBack.End();
        _CraftScoreUpdateCallBack.End();
        _ReputationUpdateCallBack.End();
        _WudaoValueUpdateCallBack.End();
        _XianYuValueUpdateCallBack.End();
        _BattleValueUpdateCallBack.End();
        _FactionMoneyValueUpdateCallBack.End();
        _RoundFightMoneyValueUpdateCallBack.End();
        _DesignationValueUpdateCallBack.End();
        _HotAccumulateCountUpdateCallBack.End();
        _CornucopiaCoinUpdateCallBack.End();
    }

    /// <summary>
    /// Follows the same branch order as AddEventListener and calls the handlers directly with
    /// eventID 0 and null arguments. The handlers ignore their arguments and read the Player
    /// properties themselves.
    /// </summary>
    void initView()
    {
        if (assetType == (int)VirtualItemID.OwnerActionPoint)
        {
            _OnActionPointUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.Coin)
        {
            _OnCoinUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.YuanBao)
        {
            _OnYuanBaoUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.ZhenQi)
        {
            _OnZhenQiUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.Honour)
        {
            _OnHonourUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.FriendPoint)
        {
            _OnFriendPointUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.OwnerJinliPoint)
        {
            _OnJingLiPointUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.CraftScore)
        {
            _OnCraftScoreUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.WORLD_REPUTATION)
        {
            _OnReputationUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.PethVirtualItemID)
        {
            _OnWudaoValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.XianYu)
        {
            _OnXianYuValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.PVP_POINT)
        {
            _OnBattleValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.FACTION_MONEY)
        {
            _OnFactionMoneyValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.ROUND_FIGHT_MONEY)
        {
            _OnRoundFightMoneyValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.DesignationValue)
        {
            _OnDesignationValueUpdateCallBack(0, null, null);
        }
        else if (assetType == (int)VirtualItemID.JiFen_item || assetType == (int)VirtualItemID.XingHun_item || assetType == (int)VirtualItemID.PingJuan_item) //积分  星魂  评判券
        {
            uint itemKey = (uint)(assetType - 20);
            ReceiveDataDropItemProperty node = null;
            Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32(itemKey), out node);
            // This mirrors the attach step: when the drop item has no entry, the label keeps its
            // prefab text.
            if (node != null)
            {
                _OnHotAccumulateCountUpdateCallBack(0, null, null);
            }
        }
        else if (assetType == 104)
        {
            CommonAssetComponent com = this.gameObject.GetComponent<CommonAssetComponent>();
            if (com == null)
            {
                com = this.gameObject.AddComponent<CommonAssetComponent>();
            }
            com.Label = Label;
        }
        else
        {
            // Any type not matched above is counted as an inventory item from now on, so later
            // item-list updates recount it.
            isItem = true;
            UpdateItemCount();

        }
    }

    /// <summary>
    /// Does nothing unless initView marked this widget as an item. Otherwise it asks
    /// LocalPlayerControler for the count of item id assetType and writes it through _GetValueStr.
    /// </summary>
    public void UpdateItemCount()
    {
        if (isItem)
        {
            assetValue = LocalPlayerControler.Instance.GetItemCount((uint)assetType, GameItemType.GAME_ITEM_TYPE_ITEM);
            Label.text = _GetValueStr((uint)assetValue);
        }
    }

    #region 回调函数


    void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.JinBi.Value;
        Label.text = _GetValueStr((uint)assetValue);
        // When a purchase has set buyGold, a touch notice with UI text 435 is shown. The flag is
        // cleared either way, so a coin change with no pending purchase shows nothing.
        if (LocalPlayerControler.Instance.buyGold == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        LocalPlayerControler.Instance.buyGold = false;
    }

    /// <summary>
    /// Values below 1000000 are returned as plain digits. Larger values are divided by 10000 with
    /// integer division and passed to UI text template 1531. For example, 2345678 becomes 234.
    /// </summary>
    string _GetValueStr(uint value)
    {
        if (value >= 1000000)
        {
            return string.Format(string.Format(ViSealedDB<UITextStruct>.Data(1531).Name, value / 10000));
        }
        else
            return value.ToString();
    }

    void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // YuanBao.Value is cast to int to fit assetValue before it is formatted.
        assetValue = (int)Player.LocalPlayer.Property.YuanBao.Value;
        Label.text = _GetValueStr((uint)assetValue);
    }

    void _OnZhenQiUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.ZhenQi.Value;
        // Unlike coin and yuanbao, this value is not abbreviated for large numbers.
        Label.text = assetValue.ToString();
        if (LocalPlayerControler.Instance.buyZhenqi == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        // Cleared after every update, pending purchase or not, so the notice appears at most once
        // per flagged purchase.
        LocalPlayerControler.Instance.buyZhenqi = false;
    }

    /// <summary>
    /// Shows current stamina over the maximum for the player's current level. When current is above
    /// the maximum, it is wrapped in an NGUI colour tag. For example, 130 over a maximum of 120
    /// gives "[20cdff]130[-]/120".
    /// </summary>
    void _OnActionPointUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        LevelStruct st = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);
        
        if (Player.LocalPlayer.Property.Tili.Value > st.StrengthMax)
        {
            Label.text = "[20cdff]" + Player.LocalPlayer.Property.Tili.Value.ToString() + "[-]" + "/" + st.StrengthMax;
        }
        else
        {
            Label.text = Player.LocalPlayer.Property.Tili.Value.ToString() + "/" + st.StrengthMax;
        }

        if (LocalPlayerControler.Instance.buyTili == true)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        // Same once-per-purchase notice rule as the coin handler, using the buyTili flag.
        LocalPlayerControler.Instance.buyTili = false;
    }

    void _OnFriendPointUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.FriendPoint.Value;
        Label.text = assetValue.ToString();
    }

    /// <summary>
    /// Same "current/max" format and over-maximum colour tag as stamina, using JinliMax from the
    /// level table.
    /// </summary>
    void _OnJingLiPointUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        LevelStruct st = ViSealedDB<LevelStruct>.Data(Player.LocalPlayer.Property.Level.Value);
        if (Player.LocalPlayer.Property.JingLi.Value > st.JinliMax)
        {
            Label.text = "[20cdff]" + Player.LocalPlayer.Property.JingLi.Value.ToString() + "[-]" + "/" + st.JinliMax;
        }
        else
        {
            Label.text = Player.LocalPlayer.Property.JingLi.Value.ToString() + "/" + st.JinliMax;
        }

        if (LocalPlayerControler.Instance.buyJinLi == true )
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(435).Name);
        }
        // The buyJinLi flag is always cleared here, just as the other purchase flags are.
        LocalPlayerControler.Instance.buyJinLi = false;
    }

    void _OnHonourUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.Honour.Value;
        Label.text = assetValue.ToString();
    }

    void _OnCraftScoreUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.CraftScore.Value;
        Label.text = assetValue.ToString();
    }

    void _OnReputationUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.Reputation.Value;
        Label.text = assetValue.ToString();
    }

    void _OnWudaoValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.WudaoValue.Value;
        Label.text = assetValue.ToString();
    }

    void _OnXianYuValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.XianYu.Value;
        Label.text = assetValue.ToString();
    }

    void _OnBattleValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.BattleValue.Value;
        Label.text = assetValue.ToString();
    }

    void _OnFactionMoneyValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.FactionMoney.Value;
        Label.text = assetValue.ToString();
    }

    void _OnRoundFightMoneyValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.RoundFightMoney.Value;
        Label.text = assetValue.ToString();
    }

    void _OnDesignationValueUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        assetValue = Player.LocalPlayer.Property.DesignationValue.Value;
        Label.text = assetValue.ToString();
    }
    /// <summary>
    /// Looks the drop item up again from assetType instead of using the node argument, so it also
    /// works when initView calls it with null. If the entry is missing, the label is left
    /// unchanged.
    /// </summary>
    void _OnHotAccumulateCountUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        uint itemKey = (uint)(assetType - 20);
        ReceiveDataDropItemProperty dropItem = null;
        Player.LocalPlayer.Property.DropItemPropertyList.TryGetValue(new ViStreamUInt32(itemKey), out dropItem);
        if (dropItem != null)
        {
            assetValue = dropItem.HotAccumulateCount.Value;            
            Label.text = assetValue.ToString();
        }
    }

    void _OnCornucopiaCoinUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        // Reads the stack count of the first item-list entry whose template id is 104 and casts it
        // to int.
        assetValue = (int)Player.LocalPlayer.Property.ItemPropertyList.Array.Find(item => item.Property.TemplateID == 104).Property.StackCount;//104 聚宝币
        Label.text = assetValue.ToString();
    }

    /// <summary>
    /// Ignored while the puzzle window is active. YuanBao jumps to the first-charge activity, and
    /// every other type opens the buy popup for assetType through PopBuyAsset.
    /// </summary>
    void _AddBtnOnClick(GameObject go)
    {
        if (AllWndInstance.Instance.UIPuzzleWndInstance.IsActive()) return;
        if (assetType == (int)VirtualItemID.YuanBao)
        {
            AllWndInstance.Instance.UIItemTrackWndInstance.JumpToSystem((int)JumpType.FIRST_CHARGE_ACTIVITY, controller, false);
        }
        else
        {
            LocalPlayerControler.Instance.PopBuyAsset((VirtualItemID)assetType, controller);
        }
    }
    #endregion
}
