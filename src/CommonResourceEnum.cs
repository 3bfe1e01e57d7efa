/// <summary>
/// Common resource kinds; ButtonClick is the only member, with value 0.
/// </summary>
public enum CommonResourceEnum
{
    ButtonClick,
}
