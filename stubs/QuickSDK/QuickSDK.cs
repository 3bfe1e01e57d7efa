// Stand-in for the QuickSDK channel sign-in and payment SDK: it takes the calls and sends nothing
// anywhere. Sign-in hands on the account that the run is given (env GAME_ACCOUNT, else it fails);
// payment always answers unpaid.
using System;
using UnityEngine;

namespace quicksdk
{
	public class UserInfo { public string uid; public string userName; public string token; }
	public class GameRoleInfo { public string serverID, serverName, gameRoleName, gameRoleID, gameRoleBalance, vipLevel, gameRoleLevel, partyName; }
	public class OrderInfo { public string goodsID, goodsName, goodsDesc, quantifier, cpOrderID, callbackUrl, extrasParams; public double amount, price; public int count; }
	public class ErrorMsg { public string errMsg; }
	public class PayResult { public string orderId, cpOrderId, extraParam; }

	public abstract class QuickSDKListener : MonoBehaviour
	{
		public abstract void onInitSuccess();
		public abstract void onInitFailed(ErrorMsg message);
		public abstract void onLoginSuccess(UserInfo userInfo);
		public abstract void onLoginFailed(ErrorMsg msg);
		public abstract void onLogoutSuccess();
		public abstract void onLogoutFailed();
		public abstract void onExitSuccess();
		public abstract void onExitFailed();
		public abstract void onPaySuccess(PayResult payResult);
		public abstract void onPayFailed(PayResult payResult);
		public abstract void onPayCancel(PayResult payResult);
	}

	public class QuickSDK
	{
		static readonly QuickSDK s_instance = new QuickSDK();
		QuickSDKListener listener;
		UserInfo user;

		public static QuickSDK getInstance() { return s_instance; }

		public void setListener(QuickSDKListener l) { listener = l; }
		public void init() { if (listener != null) listener.onInitSuccess(); }

		public void login()
		{
			if (listener == null) return;
			string account = Environment.GetEnvironmentVariable("GAME_ACCOUNT");
			if (string.IsNullOrEmpty(account)) { listener.onLoginFailed(new ErrorMsg { errMsg = "no account given" }); return; }
			user = new UserInfo { uid = account, userName = account, token = account };
			listener.onLoginSuccess(user);
		}

		public void logout() { user = null; if (listener != null) listener.onLogoutSuccess(); }
		public void exit() { if (listener != null) listener.onExitSuccess(); }
		public void pay(OrderInfo order, GameRoleInfo role) { if (listener != null) listener.onPayFailed(new PayResult { cpOrderId = order.cpOrderID }); }
		/// <summary>
		/// These three give fixed answers or do nothing: role info is dropped, no channel exit
		/// dialog is ever reported and the channel type is always 0, whereas the real SDK passes
		/// role data on to the channel and answers from the channel in use.
		/// </summary>
		public void updateRoleInfoWith(GameRoleInfo role, bool isCreate) { }
		public bool isChannelHasExitDialog() { return false; }
		public int channelType() { return 0; }
	}
}
