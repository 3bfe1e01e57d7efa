/*
 * Borrows objects from the game's pools and link helpers, steps frames with EngineLoop (1/30 s
 * each), and checks activity, parents and poses to see when objects return, are reused or stop
 * following.
 */
using UnityEngine;
using Xunit;

// Pools of helper and dummy objects the game's modules borrow and hand back, and objects linked to follow others.
public class PoolTests
{
	[Fact]
	public void HelperObjectComesBackToThePoolAfterADelayedDiscard()
	{
		EngineLoop.Reset();
		var pool = CommonHelperObjectManager.Instance;
		pool.Init();
		var go = pool.GetInstance();
		// A borrowed helper hangs under the pool's root object.
		Assert.Same(CommonHelperObjectManager.CommonHelperObjectManagerRootObjectRef.transform, go.transform.parent);
		go.GetComponent<CommonHelperObjectAgent>().DelayDiscard(0.5f);
		// The 0.5 s discard has not fired after 10 frames (0.33 s) but has after 20 (0.67 s): the
		// object is hidden, unparented, then handed out again and shown.
		EngineLoop.Run(10);
		Assert.True(go.activeSelf);
		EngineLoop.Run(10);
		Assert.False(go.activeSelf);
		Assert.Null(go.transform.parent);
		Assert.Same(go, pool.GetInstance());
		Assert.True(go.activeSelf);
	}

	[Fact]
	public void DummyObjectIsReusedAndAPlainObjectIsDestroyed()
	{
		EngineLoop.Reset();
		var pool = new DummyObjectModuleManager(); // a pool of its own: Instance may hold objects of earlier tests
		pool.Init();
		var dummy = pool.GetInstance();
		pool.Discard(dummy.gameObject);
		// Discard marks a pooled dummy invalid, and the next GetInstance gives the same one back,
		// valid again.
		Assert.False(dummy.IsValid);
		Assert.Same(dummy, pool.GetInstance());
		Assert.True(dummy.IsValid);
		var plain = new GameObject("plain");
		pool.Discard(plain);
		EngineLoop.Step();
		// An object the pool never gave out is destroyed. Unity destroys at the end of the frame,
		// hence the step, and a destroyed object compares equal to null.
		Assert.True(plain == null);
	}

	[Fact]
	public void PosePassesThroughADummyEachFrameUntilUnlinked()
	{
		EngineLoop.Reset();
		var pool = DummyObjectModuleManager.Instance;
		pool.Init();
		var dummy = pool.GetInstance();
		var hero = new GameObject("hero");
		var link = hero.AddComponent<LinkToDummyObject>();
		// LinkTo copies the hero's pose into the dummy each frame, and LinkBy moves the follower
		// to it. After Unlink the dummy is invalid and keeps its last pose.
		link.LinkTo(dummy);
		var follower = new GameObject("pet");
		follower.AddComponent<LinkByDummyObject>().LinkBy(dummy);  // another module reads the pose back
		hero.transform.position = new Vector3(1, 2, 3);
		EngineLoop.Run(2);
		Assert.Equal(new Vector3(1, 2, 3), dummy.Position);
		Assert.Equal(new Vector3(1, 2, 3), follower.transform.position);
		link.Unlink();
		Assert.False(dummy.IsValid);
		hero.transform.position = Vector3.zero;
		EngineLoop.Step();
		Assert.Equal(new Vector3(1, 2, 3), dummy.Position);
	}

	[Fact]
	public void LinkedNodeFollowsItsMasterUntilItLeaves()
	{
		EngineLoop.Reset();
		var master = new GameObject("weapon");
		var slave = new GameObject("trail");
		master.transform.position = new Vector3(1, 0, 0);
		NodeLinkManager.LinkObject(master, slave);
		// LinkObject places the slave at once, and later it follows per frame. Hiding the slave
		// disables the master's NodeLinkMaster without a frame, so the slave then stays behind.
		Assert.Equal(new Vector3(1, 0, 0), slave.transform.position);
		master.transform.position = new Vector3(5, 0, 0);
		EngineLoop.Step();
		Assert.Equal(new Vector3(5, 0, 0), slave.transform.position);
		slave.SetActive(false);
		Assert.False(master.GetComponent<NodeLinkMaster>().enabled);
		master.transform.position = Vector3.zero;
		EngineLoop.Step();
		Assert.Equal(new Vector3(5, 0, 0), slave.transform.position);
	}

	[Fact]
	public void GhostBoardsAreReusedLastInFirstOutAndDestroyedOnesDropped()
	{
		EngineLoop.Reset();
		var pool = TilePool.instance();
		var board = pool.RequestTileBoard();
		board._object.SetActive(true);
		board._object.transform.localScale = Vector3.one * 3f;
		pool.ReleaseTileBoard(board);
		Assert.False(board._object.activeSelf);
		// Release hides a board and resets its scale, and the next request returns it. A board
		// whose object was destroyed is dropped on release, so a new one comes out.
		Assert.Equal(Vector3.one, board._object.transform.localScale);
		Assert.Same(board, pool.RequestTileBoard());
		Object.DestroyImmediate(board._object);
		pool.ReleaseTileBoard(board);
		Assert.NotSame(board, pool.RequestTileBoard());
	}

	[Fact]
	public void TailingEffectSitsOnItsCharacterAtUnitScaleAndShows()
	{
		EngineLoop.Reset();
		var hero = new GameObject("hero");
		hero.transform.position = new Vector3(3, 0, 4);
		var aura = new GameObject("aura");
		aura.transform.localScale = Vector3.one * 5f;
		aura.SetActive(false);
		GameObjectTailing.Get(aura).StartTailing(hero);
		// Tailing parents the effect to the character at zero offset, resets its scale to one and
		// shows it.
		Assert.Same(hero.transform, aura.transform.parent);
		Assert.Equal(new Vector3(3, 0, 4), aura.transform.position);
		Assert.Equal(Vector3.one, aura.transform.localScale);
		Assert.True(aura.activeSelf);
	}
}
