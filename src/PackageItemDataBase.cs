/// <summary>
/// An item of the package (bag), with the ID of the entry it stands for.
/// </summary>
public class PackageItemDataBase : ItemDataBase
{
    public ulong ID;
}
