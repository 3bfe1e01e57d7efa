/// <summary>
/// Holds one mail's display fields, which are read-only from outside; the values come either from a
/// received email property or from explicit arguments, and only Read changes them afterwards.
/// </summary>
public class UIMailData
{
    private ulong _id;
    private string _title;
    private string _content;
    private long _sendTime;
    private bool _isDrawed;
    private string _speaker;
    private int _chanelID;
    private int _num;
    private uint _itemTempleteID;
    private bool _isRead;
    private byte _forwardType;
    private string _forwardValue;


    public ulong ID
    {
        get
        {
            return _id;
        }
    }

    public string Content
    {
        get
        {
            return _content;
        }
    }

    public string Speaker
    {
        get
        {
            return _speaker;
        }
    }

    public int ChanelID
    {
        get
        {
            return _chanelID;
        }
    }

    public string Title
    {
        get
        {
            return _title;
        }
    }

    public long SendTime
    {
        get
        {
            return _sendTime;
        }
    }

    public int Num
    {
        get
        {
            return _num;
        }
    }

    public bool IsRead
    {
        get
        {
            return _isRead;
        }
    }

    /// <summary>
    /// Returns the drawn flag, which Init sets to true when the mail's receive state is above zero.
    /// </summary>
    public bool IsTaked
    {
        get
        {
            return _isDrawed;
        }
    }

    public uint ItemTemplteID
    {
        get
        {
            return _itemTempleteID;
        }
    }

    public byte ForwardType
    {
        get
        {
            return _forwardType;
        }
    }

    public string ForwardValue
    {
        get
        {
            return _forwardValue;
        }
    }

    /// <summary>
    /// Attachment count and template come from the first attachment via MailDAL, and the body comes
    /// from EmailParameter through MailDAL.GetMainContent. Receive and read states count as true
    /// when above zero. The channel ID is not set here and stays at its default of 0.
    /// </summary>
    public void Init(ReceiveDataEmaiProperty email)
    {
        int attachCount = 0;
        uint itemTempleteID = 0;

        MailDAL.GetFirstAttachData(email.AttachItemList, ref attachCount, ref itemTempleteID);

        _id = email.EmailID.Value;
        _title = email.Title.Value;
        _content = MailDAL.GetMainContent(email.EmailParameter.Value);
        _sendTime = email.SendTime.Value;
        _isDrawed = email.ReceiveState.Value > 0 ? true : false;
        _speaker = email.DeliverName.Value;
        _num = attachCount;
        _itemTempleteID = itemTempleteID;
        _isRead = (int)email.ReadState > 0 ? true : false;
        _forwardType = (byte)email.ForwardType;
        _forwardValue = (string)email.ForwardValue;
    }

    /// <summary>
    /// Copies every field as given; UIMailDataManager.AddData calls it with forward type 0 and an
    /// empty forward value.
    /// </summary>
    public void Init(ulong id, string title, string content, long sendTime, bool isDrawed, string speaker, int channelID, int attachCount, uint itemTempleteID, bool isRead, byte forwardType, string forwardValue)
    {
        _id = id;

        _title = title;

        _content = content;

        _sendTime = sendTime;

        _isDrawed = isDrawed;

        _speaker = speaker;

        _chanelID = channelID;

        _num = attachCount;

        _itemTempleteID = itemTempleteID;

        _isRead = isRead;

        _forwardType = forwardType;

        _forwardValue = forwardValue;

    }

    /// <summary>
    /// Sets only the local flag; nothing here reports the read to the server or to the manager.
    /// </summary>
    public void Read()
    {
        _isRead = true;
    }
}
