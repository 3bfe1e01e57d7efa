/*
 * Lets one master object push its position and rotation onto a list of slave objects. NodeLink
 * wraps the transform. NodeLinkMaster keeps the slave list and runs a coroutine that copies its
 * transform to every slave; the coroutine starts when the first slave is added, and the master
 * disables itself when the list empties. Binding is one-sided in each class: BindSlave only adds
 * to the master's list and BindMaster only records the master, so both calls are needed for a full
 * two-way link.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NodeLink : MonoBehaviour 
{
    [HideInInspector()]
    public Vector3 Position
	{
		get
		{
			return transform.position;
		}
		set
		{
			transform.position = value;
		}
	}
	
    [HideInInspector()]
	public Quaternion Rotation
	{
		get
		{
			return transform.rotation;
		}
		set
		{
			transform.rotation = value;
		}
	}
}

public class NodeLinkMaster : NodeLink
{
    public static readonly uint LinkProcessRate = 2u;
	List<NodeLinkSlave> Slaves = null;
	
	public void BindSlave ( NodeLinkSlave _slave )
	{
		if( _slave == null )
		{
			return;
		}
		
		if( Slaves == null )
		{
			Slaves = new List<NodeLinkSlave>();
		}
		
		Slaves.Add(_slave);
		
		if( enabled == false )
		{
			enabled = true;
		}
		
		// The coroutine starts only when the list goes from empty to one entry, so later slaves
		// join the loop that is already running.
		if( Slaves.Count == 1 )
		{
			StartCoroutine( LinkProcess() );
		}
	}
	
	/// <summary>
	/// Copies to every slave immediately, outside the coroutine's pace.
	/// </summary>
	public void FroceSync()
	{
		if( Slaves == null )
		{
			return;
		}
		
		if( Slaves.Count == 0 )
		{
			return;
		}
		
		for( int i = 0; i < Slaves.Count; ++i )
		{
			Slaves[i].Position = transform.position;
			Slaves[i].Rotation = transform.rotation;
		}
	}
	
	public void UnbindFromSlave( NodeLinkSlave _slave )
	{
		if( Slaves != null )
		{
			if( Slaves.Count > 0 )
			{
				if( Slaves.Contains(_slave) )
				{
					// RemoveAll drops every copy of a slave that was bound more than once.
					Slaves.RemoveAll( s => s == _slave );
				}
			}
			
			if( Slaves.Count == 0 )
			{
				StopAllCoroutines();
				
				enabled = false;
			}
		}
	}
	
	void OnDisable()
	{
		if( Slaves != null && Slaves.Count > 0 )
		{
			for( int i = 0; i < Slaves.Count; ++ i )
			{
				Slaves[i].UnbindFromMaster( this );
			}
			Slaves.Clear();
		}
	}
	
	void OnDestroy()
	{
		if( Slaves != null )
		{
			if( Slaves.Count > 0 )
			{
				for( int i = 0; i < Slaves.Count; ++ i )
				{
					Slaves[i].UnbindFromMaster( this );
				}
				Slaves.Clear();
			}
			
			Slaves = null;
		}
	}
	
	IEnumerator LinkProcess()
	{
		while( true )
		{		
			if( Slaves == null )
			{
				break;
			}
			
			if( Slaves.Count == 0 )
			{
				break;
			}
			
			for( int i = 0; i < Slaves.Count; ++i )
			{
				Slaves[i].Position = transform.position;
				Slaves[i].Rotation = transform.rotation;
			}
			
			yield return LinkProcessRate;
		}
		
		enabled = false;
	}
}

public class NodeLinkSlave : NodeLink
{
    private NodeLinkMaster Master = null;
	
	public void BindMaster ( NodeLinkMaster _master )
	{
		if( _master == null )
		{
			return;
		}
		
		if( Master == _master )
		{
			return;
		}
		
		if( Master != null )
		{
			Master.UnbindFromSlave( this );
		}
		
		Master = _master;
		
		if( enabled == false )
		{
			enabled = true;
		}
	}
	
	public bool Linked
	{
		get
		{
			return Master != null;
		}
	}
	
	public void UnbindFromMaster( NodeLinkMaster _master )
	{
		if( _master != null && Master == _master )
		{
			// Master is cleared before enabled is set false. The OnDisable this triggers then
			// finds no master, so it does not call back into UnbindFromSlave while the master is
			// still looping over its list.
			Master = null;
			
			enabled = false;
		}
	}
	
	void OnDisable()
	{
		if( Master != null )
		{
			Master.UnbindFromSlave( this );
			
			Master = null;
		}
	}
	
	void OnDestroy()
	{
		if( Master != null )
		{
			Master.UnbindFromSlave( this );
			
			Master = null;
		}
	}
}
