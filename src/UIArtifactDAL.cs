/// <summary>
/// Single instance of the UIArtifactDAL.
/// </summary>
public class UIArtifactDAL
{
    static UIArtifactDAL _mInstance = null;
    public static UIArtifactDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIArtifactDAL();
            }
            return _mInstance;
        }
    }
}
