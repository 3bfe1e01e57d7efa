/// <summary>
/// Declares a single operation kind, which has value 0 as the first member.
/// </summary>
public enum OperationType
{
    OPERATION_TYPE_RESET_WUDAO_ENEMIES,
}
