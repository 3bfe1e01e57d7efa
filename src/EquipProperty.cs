public class EquipProperty
{
}
