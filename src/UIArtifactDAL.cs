/// <summary>
/// Values the artifact views show that come from the data tables.
/// </summary>
public class UIArtifactDAL
{
    public UIArtifactDAL() { }

    #region 单体实例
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
    #endregion

    /// <summary>
    /// The power of a book is its initial attribute value; 0 for an id with no row.
    /// </summary>
    public int GetPower(uint mentalBookID)
    {
        MentalBookStruct book = ViSealedDB<MentalBookStruct>.GetData(mentalBookID);
        if (book == null)
        {
            return 0;
        }
        return book.PropertyBaseValue;
    }
}
