/*
 * Pooled line effect whose LineRenderer spans two child nodes named start and end. Init finds the
 * line renderer and both nodes and gives each node a disabled NodeLinkSlave. SetStartPos and
 * SetEndPos move point 0 or point 1 of the line and, outside stick mode, the matching node.
 * StartStick runs StickProcess, which keeps redrawing the line between the nodes' current
 * positions until neither node is linked to a master. Discarding goes back through
 * LineEffectManager, either at once or after DelayDiscard.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class LineEffectInstanceController : EffectInstanceController
{
	/// <summary>
	/// Child names that Init looks up; FindChild with a plain name checks direct children only.
	/// </summary>
	private static readonly string LineStartNodeName = "start";
	private static readonly string LineEndNodeName = "end";
	
	[NonSerialized]
	[HideInInspector]
	public bool LineEffectControllerIsInitialized = false;
	
	[SerializeField]
	[HideInInspector]
	public GameObject mLineStartNodeObject = null;
	
	[SerializeField]
	[HideInInspector]
	public GameObject mLineEndNodeObject = null;
	
	[HideInInspector]
	[SerializeField]
	public NodeLinkSlave mStartNodeLink = null;
	
	[SerializeField]
	[HideInInspector]
	public NodeLinkSlave mEndNodeLink = null;
	
	[HideInInspector]
	[SerializeField]
	public LineRenderer mLineRendererRef = null;
	
	[NonSerialized]
	[HideInInspector]
	private bool mStickMode = false;
	
	[NonSerialized]
	[HideInInspector]
	private uint mStickProcessRate = 1;
	
	/// <summary>
	/// Both the base flag and this class's flag must be set, so an initialised base alone still
	/// leads LineEffectManager to call Init.
	/// </summary>
	public override bool IsInited
	{
		get{return LineEffectControllerIsInitialized && base.IsInited;}
	}
	
	public GameObject StartNode
	{
		get{return mLineStartNodeObject;}
	}
	
	public GameObject EndNode
	{
		get{return mLineEndNodeObject;}
	}
	
	public override void Init()
	{
		base.Init();
		
		if(LineEffectControllerIsInitialized == false)
		{
			mLineRendererRef = GetComponent<LineRenderer>();
			
			Transform nodeTransform = null;
			nodeTransform = transform.FindChild(LineStartNodeName);
			if(nodeTransform != null)
			{
				mLineStartNodeObject = nodeTransform.gameObject;
			}
			
			nodeTransform = transform.FindChild(LineEndNodeName);
			if(nodeTransform != null)
			{
				mLineEndNodeObject = nodeTransform.gameObject;
			}
			
			// Init requires both the start and the end child to exist on the prefab.
			mStartNodeLink = mLineStartNodeObject.GetComponent<NodeLinkSlave>();
			if(mStartNodeLink == null)
			{
				mStartNodeLink = mLineStartNodeObject.AddComponent<NodeLinkSlave>();
			}
			// Links start disabled, so their OnEnable, which finds the master, runs only when
			// something enables them.
			mStartNodeLink.enabled = false;
			
			mEndNodeLink = mLineEndNodeObject.GetComponent<NodeLinkSlave>();
			if(mEndNodeLink == null)
			{
				mEndNodeLink = mLineEndNodeObject.AddComponent<NodeLinkSlave>();
			}
			mEndNodeLink.enabled = false;
			
			LineEffectControllerIsInitialized = true;
		}
	}
	
	public void SetStartPos(Vector3 _pos)
	{
		// Point 0 is written here and point 1 in SetEndPos, so the line needs at least two
		// positions. In stick mode the node is left alone, because the node is then the source of
		// the position.
		if(mLineRendererRef != null)
		{
			mLineRendererRef.SetPosition(0, _pos);
		}
		
		if((mLineStartNodeObject != null) && (mStickMode == false))
		{
			mLineStartNodeObject.transform.position = _pos;
		}
	}
	
	public void SetEndPos(Vector3 _pos)
	{
		if(mLineRendererRef != null)
		{
			mLineRendererRef.SetPosition(1, _pos);
		}
		
		if((mLineEndNodeObject != null) && (mStickMode == false))
		{
			mLineEndNodeObject.transform.position = _pos;
		}
	}
	
	public void StartStick(uint StickRate = 1)
	{
		// Does nothing unless the line renderer and both nodes exist; the rate is stored for
		// StickProcess to yield.
		if(mLineRendererRef == null)
		{
			return;
		}
		
		if(mLineStartNodeObject == null)
		{
			return;
		}
		
		if(mLineEndNodeObject == null)
		{
			return;
		}
		
		mStickProcessRate = StickRate;
		StartCoroutine(StickProcess());
	}
	
	public void StopStick()
	{
		// Clearing stick mode first lets later Set calls move the nodes again.
		mStickMode = false;
		
		if(AutoDiscard == true)
		{
			Discard(false);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the base OnDisable; it switches the node links off and then calls base.OnDisable, so
	/// the finish flag and discard-on-disable still apply.
	/// </summary>
	public new void OnDisable()
	{
		mStickMode = false;
		
		if(mStartNodeLink && mStartNodeLink.enabled)
		{
			mStartNodeLink.enabled = false;
		}
		
		if(mEndNodeLink && mEndNodeLink.enabled)
		{
			mEndNodeLink.enabled = false;
		}
		
		base.OnDisable();
	}
	
	private IEnumerator StickProcess()
	{
		// Stick mode lasts while this loop runs; during it the Set calls update only the line, not
		// the nodes.
		mStickMode = true;
		
		while(true)
		{
			// The loop keeps following while at least one side is still linked.
			if((mStartNodeLink.Linked == false) && (mEndNodeLink.Linked == false))
			{
				if(AutoDiscard == true)
				{
					Discard(false);
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
			
			SetStartPos(mLineStartNodeObject.transform.position);
			SetEndPos(mLineEndNodeObject.transform.position);
			
			yield return mStickProcessRate;
		}
	}
	
	public override void ProcessDiscard(bool _callInDisable)
	{
		// The true path comes from OnDisable, where the object is already going inactive, so it
		// discards at once; the false path from AutoDiscardProcess honours DelayDiscard.
		if(_callInDisable == true)
		{
			LineEffectManager.Instance.Discard(this);
			return;
		}
		
		int delayFrame = DelayDiscard;
		if(delayFrame > 0)
		{
			StartCoroutine(DelayDiscard_LineEffectInstanceController(delayFrame));
		}
		else
		{
			LineEffectManager.Instance.Discard(this);
		}
	}
	
	private IEnumerator DelayDiscard_LineEffectInstanceController(int _frame)
	{
		yield return _frame;
		LineEffectManager.Instance.Discard(this);
	}
}
