/*
 * Runs the Lua script named by luaFile and calls its InitMyGameObject with this object, first
 * starting the Lua runtime and polling each frame until it reports initialized.
 */
using UnityEngine;
using System.Collections;

public class LuaEntry : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (luaFile == null)
			return;
		
		if (LuaManager.Initialized()) {
			LuaManager.RunScript(luaFile.name);
			LuaManager.CallFunction(luaFile.name, "InitMyGameObject", gameObject);
		} else {
			LuaManager.Start();
			StartCoroutine(CheckComplete());
		}		
	}
	
	public TextAsset luaFile;
	
	IEnumerator CheckComplete () {
		while(!LuaManager.Initialized())
			yield return null;
		
		LuaManager.RunScript(luaFile.name);
		LuaManager.CallFunction(luaFile.name, "InitMyGameObject", gameObject);		
	}	
}
