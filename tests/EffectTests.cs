/*
 * Each test resets the engine loop, builds bare game objects carrying the component under test,
 * advances a counted number of frames (30 to a second, as the timing comments show) and then
 * checks what that component left on the objects. Objects are usually kept inactive while their
 * components are set up, so setup code that runs on activation sees the chosen fields. Tests that
 * change RenderQualityManager.Level put the old level back before their asserts, so a failing
 * assert cannot leave another quality level behind for later tests.
 */
using UnityEngine;
using Xunit;

// Scene lighting and effect animation: the main light's setup by quality (MainSceneLightQualityAgent), scrolling textures (UVAnimationMaterial),
// the radial blur's run (RadialBlurAgent), an effect's particles played once or looped (ParticleAndAnimation),
// weapon effects scaled with their weapon (ParticleScaling), a shown NPC's animation and scale (NpcShowComponent),
// a character's ghost and the mesh baked for it released together (CharacterGhostEffectHelper).
public class EffectTests
{
	[Fact]
	public void TextureScrollsByItsSpeedEachSecond()
	{
		EngineLoop.Reset();
		var water = new GameObject("water");
		// Inactive while the scroller's index and speeds are set, so they are already in place
		// when SetActive(true) runs its setup.
		water.SetActive(false);
		var mesh = water.AddComponent<MeshRenderer>();
		mesh.sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
		var uv = water.AddComponent<UVAnimationMaterial>();
		uv.MaterialIndex = 1;
		uv.USpeed = 0.5f;
		uv.VSpeed = -0.25f;
		water.SetActive(true);
		// 30 frames is one second, so each offset equals its speed: (0.5, -0.25); material 0 stays
		// at zero because only index 1 is animated.
		EngineLoop.Run(30);
		Vector2 offset = mesh.sharedMaterials[1].mainTextureOffset;
		Assert.Equal(0.5f, offset.x, 3);
		Assert.Equal(-0.25f, offset.y, 3);
		Assert.Equal(Vector2.zero, mesh.sharedMaterials[0].mainTextureOffset);
	}

	[Fact]
	public void ScrollerWithoutItsMaterialRemovesItself()
	{
		EngineLoop.Reset();
		var water = new GameObject("water");
		water.SetActive(false);
		water.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material((Shader)null) };
		// With a single material, index 1 does not exist, which is the case where the scroller is
		// expected to remove itself after one frame.
		water.AddComponent<UVAnimationMaterial>().MaterialIndex = 1;
		water.SetActive(true);
		EngineLoop.Step();
		Assert.Null(water.GetComponent<UVAnimationMaterial>());
	}

	[Theory]
	[InlineData(RenderQualityManager.RenderLevel.HIGHEDN, LightShadows.Soft)]
	[InlineData(RenderQualityManager.RenderLevel.MIDDLEEND, LightShadows.None)]
	public void MainLightLightsTheUnitLayersAndCastsShadowsOnlyAtHighQuality(RenderQualityManager.RenderLevel level, LightShadows shadows)
	{
		EngineLoop.Reset();
		var old = RenderQualityManager.Level;
		RenderQualityManager.Level = level;
		var go = new GameObject(MainSceneLightQualityAgent.MainSceneLightName);
		var light = go.AddComponent<Light>();
		var agent = go.AddComponent<MainSceneLightQualityAgent>();
		EngineLoop.Step();
		// Restored before the asserts so a failure cannot leave the changed level for other tests.
		RenderQualityManager.Level = old;
		Assert.Equal(shadows, light.shadows);
		Assert.Equal(LightType.Directional, light.type);
		Assert.NotEqual(0, light.cullingMask & UnityLayerAndTags.mUnityLayer_Player_LayerMask);
		Assert.Equal(0, light.cullingMask & UnityLayerAndTags.mUnityLayer_NGUI_LayerMask);
		// After its one setup frame the agent is expected to have disabled itself.
		Assert.False(agent.enabled);
	}

	[Fact]
	public void RadialBlurRunsItsDurationAfterEachEnableThenTurnsOff()
	{
		EngineLoop.Reset();
		var cam = new GameObject("MainCamera");
		var blur = cam.AddComponent<RadialBlurAgent>();
		blur.enabled = false;
		blur.durationTime = 2f;                // set before the enable, as PlayRadialBlurEffect does
		blur.enabled = true;
		EngineLoop.Run(50);                    // 1.7 s
		Assert.True(blur.enabled);
		EngineLoop.Run(20);                    // 2.3 s
		Assert.False(blur.enabled);
		// The first run used 70 frames; the second only ends after 160 more (5.3 s), so the timer
		// counts from each enable, not from the first.
		blur.durationTime = 5f;
		blur.enabled = true;
		EngineLoop.Run(130);                   // 4.3 s
		Assert.True(blur.enabled);
		EngineLoop.Run(30);                    // 5.3 s
		Assert.False(blur.enabled);
	}

	[Fact]
	public void EffectPlaysItsParticlesOnceThenLoopRestartsThemWhenAllHaveStopped()
	{
		EngineLoop.Reset();
		var fx = new GameObject("fx");
		var sparks = new GameObject("sparks");
		sparks.transform.parent = fx.transform;
		var ps = sparks.AddComponent<ParticleSystem>();   // 5 s a cycle
		var player = fx.AddComponent<ParticleAndAnimation>();
		// One frame is enough for the effect to turn looping off and start its particles.
		EngineLoop.Step();
		Assert.False(ps.loop);
		Assert.True(ps.isPlaying);
		EngineLoop.Run(155);                             // past 5 s: the single cycle is over
		Assert.False(ps.isPlaying);
		player.PlayLoop();
		// PlayLoop is called only after the single cycle has stopped, and the particles play again
		// within 5 frames.
		EngineLoop.Run(5);
		Assert.True(ps.isPlaying);
	}

	[Fact]
	public void WeaponEffectParticlesScaleWithTheWeapon()
	{
		EngineLoop.Reset();
		var weapon = new GameObject("sword");
		weapon.SetActive(false);
		weapon.AddComponent<WeaponStarEffect>();
		weapon.transform.localScale = Vector3.one * 2f;
		var glow = new GameObject("glow");
		glow.transform.parent = weapon.transform;
		// The glow's own 0.5 scale does not enter the result: size 1 becomes 2, matching the
		// weapon's scale of 2.
		glow.transform.localScale = Vector3.one * 0.5f;
		var ps = glow.AddComponent<ParticleSystem>();
		ps.startSize = 1f; ps.startSpeed = 3f;
		var scaling = glow.AddComponent<ParticleScaling>();
		weapon.SetActive(true);
		EngineLoop.Step();
		Assert.Equal(2f, ps.startSize, 3);                       // sizes follow the weapon's scale
		weapon.transform.localScale = Vector3.one * 4f;           // the weapon grows: the particles twice as big and fast again
		EngineLoop.Step();
		Assert.Equal(4f, ps.startSize, 3);
		// Speed goes 3 → 6 on the first step and 6 → 12 when the weapon doubles from 2 to 4, the
		// same doubling as the size.
		Assert.Equal(12f, ps.startSpeed, 3);
		var loose = new GameObject("loose");                     // no weapon above it: the scaler removes itself
		loose.AddComponent<ParticleSystem>();
		loose.AddComponent<ParticleScaling>();
		EngineLoop.Step();
		Assert.Null(loose.GetComponent<ParticleScaling>());
	}

	[Theory]
	[InlineData(2f, 2f)]   // its show scale
	[InlineData(0f, 1f)]   // zero keeps the model's own
	public void ShownNpcPlaysItsAnimationAtItsScale(float scale, float shown)
	{
		EngineLoop.Reset();
		var npc = new GameObject("npc");
		npc.SetActive(false);
		var animator = npc.AddComponent<Animator>();
		var show = npc.AddComponent<NpcShowComponent>();
		show.animatorName = "greet";
		show.scale = Vector3.one * scale;
		npc.SetActive(true);
		// One frame after activation the animator is in the named state.
		EngineLoop.Step();
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("greet"));
		Assert.Equal(Vector3.one * shown, npc.transform.localScale);
	}

	[Fact]
	public void GhostTakesItsBakedMeshAlongWhenItGoes()
	{
		EngineLoop.Reset();
		var old = RenderQualityManager.Level;
		RenderQualityManager.Level = RenderQualityManager.RenderLevel.HIGHEDN;
		var hero = new GameObject("hero");
		var body = new GameObject("body");
		body.transform.parent = hero.transform;
		hero.AddComponent<CharacterConfigDataDesc>().SkinRenders = new[] { body.AddComponent<SkinnedMeshRenderer>() };
		hero.AddComponent<CharacterGhostEffectHelper>().GhostOnce(Color.white, 0f, 0.1f, 0.1f);
		RenderQualityManager.Level = old;
		// The ghost is found by type in the scene; its MeshFilter holds the mesh baked from the
		// skinned body.
		var ghost = Object.FindObjectOfType<CharacterGhostEffectController>();
		Mesh baked = ghost.GetComponent<MeshFilter>().sharedMesh;
		EngineLoop.Run(30);                                  // 1 s: the ghost has faded and is handed back
		GameObjectPoolManager.KillAllDestoryGameObject();
		// Two frames let the destroy take effect; destroyed Unity objects compare equal to null,
		// hence == null instead of Assert.Null.
		EngineLoop.Run(2);
		Assert.True(ghost == null);
		Assert.True(baked == null);
	}
}
