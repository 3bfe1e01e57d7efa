public class EquipStrengthProperty
{
}
