/*
 * Loads 60 meshes of each of three path shapes from Resources, numbered 51 to 110, and rewrites
 * their UVs so that u follows vertex x while v alternates between two fixed values.
 */
using UnityEngine;

public class UVMap : MonoBehaviour {

	public Mesh[] XYmesh;
	public Mesh[] XYDownMesh;
	public Mesh[] XZmesh;


	// Use this for initialization
	void Start () 
	{
		XYmesh = new Mesh[60];
		XYDownMesh = new Mesh[60];
		XZmesh = new Mesh[60];

		for (int i = 1; i <= 60; i++) 
		{
			XYmesh[i-1] = Resources.Load("Mesh/PathPartXYUp"+(50+i)) as Mesh;
			XYDownMesh[i-1] = Resources.Load("Mesh/PathPartXYDown"+(50+i)) as Mesh;
			XZmesh[i-1] = Resources.Load("Mesh/PathPartXZ"+(50+i)) as Mesh;
		}
		XYUVChange(XYmesh,0.235f);
		XYUVChange(XYDownMesh,1);
		XZUVChange();
	}

	void XYUVChange(Mesh[] XYmesh,float y)
	{
		for (int i = 0; i <= XYmesh.Length - 1; i++) 
		{
			Vector3[] verticesXY = XYmesh[i].vertices;
			Vector2[] uvs = new Vector2[verticesXY.Length];
			
			// Vertices are handled in pairs, so the count must be even; both vertices of a pair
			// take the first one's x, so x = 3.2 gives (3.2, y) and (3.2, 0).
			for (int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new Vector2(verticesXY[j].x,y);
				uvs[j+1] = new Vector2(verticesXY[j].x,0f);
			}
			XYmesh[i].uv = uvs;
		}
	}
	
	void XZUVChange()
	{
		for (int i = 0; i <= XZmesh.Length - 1; i++) 
		{
			Vector3[] verticesXZ = XZmesh[i].vertices;
			Vector2[] uvs = new Vector2[verticesXZ.Length];
			
			for (int j = 0; j < uvs.Length; j+=2) 
			{
				uvs[j] = new Vector2(verticesXZ[j].x,0.235f);
				uvs[j+1] = new Vector2(verticesXZ[j].x,1f);
			}
			XZmesh[i].uv = uvs;
		}
	}
}
