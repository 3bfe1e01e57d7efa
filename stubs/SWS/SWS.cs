// Stand-in for the Simple Waypoint System: paths of waypoints registered by name, and movers that
// walk an object along a path on the engine's frames (speed in units a second, or seconds a
// segment), finishing the PlayMaker action that started them at the end of the path.
using System.Collections.Generic;
using HutongGames.PlayMaker;
using Holoville.HOTween;
using UnityEngine;

namespace SWS
{
	public static class WaypointManager
	{
		public static readonly Dictionary<string, PathManager> Paths = new Dictionary<string, PathManager>();
	}

	/// <summary>A path: its waypoints are the given transforms, else the object's children in order.</summary>
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints;

		protected virtual void Awake() { WaypointManager.Paths[name] = this; }
		protected virtual void OnDestroy() { PathManager p; if (WaypointManager.Paths.TryGetValue(name, out p) && p == this) WaypointManager.Paths.Remove(name); }

		public virtual Vector3[] GetPathPoints()
		{
			var points = new List<Vector3>();
			if (waypoints != null && waypoints.Length > 0) foreach (Transform t in waypoints) points.Add(t.position);
			else for (int i = 0; i < transform.childCount; i++) points.Add(transform.GetChild(i).position);
			return points.ToArray();
		}
	}

	public class BezierPathManager : PathManager { }

	/// <summary>What both movers share: settings, and the walk along the path's points.</summary>
	public abstract class PathMover : MonoBehaviour
	{
		public enum TimeValue { time, speed }
		public enum LoopType { none, loop, pingPong, random }

		public PathType pathType = PathType.Curved;
		public bool onStart, moveToPath, orientToPath;
		public float lookAhead, sizeToAdd, speed = 5;
		public TimeValue timeValue = TimeValue.speed;
		public EaseType easeType;
		public AnimationCurve animEaseType;
		public LoopType loopType;
		public Axis lockAxis = Axis.X, lockPosition;
		/// <summary>The action that started the mover; it is finished when the path ends.</summary>
		public FsmStateAction ActionEvent;

		protected abstract PathManager Path { get; }
		Vector3[] points;
		int segment;
		float progress;
		bool moving;

		void Start() { if (onStart) StartMove(); }

		public void StartMove()
		{
			if (Path == null) return;
			var list = new List<Vector3>(Path.GetPathPoints());
			for (int i = 0; i < list.Count; i++) list[i] += new Vector3(0, sizeToAdd, 0);
			if (moveToPath || list.Count == 0) list.Insert(0, transform.position);
			points = list.ToArray();
			segment = 0;
			progress = 0f;
			moving = points.Length > 1;
			if (points.Length > 0) transform.position = points[0];
		}

		public void Stop() { moving = false; }

		void Update()
		{
			if (!moving) return;
			Vector3 from = points[segment], to = points[segment + 1];
			float length = Vector3.Distance(from, to);
			float duration = timeValue == TimeValue.time ? speed : (speed > 0f ? length / speed : 0f);
			progress += duration > 0f ? Time.deltaTime / duration : 1f;
			float p = Mathf.Clamp01(progress);
			Vector3 position = pathType == PathType.Curved ? CatmullRom(segment, p) : Vector3.Lerp(from, to, p);
			if (orientToPath && position != transform.position) transform.LookAt(position);
			transform.position = position;
			if (progress < 1f) return;
			progress = 0f;
			if (++segment < points.Length - 1) return;
			switch (loopType)
			{
				case LoopType.loop: segment = 0; transform.position = points[0]; break;
				case LoopType.pingPong: System.Array.Reverse(points); segment = 0; break;
				case LoopType.random: segment = 0; break;
				default:
					moving = false;
					if (ActionEvent != null) ActionEvent.Finish();
					break;
			}
		}

		Vector3 CatmullRom(int i, float t)
		{
			Vector3 p0 = points[Mathf.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Mathf.Min(i + 2, points.Length - 1)];
			float t2 = t * t, t3 = t2 * t;
			return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
		}
	}

	public class splineMove : PathMover
	{
		public PathManager pathContainer;
		public int currentPoint;
		public bool closeLoop, local, repeat;
		protected override PathManager Path { get { return pathContainer; } }
	}

	public class bezierMove : PathMover
	{
		public BezierPathManager pathContainer;
		protected override PathManager Path { get { return pathContainer; } }
	}
}
