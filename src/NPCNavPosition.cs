public class NPCNavPosition
{
}
