/// <summary>
/// Single instance of the UIChatRecordDataManager.
/// </summary>
public class UIChatRecordDataManager
{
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
}
