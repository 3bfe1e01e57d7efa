/// <summary>
/// Single instance of the UIBattleDAL.
/// </summary>
public class UIBattleDAL
{
    static UIBattleDAL _mInstance = null;
    public static UIBattleDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIBattleDAL();
            }
            return _mInstance;
        }
    }
}
