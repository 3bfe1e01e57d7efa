/// <summary>
/// Lists RPC method identifiers for account naming, role creation, renaming and ping.
/// </summary>
public enum RPCMethodDefine
{
    AcountCell_RandomName,
    AcountCell_CreateRole,
    AccountRequestReName,
    AccountPing,
}
