/*
 * At start, builds a flat quad 0.9 units wide and 1.8 units tall. The quad hangs downward from the
 * object's origin. The code assigns it to this object's MeshFilter and then deactivates the
 * object.
 */
using UnityEngine;

public class CharacterReflectMesh : MonoBehaviour {
	private Mesh m;
	// Use this for initialization
	void Start () {
		m = new Mesh();
		m.name = "ShadowTestMesh";
		GetComponent<MeshFilter>().mesh = m;

        //人角色的宽度
		float width = 0.9f;
		//角色的高度
		float height = 1.8f;
		//角色的位置为脚点中心，原点在肚脐上5cm，所以要把y-height
		Vector3 p0 = new Vector3(width / 2, 0f, 0f);
		// The two bottom corners sit at -height, so the quad extends from the origin down to y
		// -1.8.
		Vector3 p1 = new Vector3(width / 2, -height, 0);
		Vector3 p2 = new Vector3(-width / 2, 0f, 0);
		Vector3 p3 = new Vector3(-width / 2, -height, 0);
		//定义四个顶点
		m.vertices = new Vector3[] { p0, p1, p2, p3 };
		//定义索引
		m.triangles = new int[] { 0, 1, 2, 2, 1, 3 };
		//定义该mesh的UV坐标（此贴图坐标与NGUI贴图的坐标体系是一样的）
		m.uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1) };
        //反射影子魔影的mesh，做好前先把它隐藏
		gameObject.SetActive(false);
	}
	
}
