using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public class WebRequest
{   
	public static string GetServerTime()
	{
		// Taken from the device clock in UTC as an eight-digit year, month and day string.
		return System.DateTime.UtcNow.ToString("yyyyMMdd");
	}
	
	public static System.Collections.IEnumerator  PostRequest(string _url, MemoryStream postData, Hashtable _headers, WebRequestCallback_Secure _result)
	{
		WWW www;

  
		www = new WWW(_url, postData.ToArray(), _headers);
		yield return www;
  
		// An error and an empty response body both reach the callback as an empty string, so the
		// callback cannot tell them apart.
		if(string.IsNullOrEmpty(www.error) == false)
			_result("");
		else
			_result(www.text);
	}
}
