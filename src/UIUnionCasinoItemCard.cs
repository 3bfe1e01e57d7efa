/*
 * Drives one card in the union casino flip-and-shuffle view. Given a casino item record, it checks
 * whether the item's template is flagged as best in the casino table row for the player's reset
 * count, and it builds a reward item head from the matching market shop entry. StartRotate runs a
 * scale helper whose progress callback spins the card about Y and swaps its face at the halfway
 * point. The end callback then moves the state on: Preview and Opened become Closed and shuffle to
 * the centre and back, and Closed becomes Opened with the "got" tween. Clicking a Closed card asks
 * the window to request opening, and DoNotRequest blocks repeat requests until the card turns back
 * to Closed.
 */
using System;
using UnityEngine;
using System.Collections;
/// <summary>
/// Awake calls SetActive on all four effect objects, so they must be assigned in the prefab before
/// the component wakes.
/// </summary>
public class UIUnionCasinoItemCard : MonoBehaviour {
	/// <summary>
	/// Shown and replayed when a Closed card finishes opening. It is hidden whenever the back face
	/// is shown or new data is set.
	/// </summary>
	public TweenScale GetedTween;
	public UIPanel SelfPanel;
    [Header("卡槽列表位置信息")]
    public int CasinoSlotIndex;
    [Header("卡槽位置坐标信息")]
    public Vector3 SlotPosition;
    [Header("洗牌中心点位置")]
    public Vector3 CenterPosition;
    [Header("自身碰撞盒，用于在翻转之后disable，不影响头像长按tips")]
    public BoxCollider selfCollider;
    //卡牌当前状态
    public CasinoCardItemStateEnum CurCardItemState = CasinoCardItemStateEnum.IsPreview;
	private ReceiveDataCasinoItemProperty mData;

	public UILabel MyRewardNameLb;
	public UISprite _bgSprite;
    public GameObject MyRewardItemHeadParentObj;

    public GameObject Effect_CardOpen;
    public GameObject Effect_BestCardOpen;
    public GameObject Effect_BestCardDuringTurn;
    public GameObject Effect_BestCardBeforeTurn;

	/// <summary>
	/// Sprite names for _bgSprite. The best front replaces the normal front whenever isBestCard is
	/// true.
	/// </summary>
	private string cardfrontStr = "kapai01";
	private string cardbackStr = "kapai02";
    private string cardfrontBestStr = "kapai03";

    public enum CasinoCardItemStateEnum {
        None = 0,//无
        IsPreview = 1,//摆在场面上的牌或预览，可以随时被翻开
        IsClosed = 2,//背面，但是不可翻开可能是因为刷新了新的一轮
        IsOpened = 3,//翻开过的牌,但是不可选中
    }

    /// <summary>
    /// Computed from the data in SetReceiveDataMarketShopItemProperty, but BeforeRotateForBestCard
    /// also forces it to true.
    /// </summary>
    private bool isBestCard = false;
    //防止重复请求
    public bool DoNotRequest = false;
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="property"></param>
    public void SetReceiveDataMarketShopItemProperty(ReceiveDataCasinoItemProperty property)
    {
        // Hides any leftover "got" marker before the new data is shown.
        if (GetedTween.gameObject.activeInHierarchy)
        {
            GetedTween.gameObject.SetActive(false);
        }
        mData = property;
        isBestCard = IsTheBestCard(mData);
        SetRewardInfo();
    }
    /// <summary>
    /// 判断是不是最好的卡
    /// </summary>
    /// <param name="property"></param>
    /// <returns></returns>
    private bool IsTheBestCard(ReceiveDataCasinoItemProperty property) {
        // Table rows start at 1, so a reset count of 0 reads row 1. The count is clamped to the
        // last row: with 5 rows and a count of 7, resetCount is 8, so row 5 is used.
        int resetCount = (int)Player.LocalPlayer.Property.CasinoResetCount + 1;
        FactionCasinoStruct tmpCasinoStruct = null;
        if (resetCount > ViSealedDB<FactionCasinoStruct>.Datas.Count) {
            tmpCasinoStruct = ViSealedDB<FactionCasinoStruct>.GetData(ViSealedDB<FactionCasinoStruct>.Datas.Count);
        } else {
            tmpCasinoStruct = ViSealedDB<FactionCasinoStruct>.GetData(resetCount);
        }

        // The first node whose MarketShopID matches decides the result. The card is best only when
        // IsShopBest equals 1, and no match gives false.
        for (int i = 0; i < tmpCasinoStruct.CasinoItemNodeList.Length; i++) {
            if (tmpCasinoStruct.CasinoItemNodeList[i].MarketShopID == property.TemplateID) {
                return 1 == tmpCasinoStruct.CasinoItemNodeList[i].IsShopBest;
            }
        }
        return false;
    }

    public bool isAlreadyBuy {
        get{ 
            if (mData != null) {
                return mData.AlreadyOpened > 0;
            }
            return false;
        }
    }
    /// <summary>
    /// 特效播放 翻牌前
    /// </summary>
    public void PlayBestCardEffect_During() {
        PlayParticlesEffect(Effect_BestCardDuringTurn);
    }

    public void PlayBestCardEffect_Before() {
        PlayParticlesEffect(Effect_BestCardBeforeTurn);
    }

    /// <summary>
    /// The object is activated first, then every child ParticleSystem is played, so calling this
    /// again replays the effect.
    /// </summary>
    private void PlayParticlesEffect(GameObject go) {
        if (!go.activeInHierarchy) {
            go.SetActive(true);
        }

        ParticleSystem[] particles = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++) {
            particles[i].Play();
        }
    }


	private void Awake(){
		// The click listener and the collider sit on the card's own object. Disabling the collider
		// in CardFrontShow stops face-up cards from receiving clicks.
		UIEventListener.Get(MyGameObj).onClick=SelfOnClick;
        selfCollider = MyGameObj.GetComponent<BoxCollider>();
        if (selfCollider == null) {
            // A collider is added when the prefab has none, so clicks always have a hit target.
            selfCollider = MyGameObj.AddComponent<BoxCollider>();
        }

        Effect_CardOpen.SetActive(false);
        Effect_BestCardOpen.SetActive(false);
        Effect_BestCardDuringTurn.SetActive(false);
        Effect_BestCardBeforeTurn.SetActive(false);
    }



    /// <summary>
    /// Must be called before any shuffle, because delayMoveToCenter returns the card to
    /// SlotPosition.
    /// </summary>
    public void SaveStartPos() {
        SlotPosition = transform.localPosition;
    }

    public void SetCenterPos(Vector3 centerPos) {
        CenterPosition = centerPos;
    }
	/// <summary>
	/// 设置物品名称.
	/// </summary>
	/// <param name="thename">物品.</param>
	private void SetRewardName(string thename){
		if (MyRewardNameLb!=null) {
			MyRewardNameLb.text=thename;
		}
	}

    /// <summary>
    /// Holds the single reward head created for this card. It is destroyed before a replacement is
    /// built.
    /// </summary>
    GameObject itemObj;
	/// <summary>
	/// 设置奖励.
	/// </summary>
	private void SetRewardInfo() {
        RewardStruct.RewardNode rewardNode = Convert_GetRewardInfoFormShopItemInfo();
        // The node is null only when mData is null; in that case the previous head is kept.
        if (rewardNode != null) {
            if (itemObj != null) {
                NGUITools.Destroy(itemObj);
            }
            // With ItemID 0 the old head is already destroyed and no new one is made, so the card
            // shows no item and keeps its old name label.
            if (rewardNode.ItemID != 0 && MyRewardItemHeadParentObj != null) {
                itemObj = UICommonItemHeadComponent.CreateItemGameObject(MyRewardItemHeadParentObj.transform);
                UICommonItemHeadComponent itemhc = itemObj.GetComponent<UICommonItemHeadComponent>();
                itemhc.SetEnableTips(true);

                itemhc.SetData((GameItemType)rewardNode.ItemType.Value, rewardNode.ItemID, true, -1,
                    rewardNode.ItemCount,
                    0, 0, false, false);
                SetRewardName(LotteryStruct_Extend.ItemName(rewardNode));
            }
            
        }
        // A best card is shown face up at once with its open effect, even before any flip.
        Effect_CardOpen.SetActive(false);
        if (isBestCard) {
            CardFrontShow();
            Effect_BestCardOpen.SetActive(true);
        } else {
            Effect_BestCardOpen.SetActive(false);
        }

    }

	private RewardStruct.RewardNode Convert_GetRewardInfoFormShopItemInfo(){

		//兑换初始道具ID
		if ( mData!=null ) {
            ViReceiveDataUInt32 shopID = mData.TemplateID;
            ViReceiveDataInt32 shopItemIndex = mData.RandomIndex;

            MarketShopStruct shopTmpStruct = ViSealedDB<MarketShopStruct>.Data(shopID);
			// RandomIndex must be a valid index into this shop's ShopItemNodeList.
			MarketShopStruct.ShopItemNode shopItemNode = shopTmpStruct.ShopItemNodeList[shopItemIndex];

			RewardStruct.RewardNode normalReward=new RewardStruct.RewardNode();
			normalReward.ItemID=shopItemNode.BuyItemID;
			normalReward.ItemCount=shopItemNode.BuyItemCount;
            normalReward.ItemType=shopItemNode.BuyItemType;
			return normalReward;
		}
		return null;
	}

    // 单击翻牌
    void SelfOnClick(GameObject go) {
        // Only a face-down card with no request in flight sends a request. The slot index is
        // stored on the window component first.
        if (CurCardItemState == CasinoCardItemStateEnum.IsClosed && !DoNotRequest) {
            AllWndInstance.Instance.UIUnionCasinoWndInstance.Comp.CurCasinoSlotIndex = CasinoSlotIndex;
            AllWndInstance.Instance.UIUnionCasinoWndInstance.RequestOpenFactionCasinoCard(CasinoSlotIndex);
        }
        
       
    }

	public void BeforeRotateForBestCard() {
        //转之前播放摇晃
        AllWndInstance.Instance.UIUnionCasinoWndInstance.Comp.ShakePanel();
        PlayBestCardEffect_Before();
        isBestCard = true;
        //岩浆球的展示过程
        Hashtable dicForTween = new Hashtable();
        // iTween calls the method named by "oncomplete" on the target object, so
        // TweenBeforeRotateOnComplete must keep that exact name.
        dicForTween.Add("easetype",iTween.EaseType.easeOutBack);
        dicForTween.Add("scale", new Vector3(1.2f,1.2f,1.2f));
        dicForTween.Add("time", 0.3f);
        dicForTween.Add("oncomplete","TweenBeforeRotateOnComplete");
        iTween.ScaleTo(MyGameObj,dicForTween);
    }

    void TweenBeforeRotateOnComplete() {
        //太快了，岩浆球还没有播放完，过会再播放
        StartCoroutine(DelayShowRotate());
    }

    IEnumerator DelayShowRotate() {
        // Counting the 0.3s scale-up, the during-turn effect and the rotation start about 0.7s
        // after this sequence begins. DoStartRotate rotates only if the card is Closed.
        yield return new WaitForSeconds(0.4f);
        PlayBestCardEffect_During();
        DoStartRotate();
    }
    

    private void BehindRotateForBestCard() {
        //转后的处理
        //最好的牌在从左往右，延迟转换图片，用tween从大变小视觉效果拉长
        Hashtable dicForTween = new Hashtable();
        // After a 0.3s delay the card scales back to 1 over 0.3s, undoing the 1.2 scale-up.
        dicForTween.Add("easetype", iTween.EaseType.easeOutBack);
        dicForTween.Add("scale", Vector3.one);
        dicForTween.Add("time", 0.3f);
        dicForTween.Add("delay", 0.3f);
        iTween.ScaleTo(MyGameObj, dicForTween);

        StartCoroutine(delayShowBestCardOpen());
    }

    IEnumerator delayShowBestCardOpen() {
        // The open effect appears at 0.5s and the other two best-card effects are hidden at 0.6s,
        // so they overlap briefly.
        yield return new WaitForSeconds(0.5f);
        Effect_BestCardOpen.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Effect_BestCardDuringTurn.SetActive(false);
        Effect_BestCardBeforeTurn.SetActive(false);
    }


    public void DoStartRotate()
    {
        //只有没有翻开的牌，才可以翻开预览的动态图
        if (CurCardItemState == CasinoCardItemStateEnum.IsClosed)
        {
            // Blocks further clicks from sending a request while this card is turning and awaiting
            // its result.
            DoNotRequest = true;
            // Open effects are hidden so they do not stay visible over the back face during the
            // turn.
            if (Effect_CardOpen.activeInHierarchy)
            {
                Effect_CardOpen.SetActive(false);
            }
            if (Effect_BestCardOpen.activeInHierarchy) {
                Effect_BestCardOpen.SetActive(false);
            }
            StartRotate();

        }
    }

    private UIDelegate.Dele _onRotateEnd; 
	public void StartRotate () {
        UIScaleItemWithParamBase sc = UIScaleItemWithParamBase.Get(MyGameObj);
        // The progress callback drives the turn, and the end callback applies the state
        // transition.
        sc.OnParamScaleIng = _OnScaleIng;
		sc.OnScaleEnd = _OnScaleEnd;
        sc.StartScale(Vector3.zero, Vector3.one, 0.5f, 0f);
	}
	private bool _isRotate=false;
    /// <summary>
    /// 绕Y轴旋转，控制平滑显示
    /// </summary>
    /// <param name="go">Go.</param>
    /// <param name="value">Value.</param>
    private void _OnScaleIng(GameObject go, float value){
        // Worked angles: value 0 gives 180°, 0.5 gives 90° (edge-on), and 1 gives 0°. Swapping the
        // face above 0.5 hides the change while the card is edge-on.
        go.transform.localEulerAngles = new Vector3(0f, 180f * (1 - value), 0f);
        if (value > 0.5f)
        {
            // Preview and Opened cards show the front for the first half and the back for the
            // second. Closed cards do the reverse.
            if (CurCardItemState == CasinoCardItemStateEnum.IsPreview || CurCardItemState == CasinoCardItemStateEnum.IsOpened)
            {
                //需要将已经打开的牌翻转到背面
                CardBackShow();
            }else if (CurCardItemState == CasinoCardItemStateEnum.IsClosed)
            {
                //需要将打开的牌翻转到正面
                CardFrontShow();
            }
            _isRotate = true;
        }
        else {
            if (CurCardItemState == CasinoCardItemStateEnum.IsPreview || CurCardItemState == CasinoCardItemStateEnum.IsOpened)
            {
                CardFrontShow();
            }else if (CurCardItemState == CasinoCardItemStateEnum.IsClosed)
            {
                CardBackShow();
            }
        }
    }

    /// <summary>
    /// 转为初始化显示状态
    /// </summary>
    public void IsPreviewDisplay()
    {
        // Sets the state and face with no animation.
        CurCardItemState = CasinoCardItemStateEnum.IsPreview;
        CardFrontShow();
    }

    /// <summary>
    /// 转换到已被打开的状态
    /// </summary>
    public void IsOpenDisplay()
    {
        CurCardItemState = CasinoCardItemStateEnum.IsOpened;
        // The "got" marker is shown at a fixed 1.5 scale without playing the tween.
        GetedTween.gameObject.SetActive(true);
        GetedTween.transform.localScale = new Vector3(1.5f,1.5f,1f);
        CardFrontShow();
    }

    /// <summary>
    /// 转为关闭的可以选择的状态
    /// </summary>
    public void IsClosedDisplay()
    {
        CurCardItemState = CasinoCardItemStateEnum.IsClosed;
        CardBackShow();
    }

	/// <summary>
	/// 翻转到UI背面状态.
	/// </summary>
	private void CardBackShow(){
        GetedTween.gameObject.SetActive(false);
        _bgSprite.spriteName = cardbackStr;
        MyRewardItemHeadParentObj.gameObject.SetActive(false);
        // Enables the collider so the face-down card can be clicked again.
        selfCollider.enabled = true;
    }
	/// <summary>
	/// 翻转到UI正面状态.
	/// </summary>
	private void CardFrontShow(){
        
        _bgSprite.spriteName = cardfrontStr;
        MyRewardItemHeadParentObj.gameObject.SetActive(true);
        // Disabled so the face-up card takes no clicks. The sprite set above is overwritten by the
        // branch below.
        selfCollider.enabled = false;
        if (isBestCard) {
            _bgSprite.spriteName = cardfrontBestStr;
        } else {
            _bgSprite.spriteName = cardfrontStr;
        }
    }

    private bool _isGot=false;
    /// <summary>
    /// 旋转完毕事件
    /// </summary>
    private void _OnScaleEnd() {
        switch (CurCardItemState) {
            case CasinoCardItemStateEnum.IsPreview:
                CurCardItemState = CasinoCardItemStateEnum.IsClosed;
                // Face down now, so the card shuffles to the centre and back.
                StartCoroutine(delayMoveToCenter());
                _isGot = false;
                selfCollider.enabled = true;
                break;
            case CasinoCardItemStateEnum.IsClosed:
                CurCardItemState = CasinoCardItemStateEnum.IsOpened;
                _isGot = true;
                selfCollider.enabled = false;
                GetedTween.gameObject.SetActive(true);
                // Rewinds before playing so the tween restarts on every open.
                GetedTween.ResetToBeginning();
                GetedTween.PlayForward();
                break;
            case CasinoCardItemStateEnum.IsOpened:
                CurCardItemState = CasinoCardItemStateEnum.IsClosed;
                // Repeated opening of an already opened card is allowed again from here.
                StartCoroutine(delayMoveToCenter());
                _isGot = false;
                selfCollider.enabled = true;
                DoNotRequest = false;
                break;
            default:
                break;
        }

        // Best cards run the shrink-back and open-effect sequence. Other cards have every effect
        // hidden.
        if (isBestCard) {
            BehindRotateForBestCard();
        } else {
            Effect_CardOpen.SetActive(false);
            Effect_BestCardOpen.SetActive(false);
            Effect_BestCardDuringTurn.SetActive(false);
            Effect_BestCardBeforeTurn.SetActive(false);
        }

        if (_onRotateEnd != null) {
            _onRotateEnd();
        }
    }

	/// <summary>
	/// 延迟到中间并关闭.
	/// </summary>
    public void DelayMoveToCenterForNotOpenCard() {
        StartCoroutine(JustDelayWaitTime());

        StartCoroutine(delayMoveToCenter());
    }

    IEnumerator JustDelayWaitTime() {
        yield return new WaitForSeconds(0.5f);
    }

    IEnumerator delayMoveToCenter() {
        // Worked delays: slot 0 waits 0.2s before moving and then 0.85s before returning; slot 7
        // waits 0.55s and then 1.2s. Cards therefore leave and return in slot order.
        float delayTime1 = 0.2f + 0.05f * CasinoSlotIndex;
        yield return new WaitForSeconds(delayTime1);
        iTween.MoveTo(MyGameObj, CenterPosition, 0.5f);

        float delayTime2 = 0.5f + 0.05f * (7 + CasinoSlotIndex);
        yield return new WaitForSeconds(delayTime2);

        Hashtable dicForTween = new Hashtable
        {
            { "islocal", true },
            { "position", SlotPosition },
            { "time", 0.5f },
        };
        iTween.MoveTo(MyGameObj, dicForTween);

        yield return new WaitForSeconds(0.5f);

        // Rotating an Opened card turns it face down, and through _OnScaleEnd it starts another
        // shuffle move.
        if (CurCardItemState == CasinoCardItemStateEnum.IsOpened) {
            //翻转过来
            StartRotate();
        }
        // Among slots 0 to 7, slot 7 has the longest delays, so it closes the waiting window after
        // the others have begun returning.
        if (CasinoSlotIndex == 7) {
            UIWaitingResponseWnd.CloseResponseWnd();
        }
    }


    private GameObject mGameObj;
    /// <summary>
    /// Caches gameObject on first access.
    /// </summary>
    public GameObject MyGameObj
    {
        get
        {
            if (mGameObj == null)
            {
                mGameObj = gameObject;
            }
            return mGameObj;
        }
    }
}
