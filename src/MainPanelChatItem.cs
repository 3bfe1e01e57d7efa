
/*
 * One chat line in the main panel. SetData shows the row, puts a colored speaker tag chosen by
 * sender and channel in front of the message, resizes the BoxCollider to the label's new height
 * and turns on the matching channel title object. Tapping the row opens the chat window, but only
 * once the talk feature's level limit allows it.
 */
using UnityEngine;

public class MainPanelChatItem : MonoBehaviour
{
    public GameObject _titlePrivate;
    public GameObject _titleWord;
    public GameObject _titleGuild;
    public GameObject _titleSystem;
    public UILabel _chatLabel;

    private UIChatData data;

    public void Start()
    {
        UIEventListener.Get(gameObject).onClick = _ChatOnClick;
    }

    public void SetData(UIChatData data)
    {
        gameObject.SetActive(true);
        string speaker;
        string content;
        
        // The local player's own messages take the player colors whatever their channel. Only
        // other speakers are colored by channel 0, 1 or 2, and any other channel gets no speaker
        // tag.
        if (data.ID == Player.LocalPlayerID)
        {
            speaker = (string)(ConstValue.PlayerNameColor) + ViSealedDB<UITextStruct>.Data(101490).Name + (string)(ConstValue.PlayerNameColor) + data.Speaker + ViSealedDB<UITextStruct>.Data(101491).Name;
            content = (string)(ConstValue.PlayerTextColor) + data.Content;
        }
        else if (data.ChanelID == 0)
        {
            speaker = (string)(ConstValue.PrivateNameColor) + ViSealedDB<UITextStruct>.Data(101500).Name + (string)(ConstValue.PrivateNameColor) + data.Speaker + ViSealedDB<UITextStruct>.Data(101501).Name;
            content = (string)(ConstValue.PrivateTextColor) + data.Content;
        }
        else if (data.ChanelID == 1)
        { 
            speaker = (string)(ConstValue.WordNameColor) + ViSealedDB<UITextStruct>.Data(101510).Name + (string)(ConstValue.WordNameColor) + data.Speaker + ViSealedDB<UITextStruct>.Data(101511).Name;
            content = (string)(ConstValue.WordTextColor) + data.Content;
        }
        else if (data.ChanelID == 2)
        { 
            speaker = (string)(ConstValue.GuildNameColor) + ViSealedDB<UITextStruct>.Data(101520).Name + (string)(ConstValue.GuildNameColor) + data.Speaker + ViSealedDB<UITextStruct>.Data(101521).Name;
            content = (string)(ConstValue.GuildTextColor) + data.Content;
        }
        else
        {
            speaker = string.Empty;
            content = data.Content;
        }

        _chatLabel.text = speaker + content;
        // The collider follows the text height. A 48-pixel label gives a height of 52 and, since
        // (48 - 24) / 2 is 12, a center y of -19. A 24-pixel label gives 28 and -7.
        gameObject.GetComponent<BoxCollider>().size = new Vector3(gameObject.GetComponent<BoxCollider>().size.x, _chatLabel.height + 4);
        gameObject.GetComponent<BoxCollider>().center = new Vector3(gameObject.GetComponent<BoxCollider>().center.x, -7 - (_chatLabel.height - 24) / 2);

        // The title depends only on the channel, not the sender, so the player's own channel-1
        // line still shows the channel-1 title.
        if (data.ChanelID == 0)
        {
            _titlePrivate.SetActive(true);
}
        else if (data.ChanelID == 1)
        {
            _titleWord.SetActive(true);
        }
        else if (data.ChanelID == 2)
        {
            _titleGuild.SetActive(true);
        }
        else
        {
            _titleSystem.SetActive(true);
        }
    }

    void _ChatOnClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_TALK,true))
        {
            return;
        }
        AllWndInstance.Instance.MainWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_CHAT);
    }
}
