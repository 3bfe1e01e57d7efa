/// <summary>
/// Single instance of the UITextDAL.
/// </summary>
public class UITextDAL
{
    static UITextDAL _mInstance = null;
    public static UITextDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UITextDAL();
            }
            return _mInstance;
        }
    }
}
