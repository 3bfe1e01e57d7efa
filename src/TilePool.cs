/*
 * Keeps a lazily created single instance that stocks TileBoards, starting with 16, and owns one
 * hidden camera shared by both ghost scripts. RequestTileBoard hands out the last stocked board or
 * builds a new one when none is left, and ReleaseTileBoard hides a board and stocks it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class TilePool
{
	private List<TileBoard> tilepool;
	private Camera _tileCamera;
	public Camera TileCamera
	{
		get
		{
			return _tileCamera;
		}
	}
	public TilePool()
	{

	}

	static TilePool _instance = null;
	public static TilePool instance()
	{
		// The first call builds the boards and camera; later calls reuse them.
		if (_instance == null)
		{
			_instance = new TilePool();
			_instance.init();
		}
		return _instance;
	}
	public void init()
	{
		tilepool = new List<TileBoard>();
		for (int i = 0; i < 16; i++)
		{
			TileBoard board = new TileBoard();
			board.init();
			tilepool.Add(board);
		}
		GameObject camera = new GameObject("tile ghost camera", typeof(Camera));
		GameObject.DontDestroyOnLoad(camera);
		_tileCamera = camera.camera;
		_tileCamera.clearFlags = CameraClearFlags.SolidColor;
		// Transparent black clear leaves every pixel the character doesn't cover invisible on the
		// board's transparent material.
		_tileCamera.backgroundColor = new Color(0, 0, 0, 0);
		// Disabled so it draws only when a ghost script renders it by hand.
		_tileCamera.enabled = false;
		_tileCamera.cullingMask = UnityLayerAndTags.mUnityLayer_DynamicLight_LayerMask;
	}

	public void ReleaseTileBoard(TileBoard board)
	{
		// A board whose GameObject has been destroyed is dropped instead of stocked.
		if (board._object)
		{
			board._object.transform.localScale = Vector3.one;
			board._object.SetActive(false);
			tilepool.Add(board);
		}
	}

	public TileBoard RequestTileBoard()
	{
		TileBoard board;
		if (tilepool.Count > 0)
		{
			// Taking from the end avoids shifting the list on removal.
			board = tilepool[tilepool.Count - 1];
			tilepool.RemoveAt(tilepool.Count - 1);
		}
		else
		{
			// An empty stock never refuses a request; it grows by one new board.
			board = new TileBoard();
			board.init();
		}
		return board;

	}
}
