/// <summary>
/// Chat channel kinds; CHAT_CHANNEL_GANG is the only member, with value 0.
/// </summary>
public enum ChatChannelTypeEnum
{
    CHAT_CHANNEL_GANG,
}
