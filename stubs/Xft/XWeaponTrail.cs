// Stand-in for the Xffect weapon-trail effect: it keeps its width and mesh visibility, and draws nothing.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public float TrailWidth;
		public bool MeshVisible { get; private set; }
		public void showMesh() { MeshVisible = true; }
		public void hideMesh() { MeshVisible = false; }
	}
}
