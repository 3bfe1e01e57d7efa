/// <summary>
/// The region this client is built for (mArea), which some warnings depend on.
/// </summary>
public class AreaConfig
{
	static AreaConfig _instance;

	public static AreaConfig Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AreaConfig();
			}
			return _instance;
		}
	}

	public e_Area mArea;
}
