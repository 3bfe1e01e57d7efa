public class CombineItemData
{
}
