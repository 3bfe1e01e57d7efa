using UnityEngine;
using Xunit;

// Data tables (ViSealedDB rows from GAME_DATA/Data) read by the game: attribute names and values, rank pips, NPC tasks.
public class DataTableTests
{
	static AttributeDicManager Attributes()
	{
		GameData.Use();
		AttributeDicManager.Instance().Init();
		return AttributeDicManager.Instance();
	}

	[Fact]
	public void AttributeNameComesFromItsRowOrTheEnumName()
	{
		var attr = Attributes();
		Assert.Equal("Attack", attr.GetAttrName(5));
		Assert.Equal(((GameUnitPropertyIndex)77).ToString(), attr.GetAttrName(77));
	}

	[Theory]
	[InlineData(120, 1250, "12.5%")]  // percent row
	[InlineData(5, 42, "42")]         // plain row under 100
	[InlineData(150, 300, "3.0")]     // no row, 100 and up: hundredths with one decimal
	[InlineData(150, 350, "3.5")]
	[InlineData(150, 7, "0.1")]
	public void AttributeValueTextFollowsItsRow(int type, int value, string text)
	{
		Assert.Equal(text, Attributes().GetAttValue(type, value));
	}

	[Theory]
	[InlineData(1, 0, "17")]      // damage adds the advance value
	[InlineData(9, 120, "0.15%")] // an attribute buff reads its attribute's row
	[InlineData(4, 0, "15")]      // others add base and increase only
	public void BuffValueTextDependsOnItsEffect(int effect, int attrType, string text)
	{
		Assert.Equal(text, Attributes().GetBuffAttrValue(effect, attrType, 10, 5, 2));
	}

	[Fact]
	public void RankShowsOnePipASubRankInTheRankSprite()
	{
		GameData.Use();
		var go = new GameObject("Rank");
		var grid = new GameObject("Grid");
		grid.transform.parent = go.transform;
		grid.AddComponent<UIGrid>();
		for (int i = 0; i < 4; i++)
		{
			var p = new GameObject("Point" + i);
			p.transform.parent = grid.transform;
			p.AddComponent<UISprite>();
		}
		go.AddComponent<RankPoint>().SetData(3);
		for (int i = 0; i < 4; i++)
		{
			var p = grid.transform.Find("Point" + i);
			Assert.Equal(i < 2, p.gameObject.activeSelf);
			Assert.Equal("rank_0_2", p.GetComponent<UISprite>().spriteName);
		}
	}

	[Fact]
	public void NpcTasksAreFoundByTaskAndByNpcTheLaterRowWinning()
	{
		GameData.Use();
		var tasks = NPCTaskDicManager.Instance();
		tasks.Init();
		NPCTaskStruct task = null;
		Assert.True(tasks.TryGetByType(5, ref task));
		Assert.Equal(1, task.ID);
		Assert.True(tasks.TryGetByNPC(20, ref task));
		Assert.Equal(2, task.ID);
		Assert.False(tasks.TryGetByType(8, ref task));
	}
}
