/// <summary>
/// Fills the VIP tip popup, which shows either a VIP-level hint or a gold hint. AddReference caches
/// the widgets unless the controller is already initialised, and SetData fills them. When both
/// level records exist, SetData first writes how much more MinNeedMoney the target level needs than
/// the player's current level, then lines those labels up in a row. The VIP tip shows formatted VIP
/// text; the gold tip shows the gold amount and moves the gold label depending on whether the
/// requirement row is visible. The forward button appears only when GameWorld reports IsInBigSpace
/// or IsJiangHuSpace, and it closes the tip before opening the VIP window.
/// </summary>
public class UIVIPTipComponent : BaseWinPanel
{
    private UnityEngine.GameObject GoldDes;
    private UnityEngine.GameObject VipDes;
    private UILabel ContentLabel;
    private UILabel ContentLabelValue;
    private UILabel ContentLabel1;
    private UILabel ContentLabelVip;
    private UIButton ForwardBuy;
    private UIButton CloseBtn;
    private UILabel VipLabelDes;
    private UILabel GoldLabelDes;
    private UnityEngine.GameObject ContentDes;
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
        // Skips the lookups when the controller reports it is already initialised.
        if (null != _GetController() && _GetController().IsInit)
            return;
        base.AddReference();
        GoldDes = transform.Find("AnchorCenter/Center/GoldDes").gameObject;
        VipDes = transform.Find("AnchorCenter/Center/VipDes").gameObject;
        ContentLabel = transform.Find("AnchorCenter/Center/ContentDes/ContentLabel").GetComponent<UILabel>();
        ContentLabelValue = transform.Find("AnchorCenter/Center/ContentDes/ContentLabelValue").GetComponent<UILabel>();
        ContentLabel1 = transform.Find("AnchorCenter/Center/ContentDes/ContentLabel1").GetComponent<UILabel>();
        ContentLabelVip = transform.Find("AnchorCenter/Center/ContentDes/ContentLabelVip").GetComponent<UILabel>();
        ForwardBuy = transform.Find("AnchorCenter/Center/Btn_Buy").GetComponent<UIButton>();
        CloseBtn = transform.Find("AnchorCenter/Center/CloseBtn").GetComponent<UIButton>();
        VipLabelDes = transform.Find("AnchorCenter/Center/VipDes/VipLabelDes").GetComponent<UILabel>();
        GoldLabelDes = transform.Find("AnchorCenter/Center/GoldDes/GoldLabelDes").GetComponent<UILabel>();
        ContentDes = transform.Find("AnchorCenter/Center/ContentDes").gameObject;
    }
    public void SetData(UIVIPTipWnd.TipType tipType, int vipLevel, int goldNum)
    {
        // A negative level returns early and leaves the previous contents on screen.
        if (vipLevel < 0)
            return;
        VipRewardStruct curVipStruct=ViSealedDB<VipRewardStruct>.Data((int)Player.LocalPlayer.Property.VIPLevel);
        VipRewardStruct VipStruct=ViSealedDB<VipRewardStruct>.Data(vipLevel);
        if(curVipStruct!=null && VipStruct!=null)
        {
            // Example: if the current level needs 1000 and level 5 needs 5000, the labels read
            // 4000 and VIP5. When either record is missing, these labels keep their old text.
            int neednum=VipStruct.MinNeedMoney - curVipStruct.MinNeedMoney;
            ContentLabelValue.text=neednum.ToString();
            ContentLabelVip.text="VIP"+vipLevel;
        }
        //UI坐标排序
        ContentLabel1.gameObject.transform.localPosition = new UnityEngine.Vector3(ContentLabelValue.gameObject.transform.localPosition.x + ContentLabelValue.width+8,ContentLabel1.gameObject.transform.localPosition.y,ContentLabel1.gameObject.transform.localPosition.z);
        // Each label starts 8 units after the right edge of the label before it. The line above
        // places ContentLabel1 after the value, and this line places the VIP label after
        // ContentLabel1.
        ContentLabelVip.gameObject.transform.localPosition = new UnityEngine.Vector3(ContentLabel1.gameObject.transform.localPosition.x + ContentLabel1.width+8,ContentLabelVip.gameObject.transform.localPosition.y,ContentLabelVip.gameObject.transform.localPosition.z);
        if (tipType == UIVIPTipWnd.TipType.TIP_TYPE_VIP)
        {
            ContentDes.SetActive(true);
            GoldDes.SetActive(false);
            VipDes.SetActive(true);
            VipLabelDes.gameObject.SetActive(true);
            VipLabelDes.text = string.Format(ViSealedDB<UITextStruct>.Data(107300).Name, vipLevel);
        }
        else
        {
            // For a level at or beyond the number of VipRewardStruct records, the requirement row
            // is hidden and the gold label moves to y -120. Otherwise the row is shown and the
            // label moves to y -100, with its x taken from GoldDes.
            if (vipLevel >= ViSealedDB<VipRewardStruct>.Datas.Count)
            {
                ContentDes.SetActive(false);
                GoldLabelDes.transform.localPosition = new UnityEngine.Vector3(GoldDes.transform.localPosition.x, -120, GoldDes.transform.localPosition.z);
            }
            else
            {
                ContentDes.SetActive(true);
                GoldLabelDes.transform.localPosition = new UnityEngine.Vector3(GoldDes.transform.localPosition.x, -100, GoldDes.transform.localPosition.z);
            }

            GoldDes.SetActive(true);
            VipDes.SetActive(false);
            GoldLabelDes.gameObject.SetActive(true);

            GoldLabelDes.text = string.Format(ViSealedDB<UITextStruct>.Data(107301).Name, goldNum);
        }

		// Visibility is recomputed on every SetData call.
		if (GameWorld.Instance.IsInBigSpace() || GameWorld.Instance.IsJiangHuSpace())
		{
			ForwardBuy.gameObject.SetActive(true);
		}
		else
		{
			ForwardBuy.gameObject.SetActive(false);
		}
        
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        EventDelegate.Set(ForwardBuy.onClick, onForwardBuyBuy);
        EventDelegate.Set(CloseBtn.onClick, onCloseWnd);
    }
    /// <summary>
    /// The parent is read before onCloseWnd runs Back on it. The VIP window then opens as that
    /// parent's child, or as a resident window when there is no parent.
    /// </summary>
    private void onForwardBuyBuy()
    {
        ViewController _parent = _GetController().GetParent();
        onCloseWnd();
        if (_parent != null)
            _parent.SwitchToChild(WndModuleDefine.WNDMODULE.WND_VIP_WND);
        else
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_VIP_WND);

    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventDelegate.Remove(ForwardBuy.onClick, onForwardBuyBuy);
        EventDelegate.Remove(CloseBtn.onClick, onCloseWnd);
    }
    /// <summary>
    /// When the tip is nested, this goes back within the parent controller. Otherwise it destroys
    /// the resident tip window. The click sound plays in both cases.
    /// </summary>
    private void onCloseWnd()
    {
        if (_GetController().GetParent() != null)
        {
            _GetController().GetParent().Back();
        }
        else
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_VIPTIP);
        }

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }
}
