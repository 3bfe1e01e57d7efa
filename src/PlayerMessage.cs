/// <summary>
/// Messages the server sends to the player outside the entity RPCs.
/// </summary>
public static class PlayerMessage
{
    /// <summary>
    /// No message of this kind is handled by the client; each is noted and its payload left unread.
    /// </summary>
    public static void OnServerMessage(ushort msgID, ulong types, ViIStream IS)
    {
        ViDebuger.Note("PlayerMessage.OnServerMessage", msgID, types, IS.RemainLength);
    }
}
