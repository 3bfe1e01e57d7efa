public class CharacterResDependDesc
{
}
