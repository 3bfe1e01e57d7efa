/// <summary>
/// Single instance of the UIGuideDataManager.
/// </summary>
public class UIGuideDataManager
{
    static UIGuideDataManager _mInstance = null;
    public static UIGuideDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIGuideDataManager();
            }
            return _mInstance;
        }
    }
}
