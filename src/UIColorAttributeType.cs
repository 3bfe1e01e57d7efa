public enum UIColorAttributeType
{
    EquipUp,
}
