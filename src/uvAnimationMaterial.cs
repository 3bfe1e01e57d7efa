/*
 * Scrolls the main texture offset of one renderer material by USpeed and VSpeed units per second;
 * Awake removes the component if there is no renderer or MaterialIndex is not below the material
 * count.
 */
using UnityEngine;

public class UVAnimationMaterial : MonoBehaviour {
	[Header("引用到的材质编号")]
	public int MaterialIndex = 0;
	public float USpeed = 0f;
	public float VSpeed = 0f;
	private Material[] materials;
	// Use this for initialization
	void Awake () {
		if(!renderer || MaterialIndex >= renderer.materials.Length)
		{
			Object.Destroy(this);
			return;	
		}
		materials = renderer.materials;
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 mainTextureOffset = materials[MaterialIndex].mainTextureOffset;
		mainTextureOffset.x += USpeed*Time.deltaTime;
		mainTextureOffset.y += VSpeed*Time.deltaTime;
		materials[MaterialIndex].mainTextureOffset = mainTextureOffset;
		
		// Assigns the edited array back so the renderer uses the new offset.
		this.renderer.materials = materials;
	}
}
