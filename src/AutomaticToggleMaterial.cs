/*
 * Turns its object into an invisible trigger zone that swaps materials on whatever enters it. On
 * entry, each AutomaticMaterialList under the entering collider's object gets its InShadow
 * materials with shadows off, and then takes the main texture and color from Normal, the diffusion
 * cubemap and ambient intensity; on exit, the saved Normal materials and shadows come back. Normal
 * must already be filled by AutomaticMaterialList.Start, with at least as many entries as
 * InShadow.
 */
using UnityEngine;


public class AutomaticToggleMaterial : MonoBehaviour
{
    public Cubemap DiffusionTexture;
    /// <summary>
    /// Mode applied on entry; Start logs an error for Normal, and InDoor is handled exactly like
    /// InShadow.
    /// </summary>
    public ToggleMaterialMode toggleMaterialMode = ToggleMaterialMode.InShadow;
    public float AmbientIntensity = 3;
    public enum ToggleMaterialMode
	{
		Normal,
		InShadow,
        InDoor,
	}

	private void Start()
	{
		if( toggleMaterialMode == ToggleMaterialMode.Normal )
		{
			Debug.LogError("区域触发物体" + name + "上不能设置toggleMaterialMode为Normal模式!");
		}
			
		MeshRenderer renderer = gameObject.GetComponent<MeshRenderer>();
		if( renderer != null )
		{
			// Hides the zone's mesh so only its collider has an effect.
			renderer.enabled = false;
		}
		
		Collider col = gameObject.GetComponent<Collider>();
		if( col == null )
		{
			Debug.LogError("区域触发物体" + name + "上未绑定任何Collider!"); 
		}
		else
		{
			// Forces trigger mode so OnTriggerEnter and OnTriggerExit fire instead of collisions.
			col.isTrigger = true;
		}
	}
	
	//如果引用其它材质，那么这个函数需要添加更多的Set函数
	private void _CopyMaterialArgument(Material matDst, Material matSrc)
	{
		matDst.SetTexture("_MainTex", matSrc.GetTexture("_MainTex"));
		matDst.SetColor("_Color", matSrc.GetColor("_Color"));
	}

	private void _SetMaterial(Collider other, ToggleMaterialMode toggleMode)
	{
		AutomaticMaterialList[] materialListObject = other.gameObject.GetComponentsInChildren<AutomaticMaterialList>();
		foreach (AutomaticMaterialList item in materialListObject)
		{
			Renderer devRenderer = item.gameObject.GetComponent<Renderer>();
			if( devRenderer == null )
			{
				Debug.LogError(item.gameObject.name + "中的AutomaticMaterialList组件必须绑定在有MeshRenderer或SkinnedMeshRenderer组件的物体上"); 
				continue;
			}
			switch( toggleMode )
			{
				case ToggleMaterialMode.Normal:
				{
					devRenderer.receiveShadows = true;
		            devRenderer.castShadows = true;
                    devRenderer.materials = item.Normal;
					break;
				}
                case ToggleMaterialMode.InShadow:
				case ToggleMaterialMode.InDoor:
				{
					devRenderer.receiveShadows = false;
		            devRenderer.castShadows = false;
                    devRenderer.materials = item.InShadow;
                    // Each pass indexes item.Normal with the same i, so Normal needs an entry for
                    // every InShadow material.
                    for (int i = 0; i < devRenderer.materials.Length; i++)
                    {
                        _CopyMaterialArgument(devRenderer.materials[i], item.Normal[i]);
                        if (DiffusionTexture != null)
                        {
                            devRenderer.materials[i].SetTexture("_DiffusionTex", DiffusionTexture);
                        }
                        devRenderer.materials[i].SetFloat("_AmbientIntensity", AmbientIntensity);
                    }
						break;
				}
			}
		}
	}
	
	//当物体进入另外区域时，获取物体中的所有对像，并把材质替换为另外的
	private void OnTriggerEnter(Collider other)
	{
		_SetMaterial(other, toggleMaterialMode);
        Debug.Log("Enter");
	}

	private void OnTriggerExit(Collider other)
	{
		// Exit always restores Normal, whatever mode this zone applies on entry.
		_SetMaterial(other, ToggleMaterialMode.Normal);
        Debug.Log("Exit");
	}

}
