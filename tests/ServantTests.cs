/*
 * Builds each panel either from the shipped mate window prefab or from bare objects given the
 * child names the panel looks up. It fills the panel from the game's tables after GameData.Use()
 * and reads the labels, colours, activity and mesh it produces.
 */
using UnityEngine;
using Xunit;

// Servant (mate) panels: the basic info panel (in the shipped mate window view), the equipment suit bonus entries, the mental
// resonance entries (with their table rows) and the attribute radar.
public class ServantTests
{
	/// <summary>
	/// Walks a slash path from the root, creating each missing child, so repeated calls with the
	/// same path return the same object.
	/// </summary>
	static GameObject Node(GameObject root, string path)
	{
		var t = root.transform;
		foreach (var n in path.Split('/'))
		{
			var c = t.Find(n);
			if (c == null) { c = new GameObject(n).transform; c.parent = t; }
			t = c;
		}
		return t.gameObject;
	}

	[Theory]
	[InlineData(3, 0, 3, "Blaster", "Ann Lv.1")]  // level 0 reads as 1, quality 3 magenta
	[InlineData(2, 7, 9, "Alley", "Ann Lv.7")]    // quality out of range: yellow
	[InlineData(9, 7, 1, "", "Ann Lv.7")]         // unknown job: no type text
	public void MateInfoShowsNameLevelTypeAndQualityColour(int type, int level, int quality, string typeText, string name)
	{
		GameData.Use();
		var wnd = (GameObject)Object.Instantiate(Resources.Load<GameObject>("PrefabObject/UI/UIWnd/P_MateWnd"));
		// Passing true finds the panel even if it is inactive; it is shown before SetData.
		var info = wnd.GetComponentInChildren<UIMateBasicInfo>(true);
		var go = info.gameObject;
		go.SetActive(true);
		info.SetData(new MateCommonInfo(1, 10, type, quality, "Ann", "ann_model", "ann") { Level = level, Attack = 40 });
		var label = go.transform.Find("IconInfo/LabName").GetComponent<UILabel>();
		Assert.Equal(name, label.text);
		// Quality 3 is magenta, 1 is green and any other value is yellow.
		Assert.Equal(quality == 3 ? Color.magenta : quality == 1 ? Color.green : Color.yellow, label.color);
		Assert.Equal(typeText, go.transform.Find("RightAttr/Values/Type").GetComponent<UILabel>().text);
		Assert.Equal("40", go.transform.Find("RightAttr/Values/Attack").GetComponent<UILabel>().text);
		Assert.Equal("ann", go.transform.Find("IconInfo/Icon").GetComponent<UISprite>().spriteName);
	}

	static UIServantEquipEffectItemComponent SuitEntry(GameObject go)
	{
		foreach (var n in new[] { "NameLabel", "TipLabel", "ActiveLabel" }) Node(go, n).AddComponent<UILabel>();
		Node(go, "IconTexture").AddComponent<UITexture>();
		var item = go.AddComponent<UIServantEquipEffectItemComponent>();
		item.init();
		return item;
	}

	[Theory]
	[InlineData(1, false)] // suit rank below the bonus's need: locked, the tip shows
	[InlineData(2, true)]  // rank reached: open, the active label shows
	public void SelectedSuitBonusShowsOpenOrLocked(int suitRank, bool open)
	{
		GameData.Use();
		var go = new GameObject("Suit");
		var item = SuitEntry(go);
		EquipEffectStruct clicked = null;
		var row = ViSealedDB<EquipEffectStruct>.Data(1);
		// Row 1 of the table is the bonus under test; the callback stores what a click reports.
		item.SetData(row, suitRank, e => clicked = e);
		// Selecting this entry (1) shows ActiveLabel when the suit rank reaches the bonus's need,
		// and TipLabel otherwise. Selecting another (2) shrinks it to 0.8 and hides both, and an
		// OnClick hands back the row.
		item.UpdateSelectedView(1);
		Assert.Equal(open, Node(go, "ActiveLabel").activeSelf);
		Assert.Equal(!open, Node(go, "TipLabel").activeSelf);
		Assert.Equal("Set2", Node(go, "NameLabel").GetComponent<UILabel>().text);
		item.UpdateSelectedView(2);
		Assert.Equal(Vector3.one * 0.8f, go.transform.localScale);
		Assert.False(Node(go, "ActiveLabel").activeSelf || Node(go, "TipLabel").activeSelf);
		UICamera.Notify(go, "OnClick", null);
		Assert.Same(row, clicked);
	}

	[Theory]
	[InlineData(2, "Sync 2", "second", "Crit", "50")]
	[InlineData(0, "Sync 1", "first", "Attack", "5")]   // level 0 shows level 1
	public void MentalResonanceEntryShowsItsLevelRow(int level, string title, string tip, string attr0, string value0)
	{
		GameData.Use();
		var go = new GameObject("Sync");
		foreach (var n in new[] { "LabelSyncLevel", "LabelTip", "LabelAttribute0", "LabelAttribute1", "LabelAttribute2", "LabelAttribute3",
			"LabelAttribute0Value", "LabelAttribute1Value", "LabelAttribute2Value", "LabelAttribute3Value" })
			Node(go, n).AddComponent<UILabel>();
		var item = go.AddComponent<UIMentalSyncItem>();
		item.Init();
		// Level 0 fills the level-1 row. isReached, set after SetData, decides the title colour:
		// yellow when reached, red when not.
		item.SetData(level);
		item.isReached = level > 0;
		string Text(string n) => Node(go, n).GetComponent<UILabel>().text;
		Assert.Equal((title, tip, attr0, value0), (Text("LabelSyncLevel"), Text("LabelTip"), Text("LabelAttribute0"), Text("LabelAttribute0Value")));
		Assert.Equal(level > 0 ? Color.yellow : Color.red, Node(go, "LabelSyncLevel").GetComponent<UILabel>().color);
	}

	[Fact]
	public void AttributeRadarPutsEachEvaluateOnItsAxis()
	{
		EngineLoop.Reset();
		var go = new GameObject("Radar");
		var filter = go.AddComponent<MeshFilter>();
		var radar = go.AddComponent<UIServantInfoGraphicsComponent>();
		radar.init();
		radar.SetData(new HeroStruct { HPEvaluate = 10, MagicEvaluate = 0, MagicDefenseEvaluate = 0, DodgeEvaluate = 5, PhysicEvaluate = 10, PhysicDefenseEvaluate = 0 });
		// Axes run 60 degrees apart counterclockwise from straight up, with a full length of 76 at
		// an evaluate of 10. HP 10 gives (0,76,0); dodge 5 at 270 degrees gives (0,-38,0); physic
		// 10 at 330 degrees gives (76 cos 30, -38) = (65.818, -38); magic 0 leaves v[1] at the
		// origin. The 12 indices make four triangles.
		var v = filter.mesh.vertices;
		Assert.Equal(new Vector3(0, 76, 0), v[0]);          // 10 of 10 reaches the full length
		Assert.Equal(new Vector3(0, -38, 0), v[3]);         // dodge, half
		Assert.Equal(65.818f, v[4].x, 2);                   // physic axis, 30 degrees below the right
		Assert.Equal(-38f, v[4].y, 3);
		Assert.Equal(Vector3.zero, v[1]);
		Assert.Equal(12, filter.mesh.triangles.Length);
	}
}
