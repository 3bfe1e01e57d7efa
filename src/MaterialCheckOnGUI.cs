/*
 * Shows this renderer's shared material name and shader name as two on-screen labels.
 */
using UnityEngine;

public class MaterialCheckOnGUI : MonoBehaviour {


    public MaterialCheckOnGUI()
    {

    }
	void OnGUI () {
        GUI.Label(new Rect(0, 35, 500, 20), this.renderer.sharedMaterial.name);
        GUI.Label(new Rect(0, 60, 500, 20), this.renderer.sharedMaterial.shader.name);
	}
	
}
