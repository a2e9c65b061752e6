/*
 * On wake, assigns two vertices and a two-entry triangle index array to this object's mesh.
 */
using UnityEngine;

public class MeshTest : MonoBehaviour {
    
    private MeshFilter meshFilter;

    private void Awake() {
        meshFilter = GetComponent<MeshFilter>();
        meshFilter.mesh.vertices = new Vector3[]
        {
            new Vector3(0, 0, 0), new Vector3(0, 30, 0)
        };
        meshFilter.mesh.triangles = new int[] {10,5};
    }
}
