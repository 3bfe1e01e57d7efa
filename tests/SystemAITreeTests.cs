using Xunit;
using Switch = AIDecisionNodeConstructionParameter_MainStateSwitch;

// The AI think tree as AIDecisionNodeCreater builds it from its descriptions: within one batch (one
// tree) a shared description becomes one node however many links reach it, loops included.
public class SystemAITreeTests
{
	static AIDecisionNode_MainStateSwitch Build(AIDecisionNodeConstructionParameterBase first, bool batch)
	{
		GameData.Use();
		var start = new AIDecisionNodeConstructionParameter_Start { NextNode = first };
		if (batch) AIDecisionNodeCreater.BeginNodeBatch();
		var root = Assert.IsType<AIDecisionNode_Start>(AIDecisionNodeCreater.CreateNode(start));
		if (batch) AIDecisionNodeCreater.EndNodeBatch();
		return Assert.IsType<AIDecisionNode_MainStateSwitch>(root.NextNode);
	}

	[Fact]
	public void SharedDescriptionIsOneNodeInABatchLoopsIncluded()
	{
		var shared = new Switch { GlobalShareNode = true };
		shared.NextNodeCity = shared;
		var node = Build(new Switch { NextNodeCity = shared, NextNodeChallenge = shared }, true);
		Assert.NotNull(node.NextNodeCity);
		Assert.Same(node.NextNodeCity, node.NextNodeChallenge);
		Assert.Same(node.NextNodeCity, ((AIDecisionNode_MainStateSwitch)node.NextNodeCity).NextNodeCity);
		Assert.Null(node.NextNodeJiangHuLobby);
	}

	// Outside a batch every link builds its own node, so trees built one after another share none.
	[Fact]
	public void OutsideABatchEveryLinkBuildsItsOwnNode()
	{
		var shared = new Switch { GlobalShareNode = true };
		var node = Build(new Switch { NextNodeCity = shared, NextNodeChallenge = shared }, false);
		Assert.IsType<AIDecisionNode_MainStateSwitch>(node.NextNodeCity);
		Assert.NotSame(node.NextNodeCity, node.NextNodeChallenge);
	}
}
