/// <summary>
/// Record with no fields; its serializer writes and reads nothing for it.
/// </summary>
public class MentalStrengthProperty
{
}
