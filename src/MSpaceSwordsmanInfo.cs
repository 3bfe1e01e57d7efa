public class MSpaceSwordsmanInfo
{
}
