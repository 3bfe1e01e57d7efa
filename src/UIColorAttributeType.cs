/// <summary>
/// The opType that UIColorAttributeUPWnd.SetData takes for an equipment change: 1 is star-up,
/// 2 is rank-up (the rank-up panel passes EquipUp).
/// </summary>
public enum UIColorAttributeType
{
    EquipUp = 2,
}
