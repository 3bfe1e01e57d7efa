public class CreateRoleProperty
{
}
