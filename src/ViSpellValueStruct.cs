
/// <summary>A value group of a data table row; its fields are not read by the client.</summary>
public class ViSpellValueStruct
{
}
