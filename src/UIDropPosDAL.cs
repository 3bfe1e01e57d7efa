/// <summary>
/// Single instance of the UIDropPosDAL.
/// </summary>
public class UIDropPosDAL
{
    static UIDropPosDAL _mInstance = null;
    public static UIDropPosDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIDropPosDAL();
            }
            return _mInstance;
        }
    }
}
