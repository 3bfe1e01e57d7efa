/*
 * Connects the game to an Android account and payment channel through the current Unity activity,
 * which `Init` fetches on `Awake` and every later call goes through. Login results arrive as a
 * pipe-separated string in `onAccountLogin`, which fills the user name, open id and token and then
 * asks the game server to log in. `Pay` builds the order fields, signs them with RSA and hands
 * them to the `ContinuePay` coroutine. That coroutine posts them as JSON to the order endpoint,
 * polling once per frame. Only when the order is accepted does it call the activity's `Pay`
 * method.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;


public class AmigoSdkMgr : SdkMgrBase
{
		private const string apiKey = "YOUR_API_KEY";
		private const string secrectKey = "YOUR_SECRET_KEY";
		private const string publicKey = "YOUR_PUBLIC_KEY";
		private const string privateKey = "YOUR_PRIVATE_KEY";

		
		/// <summary>
		/// Filled only by onAccountLogin and reset to empty by ExecExit or a cancelled login; Pay
		/// uses it as the player id.
		/// </summary>
		private string m_OpenId;
		private string m_Authtoken;
		
		/// <summary>
		/// Null until Init runs, so Login, Pay and role updates all depend on Awake having run
		/// first.
		/// </summary>
		AndroidJavaObject ao;
	
	
		public override bool IsChannelHasExitDialog()
		{
				return false;
		}	
		
		public override string GetUserName()
		{	
				return mUserName;
		}
		
		public override string GetToken()
		{
				return m_Authtoken;
		}
		
		/// <summary>
		/// Returns token, open id, an empty slot and the channel's numeric service id in that fixed
		/// order, or null when not logged in.
		/// </summary>
		public override string[] GetLoginInfoStrArray()
		{
				if ( mIsLogined )
				{
						string serviceid = ((int)E_SERVICE_PROVIDER.E_SERVICE_PROVIDER_Amigo).ToString();
						string[] ret = {m_Authtoken, m_OpenId, string.Empty, serviceid};
						return ret;
				}
				return null;
		}		
		
		/// <summary>
		/// Reorders the arguments for SdkSetRoleInfo, which expects level before zone id and name
		/// after it.
		/// </summary>
		public override void SetRoleData(string role_id, string role_name, string role_level="1", string zone_id="", string zone_name="")
		{
				SdkSetRoleInfo(role_id, role_level, zone_id, role_name, zone_name);
		}
		
		public override void SetRoleDataOnLevelUp(string role_id, string role_name, string role_level="1", string zone_id="", string zone_name="")
		{
				SetRoleData(role_id, role_name, role_level, zone_id, zone_name);
		}
		
		
		protected override void ExecExit()
		{
				mIsLogined = false;
				mIsLogin = false;
				mIsLogout = false;
				mUserName = string.Empty;
				m_OpenId = string.Empty;
				m_Authtoken = string.Empty;
		}	
		
		public void onAccountLogin(string data)
		{
				Debug.LogError("账号登录");
  			// Expects "name|openid|token"; with fewer than three parts the method returns before
  			// any login state changes.
  			string[] dataarray = data.Split('|');
				if ( dataarray.Length < 3 )
						return;
				mIsLogin = false;
				mIsLogined = true;
				mIsLogout = false;
				mUserName = dataarray[0];
				m_OpenId = dataarray[1];
				m_Authtoken = dataarray[2];
				SDKManager.Instance.LoginGameServer();				
		}
		   
		public void onAccountLoginCancled()
		{
				Debug.LogError("登录取消");
				mIsLogined = false;
				mIsLogin = false;
				mIsLogout = false;
				mUserName = string.Empty;
				m_OpenId = string.Empty;
				m_Authtoken = string.Empty;			
		}			
	
	
	
	void Awake()
	{
			Init();
	}

	/// <summary>
  /// 初始化SDK
  /// </summary>
	public override void Init()
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
    	ao = jc.GetStatic<AndroidJavaObject>("currentActivity");		
		    mIsInitialized = true;
	}
	
	/// <summary>
  /// 登录
  /// </summary>	
	public override void Login()
	{
		ao.Call( "SdkLogin" );	
	}	
	
	
	/// <summary>
	/// Sends nothing unless logged in; for example id 7, level 1, zone s1, name Hero, zone name Z
	/// becomes "7|1|s1|Hero|Z".
	/// </summary>
	private void SdkSetRoleInfo( string roleId, string roleLevel, string serviceAreaID, string roleName, string serviceAreaName)
	{
			if ( IsLogined )
			{
					string roleinfo = roleId+ '|' + roleLevel + '|' + serviceAreaID + '|' + roleName + '|' + serviceAreaName;
					ao.Call( "SetRoleInfo", roleinfo);
			}
			
			
	}
		
	public override void Pay(uint moneyAmount, string productName, string productID, string callbackURI, string appOrderID)
	{
			if ( !IsLogined )
					return;
			
			string playerid = m_OpenId;
			string api_key  = apiKey;
			string deal_price = moneyAmount.ToString();
			string deliver_type = "1";
			string expire_time = DateTime.Now.AddDays(1).ToString("yyyyMMddHHmmss");
			string notify_url = callbackURI;
			
			string out_order_no = GameApplication.Instance.ServerIP + '|' + GameApplication.Instance.ServerPort + '|' + productID + '|' + appOrderID;
			
			out_order_no = out_order_no.Replace('.','_');
			string subject = productName;
			string submit_time = DateTime.Now.ToString("yyyyMMddHHmmss");
			string total_fee = moneyAmount.ToString();
			string sign = string.Empty;

			
			Dictionary<string, string> dicSign = new Dictionary<string, string>();
			dicSign.Add("api_key", api_key);
			dicSign.Add("deal_price", deal_price);
			dicSign.Add("deliver_type", deliver_type);
			dicSign.Add("expire_time", expire_time);
			dicSign.Add("notify_url", notify_url);
			dicSign.Add("out_order_no", out_order_no);
			dicSign.Add("subject", subject);
			dicSign.Add("submit_time", submit_time);
			dicSign.Add("total_fee", total_fee);
			
			// Keys are sorted so the signed string has a fixed order, starting api_key,
			// deal_price, deliver_type; only the values are joined, with no separators.
			List<string> fields = new List<string>();
			fields.AddRange( dicSign.Keys );
			fields.Sort();
			
			string orignalString = string.Empty;
			foreach ( var fkey in fields)
			{
					orignalString += dicSign[fkey];		
			}

			sign = MyRSA.RSAFromPkcs8.Sign(orignalString, privateKey, "utf-8");
			
			// sign and player_id are added after signing, so neither is part of the signed string.
			dicSign.Add("sign", sign);
			dicSign.Add("player_id", playerid);
			
			StartCoroutine(ContinuePay(dicSign));
	}
	
	IEnumerator ContinuePay(Dictionary<string, string> signDic)
	{
	
			string url = "https://pay.gionee.com/order/create";
				
      HttpWebRequest request = System.Net.WebRequest.Create(url) as HttpWebRequest;	
			// Sets a process-wide callback, so it affects every later HTTPS request, not just this
			// one.
			ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;	
			request.ProtocolVersion = HttpVersion.Version10;
			request.Method = "POST";
			request.ContentType = "application/json";
			request.UserAgent = "Mozilla/5.0 (compatible; MSIE 8.0; Windows NT 5.2; SV1; .NET CLR 3.5.21022; .NET CLR 4.0.30319)";	
			string param = LitJson.JsonMapper.ToJson(signDic);
			byte[] bs = System.Text.Encoding.UTF8.GetBytes(param);
			request.ContentLength = bs.Length;
			
			Stream newStream = request.GetRequestStream();
			newStream.Write(bs, 0, bs.Length);
			newStream.Close();
			
			// The body is written synchronously; only the response is awaited, by checking
			// IsCompleted once per frame.
			IAsyncResult ar = request.BeginGetResponse(null, null);
			
			while ( !ar.IsCompleted )
			{
					yield return null;
			}
			
			Debug.LogError("协程等待结束");
			// An exception here or while parsing the JSON ends the coroutine before either branch
			// below runs.
			HttpWebResponse httpResponse = request.EndGetResponse(ar) as HttpWebResponse;
			
			StreamReader reader = new StreamReader(httpResponse.GetResponseStream());
			string responseJson = reader.ReadToEnd();
			reader.Close();
			Debug.LogError(responseJson);
			
			Dictionary<string, string> responseDic = LitJson.JsonMapper.ToObject<Dictionary<string, string>>(responseJson);
      // Success requires the status field to equal this exact string; any other value or a missing
      // field logs every request field instead.
      if ( responseDic.ContainsKey("status" ) && responseDic["status"] == "200010000" )
      {
      		Debug.Log("订单创建成功!");
      		// The activity receives the order number and submit time joined by a colon, matching
      		// values that were signed in Pay.
      		ao.Call("Pay", signDic["out_order_no"]+ ":" +signDic["submit_time"]);
			}
			else
			{
					Debug.LogError("订单创建失败!"+(responseDic.ContainsKey("status") ? responseDic["status"] : string.Empty) );
					string str = string.Empty;
					foreach ( var keyValue in signDic)
					{
							str += keyValue.Key + "-> "+ keyValue.Value + "\n";
					}
					Debug.LogError(str);
      }
			yield return null;
	}
	
	private void ReceiveResponse(IAsyncResult ar)
	{
			if ( ar.IsCompleted )
			{
					Debug.LogError("异步操作结束");
			}
	}
	
	private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
	{
			return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None; 
	}
	
  /// <summary>
  /// 将时间戳转为DateTime格式
  /// </summary>
  /// <param name="d">时间戳</param>
	public static DateTime ConvertToDateTime(double d)
	{
      // Adds d seconds to midnight 1970-01-01 passed through the local time-zone conversion.
      DateTime basetime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); DateTime result = basetime.AddSeconds(d);
			return result;
	}

	//将时间类型转为时间戳
	public static long ConvertToUnixTime(System.DateTime time)
	{
		 System.DateTime basetime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		 // A tick is 100 ns, so dividing by 10,000,000 gives whole seconds, truncated toward zero.
		 long result = (time.Ticks - basetime.Ticks) / 10000000;
		 return result;
	}
	
	private string GetMD5(string str)
  {
  	
  	 System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
  	 byte[] arrMd = System.Text.Encoding.UTF8.GetBytes(str);
     byte[] md = md5.ComputeHash(arrMd);
     System.Text.StringBuilder sbmd = new System.Text.StringBuilder();
     for (int i = 0; i < md.Length; i++)
     {
         // "X" gives uppercase hex without padding, so byte 10 becomes "A", is padded to "0A", and
         // ends as "0a" after the final lowercase.
         sbmd.Append(md[i].ToString("X").PadLeft(2, '0'));
     }
     return sbmd.ToString().ToLower();//返回加密后的值
  }
  
  private string UrlEncode(string str)
  {
  		System.Text.StringBuilder sb = new System.Text.StringBuilder();
  		byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str); 
  		for (int i=0; i<byStr.Length; i++) 
  		{
  				// Every UTF-8 byte is percent-encoded, letters included: 'A' (65) becomes "%41",
  				// and bytes below 16 give one digit, e.g. 5 becomes "%5".
  				sb.Append(@"%" + Convert.ToString(byStr[i], 16));
  		}	
  		
  		return (sb.ToString().ToLower());
  }
		  
}
