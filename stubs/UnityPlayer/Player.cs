// Stand-in for the Unity player (the host program): it sets up the first scene, runs the engine
// stand-in's frames, and plays an input script, one step a line:
//   tap PATH          a click on the object at PATH (through NGUI's UICamera.Notify); in a PATH, NAME#N is the
//                     N-th (from 0) active child named NAME (same-named clones). An object outside the UI root is
//                     touched instead (a main-city building: `tap JingJiChang`; a lobby NPC, by its model's pool:
//                     `tap GamePoolRootBasic/NPC_Villager/NPC_Villager#1`): the pointer goes to its collider's centre
//                     (else its position) on the screen of the camera the game casts with (the scene's Camera.main,
//                     else cMainCameraManager's, through which the battle casts even while it is switched off), and
//                     the left button is pressed for a frame and released for a frame through the engine's input, so
//                     NGUI's UICamera, the gesture detector and the game's touch input (TouchDispatch) hand the touch
//                     on and the game's own pick chooses the object; it fails when the object is not on that screen
//   drag PATH OX OY DX DY   a touch of a world object as tap's, pressed OX, OY pixels off the object's screen point
//                     and held while the pointer moves DX, DY pixels over 10 frames
//   release           releases the held touch, a frame
//   type PATH TEXT    sets the text of the UIInput at PATH and submits it
//   wait N            runs N frames
//   waitfor PATH [N]  runs frames until the object at PATH is active (at most N frames, default 900), else fails
//   show              prints the active objects under the UI root, with each label's text
// Usage: UnityPlayer [--frames N] [--seconds S] [SCRIPT|-]   (without a script it just runs the frames)
using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class UnityPlayer
{
	public static int Main(string[] args)
	{
		int frames = 600;
		string scriptPath = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--frames") frames = int.Parse(args[++i]);
			else if (args[i] == "--seconds") frames = (int)Math.Ceiling(float.Parse(args[++i]) / EngineLoop.FrameTime);
			else scriptPath = args[i];
		}
		StartScene();
		if (scriptPath == null)
		{
			EngineLoop.Run(frames);
			return 0;
		}
		TextReader script = scriptPath == "-" ? Console.In : new StreamReader(scriptPath);
		string line;
		while ((line = script.ReadLine()) != null && !EngineLoop.QuitRequested)
			Console.Write(Perform(line));
		return 0;
	}

	/// <summary>The first scene: the GameStart object with its GameStart component (and, in this process, the
	/// stand-in servers that the game's DynUrlConfig names, whose game server a ServerPump serves each frame).</summary>
	public static GameObject StartScene()
	{
		GameServer.Start(GameServer.GroupAddress(Application.dataPath));
		GameObject server = new GameObject("GameServer");
		server.AddComponent<ServerPump>();
		UnityEngine.Object.DontDestroyOnLoad(server);
		// The scene names its components by class, as a Unity scene does; the game is Assembly-CSharp.
		GameObject go = new GameObject("GameStart");
		go.AddComponent(Assembly.Load("Assembly-CSharp").GetType("GameStart", true));
		EngineLoop.SceneLoader = BuildScene;
		// The gesture library's detector, which the scene holds, hands the touches of the engine's input on.
		GameObject gesture = new GameObject("Gesture");
		gesture.AddComponent<BasicDetector>();
		gesture.AddComponent<TouchDispatch>();
		UnityEngine.Object.DontDestroyOnLoad(gesture);
		return go;
	}

	// The objects of the game's other scenes that its code finds by class or picks by name (scenes are not written:
	// their art is not here): the main city holds the avatar of the followed servant, and its buildings, a collider
	// each on the player-pick layer named as UIMainComponent.OnSceneClick picks them, side by side before the city's
	// camera (MainCityCamera, which MainCityCameraMgr switches, tagged MainCamera for Camera.main, through which the
	// pick casts); a level scene (Level_<space>) holds its ground and its walkable ground, flat colliders on the ground
	// and nav layers that navigation casts down on; the tower's level scene holds its floors' nav spaces
	// (NavDataRoot/SpaceRoot/SPACE_n).
	static readonly string[][] s_scenes = { new[] { "MainCity", "MainCityAvatarComponent" } };
	static readonly string[] s_buildings = { "ShiLian", "JingJiChang", "JiangHuFengYun", "JiShi", "BangHui", "JiuGuan", "Paihangbang", "GuaJi", "TieJiangPu", "JiangHu" };

	static void BuildScene(string name)
	{
		if (name == "MainCity")
		{
			GameObject camera = new GameObject("MainCityCamera") { tag = "MainCamera" };
			camera.AddComponent<Camera>();
			camera.transform.position = new Vector3(0f, 0f, -30f);
			for (int i = 0; i < s_buildings.Length; ++i)
			{
				GameObject building = new GameObject(s_buildings[i]) { layer = LayerMask.NameToLayer("PickPlayerLayer") };
				building.transform.position = new Vector3(i * 4f - 18f, 0f, 0f);
				building.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
			}
		}
		if (name.StartsWith("Level_"))
			foreach (string layer in new[] { "GroundLayer", "NavLayer" })
			{
				BoxCollider box = new GameObject(layer) { layer = LayerMask.NameToLayer(layer) }.AddComponent<BoxCollider>();
				box.center = new Vector3(0f, -0.5f, 0f);
				box.size = new Vector3(2000f, 1f, 2000f);
			}
		if (name == "Level_186")
		{
			Transform spaces = new GameObject("SpaceRoot").transform;
			spaces.parent = new GameObject("NavDataRoot").transform;
			for (int i = 1; i <= 3; ++i) new GameObject("SPACE_" + i).transform.parent = spaces;
		}
		foreach (string[] scene in s_scenes)
			if (scene[0] == name)
				for (int i = 1; i < scene.Length; ++i)
					new GameObject(scene[i]).AddComponent(Assembly.Load("Assembly-CSharp").GetType(scene[i], true));
	}

	/// <summary>Plays one step of an input script and returns what it prints.</summary>
	public static string Perform(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		switch (words[0])
		{
			case "wait":
				for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0 && !EngineLoop.QuitRequested; --i) EngineLoop.Step();
				return "";
			case "waitfor":
				for (int i = words.Length > 2 ? int.Parse(words[2]) : 900; Find(words[1]) == null; --i)
				{
					if (i <= 0 || EngineLoop.QuitRequested) throw new ArgumentException("not active in time: " + words[1]);
					EngineLoop.Step();
				}
				return "";
			case "tap":
				GameObject tapped = Require(words);
				if (NGUITools.FindInParents<UIRoot>(tapped) == null) return Touch(tapped, words[1]);
				UICamera.Notify(tapped, "OnClick", null);
				EngineLoop.Step();
				return "";
			case "drag":
				string[] drag = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				return Touch(Require(words), words[1], new Vector3(float.Parse(drag[2]), float.Parse(drag[3])), new Vector3(float.Parse(drag[4]), float.Parse(drag[5])));
			case "release":
				EngineLoop.SetMouseButton(0, false);
				EngineLoop.Step();
				return "";
			case "type":
				UIInput input = Require(words).GetComponent<UIInput>();
				input.value = words.Length > 2 ? words[2] : "";
				input.Submit();
				EngineLoop.Step();
				return "";
			case "show":
				return Show();
		}
		throw new ArgumentException("unknown step: " + line);
	}

	/// <summary>A touch on an object of the world: the pointer at its collider's centre (else its position) on the screen
	/// of the camera the game casts with, the left button pressed for a frame, then released for a frame (a drag: pressed
	/// off that point and held while it moves).</summary>
	static string Touch(GameObject go, string path, Vector3 off = default, Vector3 move = default)
	{
		Camera camera = Camera.main != null ? Camera.main : cMainCameraManager.MainCamera;
		Collider collider = go.GetComponent<Collider>();
		Vector3 at = camera != null && camera.gameObject.activeInHierarchy
			? camera.WorldToScreenPoint(collider != null ? collider.bounds.center : go.transform.position) + off : new Vector3(0f, 0f, -1f);
		if (at.z <= 0f || at.x < 0f || at.y < 0f || at.x > Screen.width || at.y > Screen.height)
			throw new ArgumentException("not on the screen: " + path);
		EngineLoop.SetMousePosition(at);
		EngineLoop.SetMouseButton(0, true);
		EngineLoop.Step();
		if (move != Vector3.zero)
		{
			for (int i = 1; i <= 10; ++i)
			{
				EngineLoop.SetMousePosition(at + move * (i / 10f));
				EngineLoop.Step();
			}
			return "";
		}
		EngineLoop.SetMouseButton(0, false);
		EngineLoop.Step();
		return "";
	}

	static GameObject Require(string[] words)
	{
		GameObject go = words.Length > 1 ? Find(words[1]) : null;
		if (go == null) throw new ArgumentException("no active object at " + (words.Length > 1 ? words[1] : "(no path)"));
		return go;
	}

	static GameObject Find(string path)
	{
		int hash = path.LastIndexOf('#'), slash = path.LastIndexOf('/', hash < 0 ? 0 : hash);
		if (hash < 0 || slash < 0) return GameObject.Find(path);
		int end = path.IndexOf('/', hash), n = int.Parse(end < 0 ? path.Substring(hash + 1) : path.Substring(hash + 1, end - hash - 1));
		GameObject parent = Find(path.Substring(0, slash));
		if (parent != null)
			foreach (Transform c in parent.transform)
				if (c.name == path.Substring(slash + 1, hash - slash - 1) && c.gameObject.activeInHierarchy && n-- == 0)
				{
					Transform t = end < 0 ? c : c.Find(path.Substring(end + 1));
					return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
				}
		return null;
	}

	/// <summary>The active objects under each UI root, indented by depth, with each label's text.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (UIRoot root in UnityEngine.Object.FindObjectsOfType<UIRoot>())
			Print(root.transform, 0, sb);
		return sb.ToString();
	}

	static void Print(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null) sb.Append(" \"").Append(label.text).Append('"');
		sb.Append('\n');
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
	}
}

/// <summary>Serves the in-process game server stand-in once a frame (GameSession.Pump), so a run repeats.</summary>
public class ServerPump : MonoBehaviour
{
	void Update()
	{
		GameSession.Pump();
	}
}

/// <summary>Hands the left button of the engine's input on to the game's touch input, as the scene's input does on a
/// device: its press, each frame it is held and its release, at the pointer (cInputCommandDist._ProcessTouch, whose
/// caller is not in src; it skips a touch on the UI itself).</summary>
public class TouchDispatch : MonoBehaviour
{
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) cInputCommandDist.Instance._ProcessTouch(cInputCommandDist.EnTouch.EnTouch_Down, Input.mousePosition);
		else if (Input.GetMouseButton(0)) cInputCommandDist.Instance._ProcessTouch(cInputCommandDist.EnTouch.EnTouch_Keep, Input.mousePosition);
		if (Input.GetMouseButtonUp(0)) cInputCommandDist.Instance._ProcessTouch(cInputCommandDist.EnTouch.EnTouch_Up, Input.mousePosition);
	}
}
