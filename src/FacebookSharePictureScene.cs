/*
 * Scene that shows a friend picture over a background and lets the player drag it before sharing.
 * OnInitScene resets the Facebook feed manager and reads the texture path from the scene
 * parameter. It then finds the two canvas controllers and the main panel, places the friend
 * picture texture and picks the background sprite by render quality. startInteraction,
 * updateInteraction and stopInteraction form a press, drag and release sequence that moves the
 * picture by the pointer's movement. A press counts only when checkClickingPicture returns true.
 */
#define FACEBOOKSDK

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class FacebookSharePictureScene : SceneInterface {

	UITextureCanvasController m_UITextureCanvasController;
	UITextureCanvasControllerWithTouch m_UITextureCanvasControllerForDragging;
	UIPanel m_UIMainPanel;

	bool m_IsWaitingToLoad = false;

    string m_TextureFilePath;

    string m_FbPostCaption;
    string m_FbPostMessage;
    string m_FbPostNotification;

    string m_PicturePrefabPath;
    string m_PictureTexturePath;
	
	Texture2D m_pFriendPicture;
	Texture2D m_pSharePicture;
	UITexture m_pFriendPictureUITexture;
	
	Texture2D m_pActivityBackground;
	UITexture m_pActivityBackgroundUITexture;

	public UITexture m_pUIFriendPictureTexture;
	
	public UITexture effectTexture;
	
    public GameObject SendToFacebookButton;

	public GameObject profilePicTextureGUI;
	
	public FacebookSharePictureScene():base("Default")
	{
		m_fTimeForDefaultCloseProcess = 1;
	}

	public override IEnumerator OnInitScene(object _param)
	{
        FacebookFeedManager.Instance.currentNotification = "";

        //facebook feed is reset, so destroy fbmananger so that it can bootstrap again and properly load update feeds.
        FacebookFeedManager.Instance.close();
        
        file_global._IsFacebookSharePictureScene = true;
        
        // Reading Instance touches the singleton before the feed manager is initialised; yielding
        // an ordinary object resumes the coroutine on the next frame.
        yield return RuntimeData_FacebookSharePicture.Instance;
        
        FacebookFeedManager.Instance.initFacebook();

        mSceneCamera.enabled = false;

        // The scene parameter must be a string or null; any other type throws InvalidCastException
        // at this cast.
        m_TextureFilePath = (string)_param;

        m_UITextureCanvasController = base.findChildComponent<UITextureCanvasController>("m_UITextureCanvasController", "");
		m_UITextureCanvasControllerForDragging = base.findChildComponent<UITextureCanvasControllerWithTouch>("m_UITextureCanvasControllerForDragging", "");
		
		// This panel is the space that checkMouseCollisionWithPicture converts pointer positions
		// into.
		m_UIMainPanel = NGUITools.FindInParents<UIPanel>(m_UITextureCanvasControllerForDragging.gameObject);

        // A missing friend picture only logs an error; the UITexture keeps whatever mainTexture it
        // had, and setup continues.
        if (RuntimeData_FacebookSharePicture.Instance.friendPicture != null)
        {
            m_pUIFriendPictureTexture.mainTexture = RuntimeData_FacebookSharePicture.Instance.friendPicture;
        }
        else
        {
            Debug.LogError("ERROR: FACEBOOK SCENE: Manager is initialized without a new secondObject, load it in FacebookSharePicture.cs");
        }

        // Moves the picture 0.1 further along local z each time the scene initialises, relative to
        // where it already is.
        m_pUIFriendPictureTexture.transform.localPosition = new Vector3(m_pUIFriendPictureTexture.transform.localPosition.x,
                                                                        m_pUIFriendPictureTexture.transform.localPosition.y,
                                                                        m_pUIFriendPictureTexture.transform.localPosition.z + 0.1f);
        
        // The dragging canvas is emptied so that it holds only the friend picture. Interaction is
        // then switched off on both canvases, so dragging in this scene happens through
        // startInteraction and updateInteraction.
        m_UITextureCanvasControllerForDragging.clear();
		m_UITextureCanvasControllerForDragging.addTextureCanvas(m_pUIFriendPictureTexture);

        
        m_UITextureCanvasController.disableTextureCanvasInteraction();
        m_UITextureCanvasControllerForDragging.disableTextureCanvasInteraction();

        UISprite middleBackground = transform.FindChild("MiddleBackground").GetComponent<UISprite>();
        if (middleBackground != null)
        {
            // The shadowed background sprite is used at high render quality and the plain one
            // otherwise.
            if (RenderQualityManager.IsHighLevel() == true)
            {
                middleBackground.spriteName = "pic_bkg_a_add_shadow";
            }
            else
            {
                middleBackground.spriteName = "pic_bkg_a";
            }
        }
	}
	
	bool checkMouseCollisionWithPicture (Vector3 mousePositionInWorldSpace, UIPanel _uiPanel, Collider2D _pImage)
	{
		// Convert the scroll view's local position into the panel's space
		Vector3 pos = mousePositionInWorldSpace;
        Vector3 panelLocalPos = _uiPanel.cachedTransform.InverseTransformPoint(pos);
        
        return _pImage.OverlapPoint(panelLocalPos);
	}
	
	/// <summary>
	/// Returns false whenever no friend-picture UITexture is set; otherwise it returns the collider
	/// hit test in m_UIMainPanel's space.
	/// </summary>
	bool checkClickingPicture (Vector3 mousePositionInWorldSpace)
	{
		if(m_pFriendPictureUITexture != null)
		{
			//if center is inside the overlay, they are connecting
			if (checkMouseCollisionWithPicture(mousePositionInWorldSpace, m_UIMainPanel, m_pFriendPictureUITexture.GetComponent<Collider2D>()))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
    	
	/// <summary>
	/// Drag state: whether a press on the picture is active, and where the pointer and the picture
	/// were when that press began.
	/// </summary>
	bool m_bIsMouseButtonPressed = false;
	Vector3 m_MouseStartDraggingPosition;
	Vector3 m_ObjectStartDraggingPosition;
	
	public void startInteraction(Vector3 mousePositionInScreenSpace)
	{
		//start interaction
		if (checkClickingPicture(mousePositionInScreenSpace) == true)
		{
			m_bIsMouseButtonPressed = true;
			m_MouseStartDraggingPosition = mousePositionInScreenSpace;
			m_ObjectStartDraggingPosition = m_pUIFriendPictureTexture.transform.position;
		}
	}
	
	public void updateInteraction(Vector3 mousePositionInScreenSpace)
	{
		if (m_bIsMouseButtonPressed == true)
		{
			// The picture moves by the pointer's displacement since the press. For example, a
			// picture starting at (10,5,0) with the press at (100,100,0) and the pointer now at
			// (130,90,0) ends up at (40,-5,0).
			m_pUIFriendPictureTexture.transform.position = m_ObjectStartDraggingPosition + (mousePositionInScreenSpace - m_MouseStartDraggingPosition);
		}
	}
	
	public void stopInteraction(Vector3 mousePositionInScreenSpace)
	{
		// Release always ends the drag, wherever the pointer is.
		m_bIsMouseButtonPressed = false;
	}
	
	public override void OnSceneLoaded()
	{
        floatToTop(mainPanel);
    }
}
