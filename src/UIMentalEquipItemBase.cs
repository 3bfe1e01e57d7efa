using UnityEngine;

/// <summary>
/// Base of a mind power book slot of a servant (the slot index is equipSlot): it finds the book
/// worn in the slot (rcvMentalBookProperty, null when the slot is empty) and shows its head under
/// "HeadContainer"; subclasses draw the rest in initView, updateInfo and hideInfo. A click goes to
/// the selection callback.
/// </summary>
public class UIMentalEquipItemBase : MonoBehaviour
{
    public enum MentalEquipState
    {
        None = 0,
        Lock,
        Unlock,
        Equipable,
        Upgradable,
        NotUpgradable,
    }

    public MentalEquipState state = MentalEquipState.None;
    public bool isSelected = false;

    protected int equipSlot = 0;
    protected ReceiveDataServantInPlayerProperty servantProperty;
    protected MentalBookProperty rcvMentalBookProperty;
    protected UIDelegate.Dele<UIMentalEquipItemBase> selectCallback;

    private bool _isReferenced = false;
    private GameObject _headContainer;
    private GameObject _itemHead;

    public int EquipSlot
    {
        get { return equipSlot; }
    }

    protected virtual void addReference()
    {
        Transform head = transform.Find("HeadContainer");
        _headContainer = head != null ? head.gameObject : gameObject;
    }

    public virtual void AddEventListener()
    {
    }

    /// <summary>
    /// Finds the children and hooks the click, once; SetData calls it too.
    /// </summary>
    public void init()
    {
        if (!_isReferenced)
        {
            addReference();
            AddEventListener();
            _isReferenced = true;
        }
    }

    /// <summary>
    /// Shows the slot of the servant; selectCallback hears of a click first.
    /// </summary>
    public void SetData(ReceiveDataServantInPlayerProperty p, UIDelegate.Dele<UIMentalEquipItemBase> selectCallback = null)
    {
        init();
        servantProperty = p;
        this.selectCallback = selectCallback;
        rcvMentalBookProperty = null;
        if (p != null && equipSlot >= 0 && equipSlot < AllWndInstance.Instance.MentalWndInstance.MAX_SLOT_COUNT)
        {
            ReceiveDataServantMental slot = p.HeroMentalBookList[equipSlot];
            if (slot.MentalID.Value > 0)
            {
                rcvMentalBookProperty = LocalPlayerControler.Instance.GetMentalBookProperty(slot.MentalID.Value);
            }
        }
        initView();
    }

    protected virtual void initView()
    {
        if (hasEquiped())
        {
            makeItemHead(Vector3.one);
            updateInfo();
        }
        else
        {
            hideItemHead();
            hideInfo();
        }
    }

    protected virtual void updateInfo()
    {
    }

    protected virtual void hideInfo()
    {
    }

    protected bool hasEquiped()
    {
        return rcvMentalBookProperty != null;
    }

    /// <summary>
    /// The player's level reaches the slot's level limit.
    /// </summary>
    protected bool isLevelValid()
    {
        return (int)Player.LocalPlayer.Property.Level >= ConstValue.MentalBookLevelLimit.Value[equipSlot];
    }

    /// <summary>
    /// A free book with the property the servant's hero asks for in this slot is in the bag.
    /// </summary>
    protected bool hasValidMental()
    {
        if (servantProperty == null)
        {
            return false;
        }
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(servantProperty.TemplateID.Value);
        int propertyId = hero.MentalBookPropertyList[equipSlot].PropertyID.Value;
        return AllWndInstance.Instance.MentalWndInstance.GetMentalListByPropertyId(propertyId, false).Count > 0;
    }

    protected bool canUpgrade(MentalBookProperty mbp)
    {
        return mbp != null && AllWndInstance.Instance.MentalWndInstance.CanUpgrade(mbp);
    }

    /// <summary>
    /// Shows the worn book's head at the given scale, building it the first time.
    /// </summary>
    protected void makeItemHead(Vector3 scale)
    {
        if (_itemHead == null)
        {
            _itemHead = UICommonItemHeadComponent.CreateItemGameObject(_headContainer.transform);
        }
        _itemHead.SetActive(true);
        _itemHead.transform.localPosition = Vector3.zero;
        _itemHead.transform.localScale = scale;
        _itemHead.GetComponent<UICommonItemHeadComponent>().SetData(GameItemType.GAME_ITEM_TYPE_MENTAL,
            (int)rcvMentalBookProperty.TemplateID, true, -1, 0, 0, rcvMentalBookProperty.StrengthLevel, false);
    }

    protected void hideItemHead()
    {
        if (_itemHead != null)
        {
            _itemHead.SetActive(false);
        }
    }

    protected void set(Component widget, bool active)
    {
        if (widget != null)
        {
            NGUITools.SetActive(widget.gameObject, active);
        }
    }

    protected void popMsg(string message)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, message);
    }

    protected void OnClick()
    {
        if (selectCallback != null)
        {
            selectCallback(this);
        }
    }
}
