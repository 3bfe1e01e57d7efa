/*
 * Forwards a profile-picture request for a Facebook id and a callback name to FBConnect.
 */
using UnityEngine;

public class FacebookSDK
{
	public static void GetProfilePicture(string _fbID, string _callbackFunctionName)
	{
        FBConnect.onGetFriendPictureURLClicked(_fbID, _callbackFunctionName);
	}
}
