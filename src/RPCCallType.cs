/// <summary>
/// Enumerates RPC call kinds; the only one defined targets an entity.
/// </summary>
public enum RPCCallType
{
    RPC_CALL_ENTITY,
}
