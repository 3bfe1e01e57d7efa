public class LevelTimeModule
{
}
