/*
 * UITrialWnd finds or adds a UITrialWndComponent on the "Anchors" child and registers it as a
 * sub-panel. The component sets up the top banner, the back button and three condition items, and
 * a click on an item fills and shows the UITrialInfo popup. AddEventListener and
 * RemoveEventListener pair the banner's delegate registration and removal.
 */
using UnityEngine;



public class UITrialWnd : ViewController
{

    public UITrialWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }
    public UITrialWndComponent Comp
    {
        get { return _comp; }
    }
    public override void Open()
    {
        base.Open();
    }
    private UITrialWndComponent _comp;

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITrialWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITrialWndComponent>();

        }
        AddSubPanel(_comp);
    }

}
public class UITrialWndComponent : BaseWinPanel
{
  
    private GameObject _backBtn;
    private TopBannerCommonent _topbanner;
    private UITrialInfo _showInfo;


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
        _backBtn = transform.Find("TopInfo/BackBtn").gameObject;
        _showInfo = transform.Find("ShowInfo").GetComponent<UITrialInfo>();
        _topbanner = transform.Find("TopInfo").GetComponent<TopBannerCommonent>();
        // The banner is initialised and shown here, before AddEventListener registers its
        // delegates.
        _topbanner.Init();
        _topbanner.Show();

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _topbanner.RemoveDelegate();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        _topbanner.RegDelegate();
        _AddItemEvents();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
    }
    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private void _ItemOnClick(GameObject go)
    {
        // The item is chosen by GameObject name. Item0 to Item2 match the paths in _AddItemEvents,
        // and any other name does nothing.
        if (go.name == "Item0")
        {
            _ShowInfo(_GetTextName(105980), _GetTextName(105981), _GetTextName(105982));
        }
        else if (go.name == "Item1")
        {
            _ShowInfo(_GetTextName(105990), _GetTextName(105991), _GetTextName(105992));
        }
        else if (go.name == "Item2")
        {
            _ShowInfo(_GetTextName(106000), _GetTextName(106001), _GetTextName(106002));
        }
    }
    private void _ShowInfo(string title, string type, string content)
    {
        // Activating first lets the popup's Awake cache its labels before SetData writes to them.
        _showInfo.gameObject.SetActive(true);
        _showInfo.SetData(title, type, content);
    }

    private void _AddItemEvents()
    {
        // Each path from Center/ConditionsRoot/Item0 to Item2 must exist, since transform.Find
        // returning null would fail on .gameObject.
        for (int i = 0; i < 3; i++)
        {
            string path = string.Format("Center/ConditionsRoot/Item{0}", i);
            var btn = transform.Find(path).gameObject;
            UIEventListener.Get(btn).onClick = _ItemOnClick;
        }
    }

}
