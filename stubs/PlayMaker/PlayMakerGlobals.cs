// Stand-in for PlayMaker's PlayMakerGlobals: the variables shared by every FSM.
using HutongGames.PlayMaker;

public class PlayMakerGlobals
{
	private static PlayMakerGlobals instance;

	public static PlayMakerGlobals Instance => instance ??= new PlayMakerGlobals();

	public FsmVariables Variables { get; set; } = new FsmVariables();
}
