/// <summary>
/// Package (bag) window controller. Also answers, for the red dots of other windows, whether some
/// equipment can be composed from the fragments in the bag.
/// </summary>
public class UIPackageWnd : ViewController
{
    public enum PackageType
    {
        PACKAGE = 0,
    }

    /// <summary>
    /// Tabs the package-style views show (the relation window builds its tabs from these).
    /// </summary>
    public enum PackageItemViewTypeEnum
    {
        Servant_AtkType_YUANCHENG = 0,
        RalationSolder,
        RalationStrory,
        SolderTab_Solder,
        SolderTab_Property,
    }

    private UIPackageComponent _comp;
    private PackageType _packageType = PackageType.PACKAGE;

    public UIPackageWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIPackageComponent Comp
    {
        get { return _comp; }
    }

    public PackageType CurrentPackageType
    {
        get { return _packageType; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIPackageComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIPackageComponent>();
        }

        AddSubPanel(_comp);
    }

    public void SetData(PackageType packageType)
    {
        _packageType = packageType;
    }

    public void OnResponeEquipComposeSuccess(uint equipTemplateID)
    {
        if (_comp != null)
        {
            _comp.OnOperationDone();
        }
    }

    /// <summary>
    /// True when the bag holds an equipment fragment stack big enough for its equipment's first
    /// compose requirement.
    /// </summary>
    public bool EquipComposeEnable()
    {
        if (Player.LocalPlayer == null)
        {
            return false;
        }
        foreach (var node in Player.LocalPlayer.Property.ItemPropertyList.Array)
        {
            ItemStruct item = ViSealedDB<ItemStruct>.GetData((int)node.Property.TemplateID);
            if (item == null || item.m_ItemType.Value != (int)ItemType.ITEM_TYPE_EQUIP_CHIP)
            {
                continue;
            }
            EquipStruct equip = ViSealedDB<EquipStruct>.GetData(item.m_ComposeID);
            if (equip != null && equip.ComposeNeedList[0].NeedCount <= (int)node.Property.StackCount)
            {
                return true;
            }
        }
        return false;
    }
}
