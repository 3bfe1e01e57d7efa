/// <summary>
/// Activity types of an event space, compared with the space's ActivityType value.
/// </summary>
public static class SpaceEventActivityType
{
    public const int EM_BABELTOWERBATTLE = 1;
}
