public class CornucopiaDataProperty
{
}
