/*
 * Shows one mail in a detail pane: SetData stores the UIMailData and _Bind fills the title,
 * content, sender, rewards and action button. The owner supplies close, rewards and forward
 * delegates through SetDele. The action button either claims the attachments and calls the rewards
 * delegate or calls the forward delegate, and both that button and the background close the pane
 * through the close delegate. AddReference must run before SetData because _Bind writes to the
 * labels it finds.
 */
using UnityEngine;

public class UIMailDetailComponent : BaseSubPanelComp
{
    private object _data;
    private UIDelegate.Dele _closeDele;
    private UIDelegate.Dele<object> _eventDele;
	private UIDelegate.Dele<object> _forwardEventDele;
    private UILabel _contentLabel;
    private UILabel _titleLabel;
    private UILabel _senderLabel;
    private GameObject _goBtn;
    private GameObject _backObj;
    private UIMailRewardComponent _rewardsComp;
    private UIBoxColliderPosUpdate _boxComponent;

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

        _goBtn = transform.Find("Buttons/SendBtn").gameObject;
        _contentLabel = transform.Find("Center/MailContent/Content/ContentLabel").GetComponent<UILabel>();
        _titleLabel = transform.Find("Center/Title/TitleLabel").GetComponent<UILabel>();
        _senderLabel = transform.Find("Center/Text/SenderLabel").GetComponent<UILabel>();
        _rewardsComp = transform.Find("Rewards").GetComponent<UIMailRewardComponent>();
        _rewardsComp.AddReference();
        _backObj = transform.Find("Cover/Background").gameObject;
        _boxComponent = transform.Find("Center/MailContent/Content").GetComponent<UIBoxColliderPosUpdate>();
        _boxComponent.Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_goBtn).onClick = _GoBtnOnClick;
        UIEventListener.Get(_backObj).onClick = _BackOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(object data)
    {
        _data = data;

        _Bind();
    }

    /// <summary>
    /// Null arguments are allowed; every place that invokes these delegates checks for null first.
    /// </summary>
    public void SetDele(UIDelegate.Dele closeDele, UIDelegate.Dele<object> rewardsDele, UIDelegate.Dele<object> forwardEventDele)
    {
        _closeDele = closeDele;
        _eventDele = rewardsDele;
		_forwardEventDele = forwardEventDele;
    }

    protected virtual void _Bind()
    {
        _contentLabel.text = _GetData().Content;

        _titleLabel.text = _GetData().Title;

        _senderLabel.text = _GetData().Speaker;

        _SetRewardsData();
        _SetButton();
    }

    /// <summary>
    /// Looks the mail up in MailDAL by ID; when the lookup fails, a new empty property is returned.
    /// </summary>
    protected ReceiveDataEmaiProperty _GetMailData()
    {
        ulong id = _GetData().ID;
        var data = new ReceiveDataEmaiProperty();

        if (MailDAL.GetMailData(id, ref data))
        {
            return data;
        }

        return data;
    }

    private UIMailData _GetData()
    {
        return (UIMailData)_data;
    }

    /// <summary>
    /// Uses the IsTaked value stored by SetData. If the rewards are not taken, it sends a type 2
    /// receive request and calls the rewards delegate; if they are taken, it calls the forward
    /// delegate instead. The pane closes in both cases.
    /// </summary>
    private void _GoBtnOnClick(GameObject go)
    {
        uint templeteID = (uint)_GetData().ID;

        if (!_IsRewardsGot())
        {
            PlayerCellInvoker.PlayerRequestReceiveItems(Player.LocalPlayer, 2, templeteID);

            if (_eventDele != null)
                _eventDele(_data);
        }
		else if (_forwardEventDele != null)
			_forwardEventDele(_data);

        _Back();
    }

    private void _Back()
    {
        if (_closeDele != null)
        {
            _closeDele();
        }
    }

    private void _BackOnClick(GameObject go)
    {
        _Back();
    }

    private void _SetRewardsData()
    {
        // Attachments come from MailDAL's copy of the mail, not from the UIMailData.
        var list = MailDAL.GetRewards(_GetMailData().AttachItemList);
        _rewardsComp.SetData(list);
    }

    private bool _HaveItem()
    {
        var list = MailDAL.GetRewards(_GetMailData().AttachItemList);

        return list.Count > 0;
    }

    /// <summary>
    /// Three states: rewards not taken shows caption text 253; taken with ForwardType 0 hides the
    /// button; taken with any other forward type shows caption text 252.
    /// </summary>
    private void _SetButton()
    {
        if (!_IsRewardsGot())
        {
            _goBtn.SetActive(true);
            _goBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(253);

        }
        else if (_GetData().ForwardType == 0)
        {
            _goBtn.SetActive(false);
        }
        else
        {
            _goBtn.SetActive(true);
            _goBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(252);
        }
    }

    private bool _IsRewardsGot()
    {
        return _GetData().IsTaked;
    }

    /// <summary>
    /// True only when the rewards are untaken and MailDAL lists at least one reward.
    /// </summary>
    private bool _IsEnableGot()
    {
        return !_GetData().IsTaked && _HaveItem();
    }

    private bool _isMailRead()
    {
        return false;
    }
}
