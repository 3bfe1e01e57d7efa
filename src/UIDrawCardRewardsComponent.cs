/*
 * Shows the result of a card draw and offers to draw again. Binding a reward list sets the title
 * and buttons, then starts a timed effect coroutine that finally creates one item per reward and
 * flies them from below into a grid through UIVectorFlowList. When each item arrives, a hero
 * reward opens the card-info window and the flow resumes only when that window closes, while any
 * other reward resumes it at once. When the flow ends, the title and bottom buttons appear. The
 * lottery row, its cost and the buy request all come from the object passed to SetRequestData,
 * which must be a DrawCardItemData set before binding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Num is the stack size and Quality is compared against RewardQuality.Common to choose the item
/// highlight.
/// </summary>
public class RewardItemDataBase : ItemDataBase
{
    public int Num;
    public int Quality;
    public bool bHeroExist;
}

public class UIDrawCardRewardsComponent : UIAttributeListTempleteBase<RewardItemDataBase>
{
    protected int _visibleSize = 2;
    private List<GameObject> _itemList = new List<GameObject>();

    /// <summary>
    /// Cell size of the reward grid, used as both the column spacing and the row spacing in the
    /// position calculations.
    /// </summary>
    private float _height = 130;
    /// <summary>
    /// New items are parked at this far-off local position until the flow list moves them.
    /// </summary>
    private Vector3 _startpos = new Vector3(2000, 2000, 0);

    GameObject pengbei = null;
    GameObject pengbei1 = null;

    private object _requestData;
    private UILabel _titleLabel;

    private GameObject _BuyOneBtn;

    private GameObject _OKBtn;

    private UIDelegate.Dele _OnBuyRequestDele;
    private UIDelegate.Dele _OnOKDele;
    private GameObject _ownCoinObj;

    /// <summary>
    /// These two callbacks are attached to the coin and YuanBao properties in AddEventListener and
    /// ended in RemoveEventListener, so the cost display refreshes whenever either balance changes.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    private GameObject _rewardsRoot;
    private GameObject _itemTemplete;
    private UIVectorFlowList _flowList;

    private GameObject _boxObj;
    private GameObject _roleObj;

    private UIHeroShowComponent _heroScript;

    public UIDrawCardRewardsComponent()
    {

    }

    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public override void AddReference()
    {
        base.AddReference();
        _BuyOneBtn = transform.Find("Buttons/BuyOneBtn").gameObject;
        _OKBtn = transform.Find("Buttons/OKBtn").gameObject;

        // Captions get their default texts here; _SetButtonCaption replaces the buy caption on
        // every bind.
        _BuyOneBtn.transform.FindChild("Caption").GetComponent<UILabel>().text = _GetTextName(238);
        _OKBtn.transform.FindChild("Caption").GetComponent<UILabel>().text = _GetTextName(183);

        _titleLabel = transform.Find("Title/Caption").GetComponent<UILabel>();
        _ownCoinObj = transform.Find("OwnCoin").gameObject;

        _rewardsRoot = transform.Find("Panel/gc").gameObject;

        _itemTemplete = transform.Find("Panel/gc/Template").gameObject;

        // Both effect objects start hidden, and the effect coroutine switches them on and off.
        pengbei = transform.Find("pengbei").gameObject;
        pengbei.SetActive(false);
        pengbei1 = transform.Find("pengbei1").gameObject;
        pengbei1.SetActive(false);
        _roleObj = transform.Find("Role").gameObject;
        _heroScript = UIHeroShowComponent.Get(_roleObj);
        _heroScript.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_BuyOneBtn).onClick = _BuyOnBtnOnClick;
        UIEventListener.Get(_OKBtn).onClick = _OKBtnOnClick;
        Player.LocalPlayer.Property.JinBi.CallbackList.Attach(_coinUpdateCallBack, _OnCoinUpdateCallBack);
        Player.LocalPlayer.Property.YuanBao.CallbackList.Attach(_yuanBaoUpdateCallBack, _OnYuanBaoUpdateCallBack);
        _heroScript.AddEventListener();
    }

    void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetCost();
    }

    void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetCost();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _coinUpdateCallBack.End();
        _yuanBaoUpdateCallBack.End();
        _heroScript.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)UIBaseWnd.CommonSoundName.CSN_CHOUKA_REWARD], 150, 1);
        _isSikpEffect = false;
    }

    public void SetDele(UIDelegate.Dele okDele, UIDelegate.Dele buyDele)
    {
        _OnOKDele = okDele;
        _OnBuyRequestDele = buyDele;
        // Registers _OnBackCall with the bottom bar, so its back action behaves like the OK
        // button.
        AllWndInstance.Instance.MainBottomWndInstance.SetCallBack(_OnBackCall);
    }

    private void _OnBackCall()
    {
        if (_OnOKDele != null)
        {
            _OnOKDele();
        }
    }

    public void SetRequestData(object data)
    {
        _requestData = data;
        // Refreshes the cost display at once, since the lottery row it shows is read from this
        // object.
        _SetCost();
    }
    protected override void _Bind()
    {
        base._Bind();
        // The title format is filled with the reward count and the lottery name, for example 10
        // and that lottery's Name for a ten-item draw.
        _SetTitle(_data.Count, _GetLotteryStuctData().Name);
        _StartShowEffect();
        _SetButtonCaption();
        _SetCost();
    }

    private void _SetButtonCaption()
    {
        // More than one reward is treated as a ten-draw, so the buy caption is formatted with 10;
        // otherwise the single-draw caption is used.
        if (_data.Count > 1)
        {
            _BuyOneBtn.transform.FindChild("Caption").GetComponent<UILabel>().text = string.Format(_GetTextName(239), 10);
        }
        else
        {
            _BuyOneBtn.transform.FindChild("Caption").GetComponent<UILabel>().text = _GetTextName(238);
        }
    }

    private void _SetTitle(int itemCount, string name)
    {
        string str = _GetTextName(244);
        str = string.Format(str, itemCount, name);
        _titleLabel.text = str;
    }
    private void _BackOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private void _OKBtnOnClick(GameObject go)
    {
        if (_OnOKDele != null)
        {
            _OnOKDele();
        }
    }

    IEnumerator _PlayEffectJiuBei()
    {
        // Turning the object off and on again restarts its effect even if it was still active from
        // an earlier draw.
        pengbei.SetActive(false);
        pengbei.SetActive(true);
        // The two waits add up to 3.65 seconds of effects before any reward item exists.
        yield return new WaitForSeconds(1.8f);
        pengbei1.SetActive(false);
        pengbei1.SetActive(true);
        yield return new WaitForSeconds(1.85f);
        pengbei.SetActive(false);
        pengbei1.SetActive(false);
        // Rewards are created and started only after both effects are hidden.
        _StartItemFlow();
        yield return null;
    }

    private void _StopRole()
    {

        _roleObj.SetActive(false);
    }

    private void _BuyOnBtnOnClick(GameObject go)
    {
        CostType costType = _GetLotteryStuctData().GetCostType();
        // The price is compared with the player's balance of that cost type; for example, a
        // multi-draw priced higher than the balance shows message 536 for diamonds or coins and
        // message 538 for friend points, and no request is sent.
        if (_GetCoinNum(costType) > CostTypeManager.GetOwnNum(costType))
        {
            if (costType == CostType.Diamand || costType == CostType.Coin)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(536).Name);
                return;
            }
            if (costType == CostType.FriendPoint)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(538).Name);
                return;
            }
        }
        // The purchase size follows the size of the current result, 1 or 10 items.
        if (_data.Count <= 1)
        {
            UIWaitingResponseWnd.OpenResponseWnd(2, false, string.Empty);
            PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)_GetData().ID, 1);
        }
        else
        {
            UIWaitingResponseWnd.OpenResponseWnd(2, false, string.Empty);
            PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)_GetData().ID, 10);
        }
        // The buy delegate runs right after the request is sent; it does not wait for the server's
        // answer.
        if (_OnBuyRequestDele != null)
        {
            _OnBuyRequestDele();
        }
    }

    private void _SetCost()
    {
        CostType costType = _GetLotteryStuctData().GetCostType();

        UILabel label = _ownCoinObj.transform.Find("Label").GetComponent<UILabel>();
        // The label shows the price of the next draw, multiple or single according to the current
        // reward count.
        label.text = _GetCoinNum(costType).ToString();

        UISprite icon = _ownCoinObj.transform.Find("Icon").GetComponent<UISprite>();
        icon.spriteName = CostTypeManager.GetCostIcon(costType).ToString();
        icon.MakePixelPerfect();
    }

    private int _GetCoinNum(CostType costType)
    {
        // The multiple cost applies whenever more than one reward is shown, otherwise the single
        // cost.
        if (_data.Count > 1)
        {
            return _GetLotteryStuctData().MultipleCost;
        }
        return _GetLotteryStuctData().SingleCost;
    }

    private DrawCardItemData _GetData()
    {
        // Casts the stored request object, so calling this before SetRequestData, or with another
        // type, gives null or an invalid cast.
        return (DrawCardItemData)_requestData;
    }

    private LotteryStruct _GetLotteryStuctData()
    {
        return ViSealedDB<LotteryStruct>.GetData(_GetData().ID);
    }

    private void _InitEffectsAndItems()
    {
        _BuyOneBtn.SetActive(false);
        _OKBtn.SetActive(false);
        _ownCoinObj.SetActive(false);
        _titleLabel.gameObject.SetActive(false);


        // Destroys the items from the previous result so a new bind starts with an empty grid.
        _Destroy();

    }

    private void _StartItemFlow()
    {
        // Items are created hidden at _startpos, and the flow list is expected to show and move
        // them.
        for (int i = 0; i < _data.Count; i++)
        {
            _AddItem(_data[i]);
        }

        List<Vector3> targetPos = new List<Vector3>();
        List<Vector3> startPos = new List<Vector3>();
        // Target and start lists are built in the same index order as _itemList, so item i moves
        // from startPos[i] to targetPos[i].
        _TryComputeTargetPos(ref targetPos);
        _TryGetStartPos(ref startPos);

        _flowList = UIVectorFlowList.Get(_rewardsRoot);
        // The flow is set to wait, so after each item arrives it pauses until Next is called from
        // _OnCardInfoBack.
        _flowList.IsWaiting = true;
        _flowList.OnItemStart = _ItemStart;
        _flowList.OnItemBack = _CheckItem;
        _flowList.OnEnd = _EndFlow;
        _flowList.StartFlow(_itemList, startPos, targetPos, 0.28f);
    }

    private void _ItemStart(GameObject go)
    {
        // The sound is delayed 0.1 seconds after each item starts moving.
        Invoke("_PlaySound", 0.1f);
    }

    private void _PlaySound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)UIBaseWnd.CommonSoundName.CSN_CHOUKA_REWARD], 150, 0.8f);
    }

    private void _CheckItem(int index)
    {
        // An index beyond the reward list just advances the flow.
        if (_data.Count > index)
        {
            if (_data[index].ItemType == BaseCommonItemEnum.Hero)
            {
                // For a hero the flow stays paused until the card-info window closes and calls
                // _OnCardInfoBack.
                AllWndInstance.Instance.DrawCardWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_CardInfo);
                AllWndInstance.Instance.CardInfoWndInstance.SetCloseDele(_OnCardInfoBack);
                AllWndInstance.Instance.CardInfoWndInstance.ShowRewards(_data[index]);
                _CreateMessage(_data[index]);
            }
            else
            {
                _OnCardInfoBack();
            }
        }
        else
        {
            _OnCardInfoBack();
        }
    }

    private void _CreateMessage(RewardItemDataBase data)
    {
        int noticeID = 1;
        // Notice 1's first parameter acts as the minimum hero star value; heroes below it produce
        // no chat line or notice.
        int showStarLevel = ViSealedDB<NoticeStruct>.GetData(noticeID).Paramter1;
        int heroStarValue = ViSealedDB<HeroStruct>.GetData(data.ItemTemplate).StarValue;
        if (heroStarValue < showStarLevel)
        {
            return;
        }
        NoticeMessage noticeMessag = new NoticeMessage();
        noticeMessag.NoticeID = (uint)noticeID;
        noticeMessag.Parameter1 = Player.LocalPlayer.Property.RoleName;
        noticeMessag.Parameter2 = ViSealedDB<HeroStruct>.GetData(data.ItemTemplate).Name;
        noticeMessag.Parameter3 = string.Empty;
        string chatText = AllWndInstance.Instance.UIPublicNoticeWndInstance._GetNoticeText(noticeMessag);
        // The announcement is added to the draw-card hero chat channel under the local player's
        // level and VIP level, stamped with the current epoch time.
        UIChatDataManager.Instance.AddChatData(1, _GetTextName(102130), chatText, (byte)E_ItemCommunication_Channel.E_PB_ChatChannel_Chouka_Hero, (ushort)Player.LocalPlayer.Level, Player.LocalPlayer.Property.VIPLevel.Value, 9999, (ulong)ViTimerInstance.Time1970, 0, string.Empty);
        
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_PublicNotice);
        AllWndInstance.Instance.UIPublicNoticeWndInstance.ShowMessage(noticeMessag);

    }

    private void _EndFlow()
    {
        // Runs once the flow list reports its end, so the title and buttons stay hidden while
        // rewards are still arriving.
        _titleLabel.gameObject.SetActive(true);
        ShowBottomBtn();
    }

    private void ShowBottomBtn()
    {
        _BuyOneBtn.SetActive(true);
        _OKBtn.SetActive(true);
        _ownCoinObj.SetActive(true);
    }

    void _OnCardInfoBack()
    {
        // Resumes the paused flow list; it needs _flowList, which _StartItemFlow creates.
        _flowList.Next();
    }

    void _TryGetStartPos(ref List<Vector3> startPos)
    {

        float offsetY = 0;
        float offsetX = 0;
        // Up to five rewards are centred in one row: offsetX = (5 - n) * 65, so one reward sits at
        // x 260 and three at x 130, 260 and 390, with y lowered by 65. Larger counts use no
        // offset.
        if (_data.Count <= 5)
        {
            offsetY = _height / 2;
            offsetX = (5 - _data.Count) * _height / 2;
        }
        for (int i = 0; i < _data.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            if (i < 5)
            {
                // Start positions match the targets but lie 100 units lower, so each item rises
                // into place.
                pos = new Vector3(offsetX + i * _height, -offsetY - 100, 0);
            }
            else
            {
                // Items after the fifth go in a second row, one cell height lower, restarting at
                // the first column; ten rewards fill x 0 to 520 in rows at y 0 and -130.
                pos = new Vector3(offsetX + (i - 5) * _height, -(offsetY + _height) - 100, 0);
            }
            startPos.Add(pos);
        }
    }


    void _TryComputeTargetPos(ref List<Vector3> targetPos)
    {
        float offsetY = 0;
        float offsetX = 0;
        if (_data.Count <= 5)
        {
            offsetY = _height / 2;
            offsetX = (5 - _data.Count) * _height / 2;
        }
        for (int i = 0; i < _data.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            if (i < 5)
            {
                pos = new Vector3(offsetX + i * _height, -offsetY, 0);
            }
            else
            {
                pos = new Vector3(offsetX + (i - 5) * _height, -(offsetY + _height), 0);
            }
            targetPos.Add(pos);
        }
    }

    void _EndItemFlow()
    {

    }

    private void _Destroy()
    {
        // Destroys from the end so indices stay valid, then empties the list so the next flow
        // starts from zero items.
        for (int i = _itemList.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_itemList[i].gameObject);
        }
        _itemList.Clear();
    }

    void _AddItem(RewardItemDataBase data)
    {
        // Each reward is a copy of the template under the grid root; the item component is added
        // when the template lacks one.
        GameObject obj = NGUITools.AddChild(_rewardsRoot, _itemTemplete).gameObject;
        UIDrawCardItemComponent script = obj.GetComponent<UIDrawCardItemComponent>();
        if (script == null)
        {
            script = obj.AddComponent<UIDrawCardItemComponent>();
        }
        script.SetData(data);
        obj.transform.localPosition = _startpos;
        _itemList.Add(obj);
        obj.SetActive(false);
    }

    bool _isSikpEffect = false;

    private void _StartShowEffect()
    {
        // Unity runs the coroutine up to its first yield here, which activates the first effect
        // before the items and buttons are reset.
        StartCoroutine(_PlayEffectJiuBei());
        _InitEffectsAndItems();
        UIScaleItemN3 script = UIScaleItemN3.Get(gameObject);
        script.OnScaleEnd = _EndShowEffect;
        // Scaling from one to one over 0.7 seconds leaves the size unchanged and serves as a timer
        // that hides the role object when it ends.
        script.StartScale(Vector3.one, Vector3.one, 0.7f, 0f);
    }

    private void _EndShowEffect()
    {
        _StopRole();
    }
}
