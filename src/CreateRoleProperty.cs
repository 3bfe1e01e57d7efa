/// <summary>
/// Plain data record holding only the role name string.
/// </summary>
public class CreateRoleProperty
{
    public string RoleName;
}
