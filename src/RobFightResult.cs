public class RobFightResult
{
}
