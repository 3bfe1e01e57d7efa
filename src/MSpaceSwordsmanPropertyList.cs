public class MSpaceSwordsmanPropertyList
{
}
