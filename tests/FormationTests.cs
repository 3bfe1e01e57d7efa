using UnityEngine;
using Xunit;

// Formation (FormationManager): the formation root made from its view, kept across scenes on the logic layer; the town side
// chosen at random, both sides possible.
public class FormationTests
{
	[Fact]
	public void FormationRootIsPlacedOnTheLogicLayerAndKeptAcrossScenes()
	{
		GameData.Use();
		FormationManager.Instance.Init();
		var root = FormationManager.FormationNormalRoot;
		Assert.Equal("FormationNormal", root.name);
		Assert.NotNull(root.transform.Find("Pos1st"));
		Assert.Equal(LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic), root.layer);
		Assert.Equal(UnityLayerAndTags.mUnityTag_Logic, root.tag);
		var sceneObject = new GameObject("tree");
		Application.LoadLevel("Town");
		EngineLoop.Step();
		Assert.True(sceneObject == null);
		Assert.True(root != null);
	}

	[Fact]
	public void TownSideIsLeftOrRightAtRandom()
	{
		EngineLoop.Reset();
		int left = 0;
		for (int i = 0; i < 200; i++)
		{
			FormationManager.ResetMainCityPos();
			if (FormationManager.CityPos == FormationManager.MainCityPosition.LEFT) left++;
		}
		Assert.InRange(left, 60, 140);
	}
}
