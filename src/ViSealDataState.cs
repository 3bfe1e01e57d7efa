
/// <summary>State of a data row sent by the server (an activity and the like).</summary>
public enum ViSealDataState
{
	NONE = 0,
	ACTIVE = 1,
	DEACTIVE = 2,
}
