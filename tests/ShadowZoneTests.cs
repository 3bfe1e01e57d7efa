/*
 * Builds a zone under an AutomaticToggleMaterialManager, runs two engine frames, then sends the
 * leaf zone trigger enter and exit messages from a character's collider and checks that the
 * character's renderer swaps to its shadow materials and back.
 */
using UnityEngine;
using Xunit;

// Shadow and indoor zones of the scenes (AutomaticToggleMaterialManager / AutomaticToggleMaterial): entering swaps a character's
// materials for its shadow set with the same texture and tint, leaving restores them.
public class ShadowZoneTests
{
	[Fact]
	public void CharacterInAZoneWearsItsShadowMaterialsUntilItLeaves()
	{
		// Reset first so objects from earlier tests are not in the loop.
		EngineLoop.Reset();
		var zones = new GameObject("Zones");
		var group = new GameObject("Group");
		group.transform.parent = zones.transform;
		var zone = new GameObject("Zone");
		zone.transform.parent = group.transform;
		var zoneMesh = zone.AddComponent<MeshRenderer>();
		var zoneCollider = zone.AddComponent<BoxCollider>();
		zones.AddComponent<AutomaticToggleMaterialManager>();
		EngineLoop.Run(2);
		Assert.Null(group.GetComponent<AutomaticToggleMaterial>());   // only the leaves are zones
		Assert.False(zoneMesh.enabled);
		Assert.True(zoneCollider.isTrigger);

		// The shadow material gets no colour here, so the red checked after entry must come from
		// the normal one.
		Material normal = new Material((Shader)null) { name = "body", color = Color.red }, shadow = new Material((Shader)null) { name = "body_dark" };
		var hero = new GameObject("hero");
		var body = new GameObject("body");
		body.transform.parent = hero.transform;
		var skin = body.AddComponent<MeshRenderer>();
		skin.sharedMaterials = new[] { normal };
		var list = body.AddComponent<AutomaticMaterialList>();
		list.Normal = new[] { normal };
		list.InShadow = new[] { shadow };
		var heroCollider = hero.AddComponent<CapsuleCollider>();
		// SendMessage calls the handler directly; the collider sits on the parent of the object
		// holding the material list.
		zone.SendMessage("OnTriggerEnter", heroCollider);
		Assert.Same(shadow, skin.sharedMaterials[0]);
		Assert.Equal(Color.red, shadow.color);
		Assert.False(skin.receiveShadows);
		zone.SendMessage("OnTriggerExit", heroCollider);
		Assert.Same(normal, skin.sharedMaterials[0]);
		Assert.True(skin.receiveShadows && skin.castShadows);
	}
}
