/*
 * A pooled visual effect built from particle systems and trail renderers, split into a high group
 * and a basic group. On non-high render quality, Optimize drops the high group and destroys its
 * branch. Pause, Resume, ToEnable and ToDisable apply the same call to both particle groups,
 * skipping null entries. ResetEffect puts the effect back into a reusable state for
 * DynamicEffectManager.Discard, and ProcessDiscard returns it at once or, when trails exist, after
 * a short delay. While live, Update follows the position and rotation bindings and discards the
 * effect when a bound object becomes inactive; the tint helpers record and scale each particle
 * material's _TintColor z value.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectInstanceController : DynamicObjectInterface 
{
	#region 需要在预制件输入的Effect
	[HideInInspector]
	[SerializeField]	//设置个最高级别显示组 由他完成数据
	public GameObject HighBranch;

	[SerializeField]
	[HideInInspector]
	public ParticleSystem[] mParticleSystemListHigh;	//可放置高 低等级的粒子

	[SerializeField]
	[HideInInspector]
	public ParticleSystem[] mParticleSystemListBasic;	//放置低级别的粒子

	[HideInInspector]
	[SerializeField]
	public TrailRenderer[] mTrailRendererListHigh;		//放高级别的拖尾

	/// <summary>
	/// Parallel to mTrailRendererListHigh: entry i is the time restored to trail i, so this array
	/// must be at least as long.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	public float[] mTrailRendererTimeListHigh;		//拖尾存在的时间

	[HideInInspector]
	[SerializeField]
	public TrailRenderer[] mTrailRendererListBasic;		//放基础级别的拖尾

	[HideInInspector]
	[SerializeField]
	public float[] mTrailRendererTimeListBasic;		//放基础级别的拖尾 - 拖尾存在时间
	#endregion

	/// <summary>
	/// Followed every frame by Update and cleared by ProcessDiscard.
	/// </summary>
	public GameObject m_ObjBindPos;					// 位置绑定

	public GameObject m_ObjBindRol;					// 方向绑定

	/// <summary>
	/// Set when ProcessDiscard has scheduled a trail-delayed return.
	/// </summary>
	public bool m_bIsprocessDestory = false;	//是否处于销毁过程

	private float m_fCurDestoryTime = 0f;		//当前持续时间
	/// <summary>
	/// Maps each shared particle material to its original tint z value; FindMaterial fills it and
	/// ResetFadeEffect reads it back.
	/// </summary>
	private Dictionary<Material, float> m_listMaterial = new Dictionary<Material, float>();
	private List<float> m_listA = new List<float>();	//材质的原始Alpha值

	public override void Optimize()
	{
		base.Optimize();
		//如果是低，则删除节点,检查一下切换回来是否需要对其进行Init，发现不需要
		if(!RenderQualityManager.IsHighLevel())
		{
			// Dropping the references makes every loop below skip the high group.
			if(this.mParticleSystemListHigh != null)
			{
				this.mParticleSystemListHigh = null;
			}
			
			if(this.mTrailRendererListHigh != null)
			{
				this.mTrailRendererListHigh = null;
			}
			
			if(this.mTrailRendererTimeListHigh != null)
			{
				this.mTrailRendererTimeListHigh = null;
			}
			
			if(HighBranch != null)
			{
				// Detached first because Destroy takes effect later in the frame; until then the
				// branch would otherwise stay in this effect's hierarchy.
				HighBranch.transform.parent = null;
				DestroyObject(HighBranch);
				HighBranch = null;			
			}
		}
	}
	
	public override bool IsInited
	{
		get
		{	
			bool rt = true;
			rt = rt && base.IsInited;
			return rt;
		}
	}

	public void Pause()
	{
		if( mParticleSystemListHigh != null && mParticleSystemListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListHigh.Length ; i++ )
			{
				if( null == mParticleSystemListHigh[i] )
				{
					continue;
				}
				// Pause(true) also pauses child particle systems.
				mParticleSystemListHigh[i].Pause(true);
			}
		}

		if( mParticleSystemListBasic != null && mParticleSystemListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListBasic.Length ; i++ )
			{
				if( null == mParticleSystemListBasic[i] )
				{
					continue;
				}
				mParticleSystemListBasic[i].Pause(true);
			}
		}
	}

	public void ToDisable()
	{
		if( mParticleSystemListHigh != null && mParticleSystemListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListHigh.Length ; i++ )
			{
				if( null == mParticleSystemListHigh[i] )
				{
					continue;
				}
				mParticleSystemListHigh[i].gameObject.SetActive(false);
			}
		}

		if( mParticleSystemListBasic != null && mParticleSystemListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListBasic.Length ; i++ )
			{
				if( null == mParticleSystemListBasic[i] )
				{
					continue;
				}
				mParticleSystemListBasic[i].gameObject.SetActive(false);
			}
		}
	}

	public void ToEnable()
	{
		if( mParticleSystemListHigh != null && mParticleSystemListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListHigh.Length ; i++ )
			{
				if( null == mParticleSystemListHigh[i] )
				{
					continue;
				}
				mParticleSystemListHigh[i].gameObject.SetActive(true);
			}
		}
		
		if( mParticleSystemListBasic != null && mParticleSystemListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListBasic.Length ; i++ )
			{
				if( null == mParticleSystemListBasic[i] )
				{
					continue;
				}
				mParticleSystemListBasic[i].gameObject.SetActive(true);
			}
		}
	}

	public void Resume()
	{
		if( mParticleSystemListHigh != null && mParticleSystemListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListHigh.Length ; i++ )
			{
				if( null == mParticleSystemListHigh[i] )
				{
					continue;
				}
				// Play continues paused systems and also restarts stopped ones, including their
				// children.
				mParticleSystemListHigh[i].Play();
			}
		}

		if( mParticleSystemListBasic != null && mParticleSystemListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListBasic.Length ; i++ )
			{
				if( null == mParticleSystemListBasic[i] )
				{
					continue;
				}
				mParticleSystemListBasic[i].Play();
			}
		}
	}

	public override void Init()
	{
		base.Init();
	}

	public virtual void ResetEffect()
	{
		if( mParticleSystemListHigh != null && mParticleSystemListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListHigh.Length ; i++ )
			{
				if( mParticleSystemListHigh[i] == null )
				{
					continue;
				}
				// Clearing before Stop removes live particles at once, so a reused effect starts
				// empty.
				mParticleSystemListHigh[i].Clear(true);
				mParticleSystemListHigh[i].Stop(true);
			}
		}

		if( mParticleSystemListBasic != null && mParticleSystemListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mParticleSystemListBasic.Length ; i++ )
			{
				if( mParticleSystemListBasic[i] != null )
				{
					mParticleSystemListBasic[i].Clear(true);
					mParticleSystemListBasic[i].Stop(true);
				}
			}
		}
		
		if( mTrailRendererListHigh != null && mTrailRendererTimeListHigh != null && mTrailRendererListHigh.Length > 0 )
		{
			for (int i = 0 ; i < mTrailRendererListHigh.Length ; i++ )
			{
				if( null == mTrailRendererListHigh[i] )
				{
					continue;
				}
				// Restores the lifetime that DelayDiscard set to -1. The time array is indexed by
				// the renderer index, so a shorter time array throws.
				mTrailRendererListHigh[i].time = mTrailRendererTimeListHigh[i];
			}
		}
		
		if( mTrailRendererListBasic != null && mTrailRendererTimeListBasic != null && mTrailRendererListBasic.Length > 0 )
		{
			for (int i = 0 ; i < mTrailRendererListBasic.Length ; i++ )
			{
				if( null == mTrailRendererListBasic[i] )
				{
					continue;
				}
				mTrailRendererListBasic[i].time = mTrailRendererTimeListBasic[i];
			}
		}
	}

	public uint PlayEffectOnce(float StopDelayTime = 1.0f)
	{
		return SetDestoryTimeDelay( StopDelayTime ) ;
	}

	/// <summary>
	/// Reading this property has a side effect: every listed trail gets time -1. It yields 1 when
	/// either trail group and its time array are present, else 0; with only basic trails, for
	/// example, it yields 1.
	/// </summary>
	protected int DelayDiscard
	{
		get
		{
			int rt = 0;
			if( mTrailRendererListHigh != null && mTrailRendererTimeListHigh != null && mTrailRendererListHigh.Length > 0 )
			{
				for (int i = 0 ; i < mTrailRendererListHigh.Length ; i++ )
				{
					if( null == mTrailRendererListHigh[i] )
					{
						continue;
					}
					mTrailRendererListHigh[i].time = -1;
				}
				
				rt = 1;
			}

			if( mTrailRendererListBasic != null && mTrailRendererTimeListBasic != null && mTrailRendererListBasic.Length > 0 )
			{
				for (int i = 0 ; i < mTrailRendererListBasic.Length ; i++ )
				{
					if( null == mTrailRendererListBasic[i] )
					{
						continue;
					}
					mTrailRendererListBasic[i].time = -1;
				}
				
				rt = 1;
			}

			return rt;
		}
	}

	/// <summary>
	/// B特效不再需要使用 - 可以进行对象池的回收
	/// </summary>
	/// <param name="_callInDisable">是否是 特效自己放调用 , 因为实体销毁而导致的特效销毁 为false</param>
	public override void ProcessDiscard(bool _callInDisable)
	{
		// Bindings are cleared first so that Update stops following or discarding while the return
		// is pending.
		m_ObjBindPos = null;
		m_ObjBindRol = null;
		// True means the call came from the effect's own disable path, so it goes back to the pool
		// at once.
		if(_callInDisable)
		{
			DynamicEffectManager.Instance.Discard(this);
            return;
		}

		// Read once, because each read rewrites the trail times.
		int _delayDiscard = DelayDiscard;
		if(_delayDiscard > 0)	//目前Trail销毁有问题 直接再加个延时来强制销毁
		{
			m_bIsprocessDestory = true;
			// Invoke finds the method by its name string, so renaming
			// DelayDiscard_EffectInstanceController breaks the 0.02 s delayed return without a
			// compile error.
			base.Invoke("DelayDiscard_EffectInstanceController", 0.02f);
		}
		else
		{
			DynamicEffectManager.Instance.Discard(this);
		}
	}

    /// <summary>
    /// 特殊解决方法
    /// </summary>
    /// <param name="Obj"></param>
	public void SetBindObjRol(GameObject Obj)
	{
		// A null argument is ignored, so these setters cannot clear a binding; only ProcessDiscard
		// does that.
		if(null != Obj)
		{
			m_ObjBindRol = Obj;
		}
	}

    /// <summary>
    /// 特殊解决方法
    /// </summary>
    /// <param name="Obj"></param>
	public void SetBindObjPos(GameObject Obj)
	{
		if(null != Obj)
		{
			m_ObjBindPos = Obj;
		}
	}

#region 渐变
	void Update()
	{
		if(null != m_ObjBindPos)
		{
            // A bound object that goes inactive ends the effect through Discard(false).
            if (m_ObjBindPos.activeSelf)
            {
                transform.position = m_ObjBindPos.transform.position;
            }
            else
            {
                Discard(false);
            }
		}
		if(null != m_ObjBindRol)
		{
            if (m_ObjBindRol.activeSelf)
                transform.rotation = m_ObjBindRol.transform.rotation;
            else
            {
                Discard(false);
            }
		}
	}

	/// <summary>
	/// Walks Obj and all its descendants, recording each particle material that has _TintColor; the
	/// return value is always null. Dictionary.Add throws on a repeated key, so each shared
	/// material may be reached only once.
	/// </summary>
	private GameObject FindMaterial(GameObject Obj)
	{
		if(null == Obj) return null;
		
		ParticleSystem Particle = Obj.GetComponent<ParticleSystem>();
		if(null != Particle)
		{
			Renderer re = Particle.renderer;
			// sharedMaterial is the asset shared by every renderer that uses it, so later tint
			// changes show on all of them.
			Material ma = re.sharedMaterial;
			if (ma.HasProperty("_TintColor"))
			{
				Vector4 _tintColor = ma.GetVector("_TintColor");
				float _tintcolorA = _tintColor.z;
				m_listMaterial.Add(ma, _tintcolorA);
			}
		} 

		//递归
		foreach (Transform child in Obj.transform)
		{
			if(null != child && null != child.gameObject)
			{
				FindMaterial(child.gameObject);
			}
		}
		return null;
	}

	private void ResetFadeEffect()
	{
		if(null != m_listMaterial)
		{
			foreach (Material materialParticle in m_listMaterial.Keys)
			{
				if (materialParticle.HasProperty("_TintColor"))
				{
					Vector4 _tintColor = materialParticle.GetVector("_TintColor");
					float _tintcolorA = m_listMaterial[materialParticle];
					// Writes back the value captured by FindMaterial, undoing any scaling done by
					// CrossFadeEffect.
					_tintColor.z = _tintcolorA;
					materialParticle.SetVector("_TintColor", _tintColor);
				}
			}
		}
	}

	private void CrossFadeEffect (float fCurTime, float fCrossTime)
	{
		if(null != m_listMaterial)
		{
			foreach (Material materialParticle in m_listMaterial.Keys)
			{
				if (materialParticle.HasProperty("_TintColor"))
				{
					Vector4 _tintColor = materialParticle.GetVector("_TintColor");
					float _tintcolorA = _tintColor.z;
					// Scales the current value, not the stored original, so calls compound: with
					// fCrossTime 1, z of 1 becomes 0.75 at fCurTime 0.25, then 0.375 at 0.5.
					// fCrossTime must be nonzero.
					_tintcolorA = _tintcolorA * ((fCrossTime - fCurTime) / fCrossTime);
					_tintColor.z = _tintcolorA;
					materialParticle.SetVector("_TintColor", _tintColor);
				}
			}
		}
	}
#endregion

	/// <summary>
	/// Target of the string-based Invoke in ProcessDiscard; the ResetEffect run by Discard later
	/// restores the trail times that were set to -1.
	/// </summary>
	private void DelayDiscard_EffectInstanceController()
	{
		DynamicEffectManager.Instance.Discard(this);
	}
}
