/*
 * Detail panel for a chip item. SetData stores the data, hands it to the item template widget, and
 * then shows either an owned-count text or the grab button, depending on whether enough are owned.
 * The close button invokes the close callback from SetDelegate if one is set. AddReference must
 * run before SetData, since _Bind uses the text, label and button it finds.
 */
using UnityEngine;

public class UIFightChipDetailComponent : BaseSubPanelComp
{
    #region 成员变量

    private UIDelegate.Dele _closeDele;

    private UIDelegate.Dele _grabDele;

    private object _data;

    private UIItemTemplete _item;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private GameObject _CloseBtn;

    private GameObject _grabBtn;

    /// <summary>
    /// 标题
    /// </summary>
    private UILabel _titleCaption;

    private GameObject _textObject;

    private UILabel _numLabel;
    #endregion

    #region 其它函数

    public override void AddReference()
    {
        base.AddReference();

        this._CloseBtn = transform.Find("CloseBtn").gameObject;

        _item = transform.Find("Content/Item").GetComponent<UIItemTemplete>();
        // The item template's own references are set up here so that SetData can pass data to it.
        _item.AddReference();
        this._grabBtn = transform.Find("Button/GrabBtn").gameObject;
        _textObject = transform.Find("Text").gameObject;
        _numLabel = transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _titleCaption = transform.Find("Title/Caption").GetComponent<UILabel>();
        // The title is set once here from text id 264, not on each SetData.
        _titleCaption.text = _GetTextName(264);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_CloseBtn).onClick = this._CloseBtnOnClick;

        UIEventListener.Get(this._grabBtn).onClick = this._GrabBtnOnClick;
    }

    public void SetData(object data)
    {
        this._data = data;
        // _item receives the raw object, and _Bind then casts the same object to UIFightChipData.
        // SetData therefore needs an instance of that type, or the cast throws.
        _item.SetData(data);
        _Bind();
    }

    public virtual void SetDelegate(UIDelegate.Dele grabDele, UIDelegate.Dele closeDele)
    {
        this._grabDele = grabDele;
        this._closeDele = closeDele;
    }

    #endregion

    #region 事件函数

    /// <summary>
    /// 事件处理
    /// </summary>
    /// <param name="go"></param>
    private void _CloseBtnOnClick(GameObject go)
    {
        if (this._closeDele != null)
        {
            this._closeDele();
        }
    }


    /// <summary>
    /// 事件处理
    /// </summary>
    /// <param name="go"></param>
    private void _GrabBtnOnClick(GameObject go)
    {
        
        
    }

    #endregion

    private void _Bind()
    {

        int own = ((UIFightChipData)_data).Num;
        int require = ((UIFightChipData)_data).RequiredNum;

        // With enough owned, the grab button is hidden and text 102280 is shown with the owned
        // count: own 5 of 5 shows the text. With own 4 of 5 the text is hidden and the button
        // shown.
        if (own >= require)
        {
            this._grabBtn.gameObject.SetActive(false);
            _textObject.SetActive(true);
            _numLabel.text = string.Format(_GetTextName(102280), own);
        }
        else
        {
            _textObject.SetActive(false);
            _grabBtn.gameObject.SetActive(true);
        }

        

    }

    private void _RequestRivalList()
    {

    }
}
