/*
 * Ties pooled objects to a parent so the parent can notify them when it is destroyed. LinkObject
 * adds or reuses a PoolGameObjectParentController on the parent, records the child and makes sure
 * the controller is enabled. When the parent is destroyed, OnDestroy calls ParentDestroyHandler on
 * each recorded child and drops the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolGameObjectLinkManager : iMemoryEventInterface {
	
	
	public static void LinkObject(GameObject parent , GameObjectPoolIndication poolObject)
	{
		if (parent == null || poolObject == null) return ;

		PoolGameObjectParentController parentController = parent.GetComponent<PoolGameObjectParentController>();
		if(parentController == null)
		{
			parentController = parent.AddComponent<PoolGameObjectParentController>();	
		}
		parentController.AttackChild(poolObject);
		
		if(!parentController.enabled)
		{
			parentController.enabled = true;
		}
		
	}
	
	
	


}





public class PoolGameObjectParentController : MonoBehaviour {
	
	
	private  List<GameObjectPoolIndication>  mPoolObjectChilds;
	
	
	
	
	
	public void AttackChild(GameObjectPoolIndication _child)
	{
		
		if(_child != null)
		{
			// The list is created on the first add. Adding the same child twice records it twice.
			if(mPoolObjectChilds == null)
			{
				mPoolObjectChilds = new List<GameObjectPoolIndication>();	
			}
			mPoolObjectChilds.Add(_child);
		}
	}
	
	
	public void RemoveChild(GameObjectPoolIndication _child)
	{
		if(_child != null && mPoolObjectChilds != null)
		{
			// Remove takes out only the first matching entry, so a child added twice stays listed
			// once.
			if(mPoolObjectChilds.Contains(_child))mPoolObjectChilds.Remove(_child);	
		}
	}
	
	void OnDestroy()
	{
		if(mPoolObjectChilds != null && mPoolObjectChilds.Count > 0) 
		{
			for(int i = 0 ; i < mPoolObjectChilds.Count ; ++i)
			{
				mPoolObjectChilds[i].ParentDestroyHandler();
			}
		}
		// Dropping the list after the loop means a later call finds nothing to notify.
		mPoolObjectChilds = null;
	}
	
	
	
}
