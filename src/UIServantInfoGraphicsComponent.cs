/*
 * Draws a hexagonal radar chart of six template ratings into this object's MeshFilter mesh. init
 * must run first to fetch the mesh and compute the axis offsets, then each SetData call replaces
 * the mesh's vertices and triangles.
 */
using UnityEngine;
using System;

public class UIServantInfoGraphicsComponent : MonoBehaviour {
    MeshFilter meshFilter;
	Mesh mesh;

    float width;
    float height;
    float MaxValue = 10f;
    float MaxLength = 76.0f;

    #region 方法
    public void init() {
        meshFilter = transform.GetComponent<MeshFilter>();
        mesh = meshFilter.mesh;

        // Axes sit 60 degrees apart, starting straight up. The side axes use cos 30° × 76 ≈ 65.8
        // horizontally and sin 30° × 76 = 38 vertically.
        width = (float)Math.Cos(Math.PI / 6) * MaxLength;
        height = (float)Math.Sin(Math.PI / 6) * MaxLength;
    }

    public void SetData(HeroStruct heroStruct) {
        Vector3[] vertices = new Vector3[6];
        // Each rating is scaled by MaxValue, so a rating of 5 puts that vertex 5 / 10 × 76 = 38
        // units from the centre, and a rating of 10 reaches the full 76.
        vertices[0] = heroStruct.HPEvaluate / MaxValue * new Vector3(0, MaxLength, 0);
        vertices[1] = heroStruct.MagicEvaluate / MaxValue * new Vector3(-width, height, 0);
        vertices[2] = heroStruct.MagicDefenseEvaluate / MaxValue * new Vector3(-width, -height, 0);
        vertices[3] = heroStruct.DodgeEvaluate / MaxValue * new Vector3(0, -MaxLength, 0);
        vertices[4] = heroStruct.PhysicEvaluate / MaxValue * new Vector3(width, -height, 0);
        vertices[5] = heroStruct.PhysicDefenseEvaluate / MaxValue * new Vector3(width, height, 0);
        // Four triangles fan out from the top vertex 0 to cover the hexagon. The order is set so
        // that it matches the vertex indices 0 to 5.
        int[] triangles = new int[] { 0, 1, 2, 0, 2, 3, 0, 3, 4, 0, 4, 5 };
        mesh.vertices = vertices;
        mesh.triangles = triangles;
    }
    #endregion
}
