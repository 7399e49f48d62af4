/*
 * Merges the listed meshes into one new mesh on this object at start and disables their own
 * renderers, so this object's renderer draws them all.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class CombineSubMeshes : MonoBehaviour
{
    [SerializeField] MeshFilter[] m_meshFiltersToCombine = null;
	
    void Start()
    {
        MeshFilter thisMeshFilter = gameObject.GetComponent<MeshFilter>();
        MeshRenderer thisRenderer = gameObject.GetComponent<MeshRenderer>();
        MeshRenderer subMeshRenderer = null;
        // Sized to every listed filter; entries for unreadable meshes stay default.
        CombineInstance[] combine = new CombineInstance[m_meshFiltersToCombine.Length];

        Vector3 originalPosition = transform.position;
        Quaternion originalRotation = transform.rotation;

        // Placing this object at the origin while matrices are read keeps its own position and
        // rotation out of the combined vertices; both are restored after combining.
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;

        for (int i = 0; i < m_meshFiltersToCombine.Length; ++i)
        {
            if(m_meshFiltersToCombine[i].sharedMesh.isReadable)
            {
                combine[i].mesh = m_meshFiltersToCombine[i].sharedMesh;
                combine[i].transform = m_meshFiltersToCombine[i].transform.localToWorldMatrix;

                subMeshRenderer = m_meshFiltersToCombine[i].GetComponent<MeshRenderer>();
                // Skips disabling when a listed filter is on this object itself.
                if (subMeshRenderer != null && subMeshRenderer != thisRenderer)
                {
                    subMeshRenderer.enabled = false;
                }
            }
            else
            {
                Debug.LogError("Can't merge mesh because it isn't marked as Read/Write Enabled in the import settings: " + m_meshFiltersToCombine[i].name);
            }
        }

        thisMeshFilter.mesh = new Mesh();
        // Merges all into one submesh, applying each captured matrix.
        thisMeshFilter.mesh.CombineMeshes(combine, true, true);

        transform.position = originalPosition;
        transform.rotation = originalRotation;

        // Falls back to the first listed renderer's material.
        if (thisRenderer.sharedMaterial == null)
        {
            thisRenderer.sharedMaterial = m_meshFiltersToCombine[0].GetComponent<MeshRenderer>().sharedMaterial;
        }
    }
}
