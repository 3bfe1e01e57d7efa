/*
 * Manages one pooled drop-item object. InitObject fetches a GameObject by prefab name together
 * with its DropItemExecer. Actived shows the object and starts either the drop-and-fly sequence or
 * a timed removal. Touched and Deactived hide it, stop its coroutines and hand the controller back
 * to DropItemObjectManager. Destroy returns the GameObject to DropItemObjectCreater. config must
 * be set before Actived, which reads its radius and template ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class DropItemController : iManagedObjectInterface
{
	private static readonly ulong ErrorItemID = 0;
	
	private GameObject      mDropObjectRef;
	private DropItemExecer  mDropItemExecerRef;

	public DropItemConfig config;

	public string           mDropItemPrefabName = string.Empty;


	//---------------------------------------------------------------------------
	public DropItemController()
	{
	}





	//---------------------------------------------------------------------------
  public void Actived()
  {
	  if( mDropObjectRef != null )
	  {
		if( !mDropObjectRef.activeSelf )
		{
			mDropObjectRef.SetActive( true );
		}
		  // Passing true includes inactive children, so particle objects hidden by
		  // DropItemExecer.Init are switched back on.
		  ParticleSystem[] var_PSs = mDropObjectRef.GetComponentsInChildren<ParticleSystem>(true);

		foreach( ParticleSystem var_PS in var_PSs )
		{
			if( !var_PS.gameObject.activeSelf )
			{
				var_PS.gameObject.SetActive( true );
			}
		}

		  mDropItemExecerRef.Raduis = config.mDropItemRadius;
		  // The execer calls Touched through this reference when the item is collected or its
		  // timer runs out.
		  mDropItemExecerRef.mController = this;

		//金钱拾取特殊处理
		if (config.mDropItemTemplateID == 10080)
		{
			mDropItemExecerRef.StartAutoDestroy();
		}
		else
		{
		  mDropItemExecerRef.PrefabName      = mDropItemPrefabName;
		  mDropItemExecerRef.StartDrop();
		}	  
	    
      }
  }




  	public void Deactived()
  	{
	  if( mDropObjectRef != null )
	  {
		if( mDropObjectRef.activeSelf )
		{
			mDropObjectRef.SetActive(false);
		}
	  }
	  // Stopping the coroutines here ends any fly or check loop still running, including the one
	  // that called Touched.
	  mDropItemExecerRef.StopCheck();
	  //> 置于待命掉落池内
	  DropItemObjectManager.Instance.DeactivedMe(this);

	  DropItemObjectManager.mDropItemList.Remove( this );

  	}



  	public void Disable()
  	{
		if( mDropItemExecerRef != null )
		{
			if (mDropItemExecerRef.gameObject != null)
			{
  				if( mDropItemExecerRef.gameObject.activeSelf )
  			  	{
  			  		mDropItemExecerRef.gameObject.SetActive( false );
  			  	}
			}
  		}
  	}


	public void Touched()
	{
		if( config.mTouchedEffectName != string.Empty )
		{
		}
		
		Deactived();

	}





  //---------------------------------------------------------------------------
  public void SetPosition( Vector3 position)
  {
	// Only x and z are kept: (3, 10, 4) becomes (3, ground height at (3, 4), 4).
	position.y = NavigationCommon.GetGroundHeight( new Vector2(position.x, position.z) );
	if( mDropItemExecerRef != null )
	{
	  mDropObjectRef.transform.position = position;
	}
  }


  public void SetDirect(float _eulerAnglesY)
  {
	if( mDropItemExecerRef != null )
	{
	  mDropObjectRef.transform.rotation = Quaternion.Euler(0f, _eulerAnglesY, 0f);
	}  
  }
  
  
	public void SetScale( float _scale )
	{
		if( mDropItemExecerRef != null )
		{
	 		 mDropObjectRef.transform.localScale = new Vector3(_scale, _scale, _scale);
		}
	}

	//> 外部克隆
	public override void InitObject( string _dropItemPrefabName, iManagedObjectInterface cloneRef)
	{
        mDropItemPrefabName = _dropItemPrefabName;
	  // An empty name leaves both references unset, so this controller has no object to show.
	  if(_dropItemPrefabName == string.Empty)
	  {
		  return;
	  }
      mDropObjectRef = DropItemObjectCreater.Instance.GetObject(mDropItemPrefabName);
	  if(mDropObjectRef == null)
	  {
		  return;
	  }
	  mDropItemExecerRef = mDropObjectRef.GetComponent<DropItemExecer>();

	  //> 掉落物自身初始化
	  if( !mDropItemExecerRef.IsInit )
	  {
		  // Pooled objects may already be initialised, so Init runs only on first use.
		  mDropItemExecerRef.Init(_dropItemPrefabName);
	  }

	}

	public override void Destroy()
	{
		base.Destroy();

		if(mDropObjectRef != null)
		{
			DropItemObjectCreater.Instance.Discard(mDropObjectRef);
		}
		mDropObjectRef = null;

	}
}
