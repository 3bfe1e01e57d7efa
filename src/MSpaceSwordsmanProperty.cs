public class MSpaceSwordsmanProperty
{
}
