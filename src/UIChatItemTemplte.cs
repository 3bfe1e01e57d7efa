using UnityEngine;

/// <summary>
/// One message row of the chat list: the speaker on "NameLabel", the text on "ContentLabel". A
/// click on the name of another player asks for that player's card.
/// </summary>
public class UIChatItemTemplte : MonoBehaviour
{
    private UILabel _nameLabel;
    private UILabel _contentLabel;
    private UIChatData _data;

    public UIChatData Data
    {
        get { return _data; }
    }

    public void AddReference()
    {
        _nameLabel = _FindLabel("NameLabel");
        _contentLabel = _FindLabel("ContentLabel");
    }

    public void SetData(UIChatData data)
    {
        _data = data;
        if (_nameLabel != null)
        {
            _nameLabel.text = data.Speaker;
        }
        if (_contentLabel != null)
        {
            _contentLabel.text = data.Content;
        }
    }

    public void AddEventListener()
    {
        if (_nameLabel != null)
        {
            UIEventListener.Get(_nameLabel.gameObject).onClick = _NameOnClick;
        }
    }

    private void _NameOnClick(GameObject go)
    {
        if (_data == null || _data.ID == Player.LocalPlayerID)
        {
            return;
        }
        // The answer opens the speaker's card over the chat, whose Talk starts the private chat.
        PlayerCellInvoker.PlayerRequestTargetPlayerSimpleData(Player.LocalPlayer, _data.ID);
    }

    private UILabel _FindLabel(string path)
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<UILabel>() : null;
    }
}
