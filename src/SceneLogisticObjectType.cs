/// <summary>
/// Kinds of scene logistic objects; only SLOT_MONSTER, value 0, is defined.
/// </summary>
public enum SceneLogisticObjectType
{
    SLOT_MONSTER,
}
