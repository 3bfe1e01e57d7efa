/*
 * Moves a dropped item through a chain of coroutines. StartDrop scatters it with a random
 * horizontal velocity and yaw. MainDispatcher ends the scatter after 0.2 seconds and waits a
 * random 0.5 to 1 seconds. It then starts AutoFlyToPlayer, which speeds the item toward its
 * target, and AutoCheckPlayer, which decides when it has arrived. Each ending calls the
 * controller's Touched, whose Deactived stops every coroutine on this object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class DropItemExecer : MonoBehaviour 
{

	public static readonly string DropItemAction_DiaoLuo = "DiaoLuo";
	public static readonly float DropItemActionLenght_DiaoLuo = 0.2f;
	public static readonly string DropItemAction_Idle = "Idle";
	public static readonly float WaitTimeLenghtMin = 0.5f;
	public static readonly float WaitTimeLenghtMax = 1f; 
	/// <summary>
	/// Fly speed grows by 30 per second up to the cap of 60, which it reaches after 2 seconds.
	/// </summary>
	public static readonly float Acceleration = 30f;
	public static readonly float MaxFlySpeed = 60f;
	private static readonly uint mAutoCheckRate;
	
	/// <summary>
	/// Each horizontal axis of the scatter velocity is drawn from -4 to 4.
	/// </summary>
	public static readonly float DropSpeedRangeMax = 4f;

	private Vector3 DropVelocity = Vector3.zero;

	public string   PrefabName;
	[SerializeField]
	public Animator mAnimator;
	[SerializeField]
	public bool     IsInited;
	[SerializeField]
	public TrailRenderer		mTR;
	[SerializeField]
	public ParticleSystem		mPS;

	private bool Moved = false;
	private float FlySpeed;
	private float WaitTime = 2.0f;

  	private float mCheckRaduis;
	
	public DropItemController mController;

	//---------------------------------------------
	public bool IsInit
	{
		get
		{
			return IsInited;
		}
	}
	
	
	public void Init(string PrefabName = null)
	{
		if( IsInited )
		{
			return;
		}

		mAnimator = GetComponent<Animator>();

		TrailRenderer[] vTRs = GetComponentsInChildren<TrailRenderer>(true);

		if(vTRs.Length > 0)
		{
			mTR = vTRs[0];
		}

		ParticleSystem[] vPSs = GetComponentsInChildren<ParticleSystem>(true);

		if(vPSs.Length>0)
		{
			mPS = vPSs[0];
		}

		if( mTR != null )
		{
			mTR.gameObject.SetActive(false);
		}
		
		if( mPS != null )
		{
			mPS.gameObject.SetActive(false);
			mPS.Clear();
		}

		this.PrefabName = PrefabName;
		
		IsInited = true;
	}
	
	
	public void StartDrop()
	{
		DropVelocity.x = UnityEngine.Random.Range( -DropSpeedRangeMax, DropSpeedRangeMax );
		DropVelocity.z = UnityEngine.Random.Range( -DropSpeedRangeMax, DropSpeedRangeMax );

		float randAngle = UnityEngine.Random.Range( 0f, 360f );
		this.transform.Rotate( Vector3.up, randAngle, Space.Self );

		WaitTime = UnityEngine.Random.Range( WaitTimeLenghtMin, WaitTimeLenghtMax );
		
		FlySpeed = 0;
		
		Moved = true;

		if( mTR != null )
		{
		   mTR.gameObject.SetActive(true);
		}
		
		if( mPS != null )
		{
			mPS.gameObject.SetActive(true);
		}


		// Coroutines can only start on an active object, so both starts are skipped when it is
		// inactive.
		if(gameObject.activeSelf && gameObject.activeInHierarchy)
		{
			StartCoroutine( MainDispatcher() );
		}
		


		if(gameObject.activeSelf && gameObject.activeInHierarchy)
		{
			StartCoroutine( AutoMoveForward() );
		}
		
	}


	public void StopCheck()
	{
		StopAllCoroutines();
	}
	

	//> 设置捡起半径
	public float Raduis
	{
		set
		{
			mCheckRaduis = value;
		}
	}


	IEnumerator MainDispatcher()
	{
		//> 掉落
		yield return new WaitForSeconds( DropItemActionLenght_DiaoLuo );
		
		// Clearing Moved ends the AutoMoveForward loop on its next frame.
		Moved = false;

		//> 飞行, Idle
		yield return new WaitForSeconds( WaitTime );

		if( mTR != null )
		{
			mTR.gameObject.SetActive(true);
		}
		if( mPS != null )
		{
			mPS.gameObject.SetActive(true);
			mPS.Clear();
		}
		
		if(gameObject.activeSelf && gameObject.activeInHierarchy)
		{
		  StartCoroutine( AutoFlyToPlayer() );
		}

		//< 进入可吸收状态
		if(gameObject.activeSelf && gameObject.activeInHierarchy)
		{
		  StartCoroutine( AutoCheckPlayer() );
		}
	}
	
	
	IEnumerator AutoFlyToPlayer()
	{
		while(true)
		{
			// For the Effect_zhenqituan_red prefab, a manual skill ship at full anger makes the
			// item count as collected at once.
			if(cCharacterManager.m_s_pManualSkillShip != null)
			{
				if(cCharacterManager.m_s_pManualSkillShip.IsFullAnger())
				{
					if(PrefabName == "Effect_zhenqituan_red")
					{
						mController.Touched();
						yield break;
					}
				}
			}

			if( cCharacterManager.Instance.Manual != null)
			{
				iCharacterControllerBaseInterface kController = GameWorld.Instance.GetCharacter( cCharacterManager.Instance.Manual.ID );
				
				if(kController != null)
				{
					// Effect_zhenqituan_red heads for HetijiPos; every other prefab heads for the
					// manual character's root.
					if(PrefabName == "Effect_zhenqituan_red")
						this.transform.LookAt(AllWndInstance.Instance.BattleWndInstance.HetijiPos);
					else
						this.transform.LookAt(kController.mCharacterRootGameObjectRef.transform);	 	 
				}
			}
			else
			{
				// With no manual character there is nothing to fly to, so the item is collected
				// and the loop ends.
				mController.Touched();
				yield break;
			}
		
			//> execute flyTo anim
			FlySpeed += Acceleration*Time.deltaTime;
			// At 60 frames per second each frame adds 0.5, so speed is 30 after one second and
			// held at 60 from two seconds on.
			FlySpeed  = Mathf.Clamp(FlySpeed, 0f, MaxFlySpeed);
					
			this.transform.position += this.transform.forward*FlySpeed*Time.deltaTime;
			yield return 0;
		}
	}




	IEnumerator AutoMoveForward()
	{
		while( Moved )
		{
			this.transform.position += DropVelocity*Time.deltaTime;

			yield return 0;
		}
	}

	//为了金钱单独增加的
	public void StartAutoDestroy()
	{
		StartCoroutine(AutoDestroy());
	}

	IEnumerator AutoDestroy()
	{
		yield return new WaitForSeconds(2.5f);
		mController.Touched();
	}

	IEnumerator AutoCheckPlayer()
	{
		if( cCharacterManager.PlayerCenter == null )
		{
			// Touched stops every coroutine through Deactived, so this one does not resume after
			// the yield.
			mController.Touched();
			yield return mAutoCheckRate;
		}

		// A radius of 0 or less skips the check entirely; the item then ends only when
		// AutoFlyToPlayer calls Touched.
		if( mCheckRaduis > 0 )
		{
			if( cCharacterManager.Instance.Manual != null)
			{
				bool _isReached = false;

				while(true)
				{
					// This class never assigns mAutoCheckRate, so each pass yields its default
					// value and the check runs about once per frame.
					yield return mAutoCheckRate;
				
					Vector2 _mePos = new Vector2( this.transform.position.x, this.transform.position.z );

					if( cCharacterManager.Instance.Manual == null )
					{
						mController.Touched();
						break;
					}
				
					float _dot = 0;

					Vector2 _PlayerPos;

					//合击气
					if(PrefabName == "Effect_zhenqituan_red")
					{
						_PlayerPos = new Vector2(AllWndInstance.Instance.BattleWndInstance.HetijiPos.x,AllWndInstance.Instance.BattleWndInstance.HetijiPos.z);
			
						// Distance is measured on the XZ plane only. With radius 0.5, an item at
						// (0, 0) and a target at (0.3, 0.4) are exactly 0.5 apart, which does not
						// count as reached.
						if ( Vector2.Distance( _mePos, _PlayerPos ) < mCheckRaduis )
						{
							if(PrefabName == "Effect_zhenqituan_red")
								AllWndInstance.Instance.BattleWndInstance.ShowArriveEffect();

							_isReached = true;
						}

						_dot = Vector3.Dot( ( AllWndInstance.Instance.BattleWndInstance.HetijiPos - this.transform.position).normalized, this.transform.forward );
					}else
					{
						_PlayerPos = new Vector2(cCharacterManager.Instance.Manual.Root.transform.position.x, cCharacterManager.Instance.Manual.Root.transform.position.z);
						if ( Vector2.Distance( _mePos, _PlayerPos ) < mCheckRaduis )
						{
							_isReached = true;
						}
						
						_dot = Vector3.Dot( ( cCharacterManager.Instance.Manual.Root.transform.position - this.transform.position).normalized, this.transform.forward );
					}

					// The dot of two unit vectors is at most 0.1 once the target lies about 84
					// degrees or more off the item's heading. An item that has passed or overshot
					// its target therefore counts as arrived.
					if ( _dot <= 0.1f )
					{
						_isReached = true;
					}

					if (_isReached)
					{
						mController.Touched();
						break;
					}
				}
			}
		}
	}
}
