/// <summary>
/// An item shown in a reward, settle or package list: what kind it is, its template and count.
/// </summary>
public class ItemDataBase
{
    public BaseCommonItemEnum ItemType;
    public int ItemTemplate;
    public int Num;

    public virtual int GetNum()
    {
        return Num;
    }
}
