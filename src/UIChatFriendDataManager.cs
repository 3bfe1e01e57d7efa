using System.Collections.Generic;

/// <summary>
/// Other players met in chat this session, keyed by id, with the name, VIP level and level they
/// last spoke with. Cleared when the game ends.
/// </summary>
public class UIChatFriendDataManager
{
    public class ChatFriendData
    {
        public ulong ID;
        public string Name;
        public int Vip;
        public int Level;
    }

    static UIChatFriendDataManager _mInstance = null;
    public static UIChatFriendDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIChatFriendDataManager();
            }
            return _mInstance;
        }
    }

    private Dictionary<ulong, ChatFriendData> _friendDict = new Dictionary<ulong, ChatFriendData>();

    /// <summary>
    /// Adds the speaker or refreshes what is kept for them.
    /// </summary>
    public void AddData(ulong id, string name, int vip, int level)
    {
        ChatFriendData data;
        if (!_friendDict.TryGetValue(id, out data))
        {
            data = new ChatFriendData();
            data.ID = id;
            _friendDict.Add(id, data);
        }
        data.Name = name;
        data.Vip = vip;
        data.Level = level;
    }

    public void Clear()
    {
        _friendDict.Clear();
    }
}
