/// <summary>
/// Asset kinds; the default value 0 is TYPE_GameObject, not TYPE_None.
/// </summary>
public enum AssetObjectType
{
    TYPE_GameObject,
    TYPE_Texture,
    TYPE_AudioClip,
    TYPE_None,
    TYPE_Shader,
    TYPE_BlobStream,
}
