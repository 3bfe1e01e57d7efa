/// <summary>
/// Sealed data record holding an image path, start and end time strings, and an integer TimeType.
/// </summary>
public class ADImageStruct : ViSealedData
{
    public string ImagePath;
    public string StartTime;
    public string EndTime;
    public int TimeType;

};
