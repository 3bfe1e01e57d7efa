/// <summary>
/// Has no fields; its serializer writes and reads nothing for it.
/// </summary>
public class StrongholdSimpleMessage
{
}
