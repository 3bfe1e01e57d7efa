/*
 * Links a node to a master that implements NodeLinkMasterInterface and stores the node's scale and
 * position relative to that master. In OnEnable, a node not yet in relative mode takes the nearest
 * ancestor carrying the interface as its master, while a node in relative mode accepts only its
 * direct parent. CaculateRelativeToMasterInMaster records the starting values.
 * ResetToMasterScaleInMaster and ResetPositionInMaster then reapply them for a new master scale or
 * position.
 */
using System;
using UnityEngine;

public class NodeLinkSlave : MonoBehaviour
{
	#region Private_Member
	#endregion

	#region Public_Member
	#region Serialized_Field
	[SerializeField]
	[HideInInspector]
	public Boolean mRelativeToMaster = false;

	[HideInInspector]
	[SerializeField]
	public NodeLinkMasterInterface mMasterRef = null;

	[HideInInspector]
	[SerializeField]
	public Vector3 mMasterInitScale = Vector3.one;

	[HideInInspector]
	[SerializeField]
	public Vector3 mInitScale = Vector3.one;

	[HideInInspector]
	[SerializeField]
	public Vector3 mMasterInitPosition = Vector3.zero;

	[HideInInspector]
	[SerializeField]
	public Vector3 mInitPosition = Vector3.zero;
	#endregion
	#region property

	public Boolean Linked
	{
		get
		{
			// This class sets the master only in OnEnable and never clears it, so once linked a
			// node stays linked here.
			return (mMasterRef != null);
		}
	}
	#endregion

	#region NonSerialized_Field
	#endregion
	#endregion

	#region Method
	#region Unity_Function
	public void OnEnable()
	{
		if (!mRelativeToMaster)
		{
			Transform findRoot = transform;
			// Stops at the first parent carrying the master interface. For node, then arm, then
			// body (the master), then root, the loop advances to arm and the step below moves to
			// body.
			while ((findRoot.parent != null) && (findRoot.parent.gameObject.GetComponent<NodeLinkMasterInterface>() == null))
			{
				findRoot = findRoot.parent;
			}
			// If no ancestor qualifies, findRoot ends at the top-most transform and the lookup
			// below checks that object.
			if (findRoot.parent != null)
			{
				findRoot = findRoot.parent;
			}

			if(findRoot != null)
			{
				NodeLinkMasterInterface findMastRef = findRoot.gameObject.GetComponent<NodeLinkMasterInterface>();
				if((findMastRef != null) && (mMasterRef != findMastRef))
				{
					mMasterRef = findMastRef;
				}
			}
		}
		else
		{
			// In relative mode only the immediate parent is accepted as master.
			if(transform.parent != null)
			{
				NodeLinkMasterInterface findMastRef = transform.parent.gameObject.GetComponent<NodeLinkMasterInterface>();
				if((findMastRef != null) && (mMasterRef != findMastRef))
				{
					mMasterRef = findMastRef;
				}
			}
		}
	}
	#endregion

	#region Public_Method
	public Boolean CaculateRelativeToMasterInMaster(NodeLinkMasterInterface _master, Vector3 mMasterScale, Vector3 mMasterPosition)
	{
		// Fails unless this node sits under _master's transform; _master must be a MonoBehaviour,
		// because it is cast to one.
		if((_master == null) || !transform.IsChildOf(((MonoBehaviour)_master).transform))
		{
			return false;
		}

		mRelativeToMaster = false;
		mMasterInitScale = mMasterScale;
		mInitScale = transform.localScale;
		mMasterInitPosition = mMasterPosition;
		// The stored offset is the local position minus the master position passed in. For
		// example, local (5,2,0) with a master at (1,1,0) gives (4,1,0); ResetPositionInMaster
		// with a master at (3,0,0) later places the node at (7,1,0).
		mInitPosition = (transform.localPosition - mMasterInitPosition);

		mRelativeToMaster = true;

		return true;
	}

	public void ResetToMasterScaleInMaster(Vector3 mMasterScale)
	{
		// Each axis is scaled by the new master scale over the initial master scale, or by 0 when
		// the initial value is about zero. For example, an initial master x of 2 and a new x of 3
		// turn a node x of 0.5 into 0.75. z is always set to 1.
		float _changeX = Mathf.Approximately(0, mMasterInitScale.x) ? 0 : (mMasterScale.x / mMasterInitScale.x);
		float _changeY = Mathf.Approximately(0, mMasterInitScale.y) ? 0 : (mMasterScale.y / mMasterInitScale.y);

		transform.localScale = new Vector3(mInitScale.x * _changeX, mInitScale.y * _changeY, 1F);
	}

	public void ResetPositionInMaster(Vector3 mMasterPosition)
	{
		transform.localPosition = mMasterPosition + mInitPosition;
	}
	#endregion
	#endregion
}
