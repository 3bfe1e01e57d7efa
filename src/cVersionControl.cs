/*
 * Fetches and caches a version XML, then derives update requirements and service addresses from
 * it. FetchVersion reads the cached copy under persistentDataPath/cache, or downloads it through a
 * WWWLoadTask, saves it and marks it updated when DynUrlParser reports it outdated or no cache
 * exists. Both paths reach HandleXmlFile, which starts the GetServerList coroutine. That coroutine
 * decides from "ip" nodes whether the device is on a listed internal network, reads every node,
 * and compares the min and max versions with the bundle version before calling the finish
 * callback. ProcessUpdate later shows a forced or optional update alert from those flags, and the
 * MD5 helpers compare hashes stored in PlayerPrefs with the XML's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Two-part main.minor version compared main first, then minor.
/// </summary>
public struct VersionPair
{
	public int VerMain;
	public int VerMinor;

	public VersionPair(int _verMain, int _verMinor)
	{
		VerMain = _verMain;
		VerMinor = _verMinor;
	}
	public static VersionPair ConvertFromString(string strBundleVersion)
	{
		if (string.IsNullOrEmpty(strBundleVersion))
		{
			return new VersionPair(0, 0);
		}

		// For example, "1.2.3" gives (1,2) with the rest ignored, and "7" gives (7,0). A
		// non-numeric part makes int.Parse throw.
		string[] vers = strBundleVersion.Split('.');
		int verMain = vers.Length > 0 ? int.Parse(vers[0]) : 0;
		int verMinor = vers.Length > 1 ? int.Parse(vers[1]) : 0;
		return new VersionPair(verMain, verMinor);
	}
	public override string ToString(){ return VerMain + "." + VerMinor; }
	public bool IsNewerThan(VersionPair otherPair)
	{
		// For example, (2,0) is newer than (1,9), while (1,3) is not newer than (1,3).
		return (VerMain > otherPair.VerMain) || (VerMain == otherPair.VerMain && VerMinor > otherPair.VerMinor);
	}
	public bool IsNewerOrEqual(VersionPair otherPair)
	{
		return (VerMain > otherPair.VerMain) || (VerMain == otherPair.VerMain && VerMinor >= otherPair.VerMinor);
	}
}

public class VersionChecker : MonoBehaviour 
{
	/// <summary>
	/// File name of the cached version XML under persistentDataPath/cache. The next two are
	/// PlayerPrefs keys for the stored notice and resource-list MD5s.
	/// </summary>
	const string mVersionFileLocalName = "df35y654vbhkikd6rfawxglrr.xml";
	const string mNoticePersistentMD5Name = "gr5675434uydf783474uy547";
	const string mResListPersistentMD5Name = "df6723h3478g78erw3t4wefq3"; 

	/// <summary>
	/// Set in GetServerList: forced when the minimum version is newer than the bundle, optional
	/// when only the maximum is.
	/// </summary>
	bool mbNeedToUpdatePkg;
	bool mbIsOptionalUpdate;
	VersionPair mMinVersion;
	VersionPair mMaxVersion;
	string mServerListInfoMD5;
	string mNotificationInfoMD5;
	string mResListInfoMD5;

	string mNewerVersionUrl = string.Empty;   
	/// <summary>
	/// These defaults are replaced when the version XML contains matching nodes.
	/// </summary>
	string loginServerAddr = "https://192.168.3.3:8888/api/";
	string mIdfaAddr = "http://203.0.113.59/api/";
	string mDeviceActivation = "http://203.0.113.59:8081/api/deviceactivation";
	public string mServerListAddress { get; private set; }
	public string mNotificationAddress { get; private set; }
	public string mResListAddress { get; private set; }
	public string mStatServerAddr { get; private set; }
	public string mLoginServerAddr { get{return loginServerAddr;} private set{loginServerAddr = value;}}
	public string idfaAddr { get{return mIdfaAddr;} }
	public string deviceActivation { get{return mDeviceActivation;} }

	UIEventListener.VoidDelegate mFinishCallback;
	UIEventListener.VoidDelegate mMsgBoxCompleteCallback;
	WWWLoadTask mAsyncLoadProxyComp;

	static VersionChecker mVersionChecker = null;
	/// <summary>
	/// First access creates a persistent GameObject carrying this component, and its Awake then
	/// adds the loader.
	/// </summary>
	static public VersionChecker instance
	{
		get
		{
			if (mVersionChecker == null)
			{
				GameObject go = new GameObject("VersionChecker");
				DontDestroyOnLoad(go);
				mVersionChecker = go.AddComponent<VersionChecker>();
			}
			return mVersionChecker;
		}
	}
	void Awake() 
	{
		// once enabled, never be destroy
		DontDestroyOnLoad(this.gameObject);

		// Guarded so the loader is added only once per object.
		if( mAsyncLoadProxyComp == null )
		{
			mAsyncLoadProxyComp = this.gameObject.AddComponent<WWWLoadTask>();	
		}
	}

	/// <summary>
	/// True for both forced and optional updates.
	/// </summary>
	public bool needToUpdatePkg { get{return mbNeedToUpdatePkg || mbIsOptionalUpdate;} }
	public string ErrorMsg
	{
		get
		{
			if( mAsyncLoadProxyComp != null )
			{
				return mAsyncLoadProxyComp.ErrorMsg;
			}
			return null;
		}
	}

	/// <summary>
	/// No callback is passed, so any stored completion callback is replaced with null and declining
	/// an optional update after resume continues nothing.
	/// </summary>
	public void OnApplicationResume()
	{
		Resume();
	}
	void Resume()
	{
		ProcessUpdate();
	}


	// if the extended version check process is over
	public void ProcessUpdate(UIEventListener.VoidDelegate checkOverCallback = null)
	{
		mMsgBoxCompleteCallback = checkOverCallback;

		// A forced update takes precedence over an optional one. When neither flag is set, nothing
		// is shown and the stored callback is not called here.
		if (mbNeedToUpdatePkg)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
			AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(107401).Name, ViSealedDB<UITextStruct>.Data(107402).Name, 3, HandleExtUpdateMsg, null, ViSealedDB<UITextStruct>.Data(107383).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
		}
		else if (mbIsOptionalUpdate)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ALERT);
			AllWndInstance.Instance.AlertWndInstance.SetData(ViSealedDB<UITextStruct>.Data(107401).Name, ViSealedDB<UITextStruct>.Data(107402).Name, 3, HandleOptExtUpdateMsg, null, ViSealedDB<UITextStruct>.Data(107383).Name, null, UIAlertWnd.E_AlertWndPriority.E_AlertWndPriority_Normal);
		}
	}

	void HandleExtUpdateMsg(int action, ArrayList  callBackData = null)
	{
		// Action 1 opens the download page and action 2 ends the game. Any other action does
		// nothing.
		if( action == 1 )
		{
			JumpToDownloadPage();
		}
		else if( action == 2 )
		{
			ExitGame();
		}
	}
	void HandleOptExtUpdateMsg(int action, ArrayList  callBackData = null)
	{
		// Any action other than 1 lets the caller continue through the stored callback.
		if( action == 1 )
		{
			JumpToDownloadPage();
		}
		else 
		{
			if( mMsgBoxCompleteCallback != null )
			{
				mMsgBoxCompleteCallback(null);
			}

		}
	}
	void ExitGame()
	{
		cGameChiefDispatcher.Instance.GameEnd();
	}

	void JumpToDownloadPage()
	{
		instance.ExeUpdate();
	}
	void ExeUpdate()
	{
		// Nothing opens until a versionInfo node has supplied an address. The URL passes through
		// DynUrlParser.AlterURL first.
		if( string.IsNullOrEmpty(mNewerVersionUrl))
		{
			return;
		}

		Application.OpenURL( DynUrlParser.AlterURL(mNewerVersionUrl) );
	}

	#region Fetching
	public void FetchVersion(UIEventListener.VoidDelegate finishCallback)
	{
		mFinishCallback = finishCallback;

		// Same cache path that LoadWwwData writes.
		string localPathFn = Application.persistentDataPath + "/cache/" + mVersionFileLocalName;
		if( DynUrlParser.instance.IsVersionFileOutdated() ||
			!File.Exists(localPathFn) )
		{
			mAsyncLoadProxyComp.CompleteCallback = this.LoadWwwData;
			mAsyncLoadProxyComp.StartLoad(DynUrlParser.instance.httpVersionCheckAddress);
		}
		else
		{
			string xmlString = File.ReadAllText(localPathFn);
			HandleXmlFile(xmlString);
		}
	}

	void LoadWwwData(object resRawObj)
	{
		string fetchString = AsyncLoadBase.StringFromWwwOrHttp(resRawObj);

		string  localPathFn = Application.persistentDataPath + "/cache/" + mVersionFileLocalName;

		// Creates the cache directory before the first write.
		Directory.CreateDirectory((new FileInfo(localPathFn)).Directory.FullName);
		File.WriteAllText(localPathFn, fetchString);
		// The file is marked as updated before parsing, so the next fetch reads this cached copy
		// even if parsing fails.
		DynUrlParser.instance.HandleVersionFileUpdated();
		HandleXmlFile(fetchString);
	}

	void HandleXmlFile(string strXml)
	{
		XmlDocument xmlDoc = AsyncLoadBase.OpenXmlDoc( strXml, true );
        UnityEngine.Debug.LogError("HandleXmlFile===>" + strXml);
		// On unparsable XML the finish callback still runs, and the update flags keep their
		// earlier values.
		if(xmlDoc == null)
		{
			if( mFinishCallback != null )
			{
				mFinishCallback(null);
			}
			return;
		}

		XmlElement xmlRoot = xmlDoc.DocumentElement;

		XmlNodeList xnl = xmlRoot.ChildNodes;

        // A coroutine is used because the IP probe below has to wait for its WWW request.
        StartCoroutine(GetServerList(xnl));
	}

    IEnumerator GetServerList(XmlNodeList nodeList)
    {
        bool bNetType = false;
        // Every "ip" node is probed. Once any response matches, bNetType stays true, and a failed
        // request never resets it.
        foreach (XmlNode n in nodeList)
        {
            XmlElement typenode = (XmlElement)n;
            if (n.Name == "ip")
            {
                string[] ips = typenode.GetAttribute("address").Split('|');
                string url = typenode.GetAttribute("url");
                WWW www = new WWW(url);
                yield return www;
                if (www.isDone && string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError("验证内外网成功");
                    string currentIp = System.Text.Encoding.UTF8.GetString(www.bytes);
                    Debug.LogError("收到的IP是:" + currentIp);

                    // The UTF-8 body must equal one '|'-separated address exactly: with "a|b" and
                    // a response of "b" the device counts as internal.
                    foreach (string ip in ips)
                    {
                        if (ip == currentIp)
                        {
                            bNetType = true;
                            break;
                        }
                    }
                    Debug.LogError(bNetType ? "在内网" : "在外网");
                }
                else
                {
                    Debug.LogError("验证内外网失败");
                }
            }
        }

		XmlNodeList xnl = nodeList;
		// A second pass over the same nodes ensures the server-list choice below sees the result
		// of every probe, whatever the node order.
		foreach (XmlNode node in xnl)
		{
			XmlElement infonode = (XmlElement)node;
			switch (node.Name)
			{
			case "versionInfo":
				mMinVersion = VersionPair.ConvertFromString(infonode.GetAttribute("minVersion"));
				mMaxVersion = VersionPair.ConvertFromString(infonode.GetAttribute("maxVersion"));
				mNewerVersionUrl = infonode.GetAttribute("address");
				break;

            case "serverListInfo":
                // The external list is read only when no probe matched, and "serverAll" only when
                // one did, so exactly one of them sets the address.
                if (bNetType == false)
                {
                    Debug.LogError("拿取的是外网列表");
                    mServerListInfoMD5 = infonode.GetAttribute("MD5");
                    mServerListAddress = infonode.GetAttribute("address");
                }
                break;
            case "serverAll":
                if (bNetType == true)
                {
                    Debug.LogError("拿取的是内网列表");
                    mServerListInfoMD5 = infonode.GetAttribute("MD5");
                    mServerListAddress = infonode.GetAttribute("address");
                }
                break;
			case "notificationInfo":
				mNotificationInfoMD5 = infonode.GetAttribute("MD5");
				mNotificationAddress = infonode.GetAttribute("address");
				break;

			case "resListInfo":
				mResListInfoMD5 = infonode.GetAttribute("MD5");
				mResListAddress = infonode.GetAttribute("address");
				break;
			case "statServerAddr":
				mStatServerAddr = infonode.GetAttribute("address");
				break;
			case "loginServerAddr":
				mLoginServerAddr = infonode.GetAttribute("address");
				break;
			case "idfaAddr":
				mIdfaAddr = infonode.GetAttribute("address");
				break;
			case "deviceActivation":
				mDeviceActivation = infonode.GetAttribute("address");
				break;
			}
		}

		// Flags are reset on every run. With bundle 1.2: min 1.3 forces an update; min 1.0 with
		// max 1.5 offers an optional one; max 1.2 offers none.
		mbNeedToUpdatePkg = false;
		mbIsOptionalUpdate = false;
		if( mMinVersion.IsNewerThan(SDKManager.Instance.BundleVersionPair) )
		{
			mbNeedToUpdatePkg = true;
		}
		else if (  mMaxVersion.IsNewerThan(SDKManager.Instance.BundleVersionPair) )
		{
			mbIsOptionalUpdate = true;
		}
        if (mFinishCallback != null)
        {
            mFinishCallback(null);
        }
    }

	public bool IsNoticeOutdated()
	{
		// A missing key counts as outdated, as does any stored hash that differs from the XML's.
		if( PlayerPrefs.HasKey(mNoticePersistentMD5Name)  )
		{
			return PlayerPrefs.GetString(mNoticePersistentMD5Name) != mNotificationInfoMD5;
		}
		else
		{
			return true;
		}
	}
	public void HandleNoticeUpdated()
	{
		PlayerPrefs.SetString(mNoticePersistentMD5Name, mNotificationInfoMD5);
	}

	public bool IsResListOutdated()
	{
		if (PlayerPrefs.HasKey(mResListPersistentMD5Name))
		{
			return PlayerPrefs.GetString(mResListPersistentMD5Name) != mResListInfoMD5;
		}
		else
		{
			return true;
		}
	}
	public void HandleResListUpdated(string correctMD5)
	{
		// The hash is stored only when the caller's MD5 equals the XML's. Otherwise it logs and
		// leaves the old value, so IsResListOutdated keeps returning true.
		if (correctMD5 == mResListInfoMD5)
		{
			PlayerPrefs.SetString(mResListPersistentMD5Name, mResListInfoMD5);
		}
		else
		{
			Debug.LogError("MD5 from Vercheck.xml doest not match the resindex.xml file");
		}
	}
	#endregion
}
