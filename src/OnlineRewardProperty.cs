/// <summary>
/// Declares an empty class with no members or behaviour of its own.
/// </summary>
public class OnlineRewardProperty
{


}
