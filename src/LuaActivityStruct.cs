/// <summary>
/// Describes a Lua-driven activity: its type, string start and end times, VIP limit, icons, UI type
/// and Lua bundle name.
/// </summary>
public class LuaActivityStruct : ViSealedData
{
	public ViEnum32<LuaActivityType> ActionType;
	public string StartTime;
	public string EndTime;
	public int VipLimit;
	public string PictureIcon;
	public string WordIcon;
	public string UiType;
    public int TimeType;

    public string LuaBundleName;

    public enum LuaActivityType
    {
        ACTION_TYPE_NULL = 0,
    }
}
