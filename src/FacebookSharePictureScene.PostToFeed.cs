/*
 * Posts the shared picture to the Facebook feed using the caption, message, notification and two
 * file paths held in the RuntimeData_FacebookSharePicture singleton, and logs each value first.
 */
using UnityEngine;

public partial class FacebookSharePictureScene : SceneInterface
{
	public GameObject postFeedButton;

    public void postToFacebookFeed()
	{
        Debug.Log("FACEBOOK SCENE: POST CAPTION: " + RuntimeData_FacebookSharePicture.Instance.postCaption);
        Debug.Log("FACEBOOK SCENE: POST MESSAGE: " + RuntimeData_FacebookSharePicture.Instance.postMessage);
        Debug.Log("FACEBOOK SCENE: POST NOTIFICATION: " + RuntimeData_FacebookSharePicture.Instance.postNotification);
        Debug.Log("FACEBOOK SCENE: POST TEXTURE PATH: " + RuntimeData_FacebookSharePicture.Instance.secondPicturePath);
        Debug.Log("FACEBOOK SCENE: POST PICTURE PATH: " + RuntimeData_FacebookSharePicture.Instance.screenshotPath);

        // All five values are read at call time, so they must be filled in on the singleton before
        // this runs; after Reset they are empty strings.
        FBConnect.sendImageToFBFeed(RuntimeData_FacebookSharePicture.Instance.postCaption,
                                     RuntimeData_FacebookSharePicture.Instance.postMessage,
                                     RuntimeData_FacebookSharePicture.Instance.postNotification,
                                     RuntimeData_FacebookSharePicture.Instance.secondPicturePath,
                                     RuntimeData_FacebookSharePicture.Instance.screenshotPath);
	}
}
