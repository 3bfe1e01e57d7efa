using Xunit;
using S = cGameChiefDispatcher.MainState;

// The chief dispatcher's main state machine: a request for a steady state S leaves the current
// state through its EXIT_ step (+1), lands on S's ENTER_ step (S-1) and then settles on S.
public class SystemDispatcherTests : System.IDisposable
{
	static readonly System.Reflection.BindingFlags Statics = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;

	// The engine reset destroys the dispatcher's helper object but not the dispatcher: drop it, so
	// the next start builds a live one.
	public void Dispose()
	{
		typeof(cGameChiefDispatcher).GetField("_mInstance", Statics).SetValue(null, null);
	}

	// A steady state the tests start from, reached without running the start-up checks.
	static cGameChiefDispatcher AtLogoMovie()
	{
		GameData.Use();
		var d = cGameChiefDispatcher.Instance;
		d.PreResCheck();
		d.InitGameSystem();
		d.SwitchMainState(S.LOGOMOVIESTATE);
		d.EXIT_StateFinished();
		d.ENTER_StateFinished();
		Assert.Equal(S.LOGOMOVIESTATE, d.State);
		return d;
	}

	[Fact]
	public void MainLoopMovesThroughExitEnterAndStateUntilTheGameEnds()
	{
		var d = AtLogoMovie();
		d.SwitchMainState(S.EXITTOMAINTITLESTATE);
		Assert.Equal(S.LOGOMOVIEEXIT, d.State);
		d.MainLoop();
		Assert.Equal(S.EXITTOMAINTITLEENTER, d.State);
		d.MainLoop();
		Assert.Equal(S.EXITTOMAINTITLESTATE, d.State);
		d.MainLoop();
		Assert.Equal(S.EXITTOMAINTITLESTATE, d.State);
		d.SwitchMainState(S.EXITGAMESTATE);
		d.MainLoop();
		d.MainLoop();
		Assert.Equal(S.EXITGAMESTATE, d.State);
		d.SwitchMainState(S.LOGOMOVIESTATE);
		d.MainLoop();
		Assert.Equal(S.GAMEEND, d.State);
		d.MainLoop();
		Assert.Equal(S.GAMEEND, d.State);
	}

	// Requests that are not steady states, or that come while a step is half done, are dropped;
	// the finish calls act only on their own kind of step.
	[Fact]
	public void RequestsAndFinishCallsOutOfTurnAreIgnored()
	{
		var d = AtLogoMovie();
		d.SwitchMainState(S.MAINCITYENTER);
		d.SwitchMainState(S.MAINCITYEXIT);
		d.ENTER_StateFinished();
		d.EXIT_StateFinished();
		Assert.Equal(S.LOGOMOVIESTATE, d.State);
		d.SwitchMainState(S.LOGOMOVIESTATE);
		Assert.Equal(S.LOGOMOVIESTATE, d.State);

		d.SwitchMainState(S.TOWERMODESTATE);
		d.SwitchMainState(S.EXPLOREMODESTATE);
		d.ENTER_StateFinished();
		Assert.Equal(S.LOGOMOVIEEXIT, d.State);
		d.EXIT_StateFinished();
		Assert.Equal(S.TOWERMODESTATEENTER, d.State);
		d.SwitchMainState(S.EXPLOREMODESTATE);
		d.EXIT_StateFinished();
		d.ENTER_StateFinished();
		Assert.Equal(S.TOWERMODESTATE, d.State);
	}

	[Fact]
	public void NothingMovesBeforeTheStartUpCheckBegins()
	{
		GameData.Use();
		var d = cGameChiefDispatcher.Instance;
		typeof(cGameChiefDispatcher).GetField("mCurrentUsedState", Statics).SetValue(null, S.NOTREADY);
		d.SwitchMainState(S.LOGOMOVIESTATE);
		Assert.Equal(S.NOTREADY, d.State);
	}
}
