/// <summary>
/// Holds one fixed unsigned 64-bit identifier in the static ID field.
/// </summary>
public class ProjectAVersion
{
    public static readonly ulong ID = 1486982332;
}
