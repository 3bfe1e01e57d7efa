/*
 * Fades a set of mesh renderers out, keeps them hidden for a short stay, then fades them back.
 * Update advances one HiddenProcessState step per frame. The first pass collects every renderer
 * material with a _Color property, along with its original shader and color. Each cycle swaps in a
 * transparent shader and lerps colors toward clear white, then turns renderers off, waits, and
 * turns them on again. It then lerps back and restores the originals. Hidden() starts a cycle by
 * enabling the component, and the component disables itself at the end, leaving State at Ready.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Mesh alpha changed line.
/// Alpha1 > Stay.Hidden > Alpha0
/// </summary>
public class SceneNodeHiddenController : MonoBehaviour
{
	public enum HiddenProcessState
	{
		WaitInit = 0,
		Ready = 1,
		Start = 2,
		FadeIn = 3,
		Hidden = 4,
		FadeOut = 5,
	}

	/// <summary>
	/// Looked up once with Shader.Find and cached in mTransparentShader for every instance.
	/// </summary>
	public static readonly string HiddenShaderName = "<<Cyvovo>>/MobileUnlit/Transparent-Diffuse";
	public static readonly string MaterialTag = "RenderType";
	public static readonly string MaterialErrorTag = "NoRenderType";
	public static readonly string TransparentMaterialKey = "Transparent";
	public static readonly string MainColorPropertyName = "_Color";
	public static Shader HiddenShader = null;

	/// <summary>
	/// White with zero alpha. It is the fade-in target and the fade-out start, so the RGB tint also
	/// moves through white during the fades.
	/// </summary>
	public static readonly Color HiddenColorValue = new Color(1f, 1f, 1f, 0f);
	//--[Preload define]--
	public static readonly float HiddenFadeInTimeLenght  = 0.3f;
	/// <summary>
	/// Each Hidden() call resets HiddenTime to this value. With the two 0.3 s fades, a full cycle
	/// lasts about 1.1 s plus a few setup frames.
	/// </summary>
	public static readonly float HiddenStayDefaultTimeLenght = 0.5f;
	public static readonly float HiddenFadeOutTimeLenght = 0.3f;
	public static readonly float HiddenStayTimeLenght = 1f;
	public static readonly float HiddenBlendTimeLenght = 1.5f;
	private static Shader mTransparentShader = null;

	/// <summary>
	/// Assigned in the inspector. Null entries are skipped everywhere.
	/// </summary>
	[SerializeField] public MeshRenderer[] mMeshRenders = null;
	[System.NonSerialized][UnityEngine.HideInInspector] float FadeInTime = HiddenFadeInTimeLenght;
	[System.NonSerialized][UnityEngine.HideInInspector] float HiddenTime = HiddenStayDefaultTimeLenght;
	[System.NonSerialized][UnityEngine.HideInInspector] float FadeOutTime = HiddenFadeOutTimeLenght;
	/// <summary>
	/// Filled in lockstep with BindShaders, BindColors and FadeInStartColors, so index i means the
	/// same material in all four lists. BindShaders and BindColors keep the originals restored at
	/// the end.
	/// </summary>
	[System.NonSerialized][UnityEngine.HideInInspector] List<Material> BindMaterials = null;
	[System.NonSerialized][UnityEngine.HideInInspector] List<Shader> BindShaders = null;
	[System.NonSerialized][UnityEngine.HideInInspector] List<Color> BindColors = null;
	/// <summary>
	/// Colors at the moment a fade-in begins, so an interrupted cycle fades from its current tint
	/// instead of jumping.
	/// </summary>
	[System.NonSerialized][UnityEngine.HideInInspector] List<Color> FadeInStartColors = null;
	/// <summary>
	/// Starts at WaitInit so the first Update collects the materials.
	/// </summary>
	[UnityEngine.HideInInspector][SerializeField] public HiddenProcessState State = HiddenProcessState.WaitInit;
	
	/// <summary>
	/// External call
	/// </summary>
	public void Hidden()
	{
		#region __HiddenProcess__
		if( !this.enabled )
			this.enabled = true;

		// Every call restarts the stay countdown, so repeated calls extend how long the meshes
		// stay off. During FadeIn, the reset value is used once Hidden is reached.
		HiddenTime = HiddenStayDefaultTimeLenght;
		switch( this.State )
		{
			// Only a fade-out is interrupted. Start recaptures the partly restored colors and
			// fades to clear from there, while other states carry on unchanged.
			case HiddenProcessState.FadeOut:
				//Fade in back.
				FadeInTime = HiddenFadeInTimeLenght;
				this.State = HiddenProcessState.Start;
			break;
		}
		#endregion
	}
	
	/// <summary>
	/// Runs once per component. With no renderers, BindMaterials stays null, and later steps only
	/// change state.
	/// </summary>
	void StateProcess_WaitInit()
	{
		if( null == mTransparentShader )
			mTransparentShader =
				Shader.Find( HiddenShaderName );
		InitBindMaterials();
		this.State = HiddenProcessState.Ready;
	}

	/// <summary>
	/// Reached on the first run and after every completed cycle. The transparent shader is
	/// reapplied each time because RestoreMaterials put the originals back.
	/// </summary>
	void StateProcess_Ready()
	{
		ChangeToTransparentShader();
		this.State = HiddenProcessState.Start;
	}

	/// <summary>
	/// Resets both fade timers and snapshots the current colors as the fade-in starting point.
	/// </summary>
	void StateProcess_Start()
	{
		FadeInTime = HiddenFadeInTimeLenght;
		FadeOutTime = HiddenFadeOutTimeLenght;
		if( null != BindMaterials && BindMaterials.Count > 0 )
		{
			for( int i = 0; i < BindMaterials.Count; i++ )
			{
				FadeInStartColors[ i ] = BindMaterials[ i ].color;
			}
		}
		this.State = HiddenProcessState.FadeIn;
	}

	void StateProcess_FadeIn()
	{
		// Progress rises from 0 to 1 as FadeInTime counts down from 0.3. With 0.15 s left, precent
		// is 0.5 and each color sits halfway to clear white.
		float precent = 1f - FadeInTime / HiddenFadeInTimeLenght;
		precent = Mathf.Clamp( precent, 0f, 1f );
		if( null != BindMaterials && BindMaterials.Count > 0 )
		{
			for( int i = 0; i < BindMaterials.Count; i++ )
			{
				BindMaterials[ i ].color = 
					Color.Lerp( FadeInStartColors[ i ], HiddenColorValue, precent );
			}
		}
		// Uses Unity's smoothed frame time, so the countdown follows an averaged frame length
		// rather than the raw one.
		FadeInTime -= Time.smoothDeltaTime;
		// If transparent is ready, let renderer unable
		if( FadeInTime <= 0 )
		{
			// Forces exact zero alpha, because the last lerp ran with a precent below 1.
			if( null != BindMaterials && BindMaterials.Count > 0 )
			{
				for( int i = 0; i < BindMaterials.Count; i++ )
				{
					BindMaterials[ i ].color = HiddenColorValue;
				}
			}
			HiddenRenderer();
			this.State = HiddenProcessState.Hidden;
		}
	}

	void StateProcess_Hidden()
	{
		HiddenTime -= Time.smoothDeltaTime;
		if( HiddenTime <= 0 )
		{
			FadeOutTime = HiddenFadeOutTimeLenght;
			this.State = HiddenProcessState.FadeOut;
			// Renderers come back on at zero alpha before the fade-out lerp raises it.
			ShowRenderer();
		}
	}

	void StateProcess_FideOut()
	{
		float precent = 1f - FadeOutTime / HiddenFadeOutTimeLenght;
		precent = Mathf.Clamp( precent, 0f, 1f );
		if( null != BindMaterials && BindMaterials.Count > 0 )
		{
			for( int i = 0; i < BindMaterials.Count; i++ )
			{
				// Lerps toward the colors saved at init, not FadeInStartColors, so an interrupted
				// cycle still ends at the true original.
				BindMaterials[ i ].color = Color.Lerp( HiddenColorValue, BindColors[ i ], precent );
			}
		}
		FadeOutTime -= Time.smoothDeltaTime;
		if( FadeOutTime <= 0 )
		{
			// Puts back the original shader and color, then disables the component so Update stops
			// until Hidden() is called again.
			RestoreMaterials();
			this.State = HiddenProcessState.Ready;
			this.enabled = false;
		}
	}

	void HiddenRenderer()
	{
		if( mMeshRenders != null && mMeshRenders.Length > 0 )
		{
			for( int i = 0; i < mMeshRenders.Length; i++ )
			{
				if( null == mMeshRenders[ i ] ) continue;
				if( mMeshRenders[ i ].enabled )
					mMeshRenders[ i ].enabled = false;
			}
		}
	}

	void ShowRenderer()
	{
		if( mMeshRenders != null && mMeshRenders.Length > 0 )
		{
			for( int i = 0; i < mMeshRenders.Length; i++ )
			{
				if( null == mMeshRenders[ i ] ) continue;
				if( !mMeshRenders[ i ].enabled )
					mMeshRenders[ i ].enabled = true;
			}
		}
	}

	/// <summary>
	/// Collects only materials exposing _Color, since the fades read and write Material.color.
	/// Other materials keep their shader until their renderer is switched off.
	/// </summary>
	void InitBindMaterials()
	{
		if( null == mMeshRenders )
			return;
		if( mMeshRenders.Length == 0 )
			return;
		BindMaterials = new List< Material >();
		BindShaders = new List< Shader >();
		BindColors = new List< Color >();
		FadeInStartColors = new List< Color >();
		for( int i = 0; i < mMeshRenders.Length; i++ )
		{
			if( null == mMeshRenders[ i ] ) continue;
			// Renderer.materials returns this renderer's own material instances, so the shader and
			// color changes do not touch shared assets.
			if( mMeshRenders[ i ].materials != null && mMeshRenders[ i ].materials.Length > 0 )
			{
				for( int j = 0; j < mMeshRenders[ i ].materials.Length; j++ )
				{
					if( mMeshRenders[ i ].materials[ j ].HasProperty( MainColorPropertyName ) )
					{
						BindColors.Add( mMeshRenders[ i ].materials[ j ].color );
						FadeInStartColors.Add( mMeshRenders[ i ].materials[ j ].color );
						BindMaterials.Add( mMeshRenders[ i ].materials[ j ] );
						BindShaders.Add( mMeshRenders[ i ].materials[ j ].shader );
					}
				}
			}
		}
	}

	void RestoreMaterials()
	{
		if( null != BindMaterials && BindMaterials.Count > 0 )
		{
			for( int i = 0; i < BindMaterials.Count; i++ )
			{
				BindMaterials[ i ].shader = BindShaders[ i ];
				BindMaterials[ i ].color = BindColors[ i ];
			}
		}
	}

	void ChangeToTransparentShader()
	{
		if( null != BindMaterials && BindMaterials.Count > 0 )
		{
			for( int i = 0; i < BindMaterials.Count; i++ )
			{
				BindMaterials[ i ].shader = mTransparentShader;
			}
		}
	}
	
	
	void Update()
	{
		switch( this.State )
		{
		case HiddenProcessState.WaitInit:
			StateProcess_WaitInit();
			break;
		case HiddenProcessState.Ready:
			StateProcess_Ready();
			break;
		case HiddenProcessState.Start:
			StateProcess_Start();
			break;
		case HiddenProcessState.FadeIn:
			StateProcess_FadeIn();
			break;
		case HiddenProcessState.Hidden:
			StateProcess_Hidden();
			break;
		case HiddenProcessState.FadeOut:
			StateProcess_FideOut();
			break;		
		}
	}

	/// <summary>
	/// Only empties the bookkeeping lists; material shaders and colors are left as they are.
	/// </summary>
	void OnDestroy()
	{
		if( null != BindMaterials )
			BindMaterials.Clear();
		if( null != BindShaders )
			BindShaders.Clear();
		if( null != BindColors )
			BindColors.Clear();
	}
}
