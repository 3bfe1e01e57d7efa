/// <summary>
/// Enum with no named members; a default instance has value 0.
/// </summary>
public enum FeatureConditionType
{
}
