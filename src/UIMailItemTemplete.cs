/*
 * Displays one mail row. AddReference caches its labels, go button and reward icon, and
 * AddEventListener wires clicks on the row and on the go button. SetData stores a UIMailData and
 * rebinds the title, sender, date, reward icon and button from it. Mails that are both read and
 * taken are drawn grey, and others get a coloured gradient. Clicks are passed out through
 * delegates set by SetRoleItemDele, each receiving the current mail data. AddReference must run
 * before SetData, because binding writes to the cached components.
 */
using System;

using ProtoBuf;
using UVector3 = UnityEngine.Vector3;
using UObject = UnityEngine.Object;
using UnityEngine;

public class UIMailItemTemplete : BaseSubPanelComp
{

    private UIDelegate.Dele<object> _onRoleDele = null;
    private UIDelegate.Dele<object> _OnEventDele = null;
    private UIDelegate.Dele _onRoleColseDele = null;
    private UILabel _contentLabel = null;
    private UIMailData _data = null;
    private GameObject _contentObj = null;
    private GameObject _contentBack = null;
    private UILabel _titleCaption = null;

    private UILabel _fromCaption = null;

    private UILabel _fromLabel = null;
    private UILabel _dateLabel = null;
    private GameObject _GoBtn = null;
    private UIItemTemplete _item = null;

    public UIMailItemTemplete()
    {

    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// Stores callbacks supplied by the owner of the row; the click handlers check the role and
    /// event callbacks for null before calling them.
    /// </summary>
    public void SetRoleItemDele(UIDelegate.Dele<object> roleDele,
                                UIDelegate.Dele<object> eventDele,
                                UIDelegate.Dele roleCloseDele)
    {
        _onRoleDele = roleDele;
        _onRoleColseDele = roleCloseDele;
        _OnEventDele = eventDele;
    }

    public override void Hide()
    {
        base.Hide();
    }

    // 获取引用
    public override void AddReference()
    {
        base.AddReference();
        // Paths are relative to this row's transform; a missing child makes Find return null and
        // the following GetComponent call throw.
        _contentLabel = transform.Find("Content/ContentLabel").GetComponent<UILabel>();
        _contentObj = transform.Find("Content").gameObject;
        _contentBack = _contentObj.transform.Find("Back").gameObject;
        _titleCaption = transform.Find("Content/TitleCaption").GetComponent<UILabel>();
        _fromCaption = transform.Find("Content/FromCaption").GetComponent<UILabel>();
        // Caption texts come from the text table by numeric key and are set once here, not on each
        // SetData.
        _titleCaption.text = _GetTextName(250);
        _fromCaption.text = _GetTextName(251);
        _fromLabel = transform.Find("Content/FromLabel").GetComponent<UILabel>();
        _dateLabel = transform.Find("Content/DateLabel").GetComponent<UILabel>();
        _GoBtn = transform.Find("SendBtn").gameObject;
        _GoBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(252);
        _item = transform.Find("Icon").GetComponent<UIItemTemplete>();
        // The reward icon caches its own references here so that _BindRewardItem can later call
        // SetData on it.
        _item.AddReference();
    }

    //mono 方法
    public override void AddEventListener()
    {
        base.AddEventListener();
        // A click anywhere on the row and a click on the go button go to separate handlers; the go
        // button forwards to the event callback.
        UIEventListener.Get(gameObject).onClick = _RoleItemCloseOnClick;
        UIEventListener.Get(_GoBtn).onClick = _GoBtnOnClick;
    }

    //删除事件 监听
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public virtual void SetData(System.Object data)
    {
        // The cast throws if data is not a UIMailData; _Bind then redraws every part of the row
        // from it.
        _data = (UIMailData)data;
        _Bind();
    }

    protected virtual void _Bind()
    {
        _BindContentLabel();
        // Position and rotation of the content are reset on each bind, so the content sits in the
        // same place whatever state the row was in before.
        _contentObj.transform.localPosition = new Vector3(44, -2, 0);
        _contentBack.transform.localEulerAngles = new Vector3(0, -180, 0);
        _fromLabel.text = _data.Speaker;
        _dateLabel.text = CommonTimerText.GetDayText(_data.SendTime);
        _BindRewardItem();
        _SetButton();
    }

    private void _BindRewardItem()
    {
        // Builds the icon's reward from the mail: the item type comes from MailDAL by mail ID, and
        // the template and count come from the mail itself.
        RewardItemDataBase reward = new RewardItemDataBase();
        reward.ItemType = MailDAL.GetFirstItemType(_GetData().ID);
        reward.ItemTemplate = (int)_GetData().ItemTemplteID;
        reward.Num = _GetData().Num;
        _item.SetData(reward);
        // The icon sprite's atlas is swapped for a grey atlas of the matching type only when the
        // mail is both read and taken.
        if (_IsRead() && _IsGot())
        {
            _item.transform.Find("Icon").GetComponent<UISprite>().atlas =
                AtlasResourceManager.Instance.GetGrayAtlas(_item.transform.Find("Icon").GetComponent<UISprite>().atlas,
                                                  AtlasResourceManager.Instance.GetAtlasType(reward.ItemType));
        }

    }

    /// <summary>
    /// Applies a gradient from light grey at the top to brown-grey at the bottom; _SetWhiteLabel
    /// switches the gradient off instead.
    /// </summary>
    private void _SetGrayLabel(UILabel label)
    {
        label.gradientTop = new Color(191.0f / 255.0f,
                                       191.0f / 255.0f,
                                       191.0f / 255.0f);
        label.gradientBottom = new Color(146.0f / 255.0f,
                                         136.0f / 255.0f,
                                         133.0f / 255.0f);
        label.applyGradient = true;
    }

    private void _SetWhiteLabel(UILabel label)
    {
        label.applyGradient = false;
    }

    private void _RoleItemOnClick(GameObject go)
    {
        if (_onRoleDele != null)
            _onRoleDele(_data);
    }

    private void _RoleItemCloseOnClick(GameObject go)
    {
        if (_onRoleDele != null)
            _onRoleDele(_data);
    }

    private bool _IsRead()
    {
        return _data.IsRead;
    }

    private void _BindContentLabel()
    {
        string format = string.Empty;
        format = "{0}";
        // The format string only passes the value through, so the label shows _data.Title
        // unchanged.
        _contentLabel.text = string.Format(format,
                                                _data.Title);
        // A read and taken mail gets a grey title gradient; any other state gets a white base
        // colour with an orange-to-yellow gradient.
        if (_IsRead() && _IsGot())
        {
            _contentLabel.gradientTop = new Color(191.0f / 255.0f,
                                               191.0f / 255.0f,
                                               191.0f / 255.0f);
            _contentLabel.gradientBottom = new Color(146.0f / 255.0f,
                                               136.0f / 255.0f,
                                               133.0f / 255.0f);
        }
        else
        {
            _contentLabel.color = new Color(255.0f / 255.0f,
                                     255.0f / 255.0f,
                                     255.0f / 255.0f);
            _contentLabel.gradientTop = new Color(226.0f / 255.0f,
                                                  101.0f / 255.0f,
                                                  17.0f / 255.0f);
            _contentLabel.gradientBottom = new Color(251.0f / 255.0f,
                                                     249.0f / 255.0f,
                                                     49.0f / 255.0f);
        }
        // The same read-and-taken test decides whether the date, sender and both captions are
        // greyed or have their gradient switched off.
        if (_IsRead() && _IsGot())
        {
            _SetGrayLabel(_dateLabel);
            _SetGrayLabel(_fromLabel);
            _SetGrayLabel(_titleCaption);
            _SetGrayLabel(_fromCaption);
        }
        else
        {
            _SetWhiteLabel(_dateLabel);
            _SetWhiteLabel(_fromLabel);
            _SetWhiteLabel(_titleCaption);
            _SetWhiteLabel(_fromCaption);
        }
    }

    private bool _IsGot()
    {
        return _GetData().IsTaked;
    }

    private void _SetButton()
    {
        // The go button appears only for mails whose ForwardType is nonzero, and its caption is
        // rewritten on every bind.
        if (_GetData().ForwardType == 0)
        {
            _GoBtn.SetActive(false);
        }
        else
        {
            _GoBtn.SetActive(true);
        }
        _GoBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(252);

    }

    private void _DoEvents()
    {
        if (_OnEventDele != null)
        _OnEventDele(_data);
    }

    private UIMailData _GetData()
    {
        return _data;
    }

    private void _GoBtnOnClick(GameObject go)
    {
        _DoEvents();
    }
}
