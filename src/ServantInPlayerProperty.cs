public class ServantInPlayerProperty
{
}
