public class SceneInterface
{
}
