public class FriendRelationProperty
{
}
