using UnityEngine;
using Xunit;

// Lua scripts on objects (LuaEntry / LuaManager): the first entry starts Lua, then its script runs and sets up its object;
// a later entry finds Lua ready and sets up its own.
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

		// An entry that starts once Lua is ready runs its script and sets up its object at once.
		var gate = new GameObject("gate");
		gate.SetActive(false);
		gate.AddComponent<LuaEntry>().luaFile = Resources.Load<TextAsset>("lua_test");
		gate.SetActive(true);
		EngineLoop.Run(1);
		Assert.Equal("lua:gate", gate.name);
	}
}
