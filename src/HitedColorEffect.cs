/*
 * Tints a character's materials for hit, freeze, slow and poison feedback and can shake a child
 * named Move. Init runs once per instance. It gathers every material under the object that has the
 * hit colour or rim power property and fetches the prefab's default colours from
 * HitedColorEffectManager. PlayHitedEffect starts a hit: rim power holds for the keep time, then
 * LateUpdate ramps it from 2 toward 8 and ends the hit at 7. Status flags blend fixed colours over
 * the stored defaults each LateUpdate; AutoResetColor restores the defaults once every status is
 * off, and OnDisable clears all state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitedColorEffect : MonoBehaviour, ResOptimizeInterface
{
	/// <summary>
	/// KEEP holds the hit look for a fixed time; FADEOUT then ramps rim power up until the hit
	/// ends.
	/// </summary>
	public enum HITCOLORSTATE
	{
		KEEP = 0,
		FADEOUT = 1,
	}
	
	/// <summary>
	/// Each active status mixes half of its colour into the running result.
	/// </summary>
	public static readonly Color _mFreezeColorEffect = Color.blue;
	public static readonly float _mFreezeColorEffectPercent = 0.5f;
	public static readonly Color _mSlowColorEffect = Color.blue;
	public static readonly float _mSlowColorEffectPercent = 0.5f;
	public static readonly Color _mPoisonColorEffect = Color.green;
	public static readonly float _mPoisonColorEffectPercent = 0.5f;
	public static readonly Color m_ColorWithe = Color.white;
	
	/// <summary>
	/// Only materials that expose these shader properties are collected in Init.
	/// </summary>
	private static readonly string mMainColorPropertyName = "HayHit_Color";
	private static readonly string mRimPowerPropertyName = "HayHit_Pow";
	/// <summary>
	/// During fade-out, rim power is lerped from the start value toward the end value, and the hit
	/// ends once the lerped value reaches 7.
	/// </summary>
	private static readonly float mRimPowerFadeStartValue = 2f;
	private static readonly float mRimPowerFadeEndValue = 8f;
	private static readonly float mRimPowerFadeCutOffValue = 7f;
	
	/// <summary>
	/// Seconds for the keep phase and the fade phase; the instance fields below hold copies that
	/// count down during each hit.
	/// </summary>
	public static readonly float HitColorKeepTimeLenght = 0.15f;
	public static readonly float HitColorFadeOutTimeLenght = 0.25f;
	
	private static readonly uint ResetColorCheckRate = 3;
	
	private bool _mShowHitedColorEffect = false;
	private bool _mShowFreezeColorEffect = false;
	private bool _mShowSlowColorEffect = false;
	private bool _mShowPoisonColorEffect = false;
	
	private Shader m_pHitShader = null;
	private Shader m_pShader = null;
	
	/// <summary>
	/// Guard that lets only one AutoResetColor loop run at a time.
	/// </summary>
	private bool _mAutoResetDefaultColor = false;
	private bool m_bIsShowMove = false;
	private HITCOLORSTATE STATE;
	private int m_nCurMove = 0;
	
	private List<Color> _mDefaultMainColorList = null;
	private bool _mHitedEffectControllerIsInitialized = false;
	private Transform m_TransMove = null;
	
	private float mHitFadeValue = 0f;
	private float HitColorKeepTime = HitColorKeepTimeLenght;
	private float HitColorFadeOutTime = HitColorFadeOutTimeLenght;
	
	/// <summary>
	/// Point the shake pushes away from. Only x and z matter, because LateUpdate overwrites y with
	/// the object's height. Left at float.MaxValue, the direction comes out close to (-0.707, 0,
	/// -0.707).
	/// </summary>
	public Vector3 m_v3moveForward = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
	/// <summary>
	/// Move is offset on at most six LateUpdate frames per hit, counted by m_nCurMove.
	/// </summary>
	private int m_nMoveCount = 6;
	
	private List<Material> _mMaterialList = new List<Material>();
	private List<Material> _mRimPowerMaterialList = new List<Material>();
	
	public bool IsInited
	{
		get{return _mHitedEffectControllerIsInitialized;}
	}
	
	public void ShowHitMove()
	{
		m_bIsShowMove = true;
	}
	
	public bool IsShowHitMove()
	{
		return m_bIsShowMove;
	}
	
	public void PlayHitedEffect(bool bIsShowMove = false)
	{
		_mShowHitedColorEffect = true;
		// The materials show rim power 4 during the keep phase, while the fade later writes lerped
		// values starting from 2. A new hit resets both timers and so cuts off any fade in
		// progress.
		mHitFadeValue = mRimPowerFadeStartValue;
		STATE = HITCOLORSTATE.KEEP;
		HitColorKeepTime = HitColorKeepTimeLenght;
		HitColorFadeOutTime = HitColorFadeOutTimeLenght;
		
		if(_mRimPowerMaterialList.Count > 0)
		{
			for(int i = 0; i < _mRimPowerMaterialList.Count; i++)
			{
				_mRimPowerMaterialList[i].SetColor(mMainColorPropertyName, m_ColorWithe);
				_mRimPowerMaterialList[i].SetFloat(mRimPowerPropertyName, 4f);
			}
		}
		
		if(null != m_TransMove)
		{
			m_TransMove.localPosition = Vector3.zero;
		}
		
		// The shake counter is reset only when a shake is requested; passing false turns the shake
		// off for this hit.
		m_bIsShowMove = bIsShowMove;
		if(m_bIsShowMove == true)
		{
			m_nCurMove = 0;
		}
	}
	
	/// <summary>
	/// Each start also launches the reset watcher if it is not already running; the Stop methods
	/// only clear their flag and leave restoring the colours to that watcher.
	/// </summary>
	public void StartFreezeEffect()
	{
		_mShowFreezeColorEffect = true;
		StartAutoResetColor();
	}
	
	public void StopFreezeEffect()
	{
		_mShowFreezeColorEffect = false;
	}
	
	public void StartSlowEffect()
	{
		_mShowSlowColorEffect = true;
		StartAutoResetColor();
	}
	
	public void StopSlowEffect()
	{
		_mShowSlowColorEffect = false;
	}
	
	public void StartPoisionEffect()
	{
		_mShowPoisonColorEffect = true;
		StartAutoResetColor();
	}
	
	public void StopPoisionEffect()
	{
		_mShowPoisonColorEffect = false;
	}
	
	private void OnDisable()
	{
		_mShowHitedColorEffect = false;
		_mShowFreezeColorEffect = false;
		_mShowSlowColorEffect = false;
		_mShowPoisonColorEffect = false;
		// Clearing the guard lets StartAutoResetColor launch a fresh watcher later.
		_mAutoResetDefaultColor = false;
		
		// Restoring indexes the defaults by the same position as _mMaterialList, so the defaults
		// list must have at least as many entries.
		if((_mDefaultMainColorList != null) && (_mMaterialList.Count > 0))
		{
			for(int i = 0; i < _mMaterialList.Count; i++)
			{
				_mMaterialList[i].color = _mDefaultMainColorList[i];
			}
		}
		
		if(_mRimPowerMaterialList.Count > 0)
		{
			for(int i = 0; i < _mRimPowerMaterialList.Count; i++)
			{
				// 1 is the rim power left on the materials while the object is disabled.
				_mRimPowerMaterialList[i].SetFloat(mRimPowerPropertyName, 1f);
			}
		}
		
		if(null != m_TransMove)
		{
			m_TransMove.localPosition = Vector3.zero;
		}
		
		m_bIsShowMove = false;
	}
	
	private void LateUpdate()
	{
		// Shake step: each frame moves Move 0.1 to 0.2 units from the object, directed away from
		// m_v3moveForward in the horizontal plane. For example, with the object at (0,0,0) and the
		// point at (3,5,4), y becomes 0 and the direction is (-0.6,0,-0.8); a distance of 0.15
		// gives an offset of (-0.09,0,-0.12).
		if((m_nCurMove < m_nMoveCount) && (null != m_TransMove) && (m_bIsShowMove == true))
		{
			float moveDistance = UnityEngine.Random.RandomRange(0.1f, 0.2f);
			m_v3moveForward.y = gameObject.transform.position.y;
			
			Vector3 moveDirection = m_v3moveForward;
			moveDirection = gameObject.transform.position - moveDirection;
			moveDirection = moveDirection.normalized;
			Vector3 moveOffset = moveDirection * moveDistance;
			
			m_TransMove.position = gameObject.transform.position + moveOffset;
			m_nCurMove++;
		}
		
		if(_mShowHitedColorEffect == true)
		{
			if(_mRimPowerMaterialList.Count > 0)
			{
				switch(STATE)
				{
				case HITCOLORSTATE.KEEP:
					HitColorKeepTime -= Time.deltaTime;
					if(HitColorKeepTime <= 0f)
					{
						STATE = HITCOLORSTATE.FADEOUT;
					}
					break;
				case HITCOLORSTATE.FADEOUT:
					// The ratio goes from 0 to 1 as the fade time counts down from 0.25, and it is
					// computed before the decrement. With 0.125 s left the ratio is 0.5 and rim
					// power is 5. Rim power reaches 7 at a ratio of 5/6, about 0.21 s into the
					// fade, which ends the hit.
					float fadeRatio = 1f - HitColorFadeOutTime / HitColorFadeOutTimeLenght;
					fadeRatio = Mathf.Clamp(fadeRatio, 0f, 1f);
					mHitFadeValue = Mathf.Lerp(mRimPowerFadeStartValue, mRimPowerFadeEndValue, fadeRatio);
					
					if(mHitFadeValue >= 7f)
					{
						mHitFadeValue = mRimPowerFadeEndValue;
						_mShowHitedColorEffect = false;
					}
					
					for(int i = 0; i < _mRimPowerMaterialList.Count; i++)
					{
						_mRimPowerMaterialList[i].SetFloat(mRimPowerPropertyName, mHitFadeValue);
						
						// The first fade frame snaps Move back and clears the shake flag, so a
						// shake lasts at most through the keep phase.
						if(null != m_TransMove)
						{
							m_TransMove.localPosition = Vector3.zero;
						}
						
						m_bIsShowMove = false;
					}
					
					HitColorFadeOutTime -= Time.deltaTime;
					break;
				}
			}
		}
		else
		{
			// With no hit playing, Move is pinned to its origin every frame after the shake step
			// above, so a shake only shows while a hit is playing.
			if(null != m_TransMove)
			{
				m_TransMove.localPosition = Vector3.zero;
			}
			
			m_bIsShowMove = false;
		}
		
		if(_mDefaultMainColorList != null)
		{
			// Tints blend in a fixed order (freeze, slow, then poison), each starting from the
			// previous result. For example, a white default with freeze gives (0.5,0.5,1), and
			// adding poison gives (0.25,0.75,0.5); alpha stays 1.
			if(_mShowFreezeColorEffect || _mShowSlowColorEffect || _mShowPoisonColorEffect)
			{
				for(int i = 0; i < _mMaterialList.Count; i++)
				{
					Color mixedColor = _mDefaultMainColorList[i];
					
					if(_mShowFreezeColorEffect == true)
					{
						mixedColor = _mFreezeColorEffect * _mFreezeColorEffectPercent + mixedColor * (1f - _mFreezeColorEffectPercent);
					}
					
					if(_mShowSlowColorEffect == true)
					{
						mixedColor = _mSlowColorEffect * _mSlowColorEffectPercent + mixedColor * (1f - _mSlowColorEffectPercent);
					}
					
					if(_mShowPoisonColorEffect == true)
					{
						mixedColor = _mPoisonColorEffect * _mPoisonColorEffectPercent + mixedColor * (1f - _mPoisonColorEffectPercent);
					}
					
					_mMaterialList[i].color = mixedColor;
				}
			}
		}
	}
	
	/// <summary>
	/// The prefab name selects the default colours in HitedColorEffectManager; if none were stored
	/// for it, _mDefaultMainColorList stays null and LateUpdate applies no status tint.
	/// </summary>
	public void Init(string _prefabName)
	{
		if(_mHitedEffectControllerIsInitialized == true)
		{
			return;
		}
		
		// Inactive children are included. Renderer.materials gives this renderer's own material
		// instances, so colour changes affect only this object.
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>(true);
		
		m_pHitShader = Shader.Find("Galrolio_Sharder/w_2Hit");
		m_pShader = Shader.Find("Galrolio_Sharder/w_2");
		
		for(int i = 0; i < renderers.Length; i++)
		{
			Material[] materials = renderers[i].materials;
			if(materials.Length > 0)
			{
				for(int j = 0; j < materials.Length; j++)
				{
					if(materials[j].HasProperty(mMainColorPropertyName))
					{
						_mMaterialList.Add(materials[j]);
					}
					
					if(materials[j].HasProperty(mRimPowerPropertyName))
					{
						_mRimPowerMaterialList.Add(materials[j]);
					}
				}
			}
		}
		
		// Transform.Find with a plain name searches direct children only; without a Move child the
		// shake does nothing.
		m_TransMove = gameObject.transform.Find("Move");
		_mDefaultMainColorList = HitedColorEffectManager.Instance.GetDefaultColor(_prefabName);
		_mHitedEffectControllerIsInitialized = true;
	}
	
	private void StartAutoResetColor()
	{
		if(_mAutoResetDefaultColor == true)
		{
			return;
		}
		
		_mAutoResetDefaultColor = true;
		StartCoroutine(AutoResetColor());
	}
	
	private IEnumerator AutoResetColor()
	{
		// Polls every frame while the guard is set; once all three status flags are off, it writes
		// the default colours back and exits.
		while(_mAutoResetDefaultColor == true)
		{
			yield return ResetColorCheckRate;
			
			if(!_mShowFreezeColorEffect && !_mShowSlowColorEffect && !_mShowPoisonColorEffect)
			{
				for(int _i = 0; _i < _mMaterialList.Count; _i++)
				{
					_mMaterialList[_i].color = _mDefaultMainColorList[_i];
				}
				
				_mAutoResetDefaultColor = false;
			}
		}
	}
}
