/// <summary>
/// Reads texts of the UI text table by id.
/// </summary>
public class UITextDAL
{
    public UITextDAL() { }

    #region 单体实例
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
    #endregion

    /// <summary>
    /// Empty when the table has no row with that id.
    /// </summary>
    public string GetTextName(int id)
    {
        UITextStruct textStruct = ViSealedDB<UITextStruct>.GetData(id);
        if (textStruct == null)
        {
            return string.Empty;
        }
        return textStruct.Name;
    }
}
