/*
 * Static delegate fields that act as global callback slots for server-merge replies and for
 * social-account login, logout and link events; any code can assign or invoke them.
 */
using UnityEngine;

public class MergeServerDelegate{	
	/// <summary>
	/// The query-reply and info-reply slots share one signature but are separate fields, so
	/// assigning one does not set the other.
	/// </summary>
	public delegate void MergeServerQueryReplyType(DBOperation_QueryPlayData_Replication replication, int server_id, int play_id, int fix_id);
	public static MergeServerQueryReplyType mMergeServerQueryReply;	
	public delegate void MergeServerInfoReplyType(DBOperation_QueryPlayData_Replication replication, int server_id, int play_id, int fix_id);
	public static MergeServerInfoReplyType mMergeServerInfoReply;	
	public delegate void MergeServerReplyType(bool isSuccess);
	public static MergeServerReplyType mMergeServerReplyType;
}

public class SnsDelegate{
	/// <summary>
	/// Static delegate fields start as null, and invoking a null delegate throws, so each call
	/// needs a null check.
	/// </summary>
	public delegate void AccountLoginType();
	public static AccountLoginType mAccountLoginEvent;
	
	public delegate void AccountLogoutType();
	public static AccountLogoutType mAccountLogoutEvent;
	
	public delegate void LinkAccountType();
	public static LinkAccountType mLinkAccountEvent;
}
