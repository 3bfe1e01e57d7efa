/// <summary>
/// Chat channels, as numbered in a chat record.
/// </summary>
public enum CHAT_CHANNEL
{
	CHAT_CHANNEL_SYSTEM,
	CHAT_CHANNEL_WORLD,
}
