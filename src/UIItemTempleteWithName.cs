public class UIItemTempleteWithName
{
}
