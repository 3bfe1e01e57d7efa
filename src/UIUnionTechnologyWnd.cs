/// <summary>
/// Union technology window controller. Also answers, for the union windows, the levels of the
/// technologies that unlock other union features, the member cap of the hall level and whether
/// something waits to be done here (a donation left today or a reward box to open).
/// Technologies are kept in the union's TechPropertyList by index: the hall is 0 (as the union
/// window reads it); the casino and the union copy are taken to be 1 and 2.
/// </summary>
public class UIUnionTechnologyWnd : ViewController
{
    public const int TECH_INDEX_HALL = 0;
    public const int TECH_INDEX_CASINO = 1;
    public const int TECH_INDEX_COPY_SPACE = 2;

    private UIUnionTechnologyWndComponent _comp;

    public bool NeedShowParticle = false;       // play the donate particle at the next refresh
    public bool NeedShowLvUpParticle = false;   // play the level-up effect at the next refresh

    public UIUnionTechnologyWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public UIUnionTechnologyWndComponent Comp
    {
        get { return _comp; }
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIUnionTechnologyWndComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIUnionTechnologyWndComponent>();
        }

        AddSubPanel(_comp);
    }

    public int TechUnionLobbyLevel()
    {
        return _TechLevel(TECH_INDEX_HALL);
    }

    public int TechCasinoLevel()
    {
        return _TechLevel(TECH_INDEX_CASINO);
    }

    public int TechCopySpaceLevel()
    {
        return _TechLevel(TECH_INDEX_COPY_SPACE);
    }

    public int UnionMemberCountOfLobbyLevel()
    {
        return AllWndInstance.Instance.UIUnionWndInstance.CaculateMaxMemberCountByProperty(TechUnionLobbyLevel());
    }

    public void RequestFactionTechDonate(uint donateID, byte techID)
    {
        PlayerCellInvoker.PlayerRequestFactionTechDonate(Player.LocalPlayer, donateID, techID);
    }

    /// <summary>
    /// True while the player may still donate today, or a reward box whose donation count the
    /// union reached today is not opened yet.
    /// </summary>
    public bool CheckUnionTechRedDot()
    {
        FactionProperty union = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty;
        if (union == null || Player.LocalPlayer == null)
        {
            return false;
        }
        if ((int)Player.LocalPlayer.Property.FactionDonateCount < ConstValue.FactionDonateMax.Value)
        {
            return true;
        }
        for (int i = 1; i < ViSealedDB<TechDonateRewardStruct>.Datas.Count; i++)
        {
            if (UIUnionContributeBoxReward.CanOpen(ViSealedDB<TechDonateRewardStruct>.Datas[i]))
            {
                return true;
            }
        }
        return false;
    }

    private int _TechLevel(int index)
    {
        FactionProperty union = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty;
        if (union == null || union.TechPropertyList == null)
        {
            return 0;
        }
        return union.TechPropertyList[index].TechLevel;
    }
}
