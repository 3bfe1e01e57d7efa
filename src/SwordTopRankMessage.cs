/// <summary>
/// Has no fields; its serializer writes nothing per message.
/// </summary>
public class SwordTopRankMessage
{
}
