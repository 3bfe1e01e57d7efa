/// <summary>
/// The reply of a play data query made while servers are merged; the merge handlers receive it
/// with the server, play and fix IDs.
/// </summary>
public class DBOperation_QueryPlayData_Replication
{
}
