using System.Collections.Generic;

/// <summary>
/// Texts the player typed into the chat box, newest last, so the record button can bring them
/// back one after another.
/// </summary>
public class UIChatRecordDataManager
{
    private const int MAX_RECORD = 20;

    static UIChatRecordDataManager _mInstance = null;
    public static UIChatRecordDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIChatRecordDataManager();
            }
            return _mInstance;
        }
    }

    private List<string> _records = new List<string>();
    private int _cursor = 0;    // index GetPrev returns next time; Count means "after the newest"

    /// <summary>
    /// Appends a text (the oldest one is dropped past MAX_RECORD) and moves the cursor past it.
    /// </summary>
    public void Add(string words)
    {
        if (string.IsNullOrEmpty(words))
        {
            return;
        }
        _records.Add(words);
        if (_records.Count > MAX_RECORD)
        {
            _records.RemoveAt(0);
        }
        _cursor = _records.Count;
    }

    /// <summary>
    /// Steps back through the texts, newest first, and wraps round to the newest after the
    /// oldest. Empty when nothing was recorded.
    /// </summary>
    public string GetPrev()
    {
        if (_records.Count == 0)
        {
            return string.Empty;
        }
        _cursor--;
        if (_cursor < 0)
        {
            _cursor = _records.Count - 1;
        }
        return _records[_cursor];
    }
}
