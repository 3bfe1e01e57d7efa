public class ArtifactProperty
{
}
