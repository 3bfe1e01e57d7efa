/*
 * One selectable chat channel tab: SetData stores a channel index, and a click on the tab's own
 * GameObject passes that index to the delegate set through SetDele, if there is one. SetSelected
 * swaps the background sprite and its width, so AddReference must already have found the
 * background.
 */
using UnityEngine;

public class ChatChannelItem : BaseSubPanelComp
{    
    private UIDelegate.Dele<int> _onSelectedDele;

    private UISprite _backSprite;

    int _channelIndex;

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
        _backSprite = transform.Find("Background").GetComponent<UISprite>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.gameObject).onClick = _OnClick;
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public void SetData(int channel)
    {
        _channelIndex = channel;
    }
    /// <summary>
    /// A selected tab uses the wider 241-pixel sprite; an unselected tab uses 211.
    /// </summary>
    public void SetSelected(bool bActiive)
    {
        if (bActiive)
        {
            _backSprite.spriteName = "tab0";
            _backSprite.width = 241;
        }
        else
        {
            _backSprite.spriteName = "tab1";
            _backSprite.width = 211;
        }
    }
    public void SetDele(UIDelegate.Dele<int> dele)
    {
        _onSelectedDele = dele;
    }
    void _OnClick(GameObject go)
    {
        if (_onSelectedDele != null)
        {
            _onSelectedDele(_channelIndex);
        }
    }
}
