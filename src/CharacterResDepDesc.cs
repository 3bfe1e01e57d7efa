public class CharacterResDepDesc
{
}
