/// <summary>
/// A servant entity the server has in view (one of the player's fighters in a space). EndAI stops
/// whatever its character was doing on its own: the character stops moving.
/// </summary>
public class Servant : ViSimpleEntity<object>, ViEntity, ViRPCEntity
{
	public void EndAI()
	{
		iCharacterControllerBaseInterface character = GameWorld.Instance.GetCharacter(ID);
		if (character != null)
		{
			character.TerminateMove_AICommand();
		}
	}
}
