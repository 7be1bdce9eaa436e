/*
 * Breaks this object into short-lived triangle pieces on Start. For every submesh it copies one
 * triangle out of every two, up to five per submesh, into a new double-sided mesh on its own
 * GameObject. Each piece gets a collider, a random scale and that submesh's material. The original
 * is then hidden and destroyed, and each piece destroys itself after 2 to 4 seconds.
 */
using UnityEngine;

public class SplitObjectScript : MonoBehaviour 
{
    public static SplitObjectScript instances;
	// Use this for initialization
	void Start () 
    {
        instances = this;
        SplitMesh();
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
    public void SplitMesh()
    {
        
        MeshFilter filter = GetComponent<MeshFilter>();
        MeshRenderer renderer = GetComponent<MeshRenderer>();
        Mesh mesh = filter.mesh;
        Debug.Log(mesh.vertexCount);
        Vector3[] vertices = mesh.vertices;
        Vector3[] normals = mesh.normals;
        Vector2[] uvs = mesh.uv;

        // Split mesh in triangles
        for (int submesh = 0; submesh < mesh.subMeshCount; submesh++)

        {
	        int[] indices = mesh.GetTriangles(submesh);
	        int pieceNo = 0;
	        // Stepping by 6 skips every second triangle: with 12 indices, pieces come from indices
	        // 0–2 and 6–8.
	        for (int i = 0; i < indices.Length; i += 6)
	        {
		        if(pieceNo < 5)
                {
			        Vector3[] newVerts = new Vector3[3];
			        Vector3[] newNormals = new Vector3[3];
			        Vector2[] newUvs = new Vector2[3];
			        for (int n = 0; n < 3; n++)
			        {
				        int index = indices[i + n];
				        newVerts[n] = vertices[index];
				        newUvs[n] = uvs[index];
				        newNormals[n] = normals[index];
			        }
                    Mesh currMesh = new Mesh();
			        currMesh.vertices = newVerts;
                    currMesh.normals = newNormals;
			        currMesh.uv = newUvs;
			        // The reversed winding (2, 1, 0) faces the other way, so each piece renders
			        // from both sides.
			        currMesh.triangles = new int[] { 0, 1, 2,2,1,0 };
			        // The name uses i / 3, the triangle's index in the submesh, so i = 6 gives
			        // "Triangle 2".
			        GameObject gO = new GameObject("Triangle " + (i / 3));
                    gO.layer = 8;
			        gO.transform.position = transform.position;
			        gO.transform.rotation = transform.localRotation;
			        // Each axis gets its own random value, so a piece's scale lies between 0.21
			        // and 0.23 on every axis.
			        gO.transform.localScale = new Vector3(0.05f + Random.Range(0.16f, 0.18f), 0.05f + Random.Range(0.16f, 0.18f), 0.05f + Random.Range(0.16f, 0.18f));
			        gO.AddComponent<MeshRenderer>().material =renderer.materials[submesh];
			        gO.AddComponent<MeshFilter>().mesh = currMesh;
			        gO.AddComponent<BoxCollider>();
                    
			       Destroy(gO, 2.0f + Random.Range(0.0f, 2.0f));

			        pieceNo++;
		        }
	        }
        }

        renderer.enabled = false;
        Destroy(gameObject);
    }
}
