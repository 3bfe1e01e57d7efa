public class UnionStoreItem
{
}
