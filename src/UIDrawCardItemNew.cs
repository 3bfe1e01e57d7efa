using UnityEngine;

/// <summary>
/// One draw-card kind in the draw-card carousel: its name ("Title/Label"), its cost icon
/// ("Cost/Icon") and cost ("Cost/Label"), with the draw effect of its drop type shown under
/// "Effect". It counts as centred while it stands within CENTER_RANGE of TargetPos. Its buttons draw once
/// ("Buttons/OnceBtn", free while a free draw is left) or ten times ("Buttons/TenBtn"), as the older
/// UIDrawCardViewItemNew does; short of ingots, the draw window's gold tip opens instead.
/// </summary>
public class UIDrawCardItemNew : BaseSubPanelComp
{
    private const float CENTER_RANGE = 0.05f;

    public Transform TargetPos;

    private DrawCardItemData _data;
    private UILabel _titleLabel;
    private UISprite _costIcon;
    private UILabel _costLabel;
    private Transform _effectRoot;
    private GameObject _onceBtn;
    private GameObject _tenBtn;

    public DrawCardItemData Data
    {
        get { return _data; }
    }

    public bool isInCenter
    {
        get
        {
            if (TargetPos == null)
            {
                return false;
            }
            return Mathf.Abs(transform.position.x - TargetPos.position.x) < CENTER_RANGE;
        }
    }

    public override void AddReference()
    {
        base.AddReference();
        _titleLabel = _Find<UILabel>("Title/Label");
        _costIcon = _Find<UISprite>("Cost/Icon");
        _costLabel = _Find<UILabel>("Cost/Label");
        _effectRoot = transform.Find("Effect");
        _onceBtn = transform.Find("Buttons/OnceBtn").gameObject;
        _tenBtn = transform.Find("Buttons/TenBtn").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_onceBtn).onClick = _OnceBtnOnClick;
        UIEventListener.Get(_tenBtn).onClick = _TenBtnOnClick;
    }

    private void _OnceBtnOnClick(GameObject go)
    {
        bool free = DrawCardDAL.Instance.GetRemainFreeChances(_data) > 0 && DrawCardDAL.Instance.GetCDLength(_data) <= 0;
        _Draw(1, free ? 0 : _GetLottery().SingleCost);
    }

    private void _TenBtnOnClick(GameObject go)
    {
        _Draw(10, _GetLottery().MultipleCost);
    }

    // The reward window reads the lottery drawn from the carousel's LotteryId (UIDrawCardRewardWndComponent.SetData).
    private void _Draw(uint count, int cost)
    {
        LotteryStruct lottery = _GetLottery();
        if (lottery.GetCostType() == CostType.Diamand && cost > CostTypeManager.GetOwnNum(CostType.Diamand))
        {
            AllWndInstance.Instance.DrawCardWndInstance.HudComp.SwitchToGoldTip((int)Player.LocalPlayer.Property.VIPLevel + 1, cost - (int)Player.LocalPlayer.Property.YuanBao.Value);
            return;
        }
        AllWndInstance.Instance.DrawCardWndInstance.HudComp._viewComp.LotteryId = _data.ID;
        UIWaitingResponseWnd.OpenResponseWnd(2.0f, false, string.Empty);
        PlayerCellInvoker.PlayerRequestBuyItems(Player.LocalPlayer, (uint)_data.ID, count);
    }

    public void SetData(DrawCardItemData data)
    {
        _data = data;
        if (_titleLabel != null)
        {
            _titleLabel.text = data.Name;
        }
        _SetIcon();
        UpdateCostItemView();
    }

    /// <summary>
    /// Shows a copy of the draw effect under "Effect", replacing the one shown before.
    /// </summary>
    public void initEffect(GameObject effect)
    {
        if (_effectRoot == null || effect == null)
        {
            return;
        }
        while (_effectRoot.childCount > 0)
        {
            Transform old = _effectRoot.GetChild(0);
            old.parent = null;
            NGUITools.Destroy(old.gameObject);
        }
        GameObject copy = NGUITools.AddChild(_effectRoot.gameObject, effect);
        copy.SetActive(true);
    }

    public void _SetIcon()
    {
        LotteryStruct lottery = _GetLottery();
        if (_costIcon != null && lottery != null)
        {
            _costIcon.spriteName = CostTypeManager.GetCostIcon(lottery.GetCostType());
        }
    }

    /// <summary>
    /// The cost label shows the single-draw cost, or the free-draw text while a free draw is left.
    /// </summary>
    public void UpdateCostItemView()
    {
        LotteryStruct lottery = _GetLottery();
        if (_costLabel == null || lottery == null)
        {
            return;
        }
        if (DrawCardDAL.Instance.GetRemainFreeChances(_data) > 0 && DrawCardDAL.Instance.GetCDLength(_data) <= 0)
        {
            _costLabel.text = _GetTextName(236);
        }
        else
        {
            _costLabel.text = lottery.SingleCost.ToString();
        }
    }

    private LotteryStruct _GetLottery()
    {
        return _data != null ? ViSealedDB<LotteryStruct>.GetData(_data.ID) : null;
    }

    private T _Find<T>(string path) where T : Component
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<T>() : null;
    }
}
