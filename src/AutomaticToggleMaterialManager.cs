/*
 * At Start, walks all descendants and adds an AutomaticToggleMaterial to each leaf object, keeping
 * one already present; objects with children get none.
 */
using UnityEngine;

public class AutomaticToggleMaterialManager : MonoBehaviour
{
	/// <summary>
	/// Returns the existing component, or else a newly added one, and logs an error if it is still
	/// null.
	/// </summary>
	private T _SafeAddComponent<T>(GameObject obj) where T : Component
	{
		T tObj = obj.GetComponent<T>();
		if( tObj == null )
		{
			tObj = obj.AddComponent<T>();
		}
		if( tObj == null )
		{
			Debug.LogError("无法安全添加组件");
		}

		return tObj;
	}
	
	
	private void _AddComponentRecursively(Transform trans)
	{
		int childrenCount = trans.GetChildCount();
		if( childrenCount > 0 )
		{
			for( int i = 0; i < childrenCount; i++ )
			{
				_AddComponentRecursively(trans.GetChild(i));
			}
		}
		else
		{
			GameObject obj = trans.gameObject;
			_SafeAddComponent<AutomaticToggleMaterial>(obj);
		}
			
	}

	private void Start()
	{
        for( int i = 0; i < transform.GetChildCount(); i++ )
        {
            _AddComponentRecursively(transform.GetChild(i));
        }
	}
}
