public class HayCharacterBehaveControl
{
}
