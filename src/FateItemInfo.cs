/// <summary>
/// What a fate entry of the role fate window stands for; the entry hands it back when clicked.
/// </summary>
public class FateItemInfo
{
}
