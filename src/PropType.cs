/// <summary>
/// Names the two sides a property can belong to, server or client.
/// </summary>
public enum PropType
{
    Server,
    Client,
}
