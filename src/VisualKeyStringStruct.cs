/// <summary>
/// Holds a string Value per key. The Value extension looks the key up in ViSealedDB and returns the
/// key itself when no record is found.
/// </summary>
public class VisualKeyStringStruct : ViSealedData
{
    public string Value;
}

public static class VisualKeyStringStructAssisstant
{
    public static string Value(this string name)
    {
        VisualKeyStringStruct kVisualKeyStingStruct = ViSealedDB<VisualKeyStringStruct>.GetData(name);
        if (kVisualKeyStingStruct != null)
        {
            return kVisualKeyStingStruct.Value;
        }
        return name;
    }
}
