public class PlantProperty
{
}
