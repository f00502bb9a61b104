/*
 * Groups one mesh's triangle indices, vertices, normals, tangents, UVs and colours as plain public
 * array fields.
 */
namespace LostPolygon.DynamicWaterSystem {
    using UnityEngine;

    internal struct MeshStruct {
        public int[] Triangles;
        public Vector3[] Vertices;
        public Vector3[] Normals;
        public Vector4[] Tangents;
        public Vector2[] UV;
        public Color32[] Colors32;
    }
}
