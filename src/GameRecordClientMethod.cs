/// <summary>
/// The GameRecord entity's client methods; it has none of its own, so every call goes to the
/// base execer.
/// </summary>
public enum GameRecordClientMethod
{
}
