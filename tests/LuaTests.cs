using UnityEngine;
using Xunit;

// Lua scripts on objects (LuaEntry / LuaManager): the first entry starts Lua, then its script runs and sets up its object.
public class LuaTests
{
	[Fact]
	public void LuaEntryStartsLuaThenItsScriptSetsUpTheObject()
	{
		GameData.Use();
		var go = new GameObject("door");
		go.SetActive(false);
		go.AddComponent<LuaEntry>().luaFile = Resources.Load<TextAsset>("lua_test");
		go.SetActive(true);
		EngineLoop.Run(2);
		Assert.True(LuaManager.Initialized());
		Assert.Equal("lua:door", go.name);
	}
}
