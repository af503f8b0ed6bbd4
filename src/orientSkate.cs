/*
 * Tilts the board by adding faceNormalZ to its saved local rotation x on each Update. It then
 * raycasts 2 units down and takes the next value from the normal of the mesh triangle below, so a
 * new tilt shows one frame later.
 */
using System;
using UnityEngine;

[System.Serializable]
public class orientSkate : MonoBehaviour
{
    public RaycastHit Hit;
    public int layerMask;
    public float faceNormalZ;
    public float savLocalRotX;
    public int nbhit;

    public orientSkate ()
    {
        layerMask = 10;
    }

    public virtual void Start ()
    {
        savLocalRotX = transform.localRotation.x;
        faceNormalZ = 0.4386649f;
    }

    public virtual void Update ()
    {
		Quaternion localRot = transform.localRotation;
		localRot.x = savLocalRotX + faceNormalZ;
		transform.localRotation = localRot;
		
		if(Physics.Raycast(transform.position,Vector3.down, out Hit, 2.0f))
		{
			MeshCollider meshCollider = Hit.collider as MeshCollider;
			nbhit++;
			
			// A hit on a collider that is not a mesh still counts in nbhit but leaves faceNormalZ
			// unchanged.
			if (meshCollider == null || meshCollider.sharedMesh == null)
		    	return;
			
			Mesh mesh = meshCollider.sharedMesh;
			Vector3[] vertices = mesh.vertices;
			int[] triangles = mesh.triangles;
			Vector3[] normals = mesh.normals;
			
			// Extract local space normals of the triangle we hit
			Vector3 n0 = normals[triangles[Hit.triangleIndex * 3 + 0]];
			Vector3 n1 = normals[triangles[Hit.triangleIndex * 3 + 1]];
			Vector3 n2 = normals[triangles[Hit.triangleIndex * 3 + 2]];
			
			// interpolated normal
			Vector3 e = (n0 + n1 + n2) / 3f;
			e.Normalize();
			// An averaged normal of (0.6, 0.8, 0) is already unit length, halves to (0.3, 0.4, 0)
			// and gives faceNormalZ -0.3; the result always lies between -0.5 and 0.5.
			e *= 0.5f;
			
			faceNormalZ = -e.x;
		}
	}
}
