// Stand-in for the Facebook share plug-in: it takes the calls and posts nothing anywhere.
public static class FBConnect
{
	public static void sendImageToFBFeed(string caption, string message, string notification, string secondPicturePath, string screenshotPath) { }
	public static void onGetFriendPictureURLClicked(string fbId, string callbackFunctionName) { }
}

public class FacebookFeedManager
{
	public static readonly FacebookFeedManager Instance = new FacebookFeedManager();
	public string currentNotification = "";
	public void initFacebook() { }
	public void close() { }
}
