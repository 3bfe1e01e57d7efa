public enum SpaceEventActivityType
{
    EM_BABELTOWERBATTLE,
}
