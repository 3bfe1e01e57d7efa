/// <summary>
/// Two craft buffer states, new and end.
/// </summary>
public enum ReceiveDataCraftBufferState
{
    CRAFT_BUFFER_STATE_NEW,
    CRAFT_BUFFER_STATE_END,
}
