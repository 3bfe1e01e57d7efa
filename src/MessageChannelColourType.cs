/// <summary>
/// Enum of message channel colour types; only World is declared.
/// </summary>
public enum MessageChannelColourType
{
    World,
}
