using System.Collections.Generic;
using UnityEngine;
using Xunit;

// A character shown as a statue (StatueEffect): mapped materials swap to stone, others stay, and disabling restores them.
public class StatueTests
{
	static Material Mat(string name) => new Material((Shader)null) { name = name };

	[Fact]
	public void StatueSwapsMappedMaterialsAndDisableRestoresThem()
	{
		EngineLoop.Reset();
		Material body = Mat("body"), hair = Mat("hair"), stone = Mat("stone");
		var hero = new GameObject("hero");
		var mesh = new GameObject("mesh");
		mesh.transform.parent = hero.transform;
		mesh.SetActive(false); // inactive parts turn too
		var skin = mesh.AddComponent<SkinnedMeshRenderer>();
		skin.sharedMaterials = new[] { body, null, hair };
		var statue = hero.AddComponent<StatueEffect>();
		statue.listMaterialPair = new List<StatueEffect.MaterialPair> { new StatueEffect.MaterialPair { OriginMaterial = body, StatueMaterial = stone } };
		statue.ToggleStatue(true);
		Assert.Equal(new[] { stone, null, hair }, skin.sharedMaterials);
		statue.ToggleStatue(true); // a repeat keeps the saved originals
		hero.SetActive(false);
		Assert.False(statue.IsStatue);
		Assert.Equal(new[] { body, null, hair }, skin.sharedMaterials);
	}
}
