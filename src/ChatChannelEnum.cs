public enum ChatChannelEnum
{
    world,
    personal,
    personalService,
    union,
}
