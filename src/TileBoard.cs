/*
 * Holds one reusable afterimage surface. init builds, once per board, a 256x256 render texture and
 * a hidden quad whose own transparent material shows that texture. SetTileColor tints and fades
 * the board through that material.
 */
using UnityEngine;

public class TileBoard
{
	private bool initfinished = false;
	public RenderTexture _texture;
	public GameObject _object;
	Material _material;
	static int idnum=0;
	public void init()
	{
		if (initfinished)
		{
			return;
		}
		// Color target with a 16-bit depth buffer, which the tile camera renders into.
		_texture = new RenderTexture(256, 256, 16);
		_texture.filterMode = FilterMode.Bilinear;
		_texture.isPowerOfTwo = true;
		_object = new GameObject("TileGhost_"+idnum++);
		
		// Survives scene loads because the pool holding it outlives scenes.
		GameObject.DontDestroyOnLoad (_object);
		_object.SetActive (false);
		MeshFilter meshf = _object.AddComponent<MeshFilter>();
		MeshRenderer meshr = _object.AddComponent<MeshRenderer>();
		meshr.castShadows = false;
		meshr.receiveShadows = false;
		_material = new Material (Shader.Find ("<<Haymaker>>/MobileUnlit/Transparent-Diffuse"));
		_material.mainTexture = _texture;
		
		meshr.GetComponent<Renderer>().sharedMaterial = _material;
		meshf.sharedMesh = new Mesh();
		Vector3[] verts = new Vector3[4];
		
		// The quad spans x -1..1 and y 0..2, the same pivot-based 2-by-2 window the ghost scripts
		// frame around the character.
		verts[1] = new Vector3(-1, 0, 0);
		verts[0] = new Vector3(1, 0, 0);
		verts[3] = new Vector3(-1, 2, 0);
		verts[2] = new Vector3(1, 2, 0);
		
		meshf.sharedMesh.vertices = verts;
		
		int[] tri = new int[6];
		// Both triangles wind clockwise seen from the +z side, which LookAt turns toward the
		// camera, so that side is the front face.
		tri[0] = 0; tri[1] = 2; tri[2] = 1;
		tri[3] = 2; tri[4] = 3; tri[5] = 1;
		meshf.sharedMesh.triangles = tri;
		
		Vector3[] normals = new Vector3[4];
		normals[0] = Vector3.forward;
		normals[1] = Vector3.forward;
		normals[2] = Vector3.forward;
		normals[3] = Vector3.forward;
		meshf.sharedMesh.normals = normals;
		
		Vector2[] uv = new Vector2[4];
		// Vertex 0 sits at +x yet gets u = 0: seen from +z, local +x is on the viewer's left, so
		// the captured image is not mirrored.
		uv[0] = new Vector2(0, 0);
		uv[1] = new Vector2(1, 0);
		uv[2] = new Vector2(0, 1);
		uv[3] = new Vector2(1, 1);
		meshf.sharedMesh.uv = uv;
		initfinished = true;
	}
	

	public void SetTileColor(Color color)
	{
		// Each board has its own material, so this tints only this board.
		_material.color = color;
	}
}
