/// <summary>
/// The navigation layers of a space: their names (handed to the FSM globals) and which of them
/// are active.
/// </summary>
public static class NavigationDataDefine
{
    /// <summary>
    /// Twenty layers, 0 to 19. Each value's integer is its index into SpaceLayer_Name and into the
    /// active flags.
    /// </summary>
    public enum SPACE_INDICATOR
    {
        SPACE_LAYER_0,
        SPACE_LAYER_1,
        SPACE_LAYER_2,
        SPACE_LAYER_3,
        SPACE_LAYER_4,
        SPACE_LAYER_5,
        SPACE_LAYER_6,
        SPACE_LAYER_7,
        SPACE_LAYER_8,
        SPACE_LAYER_9,
        SPACE_LAYER_10,
        SPACE_LAYER_11,
        SPACE_LAYER_12,
        SPACE_LAYER_13,
        SPACE_LAYER_14,
        SPACE_LAYER_15,
        SPACE_LAYER_16,
        SPACE_LAYER_17,
        SPACE_LAYER_18,
        SPACE_LAYER_19,
    }

    /// <summary>
    /// The names are listed in enum order, so SpaceLayer_Name[(int)layer] gives the name of that
    /// layer.
    /// </summary>
    public static readonly string[] SpaceLayer_Name = new string[]
    {
        "SPACE_LAYER_0", "SPACE_LAYER_1", "SPACE_LAYER_2", "SPACE_LAYER_3", "SPACE_LAYER_4",
        "SPACE_LAYER_5", "SPACE_LAYER_6", "SPACE_LAYER_7", "SPACE_LAYER_8", "SPACE_LAYER_9",
        "SPACE_LAYER_10", "SPACE_LAYER_11", "SPACE_LAYER_12", "SPACE_LAYER_13", "SPACE_LAYER_14",
        "SPACE_LAYER_15", "SPACE_LAYER_16", "SPACE_LAYER_17", "SPACE_LAYER_18", "SPACE_LAYER_19",
    };

    /// <summary>
    /// Sized from the name array, so the enum and the names must grow together. All layers start
    /// inactive.
    /// </summary>
    private static readonly bool[] _active = new bool[SpaceLayer_Name.Length];

    public static void ActiveSpaceLayer(SPACE_INDICATOR layer)
    {
        // The enum value is used directly as the index. A value cast from an int outside 0 to 19
        // throws IndexOutOfRangeException.
        _active[(int)layer] = true;
    }

    public static void DeactiveSpaceLayer(SPACE_INDICATOR layer)
    {
        _active[(int)layer] = false;
    }

    public static void ActiveAllSpaceLayer()
    {
        // Walks every flag, so the result does not depend on earlier per-layer calls.
        for (int i = 0; i < _active.Length; ++i)
        {
            _active[i] = true;
        }
    }

    public static void DeactiveAllSpaceLayer()
    {
        for (int i = 0; i < _active.Length; ++i)
        {
            _active[i] = false;
        }
    }
}
