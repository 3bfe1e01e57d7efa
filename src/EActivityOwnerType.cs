/// <summary>
/// One member, eActivityWnd, which is also the default value 0.
/// </summary>
public enum EActivityOwnerType
{
    eActivityWnd,
}
