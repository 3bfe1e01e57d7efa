/*
 * Singleton memory object holding the data of one Facebook picture share: post caption, message,
 * notification text, two file paths and two textures. The constructor and Reset both set the
 * strings to empty and the textures to null. Reset also destroys any textures still held, so this
 * object owns them.
 */
using System;
using UnityEngine;

/// <summary>
/// The regions supported by the tsingleton system.
/// </summary>
public enum e_FacebookSharePictureRegions
{
    None,
    ScreenShot,
    SecondObject,
    SecondTexture
}

public class RuntimeData_FacebookSharePicture : SingletonMemoryObject<RuntimeData_FacebookSharePicture>
{
    /// <summary>
	/// Internal constructor.
	/// </summary>
    public RuntimeData_FacebookSharePicture() : base()
	{
        postCaption = "";
        postMessage = "";
        postNotification = "";
        screenshotPath = "";
        secondPicturePath = "";
        friendPicture = null;
        screenshotPicture = null;
    }
	
	/// <summary>
	/// Reset status.
	/// </summary>
	public override void Reset()
	{
        postCaption = "";
        postMessage = "";
        postNotification = "";
        screenshotPath = "";
        secondPicturePath = "";

        if (friendPicture != null)
        {
            // Destroying frees the texture; any other reference to it, such as the friend picture
            // UITexture in the share scene, then points at a destroyed object.
            UnityEngine.Object.Destroy(friendPicture);
        }
        friendPicture = null;

        if (screenshotPicture != null)
        {
            UnityEngine.Object.Destroy(screenshotPicture);
        }
        screenshotPicture = null;
	}

    public string postCaption;
    public string postMessage;
    public string postNotification;

    public string screenshotPath;
    public string secondPicturePath;

    public Texture2D friendPicture;
    public Texture2D screenshotPicture;
}
