/// <summary>
/// Defines two connection-setting records. The view record holds only the game host and port. The
/// full record adds game database, database account, and log server fields as plain strings and
/// ints.
/// </summary>
public class ServerConfigViewStruct : ViSealedData
{
    public string GameIP;
    public int GamePort;
}

public class ServerConfigStruct : ViSealedData
{
    public string GameIP;
    public int GamePort;
    public string GameDBIP;
    public int GameDBPort;
    public string DBName;
    public string DBIP;
    public int DBPort;
    public string DBAccount;
    public string DBPassword;

    public string GameLogIP;
    public int GameLogPort;
    public string LogDBName;
    public string LogDBIP;
    public int LogDBPort;
}
