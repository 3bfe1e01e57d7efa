/// <summary>
/// Static connection settings that all read as unset: the flag is false, the strings are empty and
/// the port is -1.
/// </summary>
public class TestServerConfig
{
    public static readonly bool ConfigValidFlag = false;
    public static readonly string GameServerNameKey = string.Empty;
    public static readonly string GameServerNote = string.Empty;
    public static readonly string IPAddress = string.Empty;
    public static readonly int IPPort = -1;
}
