/// <summary>
/// Single instance of the UIBattleWndDAL.
/// </summary>
public class UIBattleWndDAL
{
    static UIBattleWndDAL _mInstance = null;
    public static UIBattleWndDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIBattleWndDAL();
            }
            return _mInstance;
        }
    }
}
