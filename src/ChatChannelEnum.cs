/// <summary>
/// Chat channels in tab order: tab 0 is world, 1 personal, 2 union, 3 personalService.
/// </summary>
public enum ChatChannelEnum
{
    world = 0,
    personal = 1,
    union = 2,
    personalService = 3,
}
