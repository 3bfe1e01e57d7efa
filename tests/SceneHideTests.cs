using UnityEngine;
using Xunit;

// Scene nodes that hide when they block the view (SceneNodeHiddenController): fade out, stay hidden, fade back and restore.
public class SceneHideTests
{
	[Fact]
	public void HiddenNodeFadesOutStaysHiddenThenComesBackAsItWas()
	{
		EngineLoop.Reset();
		var wall = new GameObject("wall");
		var mesh = wall.AddComponent<MeshRenderer>();
		var shader = Shader.Find("Wall");
		mesh.sharedMaterial = new Material(shader) { color = Color.red };
		var node = wall.AddComponent<SceneNodeHiddenController>();
		node.mMeshRenders = new[] { mesh };
		node.Hidden();
		EngineLoop.Run(8);                  // mid fade
		Assert.InRange(mesh.material.color.a, 0.01f, 0.99f);
		EngineLoop.Run(6);                  // faded: renderer off
		Assert.False(mesh.enabled);
		Assert.Equal(SceneNodeHiddenController.HiddenProcessState.Hidden, node.State);
		EngineLoop.Run(17);                 // 0.5 s hidden: back on, fading in
		Assert.True(mesh.enabled);
		EngineLoop.Run(12);
		Assert.Equal(Color.red, mesh.material.color);
		Assert.Same(shader, mesh.material.shader);
		Assert.False(node.enabled);
	}
}
