/*
 * Hosts the recharge panel as a window and runs the purchase flow. Charge stores the amount,
 * product ID and name, then asks the server for a charge list when an SDK is present.
 * OnResponseChargeList then creates an order through the SDK and, once the order is created, calls
 * Pay with those stored values. These steps share the stored properties, so Charge must run before
 * the response arrives.
 */
using System;

public class UIRechargeWnd : ViewController
{
    UIRechargeComponent _comp;
    /// <summary>
    /// Static hook run at the end of Open when set.
    /// </summary>
    public static Action CheckChargeOnOpen;

    public UIRechargeWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIRechargeComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();

        // Registers this window with the bottom bar and passes _OnCloseCallBack as its close
        // callback.
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1248);

        if(CheckChargeOnOpen != null)
        {
            CheckChargeOnOpen();
        }
    }

    public override void Show()
    {
        AllWndInstance.Instance.MainBottomWndInstance.OpenBottomWnd(this, _OnCloseCallBack, 1248);

        base.Show();
    }

    /// <summary>
    /// Closes the recharge panel and, if the VIP window is also open, steps its parent back too.
    /// </summary>
    public void _OnCloseCallBack()
    {
        _comp._BackBtnOnClick(null);

        if(AllWndInstance.Instance.VIPWndInstance.IsOpen())
        {
            AllWndInstance.Instance.VIPWndInstance.GetParent().Back();
        }
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIRechargeComponent>();
        // Reuses the component on the "Anchors" child if present, otherwise adds one.
        if (_comp == null)
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIRechargeComponent>();

        AddSubPanel(_comp);
    }

    #region Charge
    public uint rechargeMoneyAmount
    {
        get;
        set;
    }

    public string rechargeProductID
    {
        get;
        set;
    }

    public string rechargeProductName
    {
        get;
        set;
    }


    public void OnResponseChargeList(string callbackURI, string appOrderID, string OrderURL)
    {
        Main.instance.StartCoroutine(SDKManager.Instance.CreateOrderThenPay(
                OrderURL, appOrderID, rechargeProductID, rechargeMoneyAmount, () => { PayAfterOrderCreated(callbackURI, appOrderID); }
            ));
    }

    void PayAfterOrderCreated(string callbackURI, string appOrderID)
    {
        SDKManager.Instance.Pay(rechargeMoneyAmount, rechargeProductName, rechargeProductID, callbackURI, appOrderID);
    }

    public int MONTH_CARD_ID { get { return 30; } }
    public int PERMANENT_CARD_ID { get { return 31; } }

    public void Charge(RechargeStruct rs)
    {
        rechargeMoneyAmount = (uint)rs.RechargeRMB;
        // The product ID is the recharge row ID as text, so row 30 gives "30".
        rechargeProductID = string.Format("{0}", rs.ID);

        ItemStruct item = ViSealedDB<ItemStruct>.Data(int.Parse(rs.RechargeIconName));
        rechargeProductName = item.Name;

        if (SDKManager.Instance.HasSdk())
        {
            // The SDK type byte comes from the login info's "SdkType" entry. Without an SDK,
            // nothing is requested.
            PlayerCellInvoker.PlayerRequestChargeList(Player.LocalPlayer, byte.Parse(SDKManager.Instance.GetLoginInfo()["SdkType"]));
        }
    }

    public void DirectChargeMonthCard()
    {
        RechargeStruct rs = ViSealedDB<RechargeStruct>.Data(MONTH_CARD_ID);
        Charge(rs);
    }

    public void DirectChargeForeverCard()
    {
        RechargeStruct rs = ViSealedDB<RechargeStruct>.Data(PERMANENT_CARD_ID);
        Charge(rs);
    }

    public uint GetChargeCost(int rechargeID)
    {
        // IDs of zero or below cost 0 without a table lookup.
        if (rechargeID > 0)
            return (uint)ViSealedDB<RechargeStruct>.Data(rechargeID).RechargeRMB;

        return 0;
    }
    #endregion
}
