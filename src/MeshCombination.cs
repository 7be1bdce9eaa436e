/*
 * Merges the meshes of this object and its children into one new mesh on its own MeshFilter at
 * start, then hides the source renderers. Each source mesh is baked with its world matrix, and the
 * result takes the material of the second MeshFilter found.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class MeshCombination : MonoBehaviour 
{
	// Use this for initialization

	void Start () 
	{
		CombineMesh();
	}

    void CombineMesh()
    {
        // GetComponentsInChildren also returns this object's own MeshFilter, and filters with no
        // shared mesh are skipped.
        MeshFilter[] tMeshFilter = GetComponentsInChildren<MeshFilter>();
        CombineInstance[] combine = new CombineInstance[tMeshFilter.Length - 1];

        int currentCombineIndex = 0;

        for (int iLoopIndex = 0; iLoopIndex < tMeshFilter.Length; iLoopIndex++)
        {
            if (tMeshFilter[iLoopIndex].sharedMesh == null)
            {
                continue;
            }
            combine[currentCombineIndex].mesh = tMeshFilter[iLoopIndex].sharedMesh;
            combine[currentCombineIndex].transform = tMeshFilter[iLoopIndex].transform.localToWorldMatrix;
            tMeshFilter[iLoopIndex].renderer.enabled = false;
            currentCombineIndex++;
        }
        GetComponent<MeshFilter>().mesh = new Mesh();
        GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        GetComponent<MeshFilter>().mesh.Optimize();


        renderer.material = tMeshFilter[1].renderer.sharedMaterial;
    }

}
