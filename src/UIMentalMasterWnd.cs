/*
 * Window controller for the mental master screen. It stores servant data, finds or attaches the
 * panel component under "Anchors" and registers it as a sub-panel, then refreshes that panel on
 * Back before the base class navigates.
 */
using UnityEngine;

public class UIMentalMasterWnd : ViewController
{

    public ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    private UIMentalMasterWndComponent _comp;
    public UIMentalMasterWnd(
            WndModuleDefine.WNDMODULE model,
            string wndName,
            string prefabName)
        : base(model,
                wndName,
                prefabName, -1)
    {
    }

    public UIMentalMasterWndComponent Comp { get { return _comp; } }

    // 显示
    public override void Open()
    {
        base.Open();
    }

    public override void Show()
    {
        base.Show();
    }

    //关闭
    public override void Close()
    {
        base.Close();

    }

    //移除事件监听				
    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // _comp is assigned in AddReference, so this forwarding relies on that call having run.
        _comp.DeleteEventListener();
    }

    //返回
    public override void Back()
    {
        // Leaving toward the servant equip child shows the servant window again, and the panel is
        // rebuilt before base.Back runs.
        if (Child == WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN)
        {
            AllWndInstance.Instance.UIServantWndInstance.Show();
        }
        _comp.initView();
        base.Back();
    }

    public override void AddReference()
    {
        base.AddReference();
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMentalMasterWndComponent>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMentalMasterWndComponent>();
        }

        AddSubPanel(_comp);
    }


    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        this.servantInPlayerProperty = servantInPlayerProperty;
    }


    public enum MENTAL_MASTER_STATE
    {
        /// <summary>
        /// The values matter: None is 0, MASTER_UPGRADE is 1 and MASTER_RESONANCE is 2, and the
        /// panel casts tab indexes 1 and 2 straight to this enum.
        /// </summary>
        None,
        MASTER_UPGRADE,   // 升级
        MASTER_RESONANCE, // 共鸣
    }
}
