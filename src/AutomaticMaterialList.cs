/*
 * Saves the renderer's material instances into Normal at Start so they can be restored later;
 * without a Renderer it logs an error and stops.
 */
using UnityEngine;

public class AutomaticMaterialList : MonoBehaviour
{
    [HideInInspector]
	public Material[] Normal;
	public Material[] InShadow = new Material[1];

	private void Start()
	{
		Renderer devRenderer = gameObject.GetComponent<Renderer>();
		if( devRenderer == null )
		{
			Debug.LogError(name + "中的AutomaticMaterialList组件必须绑定在有MeshRenderer或SkinnedMeshRenderer组件的物体上"); 
			return;
		}
		Normal = devRenderer.materials;		
	}
}
