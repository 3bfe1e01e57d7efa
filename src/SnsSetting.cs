/// <summary>
/// Loaded from the "Sns_Setting" table; field names must match the table columns for the utility to
/// fill them.
/// </summary>
public class SnsSetting
{
    public string mFbAppId;                // FaceBook AppId
    public string mFbAppSecret;            // FaceBook AppSecret Key
    public string mTwAppKey;               // Twitter AppKey
    public string mTwAppSecret;            // Twitter AppSecret Key
    public string mGooglePlusClientId;     // GooglePlus Client Id
    public string mApsNumber;              // aps service number
    public string mApsAppKey;              // aps service appkey
    public string mApsAppSecret;           // aps service appsecret
    public string mServerUrl;              // aps service server url
    public string mAuthBaseUrl;            // aps service auth server url
    public string mApsRegisterKey;         // aps register key for issue comment
}
public partial class file_script_data
{
	public SnsSetting SnsSettingData;
	
	/// <summary>
	/// Returns a fresh lookup; it does not assign SnsSettingData.
	/// </summary>
	public SnsSetting getSnsSettingData()
	{
		return m_HayUtilTable.GetTable<SnsSetting>("Sns_Setting");
	}
}
