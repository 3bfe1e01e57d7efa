/*
 * Shows a warning image on this object's UITexture. WarnOnce activates the object and the
 * component and starts load. Unless the texture is already loaded, load appends an area-dependent
 * suffix to the path, requests the texture through RC_SetTexture and waits each frame until it is
 * ready to read. It then flips the widget and copies the image into a new ARGB32 texture.
 */
using UnityEngine;
using System.Collections;

public class StandbyWarningController : MonoBehaviour
{
	private string _loadTexturePath = "";
	
	private bool _mStandbyWarningIsInitialized = false;
	private Texture2D _mWarnTexture = null;
	private UITexture _mUITextureRef = null;
	
	public void WarnOnce(string _texturePath)
	{
		if(gameObject.activeSelf == false)
		{
			gameObject.SetActive(true);
		}
		
		if(enabled == false)
		{
			enabled = true;
		}
		
		_loadTexturePath = _texturePath;
		StartCoroutine(load());
	}
	
	public void OnDisable()
	{
		_mStandbyWarningIsInitialized = false;
		_mWarnTexture = null;
		_mUITextureRef = null;
	}
	
	private IEnumerator load()
	{
		UITexture mWarnUITextureRef = gameObject.GetComponent<UITexture>();
		if(mWarnUITextureRef.IsNull())
		{
			mWarnUITextureRef = gameObject.AddComponent<UITexture>();
		}
		
		if(e_UILOADSTATE.e_UILOADSTATE_OK != mWarnUITextureRef.mLoadState)
		{
			string _path = _loadTexturePath;
			// The EU area uses the _EU.jpg variant: a path "a" becomes "a_EU.jpg" in the EU and
			// "a.jpg" elsewhere.
			if(e_Area.EU == AreaConfig.Instance.mArea)
 			{
				_path += "_EU.jpg";
 			}
			else
			{
				_path += ".jpg";
			}
			
			mWarnUITextureRef.RC_SetTexture(_path);
			
			// There is no timeout; if the state never becomes ready to read, the coroutine keeps
			// waiting every frame.
			while(e_UILOADSTATE.e_UILOADSTATE_READY_TO_READ != mWarnUITextureRef.mLoadState)
			{
				yield return null;
			}
			
			// A scale of (-1,-1,1) mirrors the widget on both x and y, which equals a 180° turn in
			// its plane.
			mWarnUITextureRef.transform.localScale = new Vector3(-1, -1, 1);
			
			// The copy is an uncompressed ARGB32 texture sized to the widget's width and height,
			// filled from the loaded texture by Graphics.ConvertTexture.
			Texture2D _uiTexture = new Texture2D(mWarnUITextureRef.width, mWarnUITextureRef.height, TextureFormat.ARGB32, false);
			Graphics.ConvertTexture(mWarnUITextureRef.mainTexture, _uiTexture);
			
			mWarnUITextureRef.mainTexture = _uiTexture;
		}
		
		yield return null;
	}
}
