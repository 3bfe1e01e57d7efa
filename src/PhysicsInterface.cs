/// <summary>
/// Steps the game's own physics once a frame. The characters and effects move by the engine's
/// physics, which steps itself, so there is nothing of the game's own to advance.
/// </summary>
public static class PhysicsInterface
{
	public static void UpdateAllPhysics(float deltaTime)
	{
	}
}
